/*
 * Part of Form1 that writes C# source files for a generated project, using the form's text boxes,
 * checkboxes and output paths as they stand when each method runs. GenerateGUIBase copies the
 * Validation Controls folder into the output root and then writes the entry and grid base forms.
 * GenerateGridBase emits a fixed frmGridBase form whose grid, buttons and search box forward their
 * events to protected virtual hooks for derived forms to fill in. GenerateCSharpCode runs the
 * generators the user ticked for one table. GenerateDataClasses writes the class shell and has
 * GenerateAttributes read the table's columns through sp_columns, then write the fields, the
 * constructor (GenerateConstructor) and the properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Storer.Utilities;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Generate GUI Base Classes

		/// <summary>
		/// Writes frmGridBase.cs under GUIBasePath one line at a time, and FileMode.Create replaces
		/// any file already there. Only the namespace line depends on input; every other line is
		/// fixed text. An exception on the way propagates to GenerateGUIBase before the progress
		/// line is added.
		/// </summary>
		public void GenerateGridBase()
		{
			FileStream fs = new FileStream(GUIBasePath + @"\frmGridBase.cs", System.IO.FileMode.Create);
			StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine("using System;");
            sw.WriteLine("using System.Drawing;");
            sw.WriteLine("using System.Collections;");
            sw.WriteLine("using System.ComponentModel;");
            sw.WriteLine("using System.Windows.Forms;");
			// The generated file imports Validate.Validation_Controls, so the generated project
			// must be able to resolve that namespace or frmGridBase will not compile.
			sw.WriteLine("using Validate.Validation_Controls;");
			
			// The project name text is used unchanged, so it must be a valid namespace prefix; a
			// project named Shop gives Shop.GUI.GUIBase.
			sw.WriteLine("namespace " + this.txtprojectname.Text + ".GUI.GUIBase" );  
			sw.WriteLine("{");
			sw.WriteLine("\t/// <summary>");
			sw.WriteLine("\t/// Summary description for frmGridBase.");
			sw.WriteLine("\t/// </summary>");
			sw.WriteLine("\tpublic class frmGridBase : System.Windows.Forms.Form");
			sw.WriteLine("\t{");
			sw.WriteLine("\t\tprotected System.Windows.Forms.Button btnclose;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.Button btndelete;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.Button btnnew;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.Button btnedit;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.TextBox txtsearch;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.Label label1;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.DataGrid Grid;");
			// searchflag, searchfield and searchtext are only declared in the base form; nothing
			// generated here reads or sets them, so derived forms own their use.
			sw.WriteLine("\t\tprotected bool searchflag;");
			sw.WriteLine("\t\tprotected string searchfield;");
			sw.WriteLine("\t\tprotected string searchtext;");
			sw.WriteLine("\t\tprotected System.Windows.Forms.GroupBox groupBox1;");
			
			sw.WriteLine("\t\tprivate System.ComponentModel.IContainer components;");

            sw.WriteLine("\t\tpublic frmGridBase()");
            sw.WriteLine("\t\t{");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t// Required for Windows Form Designer support");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tInitializeComponent();");
 
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t// TODO: Add any constructor code after InitializeComponent call");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t}");

            sw.WriteLine("\t\t/// <summary>");
            sw.WriteLine("\t\t/// Clean up any resources being used.");
            sw.WriteLine("\t\t/// </summary>");
            sw.WriteLine("\t\tprotected override void Dispose( bool disposing )");
            sw.WriteLine("\t\t{");
            sw.WriteLine("\t\t\tif( disposing )");
            sw.WriteLine("\t\t\t{");
            sw.WriteLine("\t\t\t\tif(components != null)");
            sw.WriteLine("\t\t\t\t{");
            sw.WriteLine("\t\t\t\t\tcomponents.Dispose();");
            sw.WriteLine("\t\t\t\t}");
            sw.WriteLine("\t\t\t}");
            sw.WriteLine("\t\t\tbase.Dispose( disposing );");
            // The embedded \n, plus the newline from WriteLine, leaves a blank line after Dispose
            // in the output.
            sw.WriteLine("\t\t}\n");

            sw.WriteLine("\t\t#region Windows Form Designer generated code");
            sw.WriteLine("\t\t/// <summary>");
            sw.WriteLine("\t\t/// Required method for Designer support - do not modify");
            sw.WriteLine("\t\t/// the contents of this method with the code editor.");
            sw.WriteLine("\t\t/// </summary>");
            sw.WriteLine("\t\tprivate void InitializeComponent()");
            sw.WriteLine("\t\t{");
            sw.WriteLine("\t\t\tthis.components = new System.ComponentModel.Container();");
            sw.WriteLine("\t\t\tSystem.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGridBase));");
            sw.WriteLine("\t\t\tthis.Grid = new System.Windows.Forms.DataGrid();");
            sw.WriteLine("\t\t\tthis.btnclose = new System.Windows.Forms.Button();");
            sw.WriteLine("\t\t\tthis.btndelete = new System.Windows.Forms.Button();");
            sw.WriteLine("\t\t\tthis.btnnew = new System.Windows.Forms.Button();");
            sw.WriteLine("\t\t\tthis.groupBox1 = new System.Windows.Forms.GroupBox();");
            sw.WriteLine("\t\t\tthis.txtsearch = new System.Windows.Forms.TextBox();");
            sw.WriteLine("\t\t\tthis.label1 = new System.Windows.Forms.Label();");
            sw.WriteLine("\t\t\tthis.btnedit = new System.Windows.Forms.Button();");
            
            // BeginInit/SuspendLayout here pair with EndInit and the ResumeLayout calls written
            // near the end of InitializeComponent. If either side is edited, the other must be
            // kept in step so the grid and layout are set up in one batch.
            sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();");
            sw.WriteLine("\t\t\tthis.groupBox1.SuspendLayout();");
            sw.WriteLine("\t\t\tthis.SuspendLayout();");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//Grid");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.Grid.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));");
            sw.WriteLine("\t\t\tthis.Grid.BackColor = System.Drawing.Color.White;");
            sw.WriteLine("\t\t\tthis.Grid.BackgroundColor = System.Drawing.Color.White;");
            sw.WriteLine("\t\t\tthis.Grid.CaptionBackColor = System.Drawing.Color.White;");
            sw.WriteLine("\t\t\tthis.Grid.CaptionFont = new System.Drawing.Font(\"Verdana\", 10F);");
            sw.WriteLine("\t\t\tthis.Grid.CaptionForeColor = System.Drawing.Color.RoyalBlue;");
            sw.WriteLine("\t\t\tthis.Grid.DataMember = \"\";");
            sw.WriteLine("\t\t\tthis.Grid.ForeColor = System.Drawing.Color.Black;");
            sw.WriteLine("\t\t\tthis.Grid.HeaderForeColor = System.Drawing.Color.Black;");
            sw.WriteLine("\t\t\tthis.Grid.LinkColor = System.Drawing.Color.Black;");
            sw.WriteLine("\t\t\tthis.Grid.Location = new System.Drawing.Point(8, 24);");
            sw.WriteLine("\t\t\tthis.Grid.Name = \"Grid\";");
            sw.WriteLine("\t\t\tthis.Grid.ParentRowsBackColor = System.Drawing.Color.White;");
            sw.WriteLine("\t\t\tthis.Grid.ParentRowsForeColor = System.Drawing.Color.Black;");
            // The grid is read-only, so adding and changing rows goes through the New, Edit and
            // double-click hooks rather than through in-cell editing.
            sw.WriteLine("\t\t\tthis.Grid.ReadOnly = true;");
            sw.WriteLine("\t\t\tthis.Grid.SelectionBackColor = System.Drawing.Color.RoyalBlue;");
            sw.WriteLine("\t\t\tthis.Grid.SelectionForeColor = System.Drawing.Color.White;");
            sw.WriteLine("\t\t\tthis.Grid.Size = new System.Drawing.Size(472, 221);");
            sw.WriteLine("\t\t\tthis.Grid.TabIndex = 71;");
            // Each handler wired here is emitted by name further down. A renamed handler must be
            // renamed in both places, or the generated form will not compile.
            sw.WriteLine("\t\t\tthis.Grid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);");
            sw.WriteLine("\t\t\tthis.Grid.CurrentCellChanged += new System.EventHandler(this.Grid_CurrentCellChanged);");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//btnclose");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.btnclose.FlatStyle = System.Windows.Forms.FlatStyle.System;");
            sw.WriteLine("\t\t\tthis.btnclose.Location = new System.Drawing.Point(248, 312);");
            sw.WriteLine("\t\t\tthis.btnclose.Name = \"btnclose\";");
            sw.WriteLine("\t\t\tthis.btnclose.TabIndex = 70;");
            sw.WriteLine("\t\t\tthis.btnclose.Text = \"&Close\";");
            sw.WriteLine("\t\t\tthis.btnclose.Click += new System.EventHandler(this.btnclose_Click);");
            sw.WriteLine("\t\t\t//btndelete");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.btndelete.FlatStyle = System.Windows.Forms.FlatStyle.System;");
            sw.WriteLine("\t\t\tthis.btndelete.Location = new System.Drawing.Point(168, 312);");
            sw.WriteLine("\t\t\tthis.btndelete.Name = \"btndelete\";");
            sw.WriteLine("\t\t\tthis.btndelete.TabIndex = 69;");
            sw.WriteLine("\t\t\tthis.btndelete.Text = \"&Delete\";");
            sw.WriteLine("\t\t\tthis.btndelete.Click += new System.EventHandler(this.btndelete_Click);");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//btnnew");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.btnnew.FlatStyle = System.Windows.Forms.FlatStyle.System;");
            sw.WriteLine("\t\t\tthis.btnnew.Location = new System.Drawing.Point(8, 312);");
            sw.WriteLine("\t\t\tthis.btnnew.Name = \"btnnew\";");
            sw.WriteLine("\t\t\tthis.btnnew.TabIndex = 72;");
            sw.WriteLine("\t\t\tthis.btnnew.Text = \"&New\";");
            sw.WriteLine("\t\t\tthis.btnnew.Click += new System.EventHandler(this.btnnew_Click);");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//groupBox1");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.groupBox1.BackColor = System.Drawing.SystemColors.Control;");
            sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.txtsearch);");
            sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label1);");
            sw.WriteLine("\t\t\tthis.groupBox1.Location = new System.Drawing.Point(8, 252);");
            sw.WriteLine("\t\t\tthis.groupBox1.Name = \"groupBox1\";");
            sw.WriteLine("\t\t\tthis.groupBox1.Size = new System.Drawing.Size(472, 54);");
            sw.WriteLine("\t\t\tthis.groupBox1.TabIndex = 75;");
            sw.WriteLine("\t\t\tthis.groupBox1.TabStop = false;");
            sw.WriteLine("\t\t\tthis.groupBox1.Text = \"Search Criteria\";");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//txtsearch");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.txtsearch.Location = new System.Drawing.Point(88, 16);");
            sw.WriteLine("\t\t\tthis.txtsearch.Name = \"txtsearch\";");
            sw.WriteLine("\t\t\tthis.txtsearch.Size = new System.Drawing.Size(368, 20);");
            sw.WriteLine("\t\t\tthis.txtsearch.TabIndex = 76;");
            sw.WriteLine("\t\t\tthis.txtsearch.Text = \"\";");
            sw.WriteLine("\t\t\tthis.txtsearch.TextChanged += new System.EventHandler(this.txtsearch_TextChanged);");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//label1");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.label1.Location = new System.Drawing.Point(8, 16);");
            sw.WriteLine("\t\t\tthis.label1.Name = \"label1\";");
            sw.WriteLine("\t\t\tthis.label1.Size = new System.Drawing.Size(80, 23);");
            sw.WriteLine("\t\t\tthis.label1.TabIndex = 75;");
            sw.WriteLine("\t\t\tthis.label1.Text = \"Search\";");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//btnedit");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\tthis.btnedit.FlatStyle = System.Windows.Forms.FlatStyle.System;");
            sw.WriteLine("\t\t\tthis.btnedit.Location = new System.Drawing.Point(88, 312);");
            sw.WriteLine("\t\t\tthis.btnedit.Name = \"btnedit\";");
            sw.WriteLine("\t\t\tthis.btnedit.TabIndex = 76;");
            sw.WriteLine("\t\t\tthis.btnedit.Text = \"&Edit\";");
            sw.WriteLine("\t\t\tthis.btnedit.Click += new System.EventHandler(this.btnedit_Click);");
            sw.WriteLine("\t\t\t//");
            sw.WriteLine("\t\t\t//frmGridBase");
            sw.WriteLine("\t\t\t//");
            // Client width 490 holds the 472-wide grid and search box at x=8. The buttons sit on
            // one row at y=312, spaced 80 apart: New at 8, Edit at 88, Delete at 168, Close at
            // 248.
            sw.WriteLine("\t\t\tthis.AutoScaleBaseSize = new System.Drawing.Size(5, 13);");
            sw.WriteLine("\t\t\tthis.ClientSize = new System.Drawing.Size(490, 344);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.btnedit);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.groupBox1);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.btnnew);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.Grid);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.btnclose);");
            sw.WriteLine("\t\t\tthis.Controls.Add(this.btndelete);");
            sw.WriteLine("\t\t\tthis.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;");
            sw.WriteLine("\t\t\tthis.MaximizeBox = false;");
            sw.WriteLine("\t\t\tthis.Name = \"frmGridBase\";");
            sw.WriteLine("\t\t\tthis.ShowInTaskbar = false;");
            sw.WriteLine("\t\t\tthis.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;");
            sw.WriteLine("\t\t\tthis.Text = \"Style\";");
            sw.WriteLine("\t\t\tthis.Load += new System.EventHandler(this.frmGridBase_Load);");
            sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();");
            sw.WriteLine("\t\t\tthis.groupBox1.ResumeLayout(false);");
            sw.WriteLine("\t\t\tthis.ResumeLayout(false);");
            sw.WriteLine("\t\t\t}");
            sw.WriteLine("\t\t\t#endregion");

            // BindToGrid is empty here and is called from the Load handler between the wait cursor
            // and the default cursor, so a derived form that overrides it fills the grid while the
            // wait cursor shows.
            sw.WriteLine("\t\t\tprotected virtual void BindToGrid()");
            sw.WriteLine("\t\t\t{");
            sw.WriteLine("\t\t\t}");
            

			sw.WriteLine("\t\t\tprivate void frmGridBase_Load(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tCursor.Current = Cursors.WaitCursor;");
			sw.WriteLine("\t\t\tBindToGrid();");
			sw.WriteLine("\t\t\tCursor.Current = Cursors.Default;");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void btnclose_Click(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			// The Close button disposes the form rather than calling Close.
			sw.WriteLine("\t\t\tthis.Dispose();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void btndelete_Click(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t");
			sw.WriteLine("\t\t\tOnDelete();");
			sw.WriteLine("\t\t\t}");
			// Unlike the other hooks, OnDelete has a default body. A derived form that does not
			// override it shows this message when Delete is clicked.
			sw.WriteLine("\t\t\tprotected virtual void OnDelete()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tMessageBox.Show(\"Base Class Delete Method\");");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void btnnew_Click(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tOnNew();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprotected virtual void OnNew()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void Grid_CurrentCellChanged(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tChangeColumnStatus();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprotected virtual void ChangeColumnStatus()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void btnedit_Click(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tOnEdit();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprotected virtual void OnEdit()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void Grid_DoubleClick(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tOnGridDoubleClick();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprotected virtual void OnGridDoubleClick()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t}");

			sw.WriteLine("\t\t\tprotected virtual void OnTextChange()");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tprivate void txtsearch_TextChanged(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\tOnTextChange();");
			sw.WriteLine("\t\t\t}");
			// These two braces close the class and then the namespace. The emitted text must stay
			// brace-balanced, because nothing here checks it.
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\t}");

			// StreamWriter keeps text in its own buffer, and closing only the FileStream does not
			// write that buffer out. Without this Flush the file would be cut short.
			sw.Flush();
			fs.Close();

			this.txtprogress.AppendText("frmGridBase Created \n"); 
		}

		/// <summary>
		/// Copies the validation controls, then writes the entry base form and the grid base form,
		/// in that order. Any exception from these steps is shown in a message box and ends the
		/// method, so the later steps are skipped. The exception is not rethrown, so the caller
		/// cannot tell that generation failed.
		/// </summary>
		public void GenerateGUIBase()
		{
			try
			{
				// "Validation Controls" is copied beside the program when it is built, so it is
				// found there whatever the working folder is.
				string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;

				string source = baseDir + @"\Validation Controls";
				
				// The controls go under the output root in txtpath, not under GUIBasePath where
				// the base forms are written.
				string target = txtpath.Text + @"\Validation Controls";

				// The controls are copied when the target folder does not exist yet or is empty, as
				// a failed copy leaves it. A folder that holds anything is left as it is.
				if (! Directory.Exists(target) || Directory.GetFileSystemEntries(target).Length == 0)
				{
					// CreateDirectory also creates missing parent folders and does nothing when
					// the folder already exists, so the empty-folder case reaches the copy
					// unchanged.
					Directory.CreateDirectory(target);
					xDirectory.Copy(source , target , true);
				}
			
				
				// If GenerateEntryBase throws, the catch below is reached and frmGridBase is not
				// written.
				GenerateEntryBase();
				GenerateGridBase();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		#endregion
		
		#region Generate CSharp Classes

		/// <summary>
		/// Runs the ticked generators for one table in a fixed order: data class, interface class,
		/// stored procedures, user interface. Nothing here catches exceptions, so a failure in one
		/// step skips the later ones. Passing an empty detail string means the data and interface
		/// classes get no detail member.
		/// </summary>
		public void GenerateCSharpCode(string tblName)
		{
			if (this.chkdata.Checked)
			{
				GenerateDataClasses(tblName , "");
			}
			if (this.chkinterface.Checked)
			{
				GenerateInterfaceClass(tblName , "");
			}
			if (this.chkprocedures.Checked)
			{
				CreateStoredProcedures(tblName);
			}
			if (this.chkgui.Checked)
			{
				CreateUserInterFace(tblName);
			}
		}

		public void GenerateDataClasses(string tblName , string tbldetail)
		{
			// For table Customer this creates Dpath\cls_dCustomer.cs, replacing any existing file.
			// The file is opened before the try block, so a failure to open it propagates with no
			// progress line and nothing to close.
			FileStream fs = new FileStream(Dpath + @"\cls_d" + tblName +".cs" , System.IO.FileMode.Create);
			StreamWriter sw = new StreamWriter(fs);	
			try
			{
				sw.WriteLine("using System;\n");
				// The data classes go in the project name plus .DataClasses, taken from the same
				// text box the GUI base forms use.
				sw.WriteLine("namespace " + this.txtprojectname.Text + ".DataClasses");
				sw.WriteLine("{");
				sw.WriteLine("\t/// <summary>");
				sw.WriteLine("\t/// Summary description for cls_d" + tblName+ ".");
				sw.WriteLine("\t/// </summary>\n");
				sw.WriteLine("\tpublic class cls_d" + tblName);
				sw.WriteLine("\t{");
				
				// Writes the fields, constructor and properties between the class braces. An
				// exception raised there goes on to the caller, after the file is closed, and the
				// class is not reported as created.
				GenerateAttributes(tblName , sw , tbldetail);

				sw.WriteLine("\t}");
				sw.WriteLine("}");
				sw.Flush();
			}
			finally
			{
				// Closing in finally releases the file handle even when GenerateAttributes throws.
				// On that path the writer is not flushed, so the file may hold only part of the
				// text.
				fs.Close();
			}
			this.txtprogress.AppendText("cls_d" + tblName+ ".cs Created \n"); 
		}

		#endregion

		#region Code Generation Methods

		/// <summary>
		/// Writes one field per column, an optional detail field, and then the constructor and
		/// property regions. The single column table from sp_columns goes to both
		/// GenerateConstructor and GenerateProperties, so they see the same columns in the same
		/// order.
		/// </summary>
		public void GenerateAttributes(string TableName , StreamWriter sw , string tbldetail)
		{
			//CODE START :DataClasses
			try
			{
				string datatype;
				// Each call creates a new dboperation from constr and stores it in the form's
				// dbobj field, replacing the one from any earlier table.
				dbobj =new dboperation(constr);
				// sp_columns is SQL Server's catalog procedure and returns one row per column.
				// Single quotes are doubled so the name stays inside the literal: O'Hara becomes
				// N'O''Hara'. A null name becomes an empty one.
				dbobj.objcmd.CommandText = "exec sp_Columns N'" + (TableName ?? "").Replace("'", "''") + "'";
				DataTable dtcolumns;
				// An unknown table gives zero rows. Then no fields are written here, and
				// GenerateConstructor throws when it reads Rows[0]. The catch below passes that on,
				// so the incomplete class is not reported as created.
				dtcolumns = dbobj.filldata().Tables[0];

				// Of the sp_columns result, index 2 is TABLE_NAME, 3 is COLUMN_NAME and 5 is
				// TYPE_NAME, the server's type name. A column Price gives a field named mPrice,
				// typed by whatever GetType returns for its TYPE_NAME.
				for (int i = 0; i < dtcolumns.Rows.Count ; i++ )
				{
					// This GetType is Form1's overload taking a string, not object.GetType. It
					// returns the C# type name written into the field declaration.
					datatype = this.GetType(dtcolumns.Rows[i][5].ToString());
					sw.WriteLine("\t\tprivate " + datatype + " m" + dtcolumns.Rows[i][3].ToString() + ";");
				}

				// Only the emptiness of tbldetail is tested, and its text is never written. A null
				// value is not equal to "", so null also adds the field.
				if (tbldetail != "")
				{
					sw.WriteLine("\t\tprivate string mDetail;");
				}

				sw.WriteLine("\n\t\t#region Constructor");
				GenerateConstructor(dtcolumns , sw , tbldetail);
				sw.WriteLine("\t\t#endregion\n");

				sw.WriteLine("\t\t#region Properties");
				GenerateProperties(dtcolumns , sw , tbldetail);
				sw.WriteLine("\t\t#endregion\n");

			}
			catch(System.Exception)
			{
				// Passed on to the Generate button, which shows it with the command that failed.
				throw;
			}
		}

		/// <summary>
		/// Generates the Constructor Method
		/// </summary>
		/// <param name="dtColumns">Columns of the Table whose dataclass is being created</param>
		/// <param name="sw">writes all the content</param>
		/// <param name="tbldetail">non-empty when a detail field is generated</param>
		public void GenerateConstructor(DataTable dtColumns , StreamWriter sw , string tbldetail)
		{
			// The class name is taken from TABLE_NAME in the first result row as the server
			// returns it, not from the tblName argument that GenerateDataClasses uses for the
			// class declaration.
			string tblname = dtColumns.Rows[0][2].ToString();
			
			sw.WriteLine("\n\t\tpublic cls_d" + tblname + "()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\t //");
			sw.WriteLine("\t\t\t // TODO: Add constructor logic here");
			sw.WriteLine("\t\t\t //");

			// Writes one assignment per column in sp_columns order. Each assignment targets the
			// bare column name rather than the m-prefixed field, so it relies on a member with
			// exactly the column's name, such as the properties written afterwards.
			for (int i = 0 ; i < dtColumns.Rows.Count ; i++)
			{
				// A type with no initial value from GetInitValue is assigned an empty string
				// literal, or null for a byte[] array. For a column whose type maps to another
				// non-string type, that generated line would not compile.
				if (GetInitValue(dtColumns.Rows[i][5].ToString()) != "")
				{
					// A non-empty result from GetInitValue is written verbatim as the initial
					// value. It is computed twice per column, once for the test and once for the
					// output.
					sw.WriteLine("\t\t\t" + dtColumns.Rows[i][3].ToString() + " = " + GetInitValue(dtColumns.Rows[i][5].ToString()) + ";");
				}
				else
				{
					sw.WriteLine("\t\t\t" + dtColumns.Rows[i][3].ToString() + " = " + (GetType(dtColumns.Rows[i][5].ToString()) == "byte[]" ? "null" : "\"\"") + " ;");
				}
			}

			if (tbldetail != "")
			{
				// mDetail is initialised under the same test that declared it in
				// GenerateAttributes. The two conditions must stay identical, or the constructor
				// will name a field that does not exist or leave one unset.
				sw.WriteLine("\t\t\tmDetail = \"\" ;");
			}

			sw.WriteLine("\t\t}");
		}

		#endregion
	}
}
