using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DotNetCodeGenerator;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.Helpers;
using DotNetCodeGenerator.SolutionMgr;
using Xunit;

namespace Tests.Studio
{
    /// <summary>
    /// Both keep the recent projects in the test host's user registry.
    /// </summary>
    [CollectionDefinition("Recent projects")]
    public class RecentProjectsCollection
    {
    }

    [Collection("Recent projects")]
    public class ProjectFileTests
    {
        // .ci/run makes this database and user on the local MariaDB
        private const string MySqlLocation = "provider=mysql;server=localhost;database=dcg_test;user id=dcg;password=dcg";

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void SavedProjectGivenOnTheCommandLineOpensWithItsTablesPagesAndControlSettings()
        {
            Driver driver = DriverFactory.GetDriver(MySqlLocation);
            // Without its database the Studio stops on an error message.
            Assert.True(driver.TestConnection());
            using (IDbConnection connection = driver.CreateConnection())
            {
                connection.Open();
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE IF NOT EXISTS dcg_part (PartID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40))";
                command.ExecuteNonQuery();
            }

            // The Studio's steps: new project, table and column settings, a page with the table on it.
            Project project = new Project();
            project.DBDriver = driver;
            project.ConnStr = driver.CreateConnection().ConnectionString;
            ExControl name = new ExControl();
            name.ControlTableName = "dcg_part";
            name.ControlColumnName = name.ControlName = "Name";
            name.ControlType = "asp:TextBox";
            project.ExTableGen.AddExControl(name);
            ExTable table = new ExTable();
            table.TableName = "dcg_part";
            table.TableSelected = true;
            table.ControlsPerRow = 2;
            project.ExTableGen.SetTable(table);
            AspxPage page = project.AspxPageMgr.GetPage("Parts.aspx");
            page.PageName = "Parts.aspx";
            project.AspxPageMgr.SetPage(page);
            ExUserControl uc = project.AspxPageMgr.GetExUserControl("Parts.aspx", "dcg_part");
            uc.PageName = "Parts.aspx";
            uc.TableName = uc.ControlName = "dcg_part";
            uc.Table = project.ExTableGen.GetTableProp("dcg_part");
            project.AspxPageMgr.SetUserControl(uc);

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcg");
            using (FileStream stream = File.Open(file, FileMode.Create))
            {
                new BinaryFormatter().Serialize(stream, project);
            }

            try
            {
                using (DotNetCodeGeneratorStudio studio = new DotNetCodeGeneratorStudio(file))
                {
                    studio.Show();
                    TreeNode tables = Field<TreeView>(studio, "TvDBExplorer").Nodes[0].Nodes["Tables"];
                    Assert.True(tables.Nodes.Cast<TreeNode>().Single(n => n.Text == "dcg_part").Checked);
                    Project loaded = Field<Project>(studio, "_project");
                    Assert.Equal(2, loaded.ExTableGen.GetTableProp("dcg_part").ControlsPerRow);
                    Assert.Equal("asp:TextBox", loaded.ExTableGen.GetExControl("dcg_part", "Name").ControlType);
                    Assert.Contains(file, Field<Preferences>(studio, "_preferences").RecentProjects.Cast<string>());

                    Field<TabControl>(studio, "tabMainTab").SelectedIndex = 1;
                    TreeNode pages = Field<TreeView>(studio, "tvProjectExplorer").Nodes[0].Nodes[1];
                    Assert.Equal("Parts.aspx", pages.Nodes[0].Text);
                    Assert.Equal("dcg_part", pages.Nodes[0].Nodes[0].Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    [Collection("Recent projects")]
    public class PreferencesTests
    {
        [Fact]
        public void RecentProjectsKeepTheLastFourMostRecentLastAcrossSaveAndLoad()
        {
            Preferences saved = new Preferences();
            for (int i = 0; i < 5; i++)
            {
                saved.RecentProjects.Add("p" + i + ".dcg");
            }
            saved.RecentProjects.Add("p2.dcg");
            saved.Save();

            Preferences loaded = new Preferences();
            loaded.Load();
            Assert.Equal(new[] { "p1.dcg", "p3.dcg", "p4.dcg", "p2.dcg" }, loaded.RecentProjects.Cast<string>());
        }
    }

    public class SolutionTests
    {
        [Fact]
        public void CreateSolutionMakesTheWebSiteFolderWithItsConnStr()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            try
            {
                new SaveNewSolution("Shop").CreateSolution(root, "Server=.;Password=a&b", SolutionLang.VBNET);

                string folder = Path.Combine(root, "Shop");
                Assert.True(Directory.Exists(Path.Combine(folder, "App_Code")));
                Assert.True(Directory.Exists(Path.Combine(folder, "bin")));
                Assert.Contains("= \"Shop\"", File.ReadAllText(Path.Combine(folder, "Shop.sln")));

                System.Configuration.ExeConfigurationFileMap map = new System.Configuration.ExeConfigurationFileMap();
                map.ExeConfigFilename = Path.Combine(folder, "web.config");
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, System.Configuration.ConfigurationUserLevel.None);
                Assert.Equal("Server=.;Password=a&b", config.AppSettings.Settings["ConnStr"].Value);
                Assert.Contains("defaultLanguage=\"vb\"", File.ReadAllText(map.ExeConfigFilename));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }

    /// <summary>
    /// The trial counters live in the trial's hidden file under the user's application data
    /// folder; XDG_CONFIG_HOME points that folder at a fresh one for the test.
    /// </summary>
    public class TrialCounterTests : IDisposable
    {
        private readonly string _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _configHome = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TrialCounterTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
            if (Directory.Exists(_configHome))
            {
                Directory.Delete(_configHome, true);
            }
        }

        [Fact]
        public void BolLimitIsReachedAfterFiveCountsAndDesignLimitAfterTen()
        {
            Assert.True(Program.IsTrialVersion);
            for (int i = 0; i < 5; i++)
            {
                Assert.False(Program.IsTableDemoCountExceded());
            }
            Assert.True(Program.IsTableDemoCountExceded());

            for (int i = 0; i < 10; i++)
            {
                Assert.False(Program.IsTableDemoCountExcededForDesign());
            }
            Assert.True(Program.IsTableDemoCountExcededForDesign());
            Assert.True(Program.IsTableDemoCountExcededForDesign());
        }
    }
}
