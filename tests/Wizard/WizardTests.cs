/*
 * Drives the code generation wizard's Form1 against a test database and checks the source files it
 * writes and the stored procedures it creates. Run hosts the form on its own STA thread, records
 * and answers every modal dialog through a polling timer, then rethrows any failure on the test
 * thread. Generate clicks through the wizard's steps. Test tables are created once per process,
 * tracked by static flags. Tests run with a changed working folder, so their collection turns off
 * parallel runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DotNetCodeGenerator;
using Xunit;

namespace Tests.Wizard
{
	// The wizard's tests change the working folder, so they run alone.
	[CollectionDefinition("Wizard", DisableParallelization = true)]
	public class WizardCollection { }

	/// <summary>
	/// Drives the wizard's main form against the SQL Server stand-in on port 1433, on a database
	/// with three related tables: tblOrder refers to tblCustomer, tblOrderItem to tblOrder.
	/// </summary>
	[Collection("Wizard")]
	public class WizardTests
	{
		/// <summary>
		/// These three names also fix the order that the tables test expects in the lists.
		/// </summary>
		const string Db = "WizardShop";
		static readonly string[] Tables = { "tblCustomer", "tblOrder", "tblOrderItem" };
		/// <summary>
		/// Static, so the database is dropped and rebuilt once per test process, not once per test.
		/// </summary>
		static bool created;

		static string ConnStr(string db)
		{
			// Builds a login on the local machine's name for the given database. The tests pass
			// either master or the test database.
			return "user id=sa;data source=" + Environment.MachineName + ";initial catalog=" + db;
		}

		/// <summary>
		/// Opens a connection per call and runs one statement that returns no rows.
		/// </summary>
		static void Sql(string db, string text)
		{
			using (SqlConnection cn = new SqlConnection(ConnStr(db)))
			{
				cn.Open();
				new SqlCommand(text, cn).ExecuteNonQuery();
			}
		}

		/// <summary>Creates the database once per run, without the wizard's procedures.</summary>
		static void CreateDatabase()
		{
			if (created)
				return;
			// A missing database makes DROP throw SqlException, which is ignored, so the first run
			// works too.
			try { Sql("master", "DROP DATABASE " + Db); } catch (SqlException) { }
			Sql("master", "CREATE DATABASE " + Db);
			// The tables are created in reference order: tblOrder refers to tblCustomer, and
			// tblOrderItem to tblOrder.
			Sql(Db, "CREATE TABLE tblCustomer (CustomerId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblCustomer PRIMARY KEY, Name nvarchar(50) NOT NULL, City nvarchar(50) NULL)");
			Sql(Db, "CREATE TABLE tblOrder (OrderId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblOrder PRIMARY KEY, CustomerId int NOT NULL CONSTRAINT FK_tblOrder_tblCustomer REFERENCES tblCustomer(CustomerId), OrderDate datetime NOT NULL)");
			Sql(Db, "CREATE TABLE tblOrderItem (ItemId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblOrderItem PRIMARY KEY, OrderId int NOT NULL CONSTRAINT FK_tblOrderItem_tblOrder REFERENCES tblOrder(OrderId), Product nvarchar(50) NOT NULL, Quantity int NOT NULL)");
			// Set only after every statement succeeds, so a failed build is retried by the next
			// test.
			created = true;
		}

		/// <summary>
		/// Starts the wizard as its Main does (Load lists the databases), picks the test database
		/// and language, leaves only the given options checked and runs body on the UI thread,
		/// from a working folder other than the wizard's. Every dialog that opens meanwhile is handed to onDialog
		/// (or closed) and its title returned, so that no test waits on a modal dialog.
		/// </summary>
		static List<string> Run(string language, Func<Form1, CheckBox[]> options, Action<Form1, string> body, Func<Form, bool> onDialog = null)
		{
			CreateDatabase();
			// Filled by the timer on the UI thread and read only after Join, so there is no
			// concurrent access.
			List<string> dialogs = new List<string>();
			Exception error = null;
			// A unique output folder per run, deleted in the finally block.
			string output = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
			string cwd = Environment.CurrentDirectory;
			// Windows Forms needs an STA thread with its own message loops.
			Thread ui = new Thread(() =>
			{
				// Created on the UI thread, so its ticks also run inside the modal loops of
				// dialogs opened by clicks in body.
				System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();
				try
				{
					// A working folder other than the program's, as when started from a shortcut.
					Environment.CurrentDirectory = Path.GetTempPath();
					using (Form1 form = new Form1())
					{
						watcher.Interval = 100;
						watcher.Tick += delegate
						{
							// ToList copies the forms first, because closing one changes OpenForms
							// during the loop.
							foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
							{
								// Only modal forms are recorded. The main form is shown modeless
								// and is skipped.
								if (f.Modal)
								{
									// Records the form's type name and title, which is the shape
									// of Done.
									dialogs.Add(f.GetType().Name + ": " + f.Text);
									// onDialog returns true when it has dealt with the dialog.
									// Otherwise, or with no handler, the dialog is closed.
									if (onDialog == null || !onDialog(f))
										f.Close();
								}
							}
						};
						watcher.Start();
						form.Show();
						// FindStringExact returns -1 if the database is not listed, which leaves
						// nothing selected.
						form.cbodatabase.SelectedIndex = form.cbodatabase.FindStringExact(Db);
						form.cbolanguage.Text = language;
						form.txtprojectname.Text = "Shop";
						form.txtpath.Text = output;
						// Clears all six options so that only those chosen by options end up
						// checked.
						foreach (CheckBox c in new CheckBox[] { form.chkdbhelper, form.chkdata, form.chkinterface, form.chkprocedures, form.chkgui, form.chkMasterDetailGUI })
							c.Checked = false;
						foreach (CheckBox c in options(form))
							c.Checked = true;
						// Runs synchronously on this thread. Its button clicks block in dialogs
						// until the timer answers them.
						body(form, output);
					}
				}
				catch (Exception e)
				{
					error = e;
				}
				finally
				{
					watcher.Dispose();
					// Restores the working folder and removes the output even when body throws.
					Environment.CurrentDirectory = cwd;
					if (Directory.Exists(output))
						Directory.Delete(output, true);
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			ui.Join();
			// ExceptionDispatchInfo rethrows with the original stack trace from the UI thread.
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
			return dialogs;
		}

		/// <summary>Moves to the tables step, selects the tables and clicks Generate on the last step.</summary>
		static void Generate(Form1 form, params string[] tables)
		{
			// The first Next leads to the tables step.
			form.btnnext.PerformClick();
			foreach (string table in tables)
			{
				// Clearing first makes each Add move exactly one table.
				form.lstTables.ClearSelected();
				form.lstTables.SelectedItem = table;
				form.btnadd.PerformClick();
			}
			// Two more Next clicks reach the last step, where Generate is clicked.
			form.btnnext.PerformClick();
			form.btnnext.PerformClick();
			form.btngenerate.PerformClick();
		}

		static string Read(string folder, string file)
		{
			return File.ReadAllText(Path.Combine(folder, file));
		}

		/// <summary>
		/// The message box that ends a successful generation.
		/// </summary>
		const string Done = "MessageBoxForm: Code Generation Wizard";

		/// <summary>Creates a table of its own in the test database, anew on each call.</summary>
		static void Table(string name, string columns)
		{
			CreateDatabase();
			// Dropping first, ignoring a missing table, lets each theory case give the same table
			// different columns.
			try { Sql(Db, "DROP TABLE " + name); } catch (SqlException) { }
			Sql(Db, "CREATE TABLE " + name + " (" + columns + ")");
		}

		[Fact]
		public void ConnectsWithTheLoginSetting()
		{
			string constr = null;
			// No options are checked. Only the connection string that the form built while loading
			// is needed.
			Run("CSharp", f => new CheckBox[0], (f, dir) => constr = f.constr);
			// tests/App.config gives the login "user id=wizard" (the stand-in lets any login in).
			Assert.Contains(";user id=wizard;", constr);
			Assert.DoesNotContain("user id=sa", constr);
		}

		[Fact]
		public void GridSearchLooksInAColumn()
		{
			string grid = null;
			List<string> dialogs = Run("CSharp", f => new[] { f.chkgui }, (f, dir) =>
			{
				Generate(f, "tblCustomer");
				grid = Read(dir, "GUI/frmCustomerGrid.cs");
			});
			// A single Done dialog means no error message came up.
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains("searchfield = \"Name\";", grid);
		}

		[Theory]
		[InlineData("VB", "ntext", "cls_dtblDocument.vb", "Private  mContent AS String", "Content = \"\"")]
		[InlineData("VB", "image", "cls_dtblDocument.vb", "Private  mContent AS Byte()", "Content = Nothing")]
		[InlineData("CSharp", "image", "cls_dtblDocument.cs", "private byte[] mContent;", "Content = null ;")]
		public void DataClassMembersHoldTheirColumnsType(string language, string column, string file, string field, string initial)
		{
			// Content's type comes from the case, for example ntext, which becomes a String field
			// initialized to "".
			Table("tblDocument", "DocumentId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblDocument PRIMARY KEY, Content " + column + " NULL");
			string text = null;
			List<string> dialogs = Run(language, f => new[] { f.chkdata }, (f, dir) =>
			{
				Generate(f, "tblDocument");
				text = Read(dir, "DataClasses/" + file);
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains(field, text);
			// The initial assignment is expected three tabs deep in the generated class.
			Assert.Contains("\t\t\t" + initial, text);
		}

		[Fact]
		public void TwoKeysToOneTableGetAComboEach()
		{
			// Two foreign keys refer to the same tblCustomer table.
			Table("tblTransfer", "TransferId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblTransfer PRIMARY KEY, FromCustomerId int NOT NULL CONSTRAINT FK_tblTransfer_tblCustomer REFERENCES tblCustomer(CustomerId), ToCustomerId int NOT NULL CONSTRAINT FK_tblTransfer_tblCustomer1 REFERENCES tblCustomer(CustomerId)");
			string entry = null;
			List<string> dialogs = Run("CSharp", f => new[] { f.chkgui }, (f, dir) =>
			{
				Generate(f, "tblTransfer");
				entry = Read(dir, "GUI/frmTransfer.cs");
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains("cboFromCustomerId.DataSource = dttblCustomer;", entry);
			Assert.Contains("cboToCustomerId.DataSource = dttblCustomer;", entry);
			// Each combo's table is declared in a block of its own, so the one name compiles twice.
			Assert.Equal(2, Regex.Matches(entry, @"\{\s*DataTable dttblCustomer = ").Count);
		}

		[Theory]
		[InlineData("CSharp", "cls_dtblOrder.cs", "public int OrderId")]
		[InlineData("VB", "cls_dtblOrder.vb", "Public Property OrderId() AS Integer")]
		public void DataClassesHoldAFieldAndAPropertyPerColumn(string language, string file, string property)
		{
			string text = null;
			List<string> dialogs = Run(language, f => new[] { f.chkdata }, (f, dir) =>
			{
				Generate(f, "tblOrder");
				text = Read(dir, "DataClasses/" + file);
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains(property, text);
			Assert.Contains("mOrderDate", text);
			Assert.Contains("CustomerId", text);
		}

		[Theory]
		[InlineData("CSharp", "cls_itblOrder.cs", "public bool AddtblOrder(cls_dtblOrder pData)", "Parameters.AddWithValue(\"@CustomerId\" , mData.CustomerId);")]
		[InlineData("VB", "cls_itblOrder.vb", "Public Function AddtblOrder( ByVal pData AS  cls_dtblOrder  ) AS Boolean", "Parameters.Add(\"@CustomerId\" , mData.CustomerId)")]
		public void InterfaceClassesCallTheTablesProcedures(string language, string file, string add, string parameter)
		{
			string text = null;
			List<string> dialogs = Run(language, f => new[] { f.chkinterface }, (f, dir) =>
			{
				Generate(f, "tblOrder");
				text = Read(dir, "Interface/" + file);
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains(add, text);
			Assert.Contains(parameter, text);
			Assert.Contains("\"deletetblOrder\"", text);
			Assert.Contains("GettblOrderThroughQuery(", text);
		}

		[Theory]
		[InlineData("CSharp")]
		[InlineData("VB")]
		public void GuiFormsComeWithTheirBaseFormsAndValidationControls(string language)
		{
			string entry = null, grid = null;
			string[] bases = null;
			List<string> dialogs = Run(language, f => new[] { f.chkgui }, (f, dir) =>
			{
				Generate(f, "tblOrder");
				entry = Read(dir, "GUI/frmOrder.cs");
				grid = Read(dir, "GUI/frmOrderGrid.cs");
				bases = new[] { Read(dir, "GUI/GUIBase/frmEntryBase.cs"), Read(dir, "GUI/GUIBase/frmGridBase.cs"), Read(dir, "Validation Controls/README.txt") };
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains("public class frmOrder : Shop.GUI.GUIBase.frmEntryBase", entry);
			Assert.Contains("cboCustomerId.DataSource = dttblCustomer;", entry);
			Assert.Contains("public class frmOrderGrid : Shop.GUI.GUIBase.frmGridBase", grid);
			Assert.Contains("public class frmEntryBase", bases[0]);
			Assert.Contains("public class frmGridBase", bases[1]);
			Assert.Contains("Validate.Validation_Controls", bases[2]);
		}

		[Theory]
		[InlineData("CSharp", ".cs")]
		[InlineData("VB", ".vb")]
		public void HelperClassesConnectToTheChosenDatabase(string language, string ext)
		{
			string dbop = null, util = null;
			List<string> dialogs = Run(language, f => new[] { f.chkdbhelper }, (f, dir) =>
			{
				Generate(f, "tblOrder");
				dbop = Read(dir, "Utility/dboperation" + ext);
				util = Read(dir, "Utility/BLUtil" + ext);
			});
			// With no per-table option checked the wizard says so after the first table.
			Assert.Equal(new[] { "MessageBoxForm: ", Done }, dialogs);
			Assert.Contains("initial catalog=" + Db + "\"", dbop);
			Assert.Contains("filldata()", dbop);
			Assert.Contains("SetTableStyle", util);
		}

		[Fact]
		public void AllSelectedTablesMoveEachWay()
		{
			string[] moved = null, back = null;
			Run("CSharp", f => new CheckBox[0], (f, dir) =>
			{
				f.btnnext.PerformClick();
				// Selects only the three test tables, because the list also holds tables made by
				// other tests.
				for (int i = 0; i < f.lstTables.Items.Count; i++)
					f.lstTables.SetSelected(i, Tables.Contains(f.lstTables.Items[i].ToString()));
				f.btnadd.PerformClick();
				moved = f.lstSelectedTables.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				for (int i = 0; i < f.lstSelectedTables.Items.Count; i++)
					f.lstSelectedTables.SetSelected(i, true);
				f.btnremove.PerformClick();
				back = f.lstTables.Items.Cast<object>().Select(o => o.ToString()).Where(Tables.Contains).ToArray();
			});
			// Both moves must keep the tables in the order of Tables.
			Assert.Equal(Tables, moved);
			Assert.Equal(Tables, back);
		}

		static bool Exists(Form1 f, string procedure)
		{
			// Asks the form whether the procedure exists, through a new dboperation on the form's
			// connection string.
			return f.IsProcedureExist(new dboperation(f.constr), procedure);
		}

		[Fact]
		public void ProceduresAreCreatedThenAlteredOnTheNextRun()
		{
			List<string> missing = new List<string>();
			List<string> dialogs = Run("CSharp", f => new[] { f.chkprocedures }, (f, dir) =>
			{
				Generate(f, Tables);
				// The second Generate click runs on procedures that now exist, and must succeed
				// with a second Done.
				f.btngenerate.PerformClick();
				foreach (string table in Tables)
					foreach (string kind in new[] { "add", "update", "delete", "get" })
						if (!Exists(f, kind + table))
							missing.Add(kind + table);
			});
			Assert.Equal(new[] { Done, Done }, dialogs);
			Assert.Empty(missing);
		}

		[Fact]
		public void MasterDetailPairGetsClassesProceduresAndForms()
		{
			string data = null, iface = null, grid = null, entry = null;
			bool[] procedures = null;
			List<string> dialogs = Run("CSharp", f => new[] { f.chkdbhelper, f.chkdata, f.chkinterface, f.chkprocedures, f.chkMasterDetailGUI }, (f, dir) =>
			{
				f.btnnext.PerformClick();
				// Opens frmMasterDetail modally. The handler below fills it in while this click
				// blocks.
				f.Addmasterdetail.PerformClick();
				f.btnnext.PerformClick();
				f.btnnext.PerformClick();
				f.btngenerate.PerformClick();
				data = Read(dir, "DataClasses/cls_dtblOrder.cs") + Read(dir, "DataClasses/cls_dtblOrderItem.cs");
				iface = Read(dir, "Interface/cls_itblOrder.cs");
				grid = Read(dir, "GUI/frmtblOrderGrid.cs");
				entry = Read(dir, "GUI/frmtblOrder.cs");
				procedures = new[] { Exists(f, "addtblOrder"), Exists(f, "updatetblOrder"), Exists(f, "deletetblOrder"), Exists(f, "deletetblOrderItem") };
			}, d =>
			{
				// Returns false for any other dialog, so Run closes it.
				frmMasterDetail md = d as frmMasterDetail;
				if (md == null)
					return false;
				// Picks tblOrder as master and tblOrderItem as detail, adds the pair and confirms.
				// Returning true keeps Run from closing the form itself.
				md.cbomaster.SelectedItem = "tblOrder";
				md.cbodetail.SelectedItem = "tblOrderItem";
				md.btnadd.PerformClick();
				md.btnok.PerformClick();
				return true;
			});
			Assert.Equal(new[] { "frmMasterDetail: Master Detail Tables", Done }, dialogs);
			Assert.Contains("public string Detail", data);
			Assert.Contains("public class cls_dtblOrderItem", data);
			Assert.Contains("Parameters.AddWithValue(\"@tblOrderItem\" , mData.Detail);", iface);
			Assert.Contains("BindToGrid(int.Parse(m_Id));", grid);
			Assert.Contains("dobj.Detail = dstemp.GetXml();", entry);
			Assert.Equal(new[] { true, true, true, true }, procedures);
		}

		[Fact]
		public void FailingCommandOpensTheQueryBatchWithItsText()
		{
			string query = null;
			List<string> dialogs = Run("CSharp", f => new[] { f.chkprocedures }, (f, dir) =>
			{
				// Tables listed from the test database, then generated against master.
				f.btnnext.PerformClick();
				f.lstTables.SelectedItem = "tblCustomer";
				f.btnadd.PerformClick();
				// Back, then master, then a direct jump to tab 3 (the last step), so the columns
				// query runs where tblCustomer does not exist.
				f.btnback.PerformClick();
				f.cbodatabase.SelectedIndex = f.cbodatabase.FindStringExact("master");
				f.tabControl1.SelectedIndex = 3;
				f.btngenerate.PerformClick();
			}, d =>
			{
				// Keeps the text of the query batch window. Returning false lets Run close it.
				frmQueryBatch batch = d as frmQueryBatch;
				if (batch != null)
					query = batch.txtquery.Text;
				return false;
			});
			Assert.Equal(new[] { "MessageBoxForm: ", "frmQueryBatch: Query Batch" }, dialogs);
			// The expected text starts with a space.
			Assert.Equal(" exec sp_Columns N'tblCustomer'", query);
		}

		/// <summary>
		/// Static like created, so these tables are added once per process.
		/// </summary>
		static bool moreCreated;

		/// <summary>
		/// Adds the tables of the cases below once per run: a product table with ntext and
		/// decimal(10,2) columns, a link table keyed on both its columns, and a supplier with a
		/// text key whose supplies have a key that is not an identity.
		/// </summary>
		static void CreateMoreTables()
		{
			// CreateDatabase comes first, because it may drop and rebuild the whole database.
			CreateDatabase();
			if (moreCreated)
				return;
			Sql(Db, "CREATE TABLE tblProduct (ProductId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_tblProduct PRIMARY KEY, Name nvarchar(50) NOT NULL, Notes ntext NULL, Price decimal(10,2) NOT NULL)");
			Sql(Db, "CREATE TABLE tblProductTag (ProductId int NOT NULL, Tag nvarchar(20) NOT NULL, CONSTRAINT PK_tblProductTag PRIMARY KEY (ProductId, Tag))");
			Sql(Db, "CREATE TABLE tblSupplier (SupplierCode nvarchar(10) NOT NULL CONSTRAINT PK_tblSupplier PRIMARY KEY, Name nvarchar(50) NOT NULL)");
			Sql(Db, "CREATE TABLE tblSupply (SupplyNo int NOT NULL CONSTRAINT PK_tblSupply PRIMARY KEY, SupplierCode nvarchar(10) NOT NULL, Price decimal(10,2) NOT NULL)");
			moreCreated = true;
		}

		/// <summary>The text of a procedure as the stand-in keeps it.</summary>
		static string ProcedureText(string name)
		{
			using (SqlConnection cn = new SqlConnection(ConnStr(Db)))
			{
				cn.Open();
				SqlCommand cmd = new SqlCommand("SELECT text FROM __procs WHERE name = @name", cn);
				cmd.Parameters.AddWithValue("@name", name);
				// ExecuteScalar gives null when no row matches, and as string turns a DBNull into
				// null, so a missing procedure reads as null.
				return cmd.ExecuteScalar() as string;
			}
		}

		[Fact]
		public void UpdateProceduresTakeTheColumnTypesAndSkipALinkTable()
		{
			CreateMoreTables();
			string product = null, bigint = null, add = null, addBigint = null, deleteBigint = null;
			bool[] link = null;
			List<string> dialogs = Run("CSharp", f => new[] { f.chkprocedures }, (f, dir) =>
			{
				Generate(f, "tblProduct", "tblProductTag");
				product = ProcedureText("updatetblProduct");
				add = ProcedureText("addtblProduct");
				// Every column of the link table is in its key, so it gets add, delete and get
				// procedures but no update.
				link = new[] { Exists(f, "addtblProductTag"), Exists(f, "updatetblProductTag"), Exists(f, "deletetblProductTag"), Exists(f, "gettblProductTag") };
				// SQL Server names a bigint identity column "bigint identity" in sp_columns.
				dboperation db = new dboperation(f.constr);
				// Runs sp_columns on the wizard's own helper and gets the column rows as a
				// DataTable.
				db.objcmd.CommandText = "exec sp_Columns N'tblProduct'";
				System.Data.DataTable columns = db.filldata().Tables[0];
				// Row 0 is ProductId, and field 5 is sp_columns' TYPE_NAME. Setting it to "bigint
				// identity" makes the generators see a bigint identity key.
				columns.Rows[0][5] = "bigint identity";
				// Each generator rewrites its procedure, which is read back at once, before the
				// next one runs.
				f.GenerateUpdateProcedure(columns);
				bigint = ProcedureText("updatetblProduct");
				f.GenerateAddProcedure(columns);
				addBigint = ProcedureText("addtblProduct");
				f.GenerateDeleteProcedure(columns);
				deleteBigint = ProcedureText("deletetblProduct");
			});
			Assert.Equal(new[] { Done }, dialogs);
			Assert.Contains("@Notes ntext,", product);
			Assert.Contains("@Price decimal(10,2)", product);
			Assert.Equal(new[] { true, false, true, true }, link);
			Assert.Contains("@ProductId bigint,", bigint);
			Assert.Contains("@Price decimal(10,2)", add);
			// The add procedure leaves out the identity key, while update and delete take it as
			// bigint.
			Assert.DoesNotContain("@ProductId", addBigint);
			Assert.Contains("@ProductId bigint\n", deleteBigint);
		}

		/// <summary>Generates the forms or procedures of the given master-detail pairs.</summary>
		static void GenerateMasterDetail(Func<Form1, CheckBox[]> options, Action<string> read, params string[] pairs)
		{
			// pairs is a flat master/detail list. ("tblOrder", "tblOrderItem", "tblSupplier",
			// "tblSupply") gives two pairs, so its length must be even.
			CreateMoreTables();
			List<string> dialogs = Run("CSharp", options, (f, dir) =>
			{
				f.btnnext.PerformClick();
				f.Addmasterdetail.PerformClick();
				f.btnnext.PerformClick();
				f.btnnext.PerformClick();
				f.btngenerate.PerformClick();
				read(dir);
			}, d =>
			{
				frmMasterDetail md = d as frmMasterDetail;
				if (md == null)
					return false;
				// Steps by two and adds each pair to frmMasterDetail before confirming once.
				for (int i = 0; i < pairs.Length; i += 2)
				{
					md.cbomaster.SelectedItem = pairs[i];
					md.cbodetail.SelectedItem = pairs[i + 1];
					md.btnadd.PerformClick();
				}
				md.btnok.PerformClick();
				return true;
			});
			Assert.Equal(new[] { "frmMasterDetail: Master Detail Tables", Done }, dialogs);
		}

		[Fact]
		public void MasterDetailFormsBindTheDetailRowsOfTheWholeKey()
		{
			string grid = null, entry = null, textGrid = null, textEntry = null;
			GenerateMasterDetail(f => new[] { f.chkMasterDetailGUI }, dir =>
			{
				grid = Read(dir, "GUI/frmtblOrderGrid.cs");
				entry = Read(dir, "GUI/frmtblOrder.cs");
				textGrid = Read(dir, "GUI/frmtblSupplierGrid.cs");
				textEntry = Read(dir, "GUI/frmtblSupplier.cs");
			}, "tblOrder", "tblOrderItem", "tblSupplier", "tblSupply");
			Assert.Contains("from tblOrderItem where OrderId = \"+p_Id)", grid);
			// SupplierCode is a text key, so its value is quoted and single quotes are doubled.
			// The int OrderId key is not quoted.
			Assert.Contains("from tblSupply where SupplierCode = '\"+p_Id.Replace(\"'\", \"''\")+ \"'\")", textGrid);
			Assert.Contains("new frmtblSupplier(Grid[Grid.CurrentRowIndex,0].ToString(), true,", textGrid);
			Assert.Contains("public frmtblSupplier(string id,bool mode,DataRow dr,", textEntry);
			Assert.Contains("private string mID = \"\";", textEntry);
			Assert.Contains("if(mID != \"\")", textEntry);
			Assert.Contains("((System.ComponentModel.ISupportInitialize)(this.dgdetail)).EndInit();", entry);
		}

		[Fact]
		public void MasterDetailUpdateInsertsTheDetailColumnsItSelects()
		{
			string update = null;
			GenerateMasterDetail(f => new[] { f.chkprocedures }, dir => update = ProcedureText("updatetblSupplier"), "tblSupplier", "tblSupply");
			// The master's update procedure reinserts the detail rows, taking SupplierCode from
			// its own parameter and the other columns from the XML.
			Assert.Contains("INSERT INTO tblSupply (SupplyNo,SupplierCode,Price)\n\tselect SupplyNo,@SupplierCode,Price \n", update);
			Assert.Contains("With(SupplyNo int,Price decimal(10,2))xmltblSupply", update);
		}
	}
}
