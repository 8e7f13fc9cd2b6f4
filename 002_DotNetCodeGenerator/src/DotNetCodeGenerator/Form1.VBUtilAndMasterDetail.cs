/*
 * Generates code and database objects from SQL Server column metadata returned by sp_Columns,
 * using result columns 2 (table name), 3 (column name), 5 (type name, "int identity" for identity
 * columns), 6 (precision/length) and 8 (scale). One part writes VB statements and a VB helper
 * file, BLUtil.vb. The master/detail part builds add and update procedure text for a master table
 * whose detail rows arrive as an XML ntext parameter, and runs it against the database. Several
 * methods replace the shared dbobj field with a new connection object built from constr, so
 * whichever method ran last owns it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
namespace DotNetCodeGenerator
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Generate VB BL Classes
		public void AddVBParametersToProcedures(string TableName , StreamWriter sw , string procType )
		{
			try
			{
				dbobj = new dboperation(constr);
				// Single quotes in the table name are doubled so the whole name stays inside the
				// N'...' literal.
				dbobj.objcmd.CommandText = "exec sp_Columns N'" + TableName.Replace("'", "''") + "'";	
				string type;
				System.Data.DataTable dtTableColumns = dbobj.filldata().Tables[0];

				for (int i = 0; i < dtTableColumns.Rows.Count ; i++)
				{
					type = dtTableColumns.Rows[i][5].ToString();		//datatype
					// "Add" skips identity columns because the database assigns them, "Update"
					// emits every column, and "Delete" emits only the columns IsPrimaryKey reports
					// as keys, checking each column separately.
					if(procType=="Add")
					{
						if(type != "int identity")
							sw.WriteLine("\t\t\t\tdbobj.objcmd.Parameters.Add(" + '"' + "@" + dtTableColumns.Rows[i][3].ToString() + '"' + " , mData." +dtTableColumns.Rows[i][3].ToString() + ")");
					}
					else if (procType == "Update")
						sw.WriteLine("\t\t\t\tdbobj.objcmd.Parameters.Add(" + '"' + "@" + dtTableColumns.Rows[i][3].ToString() + '"' + " , mData." +dtTableColumns.Rows[i][3].ToString() + ")");
					else if(procType=="Delete" && IsPrimaryKey(TableName , dtTableColumns.Rows[i][3].ToString()))
						sw.WriteLine("\t\t\t\tdbobj.objcmd.Parameters.Add(" + '"' + "@" + dtTableColumns.Rows[i][3].ToString() + '"' + " , mData." +dtTableColumns.Rows[i][3].ToString() + ")");
				}
			}
			catch(Exception ex)
			{
				// Any failure is shown and swallowed, so lines already written to sw stay in the
				// output.
				MessageBox.Show(ex.Message );
			}
		}

		/// <summary>
		/// FileMode.Create replaces an existing BLUtil.vb under Upath, and the namespace is the
		/// project name text plus ".Utility".
		/// </summary>
		public void GenerateVBBLUtilClass()
		{
			FileStream fs = new FileStream(Upath + "\\BLUtil.vb" , FileMode.Create);
			StreamWriter sw = new StreamWriter(fs);

			sw.WriteLine("imports System\n");

			sw.WriteLine("Namespace " + txtprojectname.Text + ".Utility\n");
			sw.WriteLine("\t' <summary>");
			sw.WriteLine("\t' Summary description for BLUtil.");
			sw.WriteLine("\t' </summary>");
			sw.WriteLine("\tPublic Class BLUtil\n");
			sw.WriteLine("\t\tPublic Sub New()\n");
			sw.WriteLine("\t\t'");
			sw.WriteLine("\t\t' TODO: Add constructor logic here");
			sw.WriteLine("\t\t'");
			sw.WriteLine("\t\tEnd Sub");
			// The generated AddTextBoxCol adds a configured DataGridTextBoxColumn to gridStyle and
			// returns its TextBox; if an exception is caught it shows the message and falls
			// through to Return Nothing.
			sw.WriteLine("\tPublic Function  AddTextBoxCol(ByVal mappingName AS String  , ByVal headerText AS String,ByVal formatString AS String  , ByVal alignment AS System.Windows.Forms.HorizontalAlignment  , ByVal width AS Integer ,  ByRef  gridStyle AS DataGridTableStyle, ByVal isReadOnly AS Boolean)AS System.Windows.Forms.TextBox \n");
			sw.WriteLine("\tTry\n");

			sw.WriteLine("\t\tDim gridCol AS System.Windows.Forms.DataGridTextBoxColumn");

			sw.WriteLine("\t\tgridCol = new System.Windows.Forms.DataGridTextBoxColumn()");
			sw.WriteLine("\t\tgridCol.TextBox.WordWrap = true");
			sw.WriteLine("\t\tgridCol.TextBox.Multiline = true");
			sw.WriteLine("\t\tgridCol.MappingName = mappingName");
			sw.WriteLine("\t\tgridCol.HeaderText = headerText");
			sw.WriteLine("\t\tgridCol.Format = formatString");
			sw.WriteLine("\t\tgridCol.TextBox.TextAlign = alignment");

			sw.WriteLine("\t\tgridCol.Alignment = System.Windows.Forms.HorizontalAlignment.Left");
			sw.WriteLine("\t\tgridCol.TextBox.TextAlign = alignment");
			sw.WriteLine("\t\tgridCol.Width = width");
			sw.WriteLine("\t\tgridCol.NullText = \"\"");
							
			sw.WriteLine("\t\tgridCol.ReadOnly = isReadOnly");

			sw.WriteLine("\t\tgridStyle.GridColumnStyles.Add(gridCol)");
			sw.WriteLine("\t\tReturn gridCol.TextBox");


			sw.WriteLine("\tCatch e AS Exception \n");
			sw.WriteLine("\t\tSystem.Windows.Forms.MessageBox.Show(e.Message +  \"  Unable process your request.\")");
			
			sw.WriteLine("\tEnd Try'End Try");

			
			sw.WriteLine("\tReturn Nothing");
			sw.WriteLine("End Function'End of Add TextboxColumn");


			// The generated AddBoolCol adds a DataGridBoolColumn with AllowNull false, so the
			// check box has no indeterminate state.
			sw.WriteLine("Public Sub AddBoolCol(ByVal mappingName AS String  , ByVal headerText AS String,ByVal formatString AS String  , ByVal alignment AS System.Windows.Forms.HorizontalAlignment  , ByVal width AS Integer ,  ByRef  gridStyle AS DataGridTableStyle, ByVal isReadOnly AS Boolean) \n ");
			sw.WriteLine("\tTry \n");

			sw.WriteLine("\t\tDim gridCol AS  new DataGridBoolColumn()");
			sw.WriteLine("\t\tgridCol.MappingName = mappingName");
			sw.WriteLine("\t\tgridCol.HeaderText = headerText");
			sw.WriteLine("\t\tgridCol.Alignment = alignment");
			sw.WriteLine("\t\tgridCol.Width = width");
			sw.WriteLine("\t\tgridCol.AllowNull = false");
			sw.WriteLine("\t\tgridCol.NullText = \"\"");
			sw.WriteLine("\t\tgridCol.ReadOnly = isReadOnly");

			sw.WriteLine("\t\tgridStyle.GridColumnStyles.Add(gridCol)");


			sw.WriteLine("\tCatch ex AS Exception \n");
			sw.WriteLine("\t\tMessageBox.Show(ex.Message  + \" Unable process your request.\")");

			sw.WriteLine("\tEnd Try ");

			sw.WriteLine("End Sub");

			sw.WriteLine("Public Sub SetTableStyle(ByRef tblstyle AS DataGridTableStyle)\n");
			sw.WriteLine("\tTry\n");
			sw.WriteLine("\t\ttblstyle.AlternatingBackColor = System.Drawing.Color.FromArgb(ctype(255,Byte), CType(255,Byte), CType(192,Byte))");
			sw.WriteLine("\t\ttblstyle.BackColor = System.Drawing.Color.White");
			sw.WriteLine("\t\ttblstyle.ForeColor = System.Drawing.Color.Black");
			sw.WriteLine("\t\ttblstyle.HeaderForeColor = System.Drawing.Color.Black");
			sw.WriteLine("\t\ttblstyle.LinkColor = System.Drawing.Color.Black");
			sw.WriteLine("\t\ttblstyle.SelectionBackColor = System.Drawing.Color.RoyalBlue");
			sw.WriteLine("\t\ttblstyle.SelectionForeColor = System.Drawing.Color.White\n");

			sw.WriteLine("\tCatch ex AS Exception \n");
			sw.WriteLine("\t\tMessageBox.Show(ex.Message ,\"Unable to set Style\")");

			sw.WriteLine("\tEnd Try");

			sw.WriteLine("End Sub");
			// The generated showForm opens obj as an MDI child only when parent has no active
			// child, otherwise it names the open form in a message.
			sw.WriteLine("Public Sub showForm(ByRef obj AS Form,ByRef parent AS Form)\n");
			sw.WriteLine("\tif (parent.ActiveMdiChild Is Nothing)\n");
			sw.WriteLine("\t\tobj.MdiParent = parent");
			sw.WriteLine("\t\tobj.Show()");
			sw.WriteLine("\tElse");
			sw.WriteLine("\t\tMessageBox.Show(\"Close\" + parent.ActiveMdiChild.Text + \" First \",\"Another Form is Open\",MessageBoxButtons.OK )");
			sw.WriteLine("\tEnd IF");
			sw.WriteLine("End Sub");
			sw.WriteLine("End Class");
			sw.WriteLine("End Namespace");
			// The StreamWriter is never closed itself, so this Flush is what moves its buffered
			// text into fs before the stream is closed.
			sw.Flush();
			fs.Close();
		}


		#endregion


		#region Master Detail Generation

		/// <summary>
		/// dtDetail is used only for the detail delete procedure, because the add and update
		/// builders query the detail columns again themselves. The order matters, since
		/// MasterDetailAddStoredProcedure replaces dbobj with a new connection.
		/// </summary>
		public void GenerateMasterDetailStredProcedures(string masterTable , string detailTable )
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = " exec sp_Columns N'" + masterTable.Replace("'", "''") + "'";
			System.Data.DataTable dtMaster = dbobj.filldata().Tables[0];

			dbobj.objcmd.CommandText = "exec sp_columns N'" + detailTable.Replace("'", "''") + "'";
			System.Data.DataTable dtDetail = dbobj.filldata().Tables[0];


			MasterDetailAddStoredProcedure(dtMaster , detailTable);
			MasterDetailUpdateStoredProcedure(dtMaster , detailTable);
			GenerateDeleteProcedure(dtMaster);
			GenerateDeleteProcedure(dtDetail);
		}

		/// <summary>
		/// Looks the name up in sysobjects of the database chosen in cbodatabase, and takes a null
		/// scalar result to mean no such object.
		/// </summary>
		public bool IsProcedureExist(dboperation dbobj , string p_ProcedureName)
		{
			
			string SQL =  "select * from " + cbodatabase.Text + "..sysobjects where id = object_id(N'" + cbodatabase.Text + "..[" + p_ProcedureName.Replace("'", "''") +"]')";
			
			dbobj.objcmd.CommandText = SQL;
			if(dbobj.executeScaler() == null)
				return false;
			return true;
		}

		/// <summary>
		/// Builds the add&lt;master&gt; procedure. It takes one parameter per non-identity master
		/// column plus @&lt;detail&gt; ntext, inserts the master row, then inserts the detail rows
		/// parsed from the XML inside one transaction.
		/// </summary>
		public void MasterDetailAddStoredProcedure(System.Data.DataTable dtColumns , string tbldetail)
		{

			// The table name is read from the first metadata row, so dtColumns must hold at least
			// one row.
			string tblname = dtColumns.Rows[0][2].ToString();
			string SQL;
			string colnames="";
			string parameters="";
			string detailcols="";
			string detailparameters ="";
			bool default_needed = false;
		
			SQL = "CREATE PROCEDURE add" + tblname + "\n";
			dbobj = new dboperation(constr);
			if(IsProcedureExist(dbobj , "add" + tblname))
			{
				// Switching to ALTER lets generation be run again against a database that already
				// has the procedure.
				SQL = "ALTER PROCEDURE add" + tblname + "\n";   //if it already exists then alter
			}

			for(int i = 0; i < dtColumns.Rows.Count ; i ++)
			{
				string fieldName = dtColumns.Rows[i][3].ToString();
				string fieldLen = dtColumns.Rows[i][6].ToString();	//field length
				string type = dtColumns.Rows[i][5].ToString();		//datatype

				
				
				if(type != "int identity")  //master table Id is identity so don not add 
				{
					// decimal and numeric keep their precision and scale (column 8)
					if(type == "decimal" || type == "numeric")
						type = type + "(" + fieldLen + "," + dtColumns.Rows[i][8].ToString() + ")";
					// Types for which IsLengthSpecified is true get the length from column 6, e.g.
					// nvarchar of length 50 gives "@Name nvarchar(50),", while decimal with
					// precision 18 and scale 2 has already become "decimal(18,2)".
					if(IsLengthSpecified(type))
					{
						SQL = SQL + "@" + fieldName + " " + type + "(" + fieldLen +"),\n";
						// default_needed records that the primary key is supplied as a parameter,
						// so no local key variable or @@identity capture is generated.
						if(fieldName == GetPrimaryKey(tblname))  //if this is a primary key
						default_needed = true;
					}
					else
					{
						SQL = SQL + "@" + fieldName + " " + type  + ",\n"; 
						if(fieldName == GetPrimaryKey(tblname))  //if this is a primary key
							default_needed = true;
					}
					colnames = colnames + fieldName + ","; //column names
					parameters = parameters + "@" + fieldName + ",";
					
				}
			}

			//Add parameters for the detail table

			dbobj.objcmd.CommandText = " exec sp_Columns N'" + tbldetail.Replace("'", "''") + "'";
			System.Data.DataTable detb = dbobj.filldata().Tables[0];
			for(int j=0 ; j < detb.Rows.Count ; j++)
			{
				string fieldName = detb.Rows[j][3].ToString();
				string fieldLen = detb.Rows[j][6].ToString();	//field length
				string type = detb.Rows[j][5].ToString();		//datatype
				
				if(type != "int identity")  //detail table Id is identity so don not add 
				{
					detailcols = detailcols  + fieldName + ",";
					// A detail column named like the master's primary key takes the value of that
					// @parameter, which holds the new master key; other columns are read by name
					// from the XML. Example: master key OrderId gives "@OrderId,ProductId,Qty,".
					if(fieldName == GetPrimaryKey(dtColumns.Rows[0][2].ToString() ) )
						detailparameters = detailparameters + "@" + fieldName + ",";
					else
						detailparameters = detailparameters + fieldName + ",";
					
				}
			}

			// This is the last parameter and has no trailing comma, which is why every master
			// parameter above ends in ",\n".
			SQL = SQL + "@" + tbldetail + " ntext ";
			
			// Each list needs at least one non-identity column, because Substring on an empty
			// string would fail.
			colnames = colnames.Substring(0 , colnames.Length - 1);  //remove the last comma
			parameters = parameters.Substring(0 , parameters.Length - 1);  //remove the last comma

			string pri = GetPrimaryKey(tblname);
			SQL = SQL + "\nAS \n";
			// When the key is an identity, a local variable of the key's type is declared to
			// receive the new id.
			if(!default_needed)
				SQL = SQL + "declare @Err1 int \ndeclare @Err2 int \ndeclare @" + pri + " " + GetType(GetDataType(tblname, pri)) +" \n";
			else
				SQL = SQL + "declare @Err1 int \ndeclare @Err2 int \n";

			SQL = SQL + "SET NOCOUNT ON \n";
		
			SQL = SQL + "begin transaction \n";
			SQL = SQL + "\tINSERT INTO " + tblname + "(" + colnames + ")\n";
			SQL = SQL + "\tValues(" + parameters + ")\n";
			if(!default_needed)
				SQL = SQL + "\tSet @" + pri + " = @@identity\n";

			SQL = SQL + "\tSet @Err1 = @@Error \n";
			SQL = SQL + "\tdeclare @idoc int\n";
			// sp_xml_preparedocument parses the ntext, and OPENXML with flag 2 maps child elements
			// of each ds<detail>/Detail node to the columns of the detail table named in the WITH
			// clause.
			SQL = SQL + "\tExecute sp_xml_preparedocument @idoc OUTPUT ,@" + tbldetail + "\n";
			SQL = SQL + "\tINSERT INTO " + tbldetail + " (" + detailcols.Substring(0 ,detailcols.Length -1) + ")\n";
			SQL = SQL + "\tselect " + detailparameters.Substring(0, detailparameters.Length - 1 ) + " \n";
			SQL = SQL + "\tfrom openxml (@idoc,'ds" + tbldetail + "/Detail',2)\n";
			SQL = SQL + "\twith " + tbldetail + "\n";
			SQL = SQL + "\tset @Err2 = @@Error\n";
			SQL = SQL + "\texecute sp_xml_RemoveDocument @idoc\n";
			// The transaction commits only if both captured @@Error values are zero.
			SQL = SQL + "\t\t if @Err1 = 0 and @Err2 = 0 \n";
			SQL = SQL +"\t\t\t commit transaction \n";
			SQL = SQL +"\t\telse\n";
			SQL = SQL +"\t\t\trollback transaction\n";
			// The procedure text is executed right away, and success is reported only after that
			// call returns.
			dbobj.objcmd.CommandText = SQL ;
			dbobj.executeQuery();

			this.txtprocedureprogress.AppendText("Procedure Add" + tblname + " Created \n");
		}

		/// <summary>
		/// Builds the Update&lt;master&gt; procedure. It updates the master row by its keys,
		/// updates detail rows whose XML key is nonzero and inserts those whose key is zero.
		/// Nothing is generated unless both tables report primary keys.
		/// </summary>
		public void MasterDetailUpdateStoredProcedure(System.Data.DataTable dtColumns  , string tbldetail)
		{
			string tblname = dtColumns.Rows[0][2].ToString();
			string SQL;
			string updateString = "";
			string tablestring = "";
			string detailcols ="";
			
			string detailselect = "";
			string detailset ="";

			
			SQL = "CREATE PROCEDURE update" + tblname + "\n";
			dbobj = new dboperation(constr);
			if(IsProcedureExist(dbobj , "Update" + tblname))
			{
				SQL = "ALTER PROCEDURE Update" + tblname + "\n";   //if it already exists then alter
			}

			if(GetAllPrimaryKeys(tblname) > 0)	//table must have a primarykey
			{

				//Process MasterTable
				for(int i = 0; i < dtColumns.Rows.Count ; i ++)
				{
					string fieldName = dtColumns.Rows[i][3].ToString();
					string fieldLen = dtColumns.Rows[i][6].ToString();	//field length
					string type = dtColumns.Rows[i][5].ToString();		//datatype

					// Identity columns become plain int parameters because the update must receive
					// the existing key value.
					if(type == "int identity")
						type = "int";
					// decimal and numeric keep their precision and scale (column 8)
					if(type == "decimal" || type == "numeric")
						type = type + "(" + fieldLen + "," + dtColumns.Rows[i][8].ToString() + ")";

					if(IsLengthSpecified(type))
					{
						SQL = SQL + "@" + fieldName + " " + type + "(" + fieldLen +"),\n";
					}
					else
					{
						SQL = SQL + "@" + fieldName + " " + type + ",\n"; 
					}
				
					if(IsPrimaryKey(tblname , fieldName) == false)
					{
						// Key columns stay out of the SET list and are used only by the WHERE
						// clause from GetWhereClause.
						if(dtColumns.Rows[i][ 5].ToString() != "int identity")  //primary Key is identity so do not generate for it.
							{
								{
								updateString = updateString + fieldName + " = @" + fieldName + ",";  //update parameters
								}
							}
					}



				}

				dbobj.objcmd.CommandText = " exec sp_Columns N'" + tbldetail.Replace("'", "''") + "'";
				System.Data.DataTable detb = dbobj.filldata().Tables[0];
				if(GetAllPrimaryKeys(tbldetail) > 0)
				{
					for(int j=0 ; j < detb.Rows.Count ; j++)
					{
					
						string fieldName = detb.Rows[j][3].ToString();
						string fieldLen = detb.Rows[j][6].ToString();	//field length
						string type = detb.Rows[j][5].ToString();		//datatype
						
						if(type == "int identity")
							type = "int";
						// decimal and numeric keep their precision and scale (column 8)
						if(type == "decimal" || type == "numeric")
							type = type + "(" + fieldLen + "," + detb.Rows[j][8].ToString() + ")";
					
						
						// tablestring is the row schema for OPENXML's WITH clause; master-key
						// columns are left out because their value comes from the @parameter.
						if(!IsPrimaryKey(tblname , fieldName))
						{
							if(!IsLengthSpecified(type))
							{
								tablestring = tablestring + fieldName + " " + type + ","; 
							}
							else
							{
								tablestring = tablestring + fieldName + " " + type  + "(" + fieldLen + "),"; 
							}

						}

						
						// The detail table's own key is excluded from the SET list, and from the
						// insert's select list only when it is an identity column, as in the insert's
						// column list. Master-key columns take their value from the @parameter, and
						// every other column is read through the xml<detail> alias.
						if(!IsPrimaryKey( tbldetail ,fieldName))
						{
							if(IsPrimaryKey(tblname , fieldName))
							{
								detailselect = detailselect  + "@" + fieldName + ",";  //update parameters
								detailset = detailset + fieldName + " = @" + fieldName  + ",";
							}
							else
							{
								detailselect = detailselect  + fieldName + ",";			//update parameters
								detailset = detailset + fieldName + " = xml" + tbldetail + "." + fieldName  + ","; //parameters
							}
						}
						else if(detb.Rows[j][5].ToString() != "int identity")
							detailselect = detailselect + (IsPrimaryKey(tblname , fieldName) ? "@" : "") + fieldName + ",";
					}
				

					// As in the add procedure, the trailing ntext parameter needs no comma.
					SQL = SQL + "@" + tbldetail + " ntext ";
					
					// All four lists must be non-empty here or Substring fails.
					updateString = updateString.Substring(0 , updateString.Length - 1);  //remove the last comma
					detailset =  detailset.Substring(0 , detailset.Length - 1);  //remove the last comma
					tablestring =  tablestring.Substring(0 , tablestring.Length - 1);  //remove the last comma
					detailselect = detailselect.Substring(0 , detailselect.Length - 1);  //remove the last comma


					SQL = SQL + "\nAS \n";
				
					SQL = SQL + "declare @Err1 int \ndeclare @Err2 int \ndeclare @Err3 int \n";
				
					SQL = SQL + "SET NOCOUNT ON \n";
		
					SQL = SQL + "begin transaction \n";
					SQL = SQL + "\tUPDATE " + tblname + " SET " + updateString + "\n";
					SQL = SQL + "\tWhere " + GetWhereClause(tblname) + "\n";
					SQL = SQL + "\tSet @Err1 = @@Error \n";
					SQL = SQL + "\tdeclare @idoc int\n";
					SQL = SQL + "\tExecute sp_xml_preparedocument @idoc OUTPUT ,@" + tbldetail + "\n";
					SQL = SQL + "\tUPDATE " + tbldetail + "\n";
					SQL = SQL + "\tSET\n";
					SQL = SQL + "\t" + detailset + "\n";
					SQL = SQL + "\tFROM OPENXML (@idoc, 'ds" + tbldetail + "/Detail', 2) \n";
					SQL = SQL + "\tWith(" + tablestring + ")xml" + tbldetail + "\n";
					// Detail rows with a nonzero key in the XML match existing rows by key; e.g.
					// rows with keys 7 and 0 update row 7 and leave row 0 for the insert below.
					SQL = SQL + "\twhere xml" + tbldetail + "." + GetPrimaryKey(tbldetail) + " <> 0 and\n";
					SQL = SQL + "\t" + tbldetail + "." + GetPrimaryKey(tbldetail) + "=xml" + tbldetail + "." + GetPrimaryKey(tbldetail) + "\n";
					SQL = SQL + "\tSet @Err2 = @@Error \n";
					// detailcols lists the non-identity detail columns in table order, so the
					// INSERT column list can line up with detailselect.
					for( int i = 0 ; i < detb.Rows.Count ; i ++)
					{
					
						string fieldName = detb.Rows[i][3].ToString();
						string fieldLen = detb.Rows[i][6].ToString();	//field length
						string type = detb.Rows[i][5].ToString();		//datatype
						
						if(type != "int identity")
						{
							detailcols = detailcols + fieldName + ",";
						}
					}
					SQL = SQL + "\tINSERT INTO " + tbldetail + " (" + detailcols.Substring(0 , detailcols.Length - 1 ) + ")\n";
					// detailselect already had its last comma removed above, so it is appended as
					// is.
					SQL = SQL + "\tselect " + detailselect + " \n";
					SQL = SQL + "\tfrom openxml (@idoc,'ds" + tbldetail + "/Detail',2)\n";
					SQL = SQL + "\tWith(" + tablestring + ")xml" + tbldetail + "\n";
					// A key of zero marks a new detail row that the database has not numbered yet.
					SQL = SQL + "\twhere xml" + tbldetail + "." + GetPrimaryKey(tbldetail) + " = 0 \n";
				
					SQL = SQL + "\tSet @Err3 = @@Error \n";
					SQL = SQL + "\tExecute sp_xml_RemoveDocument @idoc\n";
					SQL = SQL + "\t\t if @Err1 = 0 and @Err2 = 0 and @Err3 = 0 \n";
					SQL = SQL +"\t\t\t commit transaction \n";
					SQL = SQL +"\t\telse\n";
					SQL = SQL +"\t\t\trollback transaction\n";
					dbobj.objcmd.CommandText = SQL ;
					dbobj.executeQuery();

					this.txtprocedureprogress.AppendText("Procedure Update" + tblname + " Created \n");

					//only generate update procedure if table has a primary key
					
				}//end of check of detail primary keys
			}//end of check of master primary keys
		}

		#region GenerateMasterDetailDataClasses
		/// <summary>
		/// The master's data class is generated with the detail name as its second argument, and
		/// the detail's with an empty one.
		/// </summary>
		public void CsharpMasterDetailDataClasses(string tblmaster , string tbldetail)
		{
			this.GenerateDataClasses(tblmaster , tbldetail);
			this.GenerateDataClasses(tbldetail , "");
		}

		public void CsharptMasterDetailInterfaceClases(string tblmaster , string tbldetail)
		{
			this.GenerateInterfaceClass(tblmaster , tbldetail);
		}

		public void CsharpGenerateMasterDetailForm(string tblmaster , string tblDetail)
		{
			// Form generation is delegated to clsGenerateMasterDetailForm, which is given this
			// form, the output path MDGPath and the project name.
			new clsGenerateMasterDetailForm(this,tblmaster , tblDetail , MDGPath  ,txtprojectname.Text).GenerateMasterDetailForm();
		}
		#endregion

		#endregion
	}
}
