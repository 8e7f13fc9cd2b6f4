/*
 * Generates C# source for WinForms screens over one database table, writing the text through a
 * StreamWriter. GenerateCSharpGUIGrid writes a complete grid form file derived from frmGridBase.
 * The other methods write single overridden methods (OnAdd, OnUpdate, LoadData, BindCombos) into a
 * writer that the caller opens and closes. Each of those methods reads the table's columns by
 * running sp_Columns through a new dboperation assigned to the shared dbobj field. They take
 * column 3 as the column name and column 5 as the type name. The emitted code reaches controls by
 * a prefix plus the column name: txt, dt or cbo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Visual Studio Equivilant Codes
		/// <summary>
		/// Writes frm&lt;Name&gt;Grid.cs into Fpath, where &lt;Name&gt; is the table name minus its
		/// first three characters. For example, "tblCustomer" gives frmCustomerGrid. A name shorter
		/// than three characters makes Substring throw, and the catch below shows that message.
		/// </summary>
		public void GenerateCSharpGUIGrid(string TableName)
		{
			FileStream file = null;
			try
			{
				string frmGridName = TableName.Substring(3,TableName.Length-3) + "Grid";
				// FileMode.Create replaces any existing file of the same name. The field is
				// declared outside the try so that the finally block can close it.
				file = new FileStream(Fpath + "\\frm" + frmGridName + ".cs",FileMode.Create);
				StreamWriter sw = new StreamWriter(file);
				sw.WriteLine("using System;");	
				sw.WriteLine("using System.Drawing;");	
				sw.WriteLine("using System.Collections;");	
				sw.WriteLine("using System.ComponentModel;");	
				sw.WriteLine("using System.Windows.Forms;");	
				sw.WriteLine("using System.Data;");
				sw.WriteLine("using " + txtprojectname.Text + ".DataClasses;");
				sw.WriteLine("using " + txtprojectname.Text + ".Interface;");

				sw.WriteLine("namespace " + txtprojectname.Text + ".GUI");
				sw.WriteLine("{");
				sw.WriteLine("\t/// <summary>");
				sw.WriteLine("\t/// Summary description for frm" + frmGridName + ".");
				sw.WriteLine("\t/// </summary>");
				sw.WriteLine("\tpublic class frm" + frmGridName + " : " + txtprojectname.Text + ".GUI.GUIBase.frmGridBase");
				sw.WriteLine("\t{");

				sw.WriteLine("\t\t#region Controls And Variables");
				// These field types are built from the full table name, not the trimmed one, so
				// "tblCustomer" gives cls_itblCustomer and cls_dtblCustomer. The
				// Add/Update/Delete/Get calls emitted below are made on iobj, with dobj as the
				// record.
				sw.WriteLine("\t\tprivate cls_i" +TableName +" iobj = new cls_i"+ TableName +"();");
				sw.WriteLine("\t\tprivate cls_d" +TableName +" dobj = new cls_d"+ TableName +"();");
				sw.WriteLine("\t\tprivate System.ComponentModel.IContainer components = null;\n\t\t#endregion");

				sw.WriteLine("\t\t#region Constuctor");
				sw.WriteLine("\t\tpublic frm" + frmGridName + "()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// Required for Windows Form Designer support");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\tInitializeComponent();\n");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t\t// TODO: Add any constructor code after InitializeComponent call");
				sw.WriteLine("\t\t\t//");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");
				sw.WriteLine("\t\t/// <summary>");
				sw.WriteLine("\t\t/// Clean up any resources being used.");
				sw.WriteLine("\t\t/// </summary>");
				sw.WriteLine("\n\t\t#region Desctructor");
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
				sw.WriteLine("\t\t#region Windows Form Designer generated code");
				sw.WriteLine("\t\t/// <summary>");
				sw.WriteLine("\t\t/// Required method for Designer support - do not modify");
				sw.WriteLine("\t\t/// the contents of this method with the code editor.");
				sw.WriteLine("\t\t/// </summary>");
				sw.WriteLine("\t\tprivate void InitializeComponent()");
				sw.WriteLine("\t\t{");
				// The emitted InitializeComponent only renames and positions controls such as
				// Grid, btnnew and txtsearch. The generated class declares none of them, so they
				// must come from frmGridBase.
				sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();");
				sw.WriteLine("\t\t\t// \n\t\t\t// btnclose\n\t\t\t//\n\t\t\tthis.btnclose.Name = \"btnclose\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// btndelete\n\t\t\t//\n\t\t\tthis.btndelete.Name = \"btndelete\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// btnnew\n\t\t\t//\n\t\t\tthis.btnnew.Name = \"btnnew\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// Grid\n\t\t\t//\n\t\t\tthis.Grid.Name = \"Grid\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// groupBox1\n\t\t\t//\n\t\t\tthis.groupBox1.Name = \"groupBox1\";");
				sw.WriteLine("\t\t\tthis.groupBox1.Location = new System.Drawing.Point(8, 248);");
				sw.WriteLine("\t\t\t// \n\t\t\t// txtsearch\n\t\t\t//\n\t\t\tthis.txtsearch.Name = \"txtsearch\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// label1\n\t\t\t//\n\t\t\tthis.label1.Name = \"label1\";");
				sw.WriteLine("\t\t\t// \n\t\t\t// btnedit\n\t\t\t//\n\t\t\tthis.btnedit.Name = \"btnedit\";");
				
				sw.WriteLine("\t\t\t// \n\t\t\t// frm"+ frmGridName + "\n\t\t\t//\n\t\t\tthis.Name = \"frm"+ frmGridName + "\";");
				sw.WriteLine("\t\t\tthis.AutoScaleBaseSize = new System.Drawing.Size(5, 13);");
				sw.WriteLine("\t\t\tthis.ClientSize = new System.Drawing.Size(408, 342);");
				sw.WriteLine("\t\t\t((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");

				sw.WriteLine("\t\t#region Overriden Methods");
				sw.WriteLine("\t\tprotected override void OnNew()");
				sw.WriteLine("\t\t{");
				// Removing the last four characters ("Grid") gives the entry form's name, for
				// example frmCustomer. The new form receives this grid so it can call GridBind
				// after a save.
				sw.WriteLine("\t\t\tfrm" + frmGridName.Substring(0,frmGridName.Length-4) +"  obj = new frm" + frmGridName.Substring(0,frmGridName.Length-4) +"(this);");
				sw.WriteLine("\t\t\tobj.MdiParent = this.MdiParent ;");
				sw.WriteLine("\t\t\tobj.Show();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\tprotected override void OnEdit()");
				sw.WriteLine("\t\t{");
				// CurrentRowIndex is -1 when no row is selected, which leads to the message in the
				// else branch.
				sw.WriteLine("\t\t\tint index = Grid.CurrentRowIndex;");
				sw.WriteLine("\t\t\tif(index != -1 )");
				sw.WriteLine("\t\t\t{");
				// The first grid column is parsed as an int and passed as the record id, together
				// with the selected DataRow and this grid. The entry form's LoadData then fills
				// its controls from that row.
				sw.WriteLine("\t\t\t\tfrm" + frmGridName.Substring(0,frmGridName.Length-4) + " obj = new frm" + frmGridName.Substring(0,frmGridName.Length-4) + "(int.Parse(Grid[index,0].ToString()),true,((DataTable)Grid.DataSource).Rows[index],this);");
				sw.WriteLine("\t\t\t\tobj.MdiParent = this.MdiParent;");
				sw.WriteLine("\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t\telse");
				sw.WriteLine("\t\t\t\tMessageBox.Show(\"Select a Record To Edit\",this.Text);");
				sw.WriteLine("\t\t}");

				sw.WriteLine("\t\tprotected override void OnDelete()");
				sw.WriteLine("\t\t{");  
				sw.WriteLine("\t\t\tint index = Grid.CurrentRowIndex;");
				sw.WriteLine("\t\t\tif(index != -1)");
				sw.WriteLine("\t\t\t{");
        
				// The key column's type is fixed at generation time. If GetDataType reports "int",
				// the emitted code parses the cell. For any other type it assigns the cell's text.
				string PrimKey = GetPrimaryKey(TableName);
				if(GetDataType(TableName,PrimKey) == "int")
				{
					sw.WriteLine("\t\t\t\tdobj."+PrimKey +" = int.Parse(Grid[index,0].ToString());");
				}
				else
				{
					sw.WriteLine("\t\t\t\tdobj."+PrimKey +" = Grid[index,0].ToString();");
				}
				
				// The record is deleted only after the user confirms. On success the grid is
				// rebound so the deleted row disappears.
				sw.WriteLine("\t\t\t\tif(MessageBox.Show(\"Are You Sure You Want To Delete This Record\",this.Text,MessageBoxButtons.YesNo) == DialogResult.Yes)");
				sw.WriteLine("\t\t\t\t{");
				sw.WriteLine("\t\t\t\t\tif(iobj.Delete" + TableName + "(dobj) == true)");
				sw.WriteLine("\t\t\t\t\t{");
				sw.WriteLine("\t\t\t\t\t\tGridBind();");
				sw.WriteLine("\t\t\t\t\t\tMessageBox.Show(\"Successfully Deleted\",this.Text);");
				sw.WriteLine("\t\t\t\t\t}");
				sw.WriteLine("\t\t\t\t\telse");
				// The doubled backslash puts a \n escape into the generated string literal, so the
				// error text starts on a new line when shown.
				sw.WriteLine("\t\t\t\t\t\tMessageBox.Show(\"Can't Delete Record  See The Following Error \\n\" + iobj.m_Error);");
				sw.WriteLine("\t\t\t\t\t}");
				sw.WriteLine("\t\t\t\t}");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\tprotected override void BindToGrid()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tGridBind();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\tprotected override void OnTextChange()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tsearchflag = true;");
				// The search column is baked in as a literal, taken from GetNearestStringColumn
				// for this table. Every search in the generated form filters on that one column.
				sw.WriteLine("\t\t\tsearchfield = \"" + GetNearestStringColumn(TableName) + "\";");
				sw.WriteLine("\t\t\tsearchtext = txtsearch.Text;");
				sw.WriteLine("\t\t\tGridBind();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");

				sw.WriteLine("\t\t#region General Methods");

				// Loads every row through Get<Table> until OnTextChange sets searchflag. After
				// that it runs the LIKE query. Any exception is caught and iobj.m_Error is shown.
				sw.WriteLine("\t\tpublic void GridBind()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\ttry");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tDataTable dt" + TableName.Substring(3,TableName.Length-3) + ";");
				sw.WriteLine("\t\t\t\tif(searchflag == false)");
				sw.WriteLine("\t\t\t\t\tdt" + TableName.Substring(3,TableName.Length-3) + "  = iobj.Get" + TableName + "().Tables[0];");
				sw.WriteLine("\t\t\t\telse");
				// The emitted search query doubles single quotes in the typed text before splicing
				// it into the LIKE pattern, and appends % so it matches values that start with the
				// text. searchfield is the column OnTextChange names (the table's first string
				// column).
				sw.WriteLine("\t\t\t\t\tdt" + TableName.Substring(3,TableName.Length-3) + " = iobj.Get" + TableName + "ThroughQuery(\"Select * from " + TableName + " where \"+ searchfield +\" like '\" + searchtext.Replace(\"'\", \"''\") + \"%'\").Tables[0];");
				// The grid caption shows the full table name, while the DataTable variable uses
				// the trimmed name.
				sw.WriteLine("\t\t\t\tGrid.CaptionText = \"" + TableName + "\";");
				sw.WriteLine("\t\t\t\tGrid.DataSource =dt" + TableName.Substring(3,TableName.Length-3) + " ;");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t\tcatch");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tMessageBox.Show(iobj.m_Error);");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t}");
				// Double-clicking a row does the same as OnEdit: it opens the entry form for the
				// selected row, or warns if none is selected.
				sw.WriteLine("\t\tprotected override void OnGridDoubleClick()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tint index = Grid.CurrentRowIndex;");
				sw.WriteLine("\t\t\tif(index != -1 )");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tfrm" + frmGridName.Substring(0,frmGridName.Length-4) + " obj = new frm" + frmGridName.Substring(0,frmGridName.Length-4) + "(int.Parse(Grid[index,0].ToString()),true,((DataTable)Grid.DataSource).Rows[index],this);");
				sw.WriteLine("\t\t\t\tobj.MdiParent = this.MdiParent;");
				sw.WriteLine("\t\t\t\tobj.ShowDialog();");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t\telse");
				sw.WriteLine("\t\t\t\tMessageBox.Show(\"Select a Record To Edit\",this.Text);");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion");
				// These two braces close the generated class and then its namespace.
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t}");
				// Flush before Close so the buffered text reaches the file. Any exception above
				// skips both; the finally below then releases the file.
				sw.Flush();
				file.Close();
				// The progress line is written only after a successful Close, because any earlier
				// exception jumps to the catch.
				txtprogress.AppendText("frm" + frmGridName + " Created \n");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// On success the file is closed twice. A second Close on an already closed
				// FileStream has no effect.
				if(file != null)
				{
					file.Close();
				}
			}
		}

		/// <summary>
		/// Writes OnAdd into sw. The emitted method copies each non-identity control value into
		/// dobj, calls Add&lt;Table&gt;, and on success refreshes the grid form the entry form
		/// holds in m_GridForm.
		/// </summary>
		public void GenerateOverridenAddMethod(string TableName,StreamWriter sw)
		{
			
			string FKTable = "N/A";
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			// The table name goes to sp_Columns through SqlLiteral rather than as raw text. The
			// column list is the first table of the result.
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];

			sw.WriteLine("\t\tprotected override void OnAdd()");
			sw.WriteLine("\t\t{");
				
			for(int MyCounter = 0;MyCounter < dtColumns.Rows.Count;MyCounter++)
			{
				string DType = dtColumns.Rows[MyCounter][5].ToString();
				string FName = dtColumns.Rows[MyCounter][3].ToString() ;
					
				// sp_Columns reports an identity int column as "int identity". Its value is
				// assigned by SQL Server, so Add does not set it.
				if(DType != "int identity")
				{
					// isForeignKey also writes the referenced table into FKTable. Add does not use
					// that value, but the argument is required by ref.
					if(!isForeignKey(TableName,FName,ref FKTable))
					{
						// Only the four C# type names below emit a line. If GetType returns
						// anything else, that column is left unset on dobj.
						switch(GetType(DType))
						{
							case "int":
								// Convert.ToInt32 and float.Parse throw on empty or non-numeric
								// text, and the generated OnAdd has no catch around them.
								sw.WriteLine("\t\t\tdobj."+ FName + " = Convert.ToInt32(txt" + FName + ".Text);");
								break;
							case "float":
								sw.WriteLine("\t\t\tdobj."+ FName + " = float.Parse(txt" + FName + ".Text);");
								break;
							case "string":
								sw.WriteLine("\t\t\tdobj."+ FName + " = txt" + FName + ".Text;");
								break;
							case "DateTime":
								// Date columns are read from a dt<Column> control's Value rather
								// than from a text box.
								sw.WriteLine("\t\t\tdobj."+ FName + " = dt" + FName + ".Value;");
								break;
						}
					}
					else //ForeignKey
					{
						// A foreign key column is read from the cbo<Column> combo's SelectedValue,
						// which BindCombos binds to the referenced table's first column, and
						// converted to int.
						sw.WriteLine("\t\t\tdobj."+ FName + " = Convert.ToInt32(cbo" + FName + ".SelectedValue.ToString());");
					}
				}
			}

			sw.WriteLine("\t\t\tif(iobj.Add" + TableName + "(dobj) == true)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tm_GridForm.GridBind();");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Successfully Added\",this.Text);");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Can't Add Record\\nfor More Information See following\\n\"+iobj.m_Error,this.Text);");
			sw.WriteLine("\t\t}");
		}

		


		/// <summary>
		/// Writes OnUpdate. It follows the same column rules as OnAdd, except that the identity
		/// column is set to mID. mID is the record id the entry form received, so
		/// Update&lt;Table&gt; can identify the row.
		/// </summary>
		public void GenerateOverridenUpdateMethod(string TableName,StreamWriter sw)
		{
			string FKTable = "N/A";
			
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];
			
			sw.WriteLine("\t\tprotected override void OnUpdate()");
			sw.WriteLine("\t\t{");
				
			for(int MyCounter = 0;MyCounter < dtColumns.Rows.Count;MyCounter++)
			{
				string DType = dtColumns.Rows[MyCounter][5].ToString() ;
				string FName = dtColumns.Rows[MyCounter][3].ToString() ;
				
				if(DType != "int identity")
				{
					if(!isForeignKey(TableName,FName,ref FKTable))
					{
						switch(GetType(DType))
						{
							case "int":
								sw.WriteLine("\t\t\tdobj."+ FName + " = Convert.ToInt32(txt" + FName + ".Text);");
								break;
							case "float":
								sw.WriteLine("\t\t\tdobj."+ FName + " = float.Parse(txt" + FName + ".Text);");
								break;
							case "string":
								sw.WriteLine("\t\t\tdobj."+ FName + " = txt" + FName + ".Text;");
								break;
							case "DateTime":
								sw.WriteLine("\t\t\tdobj."+ FName + " = dt" + FName + ".Value;");
								break;
						}
					}
					else
					{
						//ForeignKey
						sw.WriteLine("\t\t\tdobj."+ FName + " = Convert.ToInt32(cbo" + FName + ".SelectedValue.ToString());");
					}
				}
				else
				{
					// For example, if the key is CustomerID, the emitted line is "dobj.CustomerID
					// = mID;".
					sw.WriteLine("\t\t\tdobj."+ FName + " = mID;");
				}
			}

			sw.WriteLine("\t\t\tif(iobj.Update" + TableName + "(dobj) == true)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tm_GridForm.GridBind();");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Successfully Updated\",this.Text);");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\telse");
			sw.WriteLine("\t\t\t\tMessageBox.Show(\"Can't Update Record\\nfor More Information See following\\n\"+iobj.m_Error,this.Text);");
			sw.WriteLine("\t\t}");
		}

		/// <summary>
		/// Writes LoadData. It first calls BindCombos, so the combos have data sources before
		/// SelectedValue is set. It then fills the controls from the row mdr, but only when mID is
		/// not -1. The new-record path constructs the entry form without an id, and those fields
		/// stay empty.
		/// </summary>
		public void GenerateOverridenLoadDataMethod(string TableName,StreamWriter sw)
		{
			string FKTable = "N/A";

			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];
	
			sw.WriteLine("\t\tprotected override void LoadData()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\tBindCombos();");
			sw.WriteLine("\t\t\tif(mID != -1)");
			sw.WriteLine("\t\t\t{");
				
			for(int MyCounter = 0;MyCounter < dtColumns.Rows.Count;MyCounter++)
			{
				string DType = dtColumns.Rows[MyCounter][5].ToString();
				string FName = dtColumns.Rows[MyCounter][3].ToString() ;

				if(DType != "int identity")
				{
					if(!isForeignKey(TableName,FName,ref FKTable))
					{
						// Only date columns need a cast into the dt control. Every other type,
						// numbers included, is shown as text through ToString.
						switch(GetType(DType))
						{
							case "DateTime":
								sw.WriteLine("\t\t\t\tdt" + FName + ".Value = (DateTime)mdr[\"" + FName + "\"];");
								break;
							default:
								sw.WriteLine("\t\t\t\ttxt" + FName + ".Text = mdr[\"" + FName + "\"].ToString();");
								break;
						}
					}
					else //ForeignKey
					{
						// The foreign key value is converted to int so that it matches the combo's
						// ValueMember column and selects the right item.
						sw.WriteLine("\t\t\t\tcbo" + FName + ".SelectedValue = Convert.ToInt32(mdr[\"" + FName + "\"].ToString());");
					}
				}
			}

			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}");
		}

		/// <summary>
		/// Writes BindCombos. LoadData always calls it, so it is emitted even when the table has no
		/// foreign keys. In that case its body stays empty.
		/// </summary>
		public void GenerateBindMethod(string TableName,StreamWriter sw)
		{
			string FKTable = "N/A";

			bool ContainsForeignKeysFlag = false;
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];

			
			//ForeignKeyList
			ForeignKeys();
			
			sw.WriteLine("\t\tprotected void BindCombos()");
			sw.WriteLine("\t\t{");

			//Check If Contains Any Keys
			for(int MyCounter = 0;MyCounter < dtColumns.Rows.Count;MyCounter++)
			{
				string DType = dtColumns.Rows[MyCounter][5].ToString();
				string FName = dtColumns.Rows[MyCounter][3].ToString() ;
				
				if(DType != "int identity" && isForeignKey(TableName,FName,ref FKTable))
					ContainsForeignKeysFlag = true ;
			}
			if(ContainsForeignKeysFlag)
			{
				for(int MyCounter = 0;MyCounter < dtColumns.Rows.Count ;MyCounter ++)
				{
					string DType = dtColumns.Rows[MyCounter][5].ToString();
					string FName = dtColumns.Rows[MyCounter][3].ToString() ;
				
					// isForeignKey fills FKTable with the referenced table, which names the
					// DataTable and query below. Each combo gets a block of its own, so two
					// columns referencing the same table can both declare that dt variable.
					if(DType == "int identity" || !isForeignKey(TableName,FName,ref FKTable))
						continue;

					sw.WriteLine("\t\t\t{");
					// The referenced table is loaded through this table's Get<Table>ThroughQuery
					// method, with a plain "Select *" on the referenced table.
					sw.WriteLine("\t\t\t\tDataTable dt" + FKTable + " = iobj.Get" + TableName + "ThroughQuery(\"Select * from " + FKTable + "\").Tables[0];");
					sw.WriteLine("\t\t\t\tcbo" + FName + ".DataSource = dt" + FKTable + ";");
					// The combo's value is the referenced table's first column, and its displayed
					// text is that table's nearest string column.
					sw.WriteLine("\t\t\t\tcbo" + FName + ".ValueMember = dt" + FKTable + ".Columns[0].ToString();");
					sw.WriteLine("\t\t\t\tcbo" + FName + ".DisplayMember = dt" + FKTable + ".Columns[\"" + GetNearestStringColumn(FKTable) + "\"].ToString();");
					sw.WriteLine("\t\t\t}");
				}
			}
			// Closes the emitted BindCombos method. Like the other single-method writers, this
			// method does not flush or close sw; the caller owns it.
			sw.WriteLine("\t\t}");
		}

		#endregion
	}
}
