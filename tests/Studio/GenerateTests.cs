/*
 * Integration tests for CodeGen and for the Studio's generation run, against a SQL Server
 * database. GenerateDatabase is an xUnit class fixture: it creates a database with a random name
 * and four tables once for the test class, and drops it in Dispose. Each GenerateTests instance
 * writes into its own temp folder and deletes it in Dispose. Tests read the generated source text,
 * or compile it into DLLs and load them. Some run those DLLs in a separate AppDomain whose written
 * Web.config leads to the fixture's database, and one test drives the Studio form through
 * reflection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DotNetCodeGenerator;
using DotNetCodeGenerator.CodeGeneration;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.SaveDialogs;
using Xunit;

namespace Tests.Studio
{
    /// <summary>
    /// A database of its own on the SQL Server stand-in: dcg_item (identity key), dcg_line (identity
    /// key, ItemID refers to dcg_item), dcg_note (no keys) and dcg_tag (one column).
    /// </summary>
    public class GenerateDatabase : IDisposable
    {
        /// <summary>
        /// The database name is appended to this location, so the same string reaches both master
        /// and the fixture's database.
        /// </summary>
        private const string Location = "provider=mssql;server=localhost;user id=sa;password=dcg;database=";
        /// <summary>
        /// For example dcg_ plus 8 hex digits of a hyphen-free GUID, new for each fixture instance.
        /// </summary>
        private readonly string _name = "dcg_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly Driver Driver;

        public GenerateDatabase()
        {
            // The database is created through master before Driver points at it; the tables are
            // then created in the new database.
            Run(DriverFactory.GetDriver(Location + "master"), "CREATE DATABASE " + _name);
            Driver = DriverFactory.GetDriver(Location + _name);
            // These tables give the cases the tests need: dcg_note has no key at all and dcg_tag
            // has a single column. dcg_line's ItemID refers to dcg_item, so dcg_item must be
            // created first.
            Run(Driver,
                "CREATE TABLE dcg_item (ItemID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50) NOT NULL, Price decimal(10,2))",
                "CREATE TABLE dcg_line (LineID int IDENTITY(1,1) PRIMARY KEY, ItemID int REFERENCES dcg_item(ItemID), Quantity int)",
                "CREATE TABLE dcg_note (Body nvarchar(200), Created datetime)",
                "CREATE TABLE dcg_tag (Tag nvarchar(20))");
        }

        /// <summary>
        /// Public so that tests can seed rows and run scripts through other drivers. Each statement
        /// runs in order on one connection, and no results are read.
        /// </summary>
        public static void Run(Driver driver, params string[] statements)
        {
            using (IDbConnection connection = driver.CreateConnection())
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    IDbCommand command = connection.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            // Connections left in the pool by tests or by generated code still hold the database,
            // and DROP DATABASE would fail without clearing them.
            SqlConnection.ClearAllPools();
            Run(DriverFactory.GetDriver(Location + "master"), "DROP DATABASE " + _name);
        }
    }

    /// <summary>
    /// xUnit builds one GenerateDatabase for every test in this class, and a new GenerateTests,
    /// with a new _root, for each test.
    /// </summary>
    public class GenerateTests : IClassFixture<GenerateDatabase>, IDisposable
    {
        private readonly Driver _driver;
        // the Studio hands CodeGen the chosen folder with a backslash at its end
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "\\";

        public GenerateTests(GenerateDatabase database)
        {
            _driver = database.Driver;
        }

        public void Dispose()
        {
            // A test that fails before writing anything leaves no folder, hence the check. The
            // recursive delete removes the generated sources and DLLs.
            if (Directory.Exists(_root))
            {
                Directory.Delete(_root, true);
            }
        }

        // as StartGeneration sets it up for one table
        private CodeGen Generator(string table, string autoIncColumn, bool saveMethods)
        {
            // An empty autoIncColumn means the table gets no identity handling. As the procedure
            // test below shows, saveMethods set to true yields a single save procedure in place of
            // separate insert and update procedures.
            CodeGen generator = new CodeGen(_driver);
            generator.SPPrefix = "pro_";
            generator.GenerateSaveNotInsertUpdate = saveMethods;
            generator.DALNameSpace = "Shop";
            generator.TableName = table;
            generator.AutoIncColumn = autoIncColumn;
            return generator;
        }

        [Fact]
        public void BolOfIdentityKeyTableInsertsUpdatesAndDeletesThroughItsProcedures()
        {
            // With the third argument false, only source is written under App_Code; the calls
            // further down pass true and also produce a DLL in bin.
            Assert.True(Generator("dcg_item", "ItemID", false).SaveBOL(_root, false, false));

            string bol = File.ReadAllText(_root + "App_Code\\BOL\\dcg_item.cs");
            Assert.Contains("namespace Shop", bol);
            // For an identity key, the insert passes @pItemID as an input-output parameter and
            // copies the value that comes back into ItemID.
            Assert.Contains("_dal.SP_ExecuteNonQuery(MainTransaction, \"pro_dcg_item_insert\", GetInsertParams(ref _autoNumberParam));", bol);
            Assert.Contains("AutoNumberParam = _dal.GetDBParameter(\"@pItemID\", _itemID);", bol);
            Assert.Contains("AutoNumberParam.Direction = ParameterDirection.InputOutput;", bol);
            Assert.Contains("ItemID = ((int)_autoNumberParam.Value);", bol);
            Assert.Contains("\"pro_dcg_item_update\", GetUpdateParams()", bol);
            Assert.Contains("\"pro_dcg_item_delete\", GetDeleteParams()", bol);
            // The key also becomes the equality filter used to load one row, and the parameter of
            // CreateInstance.
            Assert.Contains("_filter.Add(dcg_item.cItemID , Operator.Equal , this.ItemID);", bol);
            Assert.Contains("public static dcg_item CreateInstance(int ItemID)", bol);
        }

        [Fact]
        public void BolOfTableWithoutKeysOnlyInserts()
        {
            // This is a table without a primary key, with an empty autoIncColumn: only an insert
            // with plain GetInsertParams() is expected.
            Assert.True(Generator("dcg_note", "", false).SaveBOL(_root, false, false));

            string bol = File.ReadAllText(_root + "App_Code\\BOL\\dcg_note.cs");
            Assert.Contains("_dal.SP_ExecuteNonQuery(MainTransaction, \"pro_dcg_note_insert\", GetInsertParams());", bol);
            // Created is the second column, so its parameter sits at index 1, after Body at 0.
            Assert.Contains("_sqlParams[1] = _dal.GetDBParameter(\"@pCreated\", _created);", bol);
            // Without a key there is no row to target, so no Update, Delete or Save method is
            // expected.
            Assert.DoesNotContain("public void Update(", bol);
            Assert.DoesNotContain("public void Delete(", bol);
            Assert.DoesNotContain("public void Save(", bol);
        }

        [Fact]
        public void DalFilesAndDllAndTheBolDllThatReferencesIt()
        {
            // a new solution's folder: the DLLs go to its bin folder
            Directory.CreateDirectory(_root + "bin");
            CodeGen generator = Generator("dcg_item", "ItemID", true);

            // With the third argument false, SaveDAL writes the three DAL source files; the second
            // call, with true, also builds bin\DAL.dll.
            Assert.True(generator.SaveDAL(_root, false, false, false));
            Assert.Contains("public class DAL", File.ReadAllText(_root + "App_Code\\DAL\\DAL.cs"));
            Assert.Contains("public class DataProvider", File.ReadAllText(_root + "App_Code\\DAL\\DataProvider.cs"));
            Assert.Contains("public class Filter", File.ReadAllText(_root + "App_Code\\DAL\\DALUtil.cs"));

            Assert.True(generator.SaveDAL(_root, false, true, false));
            // Loading from bytes leaves the file unlocked, so Dispose can delete the folder. The
            // DAL class is looked up in its own fixed namespace, not in DALNameSpace.
            Assembly dal = Assembly.Load(File.ReadAllBytes(_root + "bin\\DAL.dll"));
            Assert.NotNull(dal.GetType("BelleTix.DAL"));

            // the BOL with Save methods, as the trial compiles it
            Assert.True(generator.SaveBOL(_root, false, true));
            // The BOL DLL is named after the table and must reference the DAL assembly built just
            // before it, which is why SaveDAL runs first here.
            Assembly bol = Assembly.Load(File.ReadAllBytes(_root + "bin\\dcg_item_BOL.dll"));
            Assert.NotNull(bol.GetType("Shop.dcg_item"));
            Assert.Contains("DAL", bol.GetReferencedAssemblies().Select(a => a.Name));
        }

        /// <summary>
        /// Lists the name of every stored procedure in the fixture database by reading the
        /// sysobjects rows of type P. The DataTable copies the rows, so the reader and the
        /// connection close before the names are returned.
        /// </summary>
        private string[] Procedures()
        {
            using (IDbConnection connection = _driver.CreateConnection())
            {
                connection.Open();
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT name FROM sysobjects WHERE xtype = 'P' ORDER BY name";
                using (IDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                }
            }
        }

        [Fact]
        public void ProceduresAreCreatedAndMadeAgainOnTheNextRun()
        {
            // Running SaveSP twice must not fail on procedures that already exist; the second run
            // makes them again.
            Assert.True(Generator("dcg_item", "ItemID", false).SaveSP());
            Assert.True(Generator("dcg_item", "ItemID", false).SaveSP());
            // Ordinal order puts pro_GetNextID first because 'G' (0x47) sorts before 'd' (0x64).
            Assert.Equal(new[] { "pro_GetNextID", "pro_dcg_item_delete", "pro_dcg_item_insert", "pro_dcg_item_update" },
                Procedures().OrderBy(n => n, StringComparer.Ordinal));

            // the insert takes its key from pro_GetNextID and hands it back
            using (SqlConnection connection = (SqlConnection)_driver.CreateConnection())
            {
                connection.Open();
                SqlCommand insert = new SqlCommand("pro_dcg_item_insert", connection);
                insert.CommandType = CommandType.StoredProcedure;
                // 0 goes in and the key chosen by the procedure comes back in the same parameter.
                SqlParameter id = insert.Parameters.AddWithValue("@pItemID", 0);
                id.Direction = ParameterDirection.InputOutput;
                insert.Parameters.AddWithValue("@pName", "Pen");
                insert.Parameters.AddWithValue("@pPrice", 2.5m);
                insert.ExecuteNonQuery();
                // 1 is the first key pro_GetNextID hands out for this table in the fresh database.
                Assert.Equal(1, id.Value);
            }

            // With save methods turned on, the insert and update procedures give way to a single
            // pro_dcg_item_save, and the old two disappear from the list.
            Assert.True(Generator("dcg_item", "ItemID", true).SaveSP());
            Assert.Equal(new[] { "pro_GetNextID", "pro_dcg_item_delete", "pro_dcg_item_save" },
                Procedures().OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void StoredProceduresOfAnotherProviderFailIntoTheLog()
        {
            // .ci/run makes this database and user on the local MariaDB
            Driver mysql = DriverFactory.GetDriver("provider=mysql;server=localhost;database=dcg_test;user id=dcg;password=dcg");
            // CREATE TABLE IF NOT EXISTS keeps the shared MySQL database reusable from one run to
            // the next.
            GenerateDatabase.Run(mysql, "CREATE TABLE IF NOT EXISTS dcg_gen_note (Body VARCHAR(40))");
            CodeGen generator = new CodeGen(mysql);
            generator.TableName = "dcg_gen_note";

            // SaveSP reports the failure by returning false rather than throwing. The log must
            // contain the InvalidCastException message, built here in the current culture so the
            // wording matches.
            Assert.False(generator.SaveSP());
            Assert.Contains("Exception : \"" + new InvalidCastException().Message, File.ReadAllText(LogWriter.LogFilePath));
        }

        /// <summary>
        /// The BOL and DAL compiled into a new solution's bin folder, as the Studio writes them, and
        /// run in a domain of their own whose ConnStr leads to the test database, as a web site's
        /// does; gives back what the test there handed to Result.
        /// </summary>
        private object[] RunGenerated(string table, CrossAppDomainDelegate test)
        {
            // Builds BOL and DAL DLLs into bin for a table that has no auto-increment column.
            Directory.CreateDirectory(_root + "bin");
            CodeGen generator = Generator(table, "", false);
            Assert.True(generator.SaveBOL(_root, false, true));
            Assert.True(generator.SaveDAL(_root, false, true, false));
            string config = (_root + "Web.config").Replace('\\', '/');
            File.WriteAllText(config, "<configuration><appSettings><add key=\"ConnStr\" value=\"" +
                _driver.CreateConnection().ConnectionString + "\" /></appSettings></configuration>");
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain's base is the test folder, so it can load this test assembly to run
            // the delegate; the generated DLLs are loaded by path instead.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = config;
            AppDomain domain = AppDomain.CreateDomain("Generated", null, setup);
            // The delegate runs in the other domain, so it reaches the bin path and the table name
            // only through domain data. The trailing slash lets Bol append file names directly.
            domain.SetData("bin", (_root + "bin\\").Replace('\\', '/'));
            domain.SetData("table", table);
            try
            {
                // The delegate runs inside the new domain. What it passed to Result comes back
                // through GetData, or null if it never called Result.
                domain.DoCallBack(test);
                return (object[])domain.GetData("result");
            }
            finally
            {
                // Unloading the domain releases the files it loaded with LoadFrom, so Dispose can
                // delete the folder afterwards.
                AppDomain.Unload(domain);
            }
        }

        // in the generated code's domain: its BOL class and the DAL's types
        private static Type Bol()
        {
            string bin = (string)AppDomain.CurrentDomain.GetData("bin");
            string table = (string)AppDomain.CurrentDomain.GetData("table");
            // DAL.dll is loaded from the same folder before the BOL assembly that references it.
            Assembly.LoadFrom(bin + "DAL.dll");
            return Assembly.LoadFrom(bin + table + "_BOL.dll").GetType("Shop." + table);
        }

        private static Type Dal(string name)
        {
            // LoadFrom on the same path again returns the assembly already loaded in this domain.
            return Assembly.LoadFrom(AppDomain.CurrentDomain.GetData("bin") + "DAL.dll").GetType("BelleTix." + name);
        }

        private static void Result(params object[] values)
        {
            // The values must be serializable for GetData in the calling domain to receive them.
            AppDomain.CurrentDomain.SetData("result", values);
        }

        [Fact]
        public void SingleColumnTableSelectsItsRows()
        {
            // One row is inserted before the generated code runs, so the parameterless Select must
            // return a DataTable with exactly one row; only the count is sent back.
            GenerateDatabase.Run(_driver, "INSERT INTO dcg_tag (Tag) VALUES ('new')");
            Assert.Equal(new object[] { 1 }, RunGenerated("dcg_tag", () =>
                Result(((DataTable)Bol().GetMethod("Select", Type.EmptyTypes).Invoke(null, null)).Rows.Count)));
        }

        [Fact]
        public void RequestOnAnotherThreadRunsWhileOneHoldsATransaction()
        {
            // one request has begun a transaction; a request on another thread counts meanwhile
            object[] counted = RunGenerated("dcg_tag", () =>
            {
                MethodInfo getCount = Bol().GetMethod("GetCount", Type.EmptyTypes);
                object count = getCount.Invoke(null, null);
                // DBObject is a static property of the DAL's Database type. The transaction begun
                // on it stays open while the other thread counts.
                object dal = Dal("Database").GetProperty("DBObject").GetValue(null, null);
                IDbTransaction transaction = (IDbTransaction)dal.GetType().GetMethod("GetTransaction").Invoke(dal, null);
                Thread other = new Thread(() =>
                {
                    try
                    {
                        // On success count becomes the int returned by GetCount. On failure,
                        // reflection wraps the exception in a TargetInvocationException, so the
                        // inner exception is kept instead.
                        count = getCount.Invoke(null, null);
                    }
                    catch (Exception e)
                    {
                        count = e.InnerException;
                    }
                });
                other.Start();
                // Join waits for the other thread before the rollback, so the count is taken while
                // the transaction is still open.
                other.Join();
                transaction.Rollback();
                Result(count);
            });

            // The test passes only if the other thread got a count and not an exception.
            Assert.IsType<int>(counted[0]);
        }

        [Fact]
        public void PageAndUserControlCodeBehindInANewGuiFolder()
        {
            ExControl name = new ExControl();
            name.ControlColumnName = name.ControlName = "Name";
            name.ControlType = "asp:TextBox";
            name.ControlPrefix = "txt";
            ExControl price = new ExControl();
            price.ControlColumnName = price.ControlName = "Price";
            price.ControlType = "asp:TextBox";
            price.ControlPrefix = "txt";
            ExControl item = new ExControl();
            item.ControlColumnName = item.ControlName = "ItemID";
            item.ControlType = "asp:DropDownList";
            item.ControlPrefix = "ddl";
            // The drop-down's extra properties pair consecutive entries of misc: i=0 gives
            // DataSource=dcg_item, i=1 DataValueField=ItemID, i=2 DataTextField=Name.
            item.ControlMisc = new ExControlMisc[3];
            string[] misc = { "DataSource", "dcg_item", "DataValueField", "ItemID", "DataTextField", "Name" };
            for (int i = 0; i < 3; i++)
            {
                item.ControlMisc[i] = new ExControlMisc();
                item.ControlMisc[i].PropName = misc[2 * i];
                item.ControlMisc[i].ProValue = misc[2 * i + 1];
            }

            // as Generate on a user control in the GUI explorer: no options dialog, so no namespace set
            CodeGen generator = new CodeGen(_driver);
            generator.TableName = "dcg_item";
            // The GUI path ends in a backslash. As the files read below show, the user control
            // passed true is written as dcg_item.ascx.vb, and the page passed false as
            // Items.aspx.cs.
            Assert.True(generator.SaveUserControlCodeBehind(_root + "GUI\\", true, new[] { item, name, price }));
            Assert.True(generator.SaveASPXPageCodeBehind(_root + "GUI\\", false, "Items.aspx", new ExUserControl[0]));

            string uc = File.ReadAllText(_root + "GUI\\dcg_item.ascx.vb");
            // Line endings are normalized to \n so the two-line check does not depend on the
            // newline used by the writer.
            Assert.Contains("using BOL;\n    public partial class _dcg_item : UserControl", uc.Replace("\r\n", "\n"));
            // The drop-down's DataSource, DataValueField and DataTextField fill BindLookup's
            // table, value and text arguments in that order.
            Assert.Contains("Database.BindLookup(ddlItemID, \"dcg_item\", \"ItemID\" , \"Name\");", uc);
            Assert.Contains("txtName.Text = _dcg_item.Name;", uc);
            Assert.Contains("ddlItemID.SelectedValue = _dcg_item.ItemID.ToString();", uc);
            // Each column is read back from its control through its .NET type, here
            // Convert.ToDecimal for the decimal Price.
            Assert.Contains("_dcg_item.Price = Convert.ToDecimal(txtPrice.Text);", uc);
            Assert.Contains("txtPrice.Enabled = Enable;", uc);
            Assert.Contains("ddlItemID.SelectedIndex = 0;", uc);
            Assert.Contains("public partial class _Items : Page", File.ReadAllText(_root + "GUI\\Items.aspx.cs"));
        }

        [Fact]
        public void LookupWithoutExtraPropertiesGetsTheBindTemplate()
        {
            // the foreign key's drop-down list as the type map gives it, no extra property set
            ExControl item = new ExControl();
            item.ControlColumnName = item.ControlName = "ItemID";
            item.ControlType = "asp:DropDownList";
            item.ControlPrefix = "ddl";
            CodeGen generator = new CodeGen(_driver);
            generator.TableName = "dcg_line";

            Assert.True(generator.SaveUserControlCodeBehind(_root + "GUI\\", false, new[] { item }));
            // Without the lookup properties, the bind call is written commented out, with
            // placeholder names to fill in.
            Assert.Contains("//Database.BindLookup(ddlItemID, \"TableName\", \"ID_ColumnName\" , \"Text_ColumnName\");",
                File.ReadAllText(_root + "GUI\\dcg_line.ascx.cs"));
        }

        [Fact]
        public void StudioGivesTheAutoIncrementColumnOnlyToTheTableThatUsesIt()
        {
            // Only dcg_item has UseAutoIncrementColumn set, with ItemID. dcg_line has an identity
            // key too but gets an empty column name.
            Project project = new Project();
            project.DBDriver = _driver;
            foreach (string name in new[] { "dcg_item", "dcg_line" })
            {
                ExTable table = new ExTable();
                table.TableName = name;
                table.TableSelected = true;
                table.UseAutoIncrementColumn = name == "dcg_item";
                table.AutoIncrementColumn = table.UseAutoIncrementColumn ? "ItemID" : "";
                project.ExTableGen.SetTable(table);
            }
            SaveOptions options = new SaveOptions();
            options.SaveASPX = false;
            options.SaveBOL = true;

            using (DotNetCodeGeneratorStudio studio = new DotNetCodeGeneratorStudio(""))
            {
                studio.Show();
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The private _project field is replaced, and then the private buildTreeView and
                // StartGeneration are invoked in that order. StartGeneration receives false, the
                // output root and options that turn ASPX output off and BOL output on.
                typeof(DotNetCodeGeneratorStudio).GetField("_project", flags).SetValue(studio, project);
                typeof(DotNetCodeGeneratorStudio).GetMethod("buildTreeView", flags).Invoke(studio, null);
                typeof(DotNetCodeGeneratorStudio).GetMethod("StartGeneration", flags).Invoke(studio, new object[] { false, _root, options });
            }

            Assert.Contains("AutoNumberParam = _dal.GetDBParameter(\"@pItemID\"", File.ReadAllText(_root + "App_Code\\BOL\\dcg_item.cs"));
            // dcg_line must get no auto-number handling at all, even though it was generated in
            // the same run.
            Assert.DoesNotContain("AutoNumberParam", File.ReadAllText(_root + "App_Code\\BOL\\dcg_line.cs"));
        }
    }
}
