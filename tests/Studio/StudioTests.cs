/*
 * Checks that the Studio saves, reopens and edits projects, and covers its save dialog,
 * new-solution folders, recent-project preferences and trial counters. Projects are built in code
 * the way the Studio's screens build them, written to a temporary .dcg file with BinaryFormatter,
 * and then opened by a DotNetCodeGeneratorStudio. The tests read its private fields and tree views
 * through reflection. Modal windows block the calling code, so Answer must be armed before the
 * call that shows one. Answer's timer then answers the window from inside that window's message
 * loop.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using DotNetCodeGenerator;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.Helpers;
using DotNetCodeGenerator.SaveDialogs;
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

    /// <summary>
    /// xUnit never runs two classes of one collection in parallel. Opening a project here adds it
    /// to the recent list that PreferencesTests saves and loads.
    /// </summary>
    [Collection("Recent projects")]
    public class ProjectFileTests
    {
        // .ci/run makes this database and user on the local MariaDB
        private const string MySqlLocation = "provider=mysql;server=localhost;database=dcg_test;user id=dcg;password=dcg";

        /// <summary>
        /// Reads a private instance field by its exact name. If the name is wrong, GetField returns
        /// null and the call throws NullReferenceException. A wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks the named button of the next window with the given title that the Studio shows
        /// (a message box, a dialog or the file dialog), or closes it when button is null; first
        /// types fileName into the file dialog's name box when given.
        /// </summary>
        internal static Timer Answer(string title, string button, string fileName = null)
        {
            // This is a Windows Forms timer, so Tick runs on the UI thread's message loop. That
            // loop includes the loop a modal dialog runs, which is how a blocking ShowDialog or
            // MessageBox gets answered.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Matches the title exactly and only among visible forms. Until such a form
                // appears, each tick returns and polls again 100 ms later.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
                if (form == null)
                {
                    return;
                }
                // The timer stops before acting, so it answers one window only. A second window
                // with the same title needs another Answer.
                timer.Stop();
                Control[] controls = Descendants(form).ToArray();
                if (fileName != null)
                {
                    // The file dialog's name box is taken to be its only editable (DropDown style)
                    // combo box. Single throws if there are none or several.
                    controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                }
                if (button == null)
                {
                    form.Close();
                }
                else
                {
                    // Button texts may carry '&' mnemonic markers, so "&Open" matches "Open".
                    // First throws if no button matches.
                    controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                }
            };
            timer.Start();
            // Callers dispose the timer with using, which stops it if the window never showed up.
            return timer;
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each parent before its own children, to any
        /// depth.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Saves as the Studio does a project of the tables dcg_part and dcg_maker (both checked),
        /// the settings of dcg_part's Name column and the page Parts.aspx holding dcg_part.
        /// </summary>
        private static void SavePartsProject(string file)
        {
            Driver driver = DriverFactory.GetDriver(MySqlLocation);
            // Without its database the Studio stops on an error message.
            Assert.True(driver.TestConnection());
            // CREATE TABLE IF NOT EXISTS lets repeated runs reuse the tables instead of failing on
            // them.
            using (IDbConnection connection = driver.CreateConnection())
            {
                connection.Open();
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE IF NOT EXISTS dcg_part (PartID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40))";
                command.ExecuteNonQuery();
                command.CommandText = "CREATE TABLE IF NOT EXISTS dcg_maker (MakerID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40))";
                command.ExecuteNonQuery();
            }

            // The Studio's steps: new project, table and column settings, a page with the table on it.
            Project project = new Project();
            project.DBDriver = driver;
            // The project keeps the connection string that the driver's own connection object
            // reports.
            project.ConnStr = driver.CreateConnection().ConnectionString;
            ExControl name = new ExControl();
            name.ControlTableName = "dcg_part";
            name.ControlColumnName = name.ControlName = "Name";
            name.ControlType = "asp:TextBox";
            // the extra properties the control settings grid gives a text box
            object[] misc = { "MaxLength", 40, "TextMode", "SingleLine", "ReadOnly", true };
            name.ControlMisc = new ExControlMisc[3];
            for (int i = 0; i < 3; i++)
            {
                name.ControlMisc[i] = new ExControlMisc();
                name.ControlMisc[i].PropName = (string)misc[2 * i];
                name.ControlMisc[i].ProValue = misc[2 * i + 1];
            }
            // Registers the Name column's control settings, which the first test reads back
            // through GetExControl.
            project.ExTableGen.AddExControl(name);
            ExTable table = new ExTable();
            table.TableName = "dcg_part";
            table.TableSelected = true;
            // The first test checks that this 2 survives the save and load.
            table.ControlsPerRow = 2;
            project.ExTableGen.SetTable(table);
            ExTable maker = new ExTable();
            maker.TableName = "dcg_maker";
            maker.TableSelected = true;
            project.ExTableGen.SetTable(maker);
            // Each page and user control is fetched by name, filled in, and stored back with
            // SetPage or SetUserControl.
            AspxPage page = project.AspxPageMgr.GetPage("Parts.aspx");
            page.PageName = "Parts.aspx";
            project.AspxPageMgr.SetPage(page);
            ExUserControl uc = project.AspxPageMgr.GetExUserControl("Parts.aspx", "dcg_part");
            uc.PageName = "Parts.aspx";
            uc.TableName = uc.ControlName = "dcg_part";
            // Gives the user control the same table settings object that ExTableGen holds for
            // dcg_part.
            uc.Table = project.ExTableGen.GetTableProp("dcg_part");
            project.AspxPageMgr.SetUserControl(uc);

            // FileMode.Create replaces any existing file. The whole Project object graph is
            // serialized in one call.
            using (FileStream stream = File.Open(file, FileMode.Create))
            {
                new BinaryFormatter().Serialize(stream, project);
            }
        }

        [Fact]
        public void SavedProjectGivenOnTheCommandLineOpensWithItsTablesPagesAndControlSettings()
        {
            // A GUID file name in the temporary folder keeps runs from colliding.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcg");
            SavePartsProject(file);

            try
            {
                // The file is passed to the constructor as a command-line argument would be.
                using (DotNetCodeGeneratorStudio studio = new DotNetCodeGeneratorStudio(file))
                {
                    studio.Show();
                    // Nodes["Tables"] looks the child up by its Name key under the first root of
                    // the database explorer.
                    TreeNode tables = Field<TreeView>(studio, "TvDBExplorer").Nodes[0].Nodes["Tables"];
                    Assert.True(tables.Nodes.Cast<TreeNode>().Single(n => n.Text == "dcg_part").Checked);
                    Project loaded = Field<Project>(studio, "_project");
                    Assert.Equal(2, loaded.ExTableGen.GetTableProp("dcg_part").ControlsPerRow);
                    Assert.Equal("asp:TextBox", loaded.ExTableGen.GetExControl("dcg_part", "Name").ControlType);
                    // The property values come back in ControlMisc order: 40, "SingleLine", true.
                    Assert.Equal(new object[] { 40, "SingleLine", true },
                        loaded.ExTableGen.GetExControl("dcg_part", "Name").ControlMisc.Select(m => m.ProValue));
                    // Opening the file records it in the recent projects, which is why this class
                    // shares the recent projects collection.
                    Assert.Contains(file, Field<Preferences>(studio, "_preferences").RecentProjects.Cast<string>());

                    // The project explorer lives on the second tab.
                    Field<TabControl>(studio, "tabMainTab").SelectedIndex = 1;
                    // Under the project root, child 1 holds the pages. Its first page should be
                    // Parts.aspx, with the dcg_part user control as that page's first child.
                    TreeNode pages = Field<TreeView>(studio, "tvProjectExplorer").Nodes[0].Nodes[1];
                    Assert.Equal("Parts.aspx", pages.Nodes[0].Text);
                    Assert.Equal("dcg_part", pages.Nodes[0].Nodes[0].Text);
                }
            }
            finally
            {
                // The finally block removes the file even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void OpeningAProjectFirstClosesTheCurrentOneAndCancelKeepsIt()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcg");
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcg");
            SavePartsProject(file);
            File.Copy(file, other);
            // OpenProject is the private File > Open path that shows the file dialog.
            // RecentProjectHandler is the private click handler of a recent projects menu item.
            MethodInfo openByDialog = typeof(DotNetCodeGeneratorStudio).GetMethod("OpenProject", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo openRecent = typeof(DotNetCodeGeneratorStudio).GetMethod("RecentProjectHandler", BindingFlags.NonPublic | BindingFlags.Instance);

            try
            {
                using (DotNetCodeGeneratorStudio studio = new DotNetCodeGeneratorStudio(file))
                {
                    studio.Show();
                    TreeView explorer = Field<TreeView>(studio, "TvDBExplorer");
                    Project current = Field<Project>(studio, "_project");

                    // File > Open..., the other project, then Cancel at "save changes?"
                    using (Timer fileDialog = Answer("Open DotNetCodeGenerator Project", "Open", other))
                    using (Timer savePrompt = Answer("Confirmation", "Cancel"))
                    {
                        openByDialog.Invoke(studio, null);
                    }
                    // After Cancel, the Studio keeps the very same Project instance.
                    Assert.Same(current, Field<Project>(studio, "_project"));
                    // A single root shows that no second project tree was added.
                    Assert.Single(explorer.Nodes);

                    // Recent Projects > the other project, then No at "save changes?"
                    ToolStripMenuItem recent = new ToolStripMenuItem();
                    // The handler finds the file to open in the Tag of the item it gets as sender.
                    recent.Tag = other;
                    // No discards the current project's changes and lets the open go on.
                    using (Timer savePrompt = Answer("Confirmation", "No"))
                    {
                        openRecent.Invoke(studio, new object[] { recent, EventArgs.Empty });
                    }
                    // A new Project instance means the other file was loaded.
                    Assert.NotSame(current, Field<Project>(studio, "_project"));
                    // The old project's tree was replaced, not kept beside the new one.
                    Assert.Single(explorer.Nodes);
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(other);
            }
        }

        [Fact]
        public void UserControlDroppedOnAPagesUserControlGoesToThatPage()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcg");
            SavePartsProject(file);

            try
            {
                using (DotNetCodeGeneratorStudio studio = new DotNetCodeGeneratorStudio(file))
                {
                    studio.Show();
                    Field<TabControl>(studio, "tabMainTab").SelectedIndex = 1;
                    TreeView explorer = Field<TreeView>(studio, "tvProjectExplorer");
                    // Expanding lays out the nested nodes so that their Bounds can be used for the
                    // drop point.
                    explorer.ExpandAll();
                    // Child 0 of the root is the user controls list, and dcg_maker is picked from
                    // it.
                    TreeNode maker = explorer.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "dcg_maker");
                    // The path runs pages, Parts.aspx, then that page's dcg_part user control.
                    TreeNode part = explorer.Nodes[0].Nodes[1].Nodes[0].Nodes[0];
                    // Lets pending layout messages run before Bounds is read.
                    Application.DoEvents();

                    // dcg_maker from the user controls list dropped on dcg_part of Parts.aspx
                    Point at = explorer.PointToScreen(new Point(part.Bounds.X + 2, part.Bounds.Y + 2));
                    // The dragged data is the dcg_maker tree node itself, with no key state and
                    // Copy both allowed and chosen.
                    DragEventArgs drop = new DragEventArgs(new DataObject(maker), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
                    // Calls the private drop handler directly in place of a real mouse drag.
                    typeof(DotNetCodeGeneratorStudio).GetMethod("tvProjectExplorer_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(studio, new object[] { explorer, drop });

                    AspxPagesMgr pages = Field<Project>(studio, "_project").AspxPageMgr;
                    // Dropping onto a page's user control adds no new page.
                    Assert.Equal(new[] { "Parts.aspx" }, pages.GetAllPages().Select(p => p.PageName));
                    // The names are sorted before comparing, so the order of the page's list does
                    // not matter.
                    Assert.Equal(new[] { "dcg_maker", "dcg_part" },
                        pages.GetPage("Parts.aspx").GetExUserControlsList().Select(c => c.ControlName).OrderBy(n => n));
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
            // Adds six entries: p0 to p4, then p2 again. Keeping the last four, with a repeat
            // moved to the end, gives p0 p1 p3 p4 p2 once de-duplicated. Dropping the oldest
            // leaves p1 p3 p4 p2.
            Preferences saved = new Preferences();
            for (int i = 0; i < 5; i++)
            {
                saved.RecentProjects.Add("p" + i + ".dcg");
            }
            saved.RecentProjects.Add("p2.dcg");
            // The expected list is checked only after Save and a fresh Load, so the rule must hold
            // across the round trip.
            saved.Save();

            Preferences loaded = new Preferences();
            loaded.Load();
            Assert.Equal(new[] { "p1.dcg", "p3.dcg", "p4.dcg", "p2.dcg" }, loaded.RecentProjects.Cast<string>());
        }
    }

    public class SaveOptionsTests
    {
        [Fact]
        public void BlankNameOfANewSolutionKeepsTheOptionsOpen()
        {
            using (SaveOptions options = new SaveOptions())
            using (Timer message = ProjectFileTests.Answer("DotNet Code Generator Studio v3.0", "OK"))
            using (Timer cancel = new Timer())
            {
                // Shown fires once the dialog is up and its modal loop is running.
                options.Shown += delegate
                {
                    ((CheckBox)options.Controls["chkNewSolution"]).Checked = true;
                    // New solution checked with a blank name is the case under test.
                    options.Controls["txtSolName"].Text = "";
                    ((Button)options.Controls["btnSave"]).PerformClick();
                    // still open after the message: the user gives up
                    cancel.Interval = 300;
                    // Clicking Cancel 300 ms later closes the dialog. If Save had closed it
                    // already, this click would not decide the result.
                    cancel.Tick += delegate { cancel.Stop(); ((Button)options.Controls["btnCancel"]).PerformClick(); };
                    cancel.Start();
                };
                // ShowDialog blocks here while both timers tick inside its loop.
                Assert.Equal(DialogResult.Cancel, options.ShowDialog());
            }
        }
    }

    public class SolutionTests
    {
        [Fact]
        public void CreateSolutionMakesTheWebSiteFolderWithItsConnStr()
        {
            // The root path ends with a directory separator, the form in which CreateSolution
            // receives it.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            try
            {
                // The '&' in the connection string must be escaped in web.config's XML to be read
                // back unchanged.
                new SaveNewSolution("Shop").CreateSolution(root, "Server=.;Password=a&b", SolutionLang.VBNET);

                string folder = Path.Combine(root, "Shop");
                Assert.True(Directory.Exists(Path.Combine(folder, "App_Code")));
                Assert.True(Directory.Exists(Path.Combine(folder, "bin")));
                // The solution file names the project "Shop".
                Assert.Contains("= \"Shop\"", File.ReadAllText(Path.Combine(folder, "Shop.sln")));

                System.Configuration.ExeConfigurationFileMap map = new System.Configuration.ExeConfigurationFileMap();
                map.ExeConfigFilename = Path.Combine(folder, "web.config");
                // Reading web.config through ConfigurationManager parses it as XML, so the value
                // compared is the unescaped one.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, System.Configuration.ConfigurationUserLevel.None);
                Assert.Equal("Server=.;Password=a&b", config.AppSettings.Settings["ConnStr"].Value);
                Assert.Contains("defaultLanguage=\"vb\"", File.ReadAllText(map.ExeConfigFilename));
            }
            finally
            {
                // Deletes the whole tree made under the temporary root.
                Directory.Delete(root, true);
            }
        }
    }

    /// <summary>
    /// The trial counters live in the trial's hidden file under the user's application data
    /// folder; XDG_CONFIG_HOME points that folder at a fresh one for the test. The first start
    /// also registers the project files' type in the machine's registry.
    /// </summary>
    public class TrialCounterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own empty folder. The old
        /// value is restored in Dispose.
        /// </summary>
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
        public void OpenCommandQuotesTheProgramAndTheFile()
        {
            // Passing false makes DeleteSubKeyTree ignore missing keys. Removing any earlier
            // registration means the keys read below are written by this run.
            Registry.ClassesRoot.DeleteSubKeyTree(".dcg", false);
            Registry.ClassesRoot.DeleteSubKeyTree("dcg.test", false);
            // Closes the "Trial Version" window, which would otherwise block Main.
            using (Timer trial = ProjectFileTests.Answer("Trial Version", null))
            {
                // Main is private and static, so it is called through reflection with no
                // command-line arguments.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            }

            // the folder has spaces in it
            string program = Environment.GetEnvironmentVariable("programfiles") + "\\DotNet Code Generator\\DotNetCodeGenerator.exe";
            using (RegistryKey command = Registry.ClassesRoot.OpenSubKey("dcg.test\\shell\\Open\\command"))
            {
                // GetValue("") reads the key's default value. The program path and %1 are each
                // quoted, so paths with spaces stay whole.
                Assert.Equal("\"" + program + "\" \"%1\"", command.GetValue(""));
            }
        }

        [Fact]
        public void BolLimitIsReachedAfterFiveCountsAndDesignLimitAfterTen()
        {
            // The fresh config folder starts the counters from nothing.
            Assert.True(Program.IsTrialVersion);
            // Five calls stay under the limit and the sixth reports it reached.
            for (int i = 0; i < 5; i++)
            {
                Assert.False(Program.IsTableDemoCountExceded());
            }
            Assert.True(Program.IsTableDemoCountExceded());

            // Ten calls stay under the design limit, the eleventh reaches it, and the twelfth
            // shows it stays reached.
            for (int i = 0; i < 10; i++)
            {
                Assert.False(Program.IsTableDemoCountExcededForDesign());
            }
            Assert.True(Program.IsTableDemoCountExcededForDesign());
            Assert.True(Program.IsTableDemoCountExcededForDesign());
        }
    }
}
