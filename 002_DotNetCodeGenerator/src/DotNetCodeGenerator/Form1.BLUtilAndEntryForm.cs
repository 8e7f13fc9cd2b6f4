/*
 * Writes C# source files for a generated project, using the settings on this form. The BLUtil
 * generator emits a fixed utility class into Upath for styling DataGrid columns and tables and for
 * showing MDI forms. GenerateDBOperationClass chooses the C# or VB pair of generators from the
 * language combo box. CreateUserInterFace writes an entry form for one table into Fpath and then
 * generates the matching grid form. It builds the form skeleton in a fixed order by calling helper
 * generators that all write into the same StreamWriter. The project name text box supplies the
 * namespaces written here.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data.Common;

namespace DotNetCodeGenerator
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates or overwrites BLUtil.cs in Upath with a fixed class text. Only the namespace
		/// varies: it comes from the project name text box, e.g. project "Shop" gives namespace
		/// Shop.Utility.
		/// </summary>
		public void GenerateCShaprBLUtilClass()
		{
			System.IO.FileStream ObjStream = new FileStream(Upath + "\\BLUtil.cs",FileMode.Create);
			//Create a stream writer to write to the file we opened
			System.IO.StreamWriter ObjWriter = new System.IO.StreamWriter(ObjStream);
			ObjWriter.WriteLine("using System;");
			ObjWriter.WriteLine("using System.Windows;");
			ObjWriter.WriteLine("using System.Data;");
			ObjWriter.WriteLine("using System.Windows.Forms;\n");
			ObjWriter.WriteLine("namespace " + txtprojectname.Text + ".Utility");
			ObjWriter.WriteLine("{");
			ObjWriter.WriteLine("	/// <summary>"); 
			ObjWriter.WriteLine("	/// Summary description for BLUtil.");
			ObjWriter.WriteLine("	/// </summary>");
			ObjWriter.WriteLine("	public class BLUtil");
			ObjWriter.WriteLine("	{");
			ObjWriter.WriteLine("		public BLUtil()");
			ObjWriter.WriteLine("		{");
			ObjWriter.WriteLine("		//");
			ObjWriter.WriteLine("		// TODO: Add constructor logic here");
			ObjWriter.WriteLine("		//");
			ObjWriter.WriteLine("		}");
			// The emitted AddTextBoxCol builds a text box column style, adds it to the given table
			// style and returns the column's TextBox. If any step throws, it shows the message and
			// returns null, so callers of the generated method must allow for null.
			ObjWriter.WriteLine("	public System.Windows.Forms.TextBox AddTextBoxCol(string mappingName , string headerText,string formatString , System.Windows.Forms.HorizontalAlignment alignment , int width ,  DataGridTableStyle gridStyle, bool isReadOnly) ");
			ObjWriter.WriteLine("	{");
			ObjWriter.WriteLine("		try");
			ObjWriter.WriteLine("	{	");
			ObjWriter.WriteLine("			System.Windows.Forms.DataGridTextBoxColumn  gridCol;");
			ObjWriter.WriteLine("			gridCol = new System.Windows.Forms.DataGridTextBoxColumn();");
			ObjWriter.WriteLine("			gridCol.TextBox.WordWrap = true;");
			ObjWriter.WriteLine("			gridCol.TextBox.Multiline = true;");
			ObjWriter.WriteLine("			gridCol.MappingName = mappingName;");
			ObjWriter.WriteLine("			gridCol.HeaderText = headerText;");
			ObjWriter.WriteLine("			gridCol.Format = formatString;");
			ObjWriter.WriteLine("			gridCol.TextBox.TextAlign = alignment;");
			ObjWriter.WriteLine("			gridCol.Alignment = System.Windows.Forms.HorizontalAlignment.Left;");
			ObjWriter.WriteLine("			gridCol.TextBox.TextAlign = alignment;");							
			ObjWriter.WriteLine("			gridCol.Width = width;");
			// An empty NullText in the emitted code makes DBNull cells show blank instead of the
			// grid's default null text.
			ObjWriter.WriteLine("			gridCol.NullText = \"\";");
			ObjWriter.WriteLine("			gridCol.ReadOnly = isReadOnly;");
			ObjWriter.WriteLine("			gridStyle.GridColumnStyles.Add(gridCol);");
			ObjWriter.WriteLine("			return gridCol.TextBox;");
			ObjWriter.WriteLine("		}");
			ObjWriter.WriteLine("		catch (Exception e)");
			ObjWriter.WriteLine("		{");
			ObjWriter.WriteLine("			System.Windows.Forms.MessageBox.Show(e.Message +  \"  Unable process your request.\");");
			ObjWriter.WriteLine("		}//End Of Catch");
			ObjWriter.WriteLine("		return null;");
			ObjWriter.WriteLine("	}//End of Add TextboxColumn");
			// The emitted AddBoolCol adds a check box column. AllowNull = false limits it to
			// checked and unchecked. It returns nothing, and a failure only shows a message box.
			ObjWriter.WriteLine("	public void AddBoolCol(string mappingName, string headerText, string formatString, HorizontalAlignment alignment, int width,  DataGridTableStyle gridStyle, bool isReadOnly) ");
			ObjWriter.WriteLine("	{ ");
			ObjWriter.WriteLine("		try ");
			ObjWriter.WriteLine("		{ ");
			ObjWriter.WriteLine("			DataGridBoolColumn gridCol = new DataGridBoolColumn();");
			ObjWriter.WriteLine("			gridCol.MappingName = mappingName;");
			ObjWriter.WriteLine("			gridCol.HeaderText = headerText;");
			ObjWriter.WriteLine("			gridCol.Alignment = alignment;");
			ObjWriter.WriteLine("			gridCol.Width = width;");
			ObjWriter.WriteLine("			gridCol.AllowNull = false;");
			ObjWriter.WriteLine("			gridCol.NullText = \"\";");
			ObjWriter.WriteLine("			gridCol.ReadOnly = isReadOnly;");
			ObjWriter.WriteLine("			gridStyle.GridColumnStyles.Add(gridCol);");
			ObjWriter.WriteLine("		} ");
			ObjWriter.WriteLine("		catch (Exception ex) ");
			ObjWriter.WriteLine("		{ ");
			ObjWriter.WriteLine("			MessageBox.Show(ex.Message  + \" Unable process your request.\");");
			ObjWriter.WriteLine("		} ");
			ObjWriter.WriteLine("	}");
			// The emitted SetTableStyle gives the passed table style fixed colours for rows,
			// alternating rows, headers, links and selection.
			ObjWriter.WriteLine("	public void SetTableStyle(DataGridTableStyle tblstyle)");
			ObjWriter.WriteLine("	{");
			ObjWriter.WriteLine("		try");
			ObjWriter.WriteLine("		{");
			ObjWriter.WriteLine("			tblstyle.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));");
			ObjWriter.WriteLine("			tblstyle.BackColor = System.Drawing.Color.White;");
			ObjWriter.WriteLine("			tblstyle.ForeColor = System.Drawing.Color.Black;");
			ObjWriter.WriteLine("			tblstyle.HeaderForeColor = System.Drawing.Color.Black;");
			ObjWriter.WriteLine("			tblstyle.LinkColor = System.Drawing.Color.Black;");
			ObjWriter.WriteLine("			tblstyle.SelectionBackColor = System.Drawing.Color.RoyalBlue;");
			ObjWriter.WriteLine("			tblstyle.SelectionForeColor = System.Drawing.Color.White;");
			ObjWriter.WriteLine("		}");
			ObjWriter.WriteLine("		catch(Exception ex)");
			ObjWriter.WriteLine("		{");
			ObjWriter.WriteLine("			MessageBox.Show(ex.Message ,\"Unable to set Style\");");
			ObjWriter.WriteLine("		}");
			ObjWriter.WriteLine("	}");
			// The emitted showForm opens obj as an MDI child of parent only while parent has no
			// active MDI child. Otherwise it leaves obj unshown and names the open child in a
			// message.
			ObjWriter.WriteLine("	public void showForm(Form obj,Form parent)");					
			ObjWriter.WriteLine("	{");
			ObjWriter.WriteLine("		if (parent.ActiveMdiChild == null)");
			ObjWriter.WriteLine("		{");
			ObjWriter.WriteLine("			obj.MdiParent = parent;");
			ObjWriter.WriteLine("			obj.Show();");
			ObjWriter.WriteLine("		}");
			ObjWriter.WriteLine("		else");
			ObjWriter.WriteLine("			MessageBox.Show(\"Close\" + parent.ActiveMdiChild.Text + \" First \",\"Another Form is Open\",MessageBoxButtons.OK );");
			ObjWriter.WriteLine("		}");
			// The brace before this closes showForm; these last two close the generated class and
			// then the namespace.
			ObjWriter.WriteLine("	}");
			ObjWriter.WriteLine("}");
			// The writer buffers text and only the underlying stream is closed below, so this
			// Flush is what puts the buffered text into the file.
			ObjWriter.Flush();
			ObjStream.Close();
		}
		/// <summary>
		/// The combo box text is compared exactly with "CSharp", so any other text, including empty
		/// or different casing, selects the VB generators. In both branches the database operation
		/// class is written before the utility class.
		/// </summary>
		public void GenerateDBOperationClass()
		{
			if(cbolanguage.Text == "CSharp")
			{
				GenerateCSharpDBOperationClass();
				GenerateCShaprBLUtilClass();
			}
			else
			{
				GenerateVBDBOperationClass();
				GenerateVBBLUtilClass();
			}

		}

		/// <summary>
		/// The form name drops the first three characters of the table name, e.g. "tblOrders" gives
		/// "Orders" and the form "frmOrders", written to frmOrders.cs in Fpath.
		/// </summary>
		public void CreateUserInterFace(string TableName)
		{			
			string strFormName ="";
			System.IO.FileStream ObjStream = null;
			try
			{
				// A table name shorter than three characters makes Substring throw; exactly three
				// characters gives the form name "frm".
				strFormName = "frm" + TableName.Substring(3,TableName.Length - 3);
				ObjStream = new FileStream(Fpath + "\\" + strFormName + ".cs",FileMode.Create);
				System.IO.StreamWriter ObjWriter = new System.IO.StreamWriter(ObjStream);
				ObjWriter.WriteLine("using System;");
				ObjWriter.WriteLine("using System.Drawing;");
				ObjWriter.WriteLine("using System.Collections;");
				ObjWriter.WriteLine("using System.Windows.Forms;");
				ObjWriter.WriteLine("using System.Data;");
				ObjWriter.WriteLine("using " + txtprojectname.Text + ".DataClasses;");
				ObjWriter.WriteLine("using " + txtprojectname.Text + ".Interface;");
				ObjWriter.WriteLine("using Validate.Validation_Controls;");
				ObjWriter.WriteLine("namespace " + txtprojectname.Text + ".GUI");
				ObjWriter.WriteLine("{");
				ObjWriter.WriteLine("	/// <summary>");
				ObjWriter.WriteLine("	/// Summary description for frm" +  strFormName + ".");
				ObjWriter.WriteLine("	/// </summary>");
				ObjWriter.WriteLine("	public class " + strFormName + " : " + txtprojectname.Text + ".GUI.GUIBase.frmEntryBase");
				ObjWriter.WriteLine("	{");
				ObjWriter.WriteLine("		#region Controls And Variables");
				ObjWriter.WriteLine("		private int mID = -1;");
				ObjWriter.WriteLine("		private DataRow mdr;");
				// The form name drops the table prefix, but the emitted data and interface classes
				// use the full table name, e.g. cls_itblOrders and cls_dtblOrders. The grid type
				// is the form name plus Grid, e.g. frmOrdersGrid. All of these types must exist in
				// the generated project for the form to compile.
				ObjWriter.WriteLine("		private " + strFormName + "Grid m_GridForm;");				
				ObjWriter.WriteLine("		private cls_i" + TableName + " iobj = new cls_i" + TableName + "();");
				ObjWriter.WriteLine("		private cls_d" + TableName + " dobj = new cls_d" + TableName + "();");
				// Generate all Controls Declaration
				GenerateControlsReferences(TableName,ObjWriter);
				// The control field declarations written by GenerateControlsReferences just above
				// end up inside this region, before the components field.
				ObjWriter.WriteLine("		private System.ComponentModel.IContainer components = null;\n		#endregion\n" );
				// Generate Constructors
				ObjWriter.WriteLine("		#region Constructors" );
				ObjWriter.WriteLine("		public " + strFormName + "()" );
				ObjWriter.WriteLine("		{" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// Required for Windows Form Designer support" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			InitializeComponent();\n" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// TODO: Add any constructor code after InitializeComponent call" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			this.Text = \"" + strFormName + "\";" );
				ObjWriter.WriteLine("		}" );
				ObjWriter.WriteLine("		public " + strFormName + "(" + strFormName +  "Grid frmgrid)" );
				ObjWriter.WriteLine("		{" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// Required for Windows Form Designer support" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			InitializeComponent();\n" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// TODO: Add any constructor code after InitializeComponent call" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			this.Text = \"" + strFormName + "\";");
				ObjWriter.WriteLine("			m_GridForm = frmgrid;" );
				ObjWriter.WriteLine("		}" );
				// The third constructor also stores id, mode and row in mID, mEditMode and mdr.
				// mEditMode is not among the fields written here, so the base form has to provide
				// it. Forms built with the other constructors keep mID at -1.
				ObjWriter.WriteLine("		public " + strFormName + "(int id,bool mode,DataRow dr," + strFormName +  "Grid frmgrid)" );
				ObjWriter.WriteLine("		{" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// Required for Windows Form Designer support" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			InitializeComponent();\n" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			// TODO: Add any constructor code after InitializeComponent call" );
				ObjWriter.WriteLine("			//" );
				ObjWriter.WriteLine("			this.Text = \"" + strFormName + "\";" );
				ObjWriter.WriteLine("			mID = id;" );
				ObjWriter.WriteLine("			mEditMode = mode;" );
				ObjWriter.WriteLine("			mdr = dr;");
				ObjWriter.WriteLine("			m_GridForm = frmgrid;" );
				ObjWriter.WriteLine("		}" );
				ObjWriter.WriteLine("		#endregion\n" );
				// Generate Destructor
				ObjWriter.WriteLine("		/// <summary>" );
				ObjWriter.WriteLine("		/// Clean up any resources being used." );
				ObjWriter.WriteLine("		/// </summary>" );
				ObjWriter.WriteLine("		#region Destructor" );
				// The emitted Dispose releases the components container only when disposing is
				// true, then always calls the base Dispose.
				ObjWriter.WriteLine("		protected override void Dispose( bool disposing )" );
				ObjWriter.WriteLine("		{" );
				ObjWriter.WriteLine("			if( disposing )" );
				ObjWriter.WriteLine("			{" );
				ObjWriter.WriteLine("				if(components != null)" );
				ObjWriter.WriteLine("				{" );
				ObjWriter.WriteLine("					components.Dispose();" );
				ObjWriter.WriteLine("				}\n			}" );	
				ObjWriter.WriteLine("			base.Dispose( disposing );" );	
				ObjWriter.WriteLine("		}" );
				ObjWriter.WriteLine("		#endregion\n" );
				//Generate Windows form Designer Code (Initializae components)
				ObjWriter.WriteLine("		#region Windows Form Designer generated code" );
				ObjWriter.WriteLine("		/// <summary>" );
				ObjWriter.WriteLine("		/// Required method for Designer support - do not modify" );
				ObjWriter.WriteLine("		/// the contents of this method with the code editor." );
				ObjWriter.WriteLine("		/// </summary>" );
				ObjWriter.WriteLine("		private void InitializeComponent()" );
				ObjWriter.WriteLine("		{" );
				// GenerateControls writes control creation into InitializeComponent, so this call
				// must stay between the method's opening brace and the components line.
				GenerateControls(TableName,ObjWriter);
				ObjWriter.WriteLine("			components = new System.ComponentModel.Container();" );
				ObjWriter.WriteLine("		}" );
				ObjWriter.WriteLine("		#endregion\n" );
				//Override Methods
				ObjWriter.WriteLine("		#region Overriden Methods" );
				// These helpers write into the same writer, so the call order sets the order of
				// members in the output, and each call must stay between the region lines around
				// it.
				GenerateOverridenLoadDataMethod(TableName,ObjWriter);
				GenerateOverridenAddMethod(TableName,ObjWriter);
				GenerateOverridenUpdateMethod(TableName,ObjWriter);
				ObjWriter.WriteLine("		#endregion\n" );
				//General Methods
				ObjWriter.WriteLine("		#region General Methods" );
				GenerateBindMethod(TableName,ObjWriter);
				ObjWriter.WriteLine("		#endregion" );
				//End of Class
				ObjWriter.WriteLine("	}\n" );
				ObjWriter.WriteLine("}" );
				ObjWriter.Flush();
				// Closing here and again in finally is harmless, because closing a FileStream a
				// second time has no further effect.
				ObjStream.Close();
				// Progress is logged only when every write above succeeded.
				txtprogress.AppendText("frm" + strFormName + " Created \n");
			}
			catch (Exception e)
			{
				// The exception is shown and not rethrown, so the caller never sees a failure from
				// this method.
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Releases the file when a generator above failed before the Close.
				if(ObjStream != null)
				{
					ObjStream.Close();
				}
			}
			// This runs after the try, so the grid form is generated even when writing the entry
			// form failed.
			GenerateCSharpGUIGrid(TableName);
		}
	}
}
