/*
 * Generates two C# Windows Forms source files for a master table and its detail table by writing
 * code text line by line through a StreamWriter. GenerateMasterDetailForm first reads the master
 * table's primary key name and mapped type from Form1. It then writes the grid form file and calls
 * GenerateMasterDetailEnteryForm, which writes the entry form by delegating each member to the
 * helper methods. Every helper re-runs sp_Columns for its table on a fresh dboperation and walks
 * the rows, skipping columns typed "int identity", so the control names, layout and data code they
 * emit line up column by column. Pk_Name and Pk_Type are shared state assigned only at the start
 * of GenerateMasterDetailForm, and much of the later output branches on Pk_Type.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Summary description for clsGenerateMasterDetailForm.
	/// </summary>
	/// 
	public class clsGenerateMasterDetailForm
	{
		/// <summary>
		/// Name of the master table, spliced as is into generated class names, file names, SQL text
		/// and calls such as Get{master}ThroughQuery, Add{master}, Update{master} and
		/// Delete{master}.
		/// </summary>
		private string m_tblMaster ;
		/// <summary>
		/// Detail table name. The generated code selects its rows with a where clause on the master
		/// key column name, so the detail table is expected to carry a column with that same name.
		/// </summary>
		private string m_tblDetail;
		/// <summary>
		/// Folder for the generated files. File names are appended after a backslash, and
		/// FileMode.Create overwrites any existing file of the same name.
		/// </summary>
		private	string m_savePath;
		/// <summary>
		/// Root namespace of the generated project. The output places its classes in {project}.GUI
		/// and imports the project's Utility, DataClasses and Interface namespaces.
		/// </summary>
		private string m_ProjectName;
		/// <summary>
		/// Main form, used here for schema lookups, the connection string, the progress text box
		/// and GenerateBindMethod.
		/// </summary>
		Form1 frm1;
		/// <summary>
		/// C# type name of the master key as mapped by Form1.GetType. Comparisons against "string"
		/// (and against "int" in GenerateBindToGrid) choose parsing, sentinel values and quoting in
		/// the emitted code.
		/// </summary>
		string Pk_Type ;
		/// <summary>
		/// Master primary key column name, emitted as the search field, the dobj property, the
		/// BindToGrid parameter name and the SQL filter column.
		/// </summary>
		string Pk_Name;
		/// <summary>
		/// Replaced by a new dboperation in every helper before its sp_Columns query, so each query
		/// runs on its own instance.
		/// </summary>
		dboperation dbobj ;

		/// <summary>
		/// Only stores its arguments; no database or file work happens until
		/// GenerateMasterDetailForm is called.
		/// </summary>
		public clsGenerateMasterDetailForm(Form1 p_frm1,string p_tblMaster, string p_tblDetail, string p_SavePath , string p_ProjectName)
		{
			m_tblMaster = p_tblMaster ;
			m_tblDetail = p_tblDetail;
			m_savePath = p_SavePath ;
			m_ProjectName = p_ProjectName ;
			frm1 = p_frm1 ;
		}

		/// <summary>
		/// Wraps a table name in square brackets for the sp_Columns call and doubles any closing
		/// bracket so it stays inside the identifier; for example Order]s becomes [Order]]s]. Null
		/// yields an empty string, which leaves the exec with no table argument.
		/// </summary>
		private static string QuoteName(string name)
		{
			if(name == null)
				return "";
			return "[" + name.Replace("]", "]]") + "]";
		}

		#region GenerateMasterDetailForm
		/// <summary>
		/// Entry point. The key fields must be set before either writer runs, because both the grid
		/// file and the chained entry form file branch on them.
		/// </summary>
		public void GenerateMasterDetailForm()
		{
			// GetDataType returns the key column's database type, and GetType maps it to the C#
			// type name that the branches below compare with "string".
			Pk_Name = frm1.GetPrimaryKey(m_tblMaster);
			Pk_Type = frm1.GetType(frm1.GetDataType(m_tblMaster ,Pk_Name)) ;
			
			// The output name is frm{master}Grid.cs; for example, master Orders in folder C:\Out
			// gives C:\Out\frmOrdersGrid.cs.
			FileStream fs = new FileStream(m_savePath + @"\frm" + m_tblMaster + "Grid.cs" , FileMode.Create) ;
			StreamWriter sw = new StreamWriter(fs) ;
			
			sw.WriteLine("using System;");
			sw.WriteLine("using System.Collections;");
			sw.WriteLine("using System.ComponentModel;");
			sw.WriteLine("using System.Drawing;");
			sw.WriteLine("using System.Windows.Forms;");
			sw.WriteLine("using System.Data;");
			sw.WriteLine("using " + m_ProjectName + ".Utility;");
			sw.WriteLine("using " + m_ProjectName + ".DataClasses;");
			sw.WriteLine("using " + m_ProjectName + ".Interface;");
			sw.WriteLine("using " + m_ProjectName + ".GUI;\n");
			sw.WriteLine("namespace " + m_ProjectName + ".GUI");
			sw.WriteLine("{");

			// The generated grid form derives from frmGridBase and uses Grid, the buttons,
			// txtsearch, label1 and groupBox1 without declaring them, so InitializeComponent below
			// only repositions those controls.
			sw.WriteLine("\tpublic class frm" + m_tblMaster + "Grid: " + m_ProjectName + ".GUI.GUIBase.frmGridBase");
			sw.WriteLine("\t{");
			
			#region Controls And Variables
			sw.WriteLine("\t\t#region Controls And Variables");
			sw.WriteLine("\t\tprivate System.ComponentModel.IContainer components = null;");
			// Class names are built as cls_d{master} and cls_i{master}, so both classes must exist
			// in the target project under the imported namespaces. dobj carries the key for a
			// delete and iobj performs the queries.
			sw.WriteLine("\t\tprivate cls_d" + m_tblMaster + " dobj=new cls_d" + m_tblMaster + "();");
			sw.WriteLine("\t\tprivate cls_i" + m_tblMaster + " iobj=new cls_i" + m_tblMaster + "();");
			sw.WriteLine("\t\tprotected DataGrid dgdetail;");
			// Holds the text of the first grid cell, used as the key of the first master row.
			sw.WriteLine("\t\tstring m_Id;");
			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			#region Constructor
			sw.WriteLine("\t\t#region Constructor");
			sw.WriteLine("\t\tpublic frm" + m_tblMaster + "Grid()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\t// This call is required by the Windows Form Designer.");
			sw.WriteLine("\t\t\tInitializeComponent();\n");
			sw.WriteLine("\t\t\t// TODO: Add any initialization after the InitializeComponent call");
			// The window title is the master name followed by Grid, for example OrdersGrid.
			sw.WriteLine("\t\t\tthis.Text = \"" + m_tblMaster + "Grid\";");
			sw.WriteLine("\t\t}\n");
			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			#region Distructor
			sw.WriteLine("\t\t/// <summary>");
			sw.WriteLine("\t\t/// Clean up any resources being used.");
			sw.WriteLine("\t\t/// </summary>");
			sw.WriteLine("\t\t#region Distructor");
			sw.WriteLine("\t\tprotected override void Dispose( bool disposing )");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tif( disposing )");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tif (components != null) ");
			sw.WriteLine("\t\t\t\t{");
			sw.WriteLine("\t\t\t\t\tcomponents.Dispose();");
			sw.WriteLine("\t\t\t\t}");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tbase.Dispose( disposing );");
			sw.WriteLine("\t\t}\n");
			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			#region Designer generated code
			sw.WriteLine("\t\t#region Designer generated code");
			sw.WriteLine("\t\t/// <summary>");
			sw.WriteLine("\t\t/// Required method for Designer support - do not modify");
			sw.WriteLine("\t\t/// the contents of this method with the code editor.");
			sw.WriteLine("\t\t/// </summary>");
			sw.WriteLine("\t\tprivate void InitializeComponent()");
			sw.WriteLine("\t\t{");
			// dgdetail is the only control created in this form. Everything else comes from the
			// base form, which is why only dgdetail gets Controls.Add below.
			sw.WriteLine("\t\t\tthis.dgdetail = new DataGrid();");
			// The BeginInit calls on both grids pair with the EndInit calls near the end, so
			// property changes are batched until layout resumes.
			sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();");
			sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.dgdetail)).BeginInit();");
			sw.WriteLine("\t\t\tthis.SuspendLayout();");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// btnclose");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.btnclose.Location = new System.Drawing.Point(440, 448);");
			sw.WriteLine("\t\t\tthis.btnclose.Name = \"btnclose\";");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// btndelete");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.btndelete.Location = new System.Drawing.Point(360, 448);");
			sw.WriteLine("\t\t\tthis.btndelete.Name = \"btndelete\";");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// btnnew");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.btnnew.Location = new System.Drawing.Point(200, 448);");
			sw.WriteLine("\t\t\tthis.btnnew.Name = \"btnnew\";");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// Grid");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.Grid.Location = new System.Drawing.Point(8, 64);");
			sw.WriteLine("\t\t\tthis.Grid.Name = \"Grid\";");
			sw.WriteLine("\t\t\tthis.Grid.Size = new System.Drawing.Size(664, 184);");
			// Clicking the master grid reloads the detail grid for the clicked row through
			// Grid_Click.
			sw.WriteLine("\t\t\tthis.Grid.Click += new System.EventHandler(this.Grid_Click);");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// groupBox1");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.groupBox1.Location = new System.Drawing.Point(8, 0);");
			sw.WriteLine("\t\t\tthis.groupBox1.Name = \"groupBox1\";");
			sw.WriteLine("\t\t\tthis.groupBox1.Size = new System.Drawing.Size(664, 54);");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// txtsearch");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.txtsearch.Name = \"txtsearch\";");
			sw.WriteLine("\t\t\tthis.txtsearch.Size = new System.Drawing.Size(576, 20);");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// label1");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.label1.Name = \"label1\";");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// btnedit");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.btnedit.Location = new System.Drawing.Point(280, 448);");
			sw.WriteLine("\t\t\tthis.btnedit.Name = \"btnedit\";");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// dgdetail");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.dgdetail.AlternatingBackColor = System.Drawing.Color.White;");
			sw.WriteLine("\t\t\tthis.dgdetail.BackColor = System.Drawing.Color.White;");
			sw.WriteLine("\t\t\tthis.dgdetail.BackgroundColor = System.Drawing.Color.LightGray;");
			sw.WriteLine("\t\t\tthis.dgdetail.CaptionBackColor = System.Drawing.Color.White;");
			sw.WriteLine("\t\t\tthis.dgdetail.CaptionFont = new System.Drawing.Font(\"Verdana\", 10F);");
			sw.WriteLine("\t\t\tthis.dgdetail.CaptionForeColor = System.Drawing.Color.RoyalBlue;");
			// The detail grid's caption is the detail table name. The grid is read-only, so
			// details can only be viewed on this form.
			sw.WriteLine("\t\t\tthis.dgdetail.CaptionText = \"" + m_tblDetail + "\";");
			sw.WriteLine("\t\t\tthis.dgdetail.DataMember = \"\";");
			sw.WriteLine("\t\t\tthis.dgdetail.ForeColor = System.Drawing.Color.Black;");
			sw.WriteLine("\t\t\tthis.dgdetail.HeaderForeColor = System.Drawing.Color.Black;");
			sw.WriteLine("\t\t\tthis.dgdetail.LinkColor = System.Drawing.Color.Black;");
			// Placed just below the master grid: Grid spans y 64 to 248, and the detail grid
			// starts at 256 with the same 664 width.
			sw.WriteLine("\t\t\tthis.dgdetail.Location = new System.Drawing.Point(8, 256);");
			sw.WriteLine("\t\t\tthis.dgdetail.Name = \"dgdetail\";");
			sw.WriteLine("\t\t\tthis.dgdetail.ParentRowsBackColor = System.Drawing.Color.White;");
			sw.WriteLine("\t\t\tthis.dgdetail.ParentRowsForeColor = System.Drawing.Color.Black;");
			sw.WriteLine("\t\t\tthis.dgdetail.ReadOnly = true;");
			sw.WriteLine("\t\t\tthis.dgdetail.SelectionBackColor = System.Drawing.Color.RoyalBlue;");
			sw.WriteLine("\t\t\tthis.dgdetail.SelectionForeColor = System.Drawing.Color.White;");
			sw.WriteLine("\t\t\tthis.dgdetail.Size = new System.Drawing.Size(664, 184);");
			sw.WriteLine("\t\t\tthis.dgdetail.TabIndex = 77;");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\t// frm" + m_tblMaster + "Grid");
			sw.WriteLine("\t\t\t// ");
			sw.WriteLine("\t\t\tthis.AutoScaleBaseSize = new System.Drawing.Size(5, 13);");
			sw.WriteLine("\t\t\tthis.ClientSize = new System.Drawing.Size(680, 478);");
			sw.WriteLine("\t\t\tthis.Controls.Add(this.dgdetail);");
			sw.WriteLine("\t\t\tthis.Name = \"frm" + m_tblMaster + "Grid\";");
			// Each SetChildIndex(…, 0) moves a control to the front of the z-order, so the last
			// call leaves dgdetail frontmost.
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.btndelete, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.btnclose, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.Grid, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.btnnew, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.groupBox1, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.btnedit, 0);");
			sw.WriteLine("\t\t\tthis.Controls.SetChildIndex(this.dgdetail, 0);");
			sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();");
			sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.dgdetail)).EndInit();");
			sw.WriteLine("\t\t\tthis.ResumeLayout(false);\n");
			sw.WriteLine("\t\t}");
			sw.WriteLine("\t\t#endregion\n");

			#endregion
			
			#region Overriden Methods
			sw.WriteLine("\t\t#region Overriden Methods\n");
			// Binds the master grid. When it has rows, the generated code shows the details of the
			// first row, using the value in column 0 as the key and parsing it to int unless the
			// key is a string.
			sw.WriteLine("\t\tprotected override void BindToGrid()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tGridBind();");
			sw.WriteLine("\t\t\tif(((DataTable)Grid.DataSource).Rows.Count>0)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tm_Id = Grid[0,0].ToString();");
			// The argument type of the generated call must match the BindToGrid overload emitted
			// further down, which uses the same Pk_Type test.
			if(this.Pk_Type =="string")
			{
				sw.WriteLine("\t\t\t\tBindToGrid(m_Id);");
			}
			else
			{
				sw.WriteLine("\t\t\t\tBindToGrid(int.Parse(m_Id));");
			}
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}\n");
			// Typing in the search box switches GridBind into search mode on the primary key
			// column and rebinds at once.
			sw.WriteLine("\t\tprotected override void OnTextChange()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tsearchflag = true;");
			sw.WriteLine("\t\t\tsearchfield = \"" + Pk_Name + "\";");
			sw.WriteLine("\t\t\tsearchtext = txtsearch.Text;");
			sw.WriteLine("\t\t\tGridBind();");
			sw.WriteLine("\t\t}\n");

			sw.WriteLine("\t\tprotected override void OnNew()");
			sw.WriteLine("\t\t{");
			// Opens the entry form in add mode through its constructor that takes only the grid
			// form, so the entry form can refresh this grid after saving.
			sw.WriteLine("\t\t\tfrm" + m_tblMaster + " obj=new frm" + m_tblMaster + "(this);");
			sw.WriteLine("\t\t\tobj.ShowDialog();");
			sw.WriteLine("\t\t}\n");

			sw.WriteLine("\t\tprotected override void OnEdit()");
			sw.WriteLine("\t\t{");
			// CurrentRowIndex is -1 when no row is current; in that case a message is shown
			// instead of opening the editor.
			sw.WriteLine("\t\t\tint index = Grid.CurrentRowIndex;");
			sw.WriteLine("\t\t\tif (index != -1)");
			sw.WriteLine("\t\t\t{");
			if(Pk_Type=="string")
			{
				// Edit mode passes the key from column 0, true for the mode flag and the current
				// DataRow. After the dialog closes, the detail grid is rebound for the same row.
				sw.WriteLine("\t\t\t\t\tfrm" + m_tblMaster + " obj = new frm" + m_tblMaster + "(Grid[Grid.CurrentRowIndex,0].ToString(), true, ((DataTable)Grid.DataSource).Rows[index], this);");
				sw.WriteLine("\t\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t\t\tBindToGrid(Grid[Grid.CurrentRowIndex,0].ToString());");
			}
			else
			{
				sw.WriteLine("\t\t\t\t\tfrm" + m_tblMaster + " obj = new frm" + m_tblMaster + "(Convert.ToInt32(Grid[Grid.CurrentRowIndex,0].ToString()), true, ((DataTable)Grid.DataSource).Rows[index], this);");
				sw.WriteLine("\t\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t\t\tBindToGrid(int.Parse(Grid[Grid.CurrentRowIndex,0].ToString()));");
			}
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Select a Record To Edit\", this.Text);");
			sw.WriteLine("\t\t}\n");

			sw.WriteLine("\t\tprotected override void OnDelete()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tint index = Grid.CurrentRowIndex;");
			sw.WriteLine("\t\t\tif (index != -1)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tif (MessageBox.Show(\"Are You Sure You Want To Delete This Record \", this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)");
			sw.WriteLine("\t\t\t\t{");
			// The key is read from column 0 of the chosen row and parsed to int unless Pk_Type is
			// string, then set on dobj before Delete{master}. The grid rebinds only on success;
			// otherwise iobj.m_Error is shown.
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\t\t\t\tdobj." + Pk_Name + " = Grid[index, 0].ToString();");
			}
			else
			{
				sw.WriteLine("\t\t\t\t\tdobj." + Pk_Name + " = int.Parse(Grid[index, 0].ToString());");
			}
			sw.WriteLine("\t\t\t\t\tif (iobj.Delete" + m_tblMaster + "(dobj) == true)");
			sw.WriteLine("\t\t\t\t\t{");
			sw.WriteLine("\t\t\t\t\t\tGridBind();");
			sw.WriteLine("\t\t\t\t\t\tMessageBox.Show(\"Successfully Deleted\", this.Text);");
			sw.WriteLine("\t\t\t\t\t}");
			sw.WriteLine("\t\t\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Cann't Delete Record For More Information See The Following\" + iobj.m_Error, this.Text);");
			sw.WriteLine("\t\t\t\t}");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}\n");
			// Same steps as OnEdit, but wrapped in try/catch, so a failed parse or data error
			// appears as a message box instead of an unhandled exception.
			sw.WriteLine("\t\tprotected override void OnGridDoubleClick()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\ttry");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tint index = Grid.CurrentRowIndex;");
			sw.WriteLine("\t\t\t\tif (index != -1)");
			sw.WriteLine("\t\t\t\t{");
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\t\t\t\tfrm" + m_tblMaster + " obj = new frm" + m_tblMaster + "(Grid[Grid.CurrentRowIndex,0].ToString(), true, ((DataTable)Grid.DataSource).Rows[index], this);");
				sw.WriteLine("\t\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t\t\tBindToGrid(Grid[Grid.CurrentRowIndex,0].ToString());");
			}
			else
			{
				sw.WriteLine("\t\t\t\t\tfrm" + m_tblMaster + " obj = new frm" + m_tblMaster + "(Convert.ToInt32(Grid[Grid.CurrentRowIndex,0].ToString()), true, ((DataTable)Grid.DataSource).Rows[index], this);");
				sw.WriteLine("\t\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t\t\tBindToGrid(int.Parse(Grid[Grid.CurrentRowIndex,0].ToString()));");
			}
			sw.WriteLine("\t\t\t\t}");
			sw.WriteLine("\t\t\t\telse");
			sw.WriteLine("\t\t\t\t\tMessageBox.Show(\"Select a Record To Edit\", this.Text);");
			sw.WriteLine("\t\t\t\t}");
			sw.WriteLine("\t\t\tcatch(Exception ex)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tMessageBox.Show(ex.Message ,this.Text);");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}\n");

			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			#region General Methods
			sw.WriteLine("\t\t#region General Methods");
			
			#region GridBind
			sw.WriteLine("\t\tpublic void GridBind()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tBLUtil obj = new BLUtil() ;");
			sw.WriteLine("\t\t\tDataTable dt ;");

			// Without a search, the whole master table is loaded. In search mode, only rows whose
			// key column starts with the typed text are loaded.
			sw.WriteLine("\t\t\tif(searchflag == false)");
			sw.WriteLine("\t\t\t\tdt = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select * from " + m_tblMaster + "  \").Tables[0];");
			sw.WriteLine("\t\t\telse");
			// A string key is matched directly with LIKE, while other key types are cast to
			// nvarchar(10) first so LIKE can apply to them. Single quotes in the search text are
			// doubled; for example, O'Br becomes O''Br inside the literal.
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\t\t\tdt = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select * from " + m_tblMaster + " where  \" + searchfield + \" like  '\"+ searchtext.Replace(\"'\", \"''\")+ \"%'\").Tables[0];");
			}
			else
			{
				sw.WriteLine("\t\t\t\tdt = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select * from " + m_tblMaster + " where  cast(\" + searchfield + \" as nvarchar(10)) like  '\"+ searchtext.Replace(\"'\", \"''\")+ \"%'\").Tables[0];");
			}
			// Table styles are cleared and rebuilt on every bind. The style's MappingName is set
			// to the new table's name so that the DataGrid applies it to that table.
			sw.WriteLine("\t\t\tGrid.TableStyles.Clear();");
			sw.WriteLine("\t\t\tDataGridTableStyle  myGridTableStyle=new DataGridTableStyle();");
			sw.WriteLine("\t\t\tobj.SetTableStyle(myGridTableStyle);");
			sw.WriteLine("\t\t\tGrid.CaptionText = \"\";");
			// The default view blocks adding and deleting rows in the grid but still allows edits.
			sw.WriteLine("\t\t\tdt.DefaultView.AllowDelete = false;");
			sw.WriteLine("\t\t\tdt.DefaultView.AllowNew = false;");
			sw.WriteLine("\t\t\tdt.DefaultView.AllowEdit = true;");
			sw.WriteLine("\t\t\tGrid.DataSource = dt;");
			sw.WriteLine("\t\t\tmyGridTableStyle.MappingName = dt.TableName;");
			sw.WriteLine("\t\t\tGrid.TableStyles.Add(myGridTableStyle);");
			sw.WriteLine("\t\t}");
			#endregion
			
			#region BindToGrid
			// The parameter type follows the key: string keys get a string p_Id, and every other
			// key type gets an int.
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\tpublic void BindToGrid(string p_Id)");
			}
			else
			{
				sw.WriteLine("\t\tpublic void BindToGrid(int p_Id)");
			}
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tDataTable dt;");
			// String keys are quoted, with single quotes doubled; int keys are appended as is. The
			// detail rows are fetched through the master's Get{master}ThroughQuery, and only the
			// first returned table is used.
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\t\tdt = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select  * from " + m_tblDetail + " where "+ Pk_Name +" = '\"+p_Id.Replace(\"'\", \"''\")+ \"'\").Tables[0];");
			}
			else
			{
				sw.WriteLine("\t\t\tdt = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select  * from " + m_tblDetail + " where "+ Pk_Name +" = \"+p_Id).Tables[0];");
			}
			sw.WriteLine("\t\t\tdgdetail.TableStyles.Clear();");
			sw.WriteLine("\t\t\tDataGridTableStyle  mydgdetailTableStyle=new DataGridTableStyle();");
			sw.WriteLine("\t\t\tdt.DefaultView.AllowDelete = false;");
			sw.WriteLine("\t\t\tdt.DefaultView.AllowNew = false;");
			sw.WriteLine("\t\t\tdt.DefaultView.ApplyDefaultSort = true;");
			sw.WriteLine("\t\t\tdgdetail.DataSource = dt;");
			sw.WriteLine("\t\t\tmydgdetailTableStyle.MappingName = dt.TableName;");
			sw.WriteLine("\t\t\tdgdetail.TableStyles.Add(mydgdetailTableStyle);");
			sw.WriteLine("\t\t}");
			#endregion
			
			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			#region Event Handlers
			sw.WriteLine("\t\t#region Event Handlers");

			// Reads the key from column 0 of the current row, with parsing chosen by the key type
			// in the same way as in OnEdit.
			sw.WriteLine("\t\tprivate void Grid_Click(object sender, System.EventArgs e)");
			sw.WriteLine("\t\t{");
			if(Pk_Type=="string")
			{
				sw.WriteLine("\t\t\tBindToGrid(Grid[Grid.CurrentRowIndex,0].ToString());");
			}
			else
			{
				sw.WriteLine("\t\t\tBindToGrid(int.Parse(Grid[Grid.CurrentRowIndex,0].ToString()));");
			}
			sw.WriteLine("\t\t}");
			sw.WriteLine("\t\t#endregion\n");
			#endregion
			
			sw.WriteLine("\t}");
			sw.WriteLine("}");
			
			// Flush pushes the buffered text into the FileStream before the stream is closed.
			sw.Flush();
			fs.Close();
			frm1.txtprogress.AppendText("frm" + m_tblMaster + "Grid.cs Created\n");
			// The entry form is written only after the grid file is complete. It reuses the
			// Pk_Type and Pk_Name values set at the top of this method.
			GenerateMasterDetailEnteryForm(m_tblMaster,m_tblDetail) ;
		}
		#endregion
		
		#region GenerateMasterDetailEnteryForm
		/// <summary>
		/// Writes the add and edit form for one master record and its detail grid. It relies on
		/// Pk_Type and Pk_Name, which only GenerateMasterDetailForm assigns. Any exception is shown
		/// in a message box and is not rethrown.
		/// </summary>
		public void GenerateMasterDetailEnteryForm(string masterTblName , string detailTblName)
		{
			FileStream fs = null ;
			try
			{
				string FormName = "frm" + masterTblName ;
				fs = new FileStream(m_savePath+ @"\" + FormName + ".cs" , FileMode.Create) ;
				StreamWriter sw = new StreamWriter(fs) ;
				
				#region UsingSection
				sw.WriteLine("using System;");
				sw.WriteLine("using System.Drawing;");
				sw.WriteLine("using System.Collections;");
				sw.WriteLine("using System.Windows.Forms;");
				sw.WriteLine("using System.Data;");
				sw.WriteLine("using " + m_ProjectName + ".DataClasses;");
				sw.WriteLine("using " + m_ProjectName + ".Utility;");
				sw.WriteLine("using " + m_ProjectName + ".Interface;");
				sw.WriteLine("using Validate.Validation_Controls;");
				#endregion 
				
				#region FormHeader
				sw.WriteLine("namespace " + m_ProjectName + ".GUI" );
				sw.WriteLine("{");
				sw.WriteLine("\t/// <summary>");
				sw.WriteLine("\t/// Summary description for frm" + FormName + ".");
				sw.WriteLine("\t/// </summary>");
				// The entry form derives from frmEntryBase and holds a reference to
				// frm{master}Grid so it can refresh the master list after saving.
				sw.WriteLine("\tpublic class " + FormName + " : " + m_ProjectName + ".GUI.GUIBase.frmEntryBase");
				sw.WriteLine("\t{");
				#endregion
				
				#region Controls And Variables
				
				sw.WriteLine("\t\t#region Controls And Variables");
				// The id has the master key's type; -1 or "" marks a new record.
				sw.WriteLine("\t\tprivate " + Pk_Type + " mID = " + (Pk_Type == "string" ? "\"\"" : "-1") + ";");
				sw.WriteLine("\t\tprivate DataRow mdr;");
				// m_GridForm keeps its default null when the parameterless constructor is used.
				// OnAdd and OnUpdate call m_GridForm.GridBind() after a successful save.
				sw.WriteLine("\t\tprivate " + FormName + "Grid m_GridForm;");
				sw.WriteLine("\t\tprivate cls_i" + masterTblName + " iobj = new cls_i" + masterTblName + "();");
				sw.WriteLine("\t\tprivate cls_d" + masterTblName + " dobj = new cls_d" + masterTblName + "();");
				// Declares one label and one typed input per non-identity master column, plus
				// dgdetail. The names must match those that GenerateMasterDetailControls creates
				// inside InitializeComponent.
				GenerateMasterDetailControlsReferences(masterTblName,sw) ;
				sw.WriteLine("\t\tprivate System.ComponentModel.IContainer components = null;\n\t\t#endregion\n");
				#endregion
				
				#region Constructors
				sw.WriteLine("\t\t#region Constructors");
				sw.WriteLine("\t\tpublic " + FormName + "()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// Required for Windows Form Designer support");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tInitializeComponent();\n");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// TODO: Add any frm1.constructor code after InitializeComponent call");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tthis.Text = \"" + FormName + "\";");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\tpublic " + FormName + "(" + FormName + "Grid frmgrid)");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// Required for Windows Form Designer support");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tInitializeComponent();\n");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// TODO: Add any frm1.constructor code after InitializeComponent call");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tthis.Text = \"" + FormName + "\";");
				sw.WriteLine("\t\t\tm_GridForm = frmgrid;");
				sw.WriteLine("\t\t}");
				// Edit constructor: stores the key, sets mEditMode and keeps the grid row that
				// LoadData later copies into the controls.
				sw.WriteLine("\t\tpublic " + FormName + "(" + Pk_Type + " id,bool mode,DataRow dr," + FormName + "Grid frmgrid)");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// Required for Windows Form Designer support");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tInitializeComponent();\n");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// TODO: Add any frm1.constructor code after InitializeComponent call");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tthis.Text = \"" + FormName + "\";");
				sw.WriteLine("\t\t\tmID = id;");
				sw.WriteLine("\t\t\tmEditMode = mode;");
				sw.WriteLine("\t\t\tmdr = dr;");
				sw.WriteLine("\t\t\tm_GridForm = frmgrid;");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");
				#endregion

				#region ClearResources
				sw.WriteLine("\t\t/// <summary>");
				sw.WriteLine("\t\t/// Clean up any resources being used.");
				sw.WriteLine("\t\t/// </summary>");
				sw.WriteLine("\t\t#region Destructor");
				sw.WriteLine("\t\tprotected override void Dispose( bool disposing )");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tif( disposing )");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tif(components != null)");
				sw.WriteLine("\t\t\t\t{");
				sw.WriteLine("\t\t\t\t\tcomponents.Dispose();");
				sw.WriteLine("\t\t\t\t}\n\t\t\t}");
				sw.WriteLine("\t\t\tbase.Dispose( disposing );");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");
				#endregion
				
				#region Windows Generated Code
				sw.WriteLine("\t\t#region Windows Form Designer generated code");
				sw.WriteLine("\t\t/// <summary>");
				sw.WriteLine("\t\t/// Required method for Designer support - do not modify");
				sw.WriteLine("\t\t/// the contents of this method with the code editor.");
				sw.WriteLine("\t\t/// </summary>");
				sw.WriteLine("\t\tprivate void InitializeComponent()");
				sw.WriteLine("\t\t{");

				#region Controls Visualization
				// Creates and positions the field controls and the detail grid, and sizes the
				// form. components is assigned after this, as the last statement of
				// InitializeComponent.
				GenerateMasterDetailControls(masterTblName , sw) ;
				

				#endregion

				sw.WriteLine("\t\t\tcomponents = new System.ComponentModel.Container();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");
				#endregion
				
				#region OverridenMethods
				sw.WriteLine("\t\t#region Overriden Methods");
				
				#region LoadData
				// The three overrides are emitted in the order LoadData, OnAdd, OnUpdate, and each
				// helper queries the master's columns again.
				GenerateMasterDetailOverridenLoadDataMethod(masterTblName,sw) ;
				
				#endregion
				
				#region OnAdd
				#region Add
				GenerateOverridenMasterDetailAddMethod(masterTblName , sw) ;
				#endregion
				#endregion
				
				#region OnUpdate
				#region Update
				GenerateOverridenMasterDetailUpdateMethod(masterTblName , sw) ;
				#endregion
				#endregion
				
				sw.WriteLine("\t\t#endregion\n");
				#endregion
				
				#region OtherGeneralMethods
				sw.WriteLine("\t\t#region General Methods");
				#region BindMethod
				frm1.GenerateBindMethod(masterTblName , sw) ;
				#endregion
				
				#region GenerateTable
				// The remaining helpers work on the detail table and are emitted in this order:
				// GenerateTable builds the typed empty table, AddNewRow seeds it with one row, and
				// BindToGrid loads it into dgdetail.
				GenerateTemporaryTable(m_tblDetail ,sw) ;
				#endregion
				
				#region AddNewRow
				GenerateAddNewRowMethod(m_tblDetail , sw);
				#endregion
				
				#region BindToGrid
				GenerateBindToGrid(m_tblDetail , sw) ;
				#endregion

				sw.WriteLine("\t\t#endregion");
				#endregion
				
				sw.WriteLine("\t}\n");
				sw.WriteLine("}");
				sw.Flush();
				fs.Close();
				frm1.txtprogress.AppendText("frm" + FormName + ".cs Created \n");
			}
			catch(Exception ex)
			{
				// Errors are reported but not rethrown, so the caller continues and the progress
				// box gets no Created line for this file.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Closes the stream when an exception stopped the write before the close inside
				// the try block.
				if(fs != null)
					fs.Close();
			}
		}
		#endregion
		
		#region GenerateField
		/// <summary>
		/// Emits LoadData. It calls BindCombos and, when mID differs from the new-record sentinel,
		/// copies each non-identity master column from the row mdr into its control. It then always
		/// loads the detail grid with mID.
		/// </summary>
		public void GenerateMasterDetailOverridenLoadDataMethod(string TableName , StreamWriter sw)
		{
			string foreignKeyTable = "N/A";
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			// sp_Columns returns one row per column; index 3 holds the column name and index 5 the
			// type name, which reads "int identity" for identity int columns.
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;
			
			sw.WriteLine("\t\tprotected override void LoadData()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tBindCombos();");
			// The sentinel here must match mID's initial value: "" for string keys and -1 for all
			// others.
			sw.WriteLine("\t\t\tif(mID != " + (Pk_Type == "string" ? "\"\"" : "-1") + ")");
			sw.WriteLine("\t\t\t{");
			for(int i = 0; i<dtSelectedDatabaseTableInfo.Rows.Count; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					// Foreign key columns are shown as combo boxes and are restored through
					// SelectedValue, converted to int.
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\t\t\tcbo"+FieldName +".SelectedValue = Convert.ToInt32(mdr[\"" + FieldName + "\"].ToString());");
					}
					else
					{
						// DateTime columns are restored into a date picker by a cast. Every other
						// mapped type is written to txt{Field}.Text.
						switch(frm1.GetType(FieldType))
						{
							case "DateTime":
								sw.WriteLine("\t\t\t\tdt"+FieldName +".Value = (DateTime)mdr[\"" + FieldName + "\"];");
								break;
							default:
								sw.WriteLine("\t\t\t\ttxt"+FieldName +".Text = mdr[\"" + FieldName + "\"].ToString();");
								break;
						}
					}
				}
			}
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tBindToGrid(mID);");
			sw.WriteLine("\t\t}");
		}
		/// <summary>
		/// Emits the control field declarations. Label names use the sp_Columns row index i rather
		/// than a running count, so a skipped identity column leaves a gap; for example, label1 and
		/// label2 follow when row 0 is the identity key. GenerateMasterDetailControls uses the same
		/// i, so the names agree.
		/// </summary>
		public void GenerateMasterDetailControlsReferences(string TableName ,StreamWriter sw)
		{
			string foreignKeyTable = "N/A";
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;
			
			for(int i = 0; i<dtSelectedDatabaseTableInfo.Rows.Count; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" +i+";");
						sw.WriteLine("\t\tprivate System.Windows.Forms.ComboBox cbo"+FieldName+ ";");
					}
					else
					{
						// int and float map to NumericTextBox, string maps to RegExTextBox and
						// DateTime maps to DateTimePicker; other mapped types get no field here.
						switch(frm1.GetType(FieldType))
						{
							case "int" : case "float":
							{
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" +i+";");
								sw.WriteLine("\t\tprivate NumericTextBox txt"+FieldName+ ";");
								break;
							}
							case "string":
							{
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" +i+";");
								sw.WriteLine("\t\tprivate RegExTextBox txt"+FieldName+ ";");
								break;
							}
							case "DateTime":
							{
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" +i+";");
								sw.WriteLine("\t\tprivate System.Windows.Forms.DateTimePicker dt"+FieldName+ ";");
								break;
							}	
						}	
					}
				}
			}
			// dgdetail is declared for every form, whatever the columns are.
			sw.WriteLine("\t\tprotected System.Windows.Forms.DataGrid dgdetail;");
		}
		/// <summary>
		/// Emits InitializeComponent's body in two passes over the same column list: the first
		/// creates and positions each label and input, and the second adds them to groupBox1. It
		/// then sizes the form, group box, detail grid and buttons from the column count.
		/// </summary>
		public void GenerateMasterDetailControls(string TableName , StreamWriter sw)
		{
			string foreignKeyTable = "N/A";

			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;

			#region ControlsVisual
			// The height grows 22 pixels per column on a 300 pixel base. For example, 5 columns
			// give 5*22+120+180 = 410, so btntop is 346, groupheight 321, chktop 286 and the
			// detail grid top 176.
			int formheight = 	(dtSelectedDatabaseTableInfo.Rows.Count * 22) + (120) + 180;
			int x = 10;
			int y = 10;
			// y advances for every sp_Columns row, including a skipped identity row, so that
			// column leaves an empty 22 pixel line. Labels sit at x 10 and inputs at x 120.
			for(int i = 0; i < dtSelectedDatabaseTableInfo.Rows.Count; i++ , y = y + 22)
			{
				string FieldType= dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\t\tthis.label" + i + " = new System.Windows.Forms.Label();");
						sw.WriteLine("\t\t\tthis.label" + i + ".Text = \"" + FieldName + "\";");
						sw.WriteLine("\t\t\tthis.label" + i + ".Location = new System.Drawing.Point(" + x.ToString() + " , " + y.ToString() + ");");
						sw.WriteLine("\t\t\tthis.cbo"+FieldName+"=new System.Windows.Forms.ComboBox() ;");
						sw.WriteLine("\t\t\tthis.cbo"+FieldName+".Location = new System.Drawing.Point(" + (x + 110).ToString() + " , " + y.ToString() + ");");
						sw.WriteLine("\t\t\tthis.cbo"+FieldName+".DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;");
					}
					else
					{
						switch(frm1.GetType(FieldType))
						{
							case "int" : case "float":
							{
								sw.WriteLine("\t\t\tthis.label" + i + " = new System.Windows.Forms.Label();");
								sw.WriteLine("\t\t\tthis.label" + i + ".Text = \"" + FieldName + "\";");
								sw.WriteLine("\t\t\tthis.label" + i + ".Location = new System.Drawing.Point(" + x.ToString() + " , " + y.ToString() + ");");
								sw.WriteLine("\t\t\tthis.txt" + FieldName + " = new NumericTextBox() ;");
								sw.WriteLine("\t\t\tthis.txt" + FieldName + ".Location = new System.Drawing.Point(" + (x + 110).ToString() + " , " + y.ToString() + ");");
								break;
							}
							case "string":
							{
								sw.WriteLine("\t\t\tthis.label"+ i + "=new System.Windows.Forms.Label() ;");
								sw.WriteLine("\t\t\tthis.label" + i + ".Text = \"" + FieldName + "\";");
								sw.WriteLine("\t\t\tthis.label" + i + ".Location = new System.Drawing.Point(" + x.ToString() + " , " + y.ToString() + ");");
								sw.WriteLine("\t\t\tthis.txt"+FieldName+" = new RegExTextBox();");
								sw.WriteLine("\t\t\tthis.txt"+FieldName + ".Location = new System.Drawing.Point(" + (x + 110).ToString() + " , " + y.ToString() + ");");
								break;
							}
							case "DateTime":
							{
								sw.WriteLine("\t\t\tthis.label"+ i + "=new System.Windows.Forms.Label() ;");
								sw.WriteLine("\t\t\tthis.label" + i + ".Text = \"" + FieldName + "\";");
								sw.WriteLine("\t\t\tthis.label" + i + ".Location = new System.Drawing.Point(" + x.ToString() + " , " + y.ToString() + ");");
								sw.WriteLine("\t\t\tthis.dt"+FieldName+" = new System.Windows.Forms.DateTimePicker() ;");
								sw.WriteLine("\t\t\tthis.dt"+FieldName + ".Location = new System.Drawing.Point(" + (x + 110).ToString() + " , " + y.ToString() + ");");
								break;
							}	
						}	
					}
				}
			}
			// The detail grid must exist before the BeginInit cast below touches it.
			sw.WriteLine("\t\tthis.dgdetail = new System.Windows.Forms.DataGrid();");
			#endregion
			sw.WriteLine("\t\t\tthis.groupBox1.SuspendLayout();");
			sw.WriteLine("\t\t((System.ComponentModel.ISupportInitialize)(this.dgdetail)).BeginInit();");
		
			#region ControlsSet
			// The second pass repeats the first pass's branching exactly, so each control created
			// above is added to groupBox1 once.
			for(int i = 0; i<dtSelectedDatabaseTableInfo.Rows.Count; i++)
			{
				string FieldType= dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + i + ");");
						sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.cbo"+FieldName+") ;");
					}
					else
					{
						switch(frm1.GetType(FieldType))
						{
							case "int" : case "float":
							{
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + i + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.txt"+FieldName+ ");");
								break;
							}
							case "string":
							{
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label"+ i + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.txt"+FieldName+ ") ;");
								break;
							}
							case "DateTime":
							{
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + i + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.dt"+FieldName+ ") ;");
								break;
							}	
						}	
					}
				}
			}
			sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.dgdetail) ;");
			sw.WriteLine("\t\t\tthis.Size = new Size(500," + formheight.ToString() +");");
			// Derived offsets: the buttons sit 64 pixels above the form bottom, the group box ends
			// 25 above the buttons, the inactive check box sits 35 above the group bottom, and the
			// 170 pixel high detail grid ends at the button line.
			int btntop = formheight - 64   ;
			int groupheight = btntop - 25;
			int chktop = groupheight - 35 ;
			sw.WriteLine("\t\t\tthis.chkinactive.Location = new System.Drawing.Point(400," + chktop +");");
            
			sw.WriteLine("\t\t\tthis.groupBox1.Size = new Size(480," + groupheight +");");
			sw.WriteLine("\t\t\tthis.dgdetail.Size = new Size(480,170);");
			sw.WriteLine("\t\t\tthis.dgdetail.Location = new System.Drawing.Point(" + x + " , " + (btntop - 170).ToString() + ");");
			sw.WriteLine("\t\t\tthis.btnok.Location = new System.Drawing.Point(48 , " + btntop.ToString() + ");");
			sw.WriteLine("\t\t\tthis.btncancel.Location = new System.Drawing.Point(128, " + btntop.ToString() + ");");
			#endregion
			// EndInit and ResumeLayout close the BeginInit and SuspendLayout written before the
			// second pass.
			sw.WriteLine("\t\t((System.ComponentModel.ISupportInitialize)(this.dgdetail)).EndInit();");
			sw.WriteLine("\t\t\tthis.groupBox1.ResumeLayout();");
		}
		#endregion GenerateFields
				
		#region GenerateTemporaryTblDetailTable
		/// <summary>
		/// Emits GenerateTable, which builds an empty DataTable named "Detail" with one typed
		/// column per non-identity detail column and seeds it through AddNewRow. OnAdd and OnUpdate
		/// give their copied table the same name, "Detail".
		/// </summary>
		public void GenerateTemporaryTable(string TableName ,StreamWriter sw)
		{
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;

			sw.WriteLine("\t\tpublic DataTable GenerateTable()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\tDataTable dt = new DataTable(\"Detail\");");
			for(int i =0; i < dtSelectedDatabaseTableInfo.Rows.Count; i ++ )
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					string type;
					// Mapped type names become CLR type names for Type.GetType, and unknown types
					// fall back to System.String.
					switch(frm1.GetType(FieldType))
					{
						case "int" :
							type = "System.Int32";
							break;
						case "string":
							type = "System.String";
							break;
						case "float":
							type = "System.Double";
							break;
						case "DateTime":
							type = "System.DateTime";
							break;
						default:
							type = "System.String";
							break;
					}
					sw.WriteLine("\t\t\tdt.Columns.Add(new DataColumn(\"" + FieldName + "\",System.Type.GetType(\"" + type + "\")));");
				}
			}
			sw.WriteLine("\t\t\tAddNewRow(dt);");
			sw.WriteLine("\t\t\treturn dt;");
			sw.WriteLine("\t\t}");
		}
		#endregion
		
		#region AddNewRow
		/// <summary>
		/// Emits AddNewRow, which fills a new row with per-type defaults by column ordinal and
		/// appends it to the table.
		/// </summary>
		public void GenerateAddNewRowMethod(string TableName , StreamWriter sw)
		{
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;			

			sw.WriteLine("\t\tpublic void AddNewRow(DataTable dt)");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\tDataRow dr = dt.NewRow();");
			// index counts only emitted columns, so the ordinals match GenerateTable, which also
			// skips identity columns. For example, columns Id (int identity), Name and Qty give
			// dr[0] = "" and dr[1] = 0.
			int index = 0 ;
			for(int i =0; i <dtSelectedDatabaseTableInfo.Rows.Count ; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					string defaultvalue ;
					switch(frm1.GetType(FieldType))
					{
						case "int" :
							defaultvalue = "0";
							break;
						case "string":
							defaultvalue = "\"\"";
							break;
						case "float":
							defaultvalue = "0.0";
							break;
						case "DateTime":
							// The DateTime default is evaluated when the generated AddNewRow runs,
							// not at generation time.
							defaultvalue = "System.DateTime.Now";
							break;
						default:
							defaultvalue = "\"\"";
							break;
					}
					sw.WriteLine("\t\t\tdr[" + index + "] = " + defaultvalue +";");
					index++ ;
				}
			}
			sw.WriteLine("\t\t\tdt.Rows.Add(dr);");
			sw.WriteLine("\t\t}");
		}
		#endregion

		#region BindToGrid
		/// <summary>
		/// Emits the entry form's BindToGrid, whose parameter is named after the master key and
		/// typed by Pk_Type.
		/// </summary>
		public void GenerateBindToGrid(string TableName , StreamWriter sw)
		{
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;			

			sw.WriteLine("\t\tpublic void BindToGrid(" + Pk_Type + " " + Pk_Name + ")");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tBLUtil obj = new BLUtil();");
			sw.WriteLine("\t\t\tDataTable dtdetail;");
			// A key equal to the new-record sentinel builds a fresh one-row table from
			// GenerateTable; otherwise the saved detail rows are queried by the key. For int keys
			// the value is concatenated unquoted, so OrderId 7 gives where OrderId = 7; other keys
			// are quoted, with single quotes doubled.
			if(Pk_Type=="int")
			{
				sw.WriteLine("\t\t\tif(" + Pk_Name + " == -1)");
				sw.WriteLine("\t\t\t\tdtdetail  = GenerateTable();");
			}
			else
			{
				sw.WriteLine("\t\t\tif(" + Pk_Name + " == \"\")");
				sw.WriteLine("\t\t\t\tdtdetail  = GenerateTable();");
			}
			sw.WriteLine("\t\t\telse");
			if(Pk_Type=="int")
			{
				sw.WriteLine("\t\t\t\tdtdetail = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select *  from " + m_tblDetail + " where " + Pk_Name + " = \"+"+ Pk_Name +"+\"\").Tables[0];");
			}
			else
			{
				sw.WriteLine("\t\t\t\tdtdetail = iobj.Get" + m_tblMaster + "ThroughQuery(\"Select *  from " + m_tblDetail + " where " + Pk_Name + " = '\"+"+ Pk_Name +".Replace(\"'\", \"''\")+\"'\").Tables[0];");

			}
			sw.WriteLine("\t\t\tdgdetail.TableStyles.Clear();");
			sw.WriteLine("\t\t\tDataGridTableStyle  mydgdetailTableStyle=new DataGridTableStyle();");
			sw.WriteLine("\t\t\tdgdetail.CaptionText = \"\";");
			sw.WriteLine("\t\t\tdtdetail.DefaultView.AllowDelete = false;");
			sw.WriteLine("\t\t\tdtdetail.DefaultView.AllowNew = false;");
			sw.WriteLine("\t\t\tdtdetail.DefaultView.AllowEdit = true;");
			// Sorting is turned off on the style, and the view allows only edits, so the grid's
			// rows stay as loaded or seeded.
			sw.WriteLine("\t\t\tmydgdetailTableStyle.AllowSorting=false;");
			sw.WriteLine("\t\t\tdgdetail.DataSource = dtdetail;");
			sw.WriteLine("\t\t\tmydgdetailTableStyle.MappingName = dtdetail.TableName;");
			
			// Adds one BLUtil.AddTextBoxCol call per non-identity detail column, in sp_Columns
			// order, so identity columns get no column style.
			for(int i =0; i <dtSelectedDatabaseTableInfo.Rows.Count ; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					sw.WriteLine("\t\t\tobj.AddTextBoxCol(\"" + FieldName + "\", \"" + FieldName + "\", \"\", HorizontalAlignment.Left, 50, mydgdetailTableStyle, false);");
				}
			}
			sw.WriteLine("\t\t\tdgdetail.TableStyles.Add(mydgdetailTableStyle);");
			sw.WriteLine("\t\t}");
		}
		#endregion
		#region OnAdd
		/// <summary>
		/// Emits OnAdd. It copies the detail grid's table into a DataSet, fills dobj from the
		/// controls, stores the DataSet XML in dobj.Detail and calls Add{master}. On success it
		/// refreshes the grid form; otherwise it shows iobj.m_Error.
		/// </summary>
		public void GenerateOverridenMasterDetailAddMethod(string TableName , StreamWriter sw)
		{
			string foreignKeyTable = "N/A";
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;
			
			sw.WriteLine("\t\tprotected override void OnAdd()");
			sw.WriteLine("\t\t{");
			#region copySection
			sw.WriteLine("\t\t\tDataSet dstemp = new DataSet(\"ds" + m_tblDetail + "\");");
				
			sw.WriteLine("\t\t\tDataTable dttemp = new DataTable();");
			// Copy takes both structure and rows, so the grid's bound table is left as is while
			// the copy is renamed and added to the DataSet. The DataSet name ds{detail} becomes
			// the root element of the XML.
			sw.WriteLine("\t\t\tdttemp = ((DataTable)dgdetail.DataSource).Copy();");
			sw.WriteLine("\t\t\tdttemp.TableName = \"Detail\";");
			sw.WriteLine("\t\t\tdstemp.Tables.Add(dttemp);");
			#endregion
			
			#region fill object from controls
			for(int i =0 ; i < dtSelectedDatabaseTableInfo.Rows.Count ; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\t\tdobj." + FieldName + " = Convert.ToInt32(cbo" + FieldName + ".SelectedValue.ToString());");
					}
					else
					{
						// Text inputs are parsed by type, with Convert.ToInt32 for int and
						// float.Parse for float; strings and dates are copied directly. Unlike in
						// OnUpdate, identity columns get no assignment here.
						switch(frm1.GetType(FieldType))
						{
							case "int":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = Convert.ToInt32(txt" + FieldName + ".Text);");
								break ;
							case "float":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = float.Parse(txt" + FieldName + ".Text);");
								break ;
							case "string":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = txt" + FieldName + ".Text;");
								break ;
							case "DateTime":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = dt" + FieldName + ".Value;");
								break ;
						}
					}
				}
			}
			#endregion

			// GetXml serializes the DataSet, so the whole detail list travels to Add{master} as
			// one string alongside the master fields.
			sw.WriteLine("\t\t\tdobj.Detail = dstemp.GetXml();");
			sw.WriteLine("\t\t\tif(iobj.Add" + TableName + "(dobj) == true)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tm_GridForm.GridBind();");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Successfully Added\",this.Text);");
			sw.WriteLine("\t\t\t}");
			
			sw.WriteLine("\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Can't Add Record\\nfor More Information See following\\n\"+iobj.m_Error,this.Text);");
			sw.WriteLine("\t\t}");
		}
		#endregion
		
		#region OnUpdate
		/// <summary>
		/// Emits OnUpdate. It matches OnAdd except that it calls Update{master} and assigns mID to
		/// the identity column so the edited record is identified.
		/// </summary>
		public	void GenerateOverridenMasterDetailUpdateMethod(string TableName , StreamWriter sw)
		{
			string foreignKeyTable = "N/A";
			dbobj = new dboperation(frm1.constr) ;
			DataTable dtSelectedDatabaseTableInfo = new DataTable() ;
			dbobj.objcmd.CommandText = "exec sp_Columns " + QuoteName(TableName) ;
			dtSelectedDatabaseTableInfo = dbobj.filldata().Tables[0] ;
			
			sw.WriteLine("\t\tprotected override void OnUpdate()");
			sw.WriteLine("\t\t{");
			
			sw.WriteLine("\t\t\tDataSet dstemp = new DataSet(\"ds" + m_tblDetail + "\");");
				
			sw.WriteLine("\t\t\tDataTable dttemp = new DataTable();");
			sw.WriteLine("\t\t\tdttemp = ((DataTable)dgdetail.DataSource).Copy();");
			sw.WriteLine("\t\t\tdttemp.TableName = \"Detail\";");
			sw.WriteLine("\t\t\tdstemp.Tables.Add(dttemp);");
			// Same loop as in OnAdd, with an extra branch that handles the identity column.
			for(int i =0 ; i < dtSelectedDatabaseTableInfo.Rows.Count ; i++)
			{
				string FieldType = dtSelectedDatabaseTableInfo.Rows[i][5].ToString();
				string FieldName = dtSelectedDatabaseTableInfo.Rows[i][3].ToString();
				if(FieldType!="int identity")
				{
					if(frm1.isForeignKey(TableName , FieldName , ref foreignKeyTable))
					{
						sw.WriteLine("\t\t\tdobj." + FieldName + " = Convert.ToInt32(cbo" + FieldName + ".SelectedValue.ToString());");
					}
					else
					{
						switch(frm1.GetType(FieldType))
						{
							case "int":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = Convert.ToInt32(txt" + FieldName + ".Text);");
								break ;
							case "float":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = float.Parse(txt" + FieldName + ".Text);");
								break ;
							case "string":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = txt" + FieldName + ".Text;");
								break ;
							case "DateTime":
								sw.WriteLine("\t\t\tdobj." + FieldName + " = dt" + FieldName + ".Value;");
								break ;
						}
					}
				}
				else
				{
					// The identity column receives mID, the key passed to the edit constructor;
					// for example, editing the row with key 12 sets the identity property of dobj
					// to 12.
					sw.WriteLine("\t\t\tdobj." + FieldName + " = mID;");
				}
			}

			sw.WriteLine("\t\t\tdobj.Detail = dstemp.GetXml();");
			sw.WriteLine("\t\t\tif(iobj.Update" + TableName + "(dobj) == true)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tm_GridForm.GridBind();");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Successfully Updated\",this.Text);");
			sw.WriteLine("\t\t\t}");
			
			sw.WriteLine("\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Can't Update Record\\nfor More Information See following\\n\"+iobj.m_Error,this.Text);");
			sw.WriteLine("\t\t}");
		}
		#endregion OnUpdate
	}

}
