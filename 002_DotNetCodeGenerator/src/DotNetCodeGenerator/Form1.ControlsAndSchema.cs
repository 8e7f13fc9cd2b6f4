/*
 * Generates Windows Forms code and SQL Server stored procedures from the schema of the connected
 * database. Every schema lookup runs a system catalog procedure (sp_columns, sp_tables,
 * sp_primary_keys_rowset or sp_fkeys) through the shared dbobj field, and most methods replace
 * dbobj with a new dboperation on constr before querying. Columns are read by position from
 * sp_columns: 2 table name, 3 column name, 5 type name, 6 precision, 8 scale.
 * GenerateControlsReferences writes field declarations and GenerateControls writes the matching
 * construction code, so both must skip and name columns the same way. Foreign-key answers come
 * from dtForeignKeys, which is filled on first use and then reused.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data ;
using System.Data.SqlClient ;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Turns a value into a T-SQL Unicode literal for the EXEC strings below by doubling each
		/// single quote, so O'Brien becomes N'O''Brien'. A null value becomes the bare keyword
		/// NULL.
		/// </summary>
		private static string SqlLiteral(string value)
		{
			if (value == null)
				return "NULL";
			return "N'" + value.Replace("'", "''") + "'";
		}
		/// <summary>
		/// generates label and text boxes or datetime pickers or combo boxes to reference foreignkeys
		/// this will be used by automated gui generator 
		/// </summary>
		public void GenerateControlsReferences(string TableName , System.IO.StreamWriter sw)
		{
			// Receives the referenced table from isForeignKey through ref. Nothing in this method
			// reads it afterwards.
			string FKTable = "N/A";
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];
			// Walks the sp_columns rows in table order. The row index doubles as the label suffix,
			// so label numbers can skip values where identity columns are left out.
			for (int iPointer = 0 ; iPointer < dtColumns.Rows.Count ; iPointer ++)
			{
				string  type = dtColumns.Rows[iPointer][5].ToString() ;
				string colname = dtColumns.Rows[iPointer][3].ToString() ;
				// An identity column gets no control, because the database supplies its value.
				if (type != "int identity")
				{
					// The foreign-key test comes before the type test, so a referencing column
					// always gets a combo box whatever its type.
					if (isForeignKey(TableName , colname , ref FKTable))
					{
						sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" + iPointer  + ";");
						sw.WriteLine("\t\tprivate System.Windows.Forms.ComboBox cbo" + colname + ";");
					}
					else
						
					{
						// Only the type names int, float, string and DateTime produce a control.
						// Columns that GetType maps to anything else (long int, Decimal, double,
						// byte[], Int16) are left out here, and GenerateControls leaves them out
						// in the same way.
						switch (GetType(type))
						{
							case "int" :								
							case "float" :								
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" + iPointer  + ";");
								sw.WriteLine("\t\tprivate NumericTextBox txt" + colname + ";");
								break;
							
							case "string" :
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" + iPointer  + ";");
								sw.WriteLine("\t\tprivate RegExTextBox txt" + colname + ";");
								break;
							case "DateTime" :								
								sw.WriteLine("\t\tprivate System.Windows.Forms.Label label" + iPointer  + ";");
								sw.WriteLine("\t\tprivate System.Windows.Forms.DateTimePicker dt" + colname + ";");
								break ;
						}
					}
				}
			}
		}
		/// <summary>
		/// generates the controls for the dynamic unbound form 
		/// </summary>
		public void GenerateControls(string TableName , System.IO.StreamWriter sw)
		{
			string FKTable = "N/A";
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];
			// Form height grows by 22 pixels per column on top of a fixed 120. A table with 5
			// columns gives 5*22+120 = 230.
			int h = (dtColumns.Rows.Count*22) + 120 ;
			int xpos = 10 ;
			int ypos = 10 ;
			// ypos advances on every row, skipped identity columns included, so a skipped column
			// leaves an empty 22-pixel gap in the layout.
			for (int iPointer = 0 ; iPointer < dtColumns.Rows.Count ; iPointer ++,ypos += 22)
			{
				string  type = dtColumns.Rows[iPointer][5].ToString() ;
				string colname = dtColumns.Rows[iPointer][3].ToString() ;

				if (type != "int identity")
				{
					if (isForeignKey(TableName , colname , ref FKTable))
					{
						sw.WriteLine("\t\t\tthis.label" + iPointer  + " = new System.Windows.Forms.Label();" );
						sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Text = \"" + colname + "\";" );
						sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Location = new System.Drawing.Point(" + xpos.ToString() + " , " + ypos.ToString() + ");");
						sw.WriteLine("\t\t\tthis.cbo" + colname + "=new System.Windows.Forms.ComboBox() ;" );
						// The input control sits 110 pixels right of its label on the same row.
						sw.WriteLine("\t\t\tthis.cbo" + colname + ".Location = new System.Drawing.Point(" + (xpos + 110).ToString() + " , " + ypos.ToString() + ");");
						sw.WriteLine("\t\t\tthis.cbo" + colname + ".DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;");
					}
					else
						
					{
					switch (GetType(type))
						{
							case "int" :								
							case "float" :								
								sw.WriteLine("\t\t\tthis.label" + iPointer  + " = new System.Windows.Forms.Label();" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Text = \"" + colname + "\";" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Location = new System.Drawing.Point(" + xpos.ToString() + " , " + ypos.ToString() + ");");
								sw.WriteLine("\t\t\tthis.txt" + colname + " = new NumericTextBox() ;");
								sw.WriteLine("\t\t\tthis.txt" + colname + ".Location = new System.Drawing.Point(" + (xpos + 110).ToString() + " , " + ypos.ToString() + ");");
								break;
							
							case "string" :
								sw.WriteLine("\t\t\tthis.label" + iPointer  + "=new System.Windows.Forms.Label() ;" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Text = \"" + colname + "\";" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Location = new System.Drawing.Point(" + xpos.ToString() + " , " + ypos.ToString() + ");");
								sw.WriteLine("\t\t\tthis.txt" + colname + " = new RegExTextBox();");
								sw.WriteLine("\t\t\tthis.txt" + colname + ".Location = new System.Drawing.Point(" + (xpos + 110).ToString() + " , " + ypos.ToString() + ");");
								break;
							case "DateTime" :								
								sw.WriteLine("\t\t\tthis.label" + iPointer  + "=new System.Windows.Forms.Label() ;" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Text = \"" + colname + "\";" );
								sw.WriteLine("\t\t\tthis.label" + iPointer  + ".Location = new System.Drawing.Point(" + xpos.ToString() + " , " + ypos.ToString() + ");");
								sw.WriteLine("\t\t\tthis.dt" + colname + " = new System.Windows.Forms.DateTimePicker() ;" );
								sw.WriteLine("\t\t\tthis.dt" + colname + ".Location = new System.Drawing.Point(" + (xpos + 110).ToString() + " , " + ypos.ToString() + ");");
								break ;
						}
					}
				}
			}
			// A second pass over the same rows, with the same identity, foreign-key and type
			// checks, adds to groupBox1 exactly the controls the first pass created. This pass
			// runs between SuspendLayout and ResumeLayout.
			sw.WriteLine("\t\t\tthis.groupBox1.SuspendLayout();");
			for (int iPointer = 0 ; iPointer < dtColumns.Rows.Count ; iPointer ++)
			{
				string type = dtColumns.Rows[iPointer][5].ToString() ;
				string colname = dtColumns.Rows[iPointer][3].ToString() ;
				if (type != "int identity")
				{
					if (isForeignKey(TableName , colname , ref FKTable))
					{
						sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + iPointer + ");");
						sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.cbo" + colname + ") ;");
					}
					else
						
					{
						switch (GetType(type))
						{
							case "int" :								
							case "float" :								
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + iPointer + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.txt" + colname + ");");
								break;
							
							case "string" :
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + iPointer + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.txt" + colname + ") ;");
								break;
							case "DateTime" :								
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.label" + iPointer + ");");
								sw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.dt" + colname + ") ;");
								break ;
						}
					}
				}
			}
			// The remaining positions are derived from h. With h = 230, btnTop = 166, groupHeight
			// = 141 and chkTop = 106, so the buttons sit 25 pixels below the group box and the
			// checkbox 35 pixels above its bottom edge.
			sw.WriteLine("\t\t\tthis.Size = new Size(500," + h + ");");
			int btnTop = h - 64 ;
			int groupHeight = btnTop - 25 ;
			int chkTop = groupHeight - 35 ;
			sw.WriteLine("\t\t\tthis.chkinactive.Location = new System.Drawing.Point(400," + chkTop + ");");
			sw.WriteLine("\t\t\tthis.groupBox1.Size = new Size(480," + groupHeight + ");");
			sw.WriteLine("\t\t\tthis.btnok.Location = new System.Drawing.Point(48 , " + btnTop + ");");
			sw.WriteLine("\t\t\tthis.btncancel.Location = new System.Drawing.Point(128, " + btnTop + ");");
			sw.WriteLine("\t\t\tthis.groupBox1.ResumeLayout();");
		}
		/// <summary>
		/// Returns the sp_tables rows whose TABLE_TYPE is TABLE, leaving out the table named
		/// dtproperties. Callers read the table name at index 2 or by the name TABLE_NAME.
		/// </summary>
		public DataRow[] GetTables(string Database)
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_tables";
			return dbobj.filldata().Tables[0].Select("TABLE_TYPE = 'TABLE' and Not TABLE_NAME = 'dtproperties'");
		}
		/// <summary>
		/// Builds rows shaped like the sp_tables result, with TABLE_NAME at index 2, from the names
		/// in lstSelectedTables. Callers can then use either source in the same way. ID and Name
		/// are filled with empty text.
		/// </summary>
		public DataRow[] GetTablesFromList()
		{
			DataTable dt = new DataTable() ;
			dt.Columns.Add(new DataColumn("ID" , System.Type.GetType("System.String")));
			dt.Columns.Add(new DataColumn("Name" , System.Type.GetType("System.String")));
			dt.Columns.Add(new DataColumn("TABLE_NAME" , System.Type.GetType("System.String")));
			for (int i = 0 ; i < lstSelectedTables.Items.Count ; i ++)
			{
				DataRow dr = dt.NewRow() ;
				dr[0] = "" ;
				dr[1] = "" ;
				dr[2] = lstSelectedTables.Items[i].ToString() ;
				dt.Rows.Add(dr);
			}
			return dt.Select();
		}
		public string GetWhereClause(string TableName)
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(TableName);
			DataTable dt = dbobj.filldata().Tables[0];
			string str ="" ;
			for (int iPointer = 0 ; iPointer < (dt.Rows.Count) ; iPointer ++)
			{
				str += dt.Rows[iPointer][3].ToString() + " = @" + dt.Rows[iPointer][3].ToString();
				if (iPointer < (dt.Rows.Count-1))
					str += " and ";
			}
			return str ;
		}
		/// <summary>
		/// Builds a quoted, comma-separated list of the key column names in parentheses, for
		/// example ('Id','Line'). With no keys the result is ().
		/// </summary>
		public string GetPrimaryKeys(string TableName)
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(TableName);
			DataTable dt = dbobj.filldata().Tables[0];
			string str ="(";
			for (int iPointer = 0 ; iPointer < (dt.Rows.Count) ; iPointer ++)
			{
				str += "'" + dt.Rows[iPointer][3].ToString()+ "'";
				if (iPointer < (dt.Rows.Count - 1))
					str += ",";
			}
			str+= ")";
			return str ;
		}
		/// <summary>
		/// Returns only the number of primary-key columns. GenerateUpdateProcedure uses a value of
		/// zero to skip the table.
		/// </summary>
		public int GetAllPrimaryKeys (string TableName)
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(TableName);
			DataTable dt = dbobj.filldata().Tables[0];
			return dt.Rows.Count ;
		}
		/// <summary>
		/// Returns the first key column that sp_primary_keys_rowset reports, or an empty string
		/// when the table has none. The other columns of a composite key are ignored.
		/// </summary>
		public string GetPrimaryKey(string TableName)
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(TableName);
			DataTable dt = dbobj.filldata().Tables[0];
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0][3].ToString() ;
			}
			else
				
			{
				return "" ;
			}
		}
		/// <summary>
		/// Runs one catalog query on every call and compares names with case-sensitive string
		/// equality.
		/// </summary>
		public bool IsPrimaryKey (string TableName , string colname )
		{
			dbobj = new dboperation(constr);
			dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(TableName);
			DataTable dt = dbobj.filldata().Tables[0];
			for (int iPointer = 0 ; iPointer < dt.Rows.Count ; iPointer ++)
			{
				if (dt.Rows[iPointer][3].ToString() == colname)
					return true ;
			}
			return false ;
		}
		/// <summary>
		/// Collects key column names from every table in lstSelectedTables into one flat list. The
		/// list does not record which table a name came from, and a name shared by several tables
		/// appears once per table.
		/// </summary>
		public ArrayList AllKeys()
		{
			ArrayList arr = new ArrayList() ;
			for (int iPointer = 0 ; iPointer < lstSelectedTables.Items.Count ; iPointer ++)
			{
				dbobj = new dboperation(constr);
				dbobj.objcmd.CommandText = "exec sp_primary_keys_Rowset " + SqlLiteral(lstSelectedTables.Items[iPointer].ToString());
				DataTable dt = dbobj.filldata().Tables[0];
				if (dt.Rows.Count > 0)
				{
					for (int i = 0 ; i < dt.Rows.Count ; i ++)
						arr.Add(dt.Rows[i]["COLUMN_NAME"].ToString());
				}
			}
			return arr ;
		}
		/// <summary>
		/// getting all foreign keys
		/// </summary>
		public DataTable ForeignKeys()
		{
			// The result holds three text columns: FK_NAME, FKCOLUMN_NAME and PKTABLE_NAME. Each
			// table returned by GetTables is passed to sp_fkeys as the primary-key table, so every
			// constraint that references that table adds one row.
			DataTable dtmain = new DataTable() ;
			dtmain.Columns.Add(new DataColumn("FK_NAME" , System.Type.GetType("System.String")));
			dtmain.Columns.Add(new DataColumn("FKCOLUMN_NAME" , System.Type.GetType("System.String")));
			dtmain.Columns.Add(new DataColumn("PKTABLE_NAME" , System.Type.GetType("System.String")));
			DataRow[] drtables = GetTables(cbodatabase.Text) ;
			for (int iPointer = 0 ; iPointer < drtables.Length ; iPointer ++)
			{
				dbobj = new dboperation(constr);
				dbobj.objcmd.CommandText = "exec sp_fkeys " + SqlLiteral(drtables[iPointer]["TABLE_NAME"].ToString());
				DataTable dt = dbobj.filldata().Tables[0];	
				if (dt.Rows.Count > 0)
				{
					for (int iPointer2 = 0 ; iPointer2 < dt.Rows.Count ; iPointer2 ++)
					{
						string fkName = dt.Rows[iPointer2]["FK_NAME"].ToString();
						// Only the second underscore-separated part of the constraint name is
						// kept. FK_Orders_Customers is stored as Orders, and isForeignKey later
						// compares this stored part with the referencing table's name. A name
						// without underscores is stored whole.
						string[] fkNames = fkName.Split('_');
						DataRow dr = dtmain.NewRow();
						if (fkNames.Length > 1)
						{
							dr["FK_NAME"] = fkNames[1];
						}
						else
						{
							dr["FK_NAME"] = fkNames[0];
						}
						dr["FKCOLUMN_NAME"] = dt.Rows[iPointer2]["FKCOLUMN_NAME"].ToString();
						dr["PKTABLE_NAME"] = dt.Rows[iPointer2]["PKTABLE_NAME"].ToString();
						dtmain.Rows.Add(dr);
					} 
				}
			}
			return dtmain ;
		}
		/// <summary>
        /// converts column data types to default specific values
        /// </summary>
        public string GetInitValue(string TypeName)
        {
            // Returns C# source text for a field initialiser, such as 0, 0.0F or
            // System.DateTime.Now.Date, keyed on the raw sp_columns type name. Type names not
            // listed fall to the default.
            string value = "";
            switch(TypeName)
            {
                case "int identity":
                    value = "0";
                    break;
                case "int":
                    value = "0";
                    break;
                case "nvarchar":
                    value = "";
                    break;
                case "varchar":
                    value = "";
                    break;
                case "bigint":
                    value = "0";
                    break;
                case "binary":
                    value = "";
                    break ;
                case "bit":
                    value = "0";
                    break;
                case "char":
                    value = "";
                    break;
                case "datetime":
                    value = "System.DateTime.Now.Date";
                    break;
                case "decimal":
                    value = "0";
                    break;
                case "float":
                    value = "0.0F";
                    break;
                case "image":
                    value = "";
                    break;
                case "money":
                    value = "0.0";
                    break;
                case "nchar":
                    value = "";
                    break;
                case "ntext":
                    value = "";
                    break;
                case "numeric":
                    value = "0";
                    break;
                case "real":
                    value = "0.0";
                    break;
                case "smalldatetime":
                    value = "System.DateTime.Now.Date";
                    break;
                case "smallint":
                    value = "0";
                    break;
                case "smallmoney":
                    value = "0.0";
                    break;
                case "sqlvarient":
                    value = "";
                    break;
                case "text":
                    value = "";
                    break;
                case "tinyint":
                    value = "0";
                    break;
                case "uniqueidetifier":
                    value = "";
                    break;
				case "varbinary" :
					value = "";
					break ;
                default:
                    value = "";
                    break;

            }
            return value;
        }
		/// <summary>
        /// converts  column data types to a .net data type
        /// </summary>
        public string GetType(string TypeName)
        {
            // Maps an sp_columns type name to the C# type name text used in generated code. Both
            // int and int identity give int, and unlisted names give string. GenerateControls and
            // GetNearestStringColumn branch on the exact strings returned here.
            string type ;
            switch (TypeName)
            {
                case "int identity":
                    type = "int";
                    break;
                case "int":
                    type = "int";
                    break;
                case "nvarchar":
                    type = "string";
                    break;
                case "varchar":
                    type = "string";
                    break;
                case "bigint":
                    type = "long int";
                    break;
                case "binary":
                    type = "byte[]";
                    break;
                case "bit":
                    type = "int";
                    break;
                case "char":
                    type = "string";
                    break;
                case "datetime":
                    type = "DateTime";
                    break;
                case "decimal":
                    type = "Decimal";
                    break;
                case "float":
                    type = "float";
                    break;
                case "image":
                    type = "byte[]";
                    break;
                case "money":
                    type = "double";
                    break;
                case "nchar":
                    type = "string";
                    break;
                case "ntext":
                    type = "string";
                    break;
                case "numeric":
                    type = "int";
                    break;
                case "real":
                    type = "double";
                    break;
                case "smalldatetime":
                    type = "DateTime";
                    break;
                case "smallint":
                    type = "int";
                    break;
                case "smallmoney":
                    type = "double";
                    break;
                case "sqlvarient":
                    type = "string";
                    break;
                case "text":
                    type = "string";
                    break;
                case "tinyint":
                    type = "Int16";
                    break;
                case "uniqueidetifier":
                    type = "string";
                    break;
                case "varbinary":
                    type = "string";
                    break;
                default:
                    type = "string";
                    break;

            }
            return type;
        }
		/// <summary>
		/// this method is used to determine the method signature of method
		/// ex : string GetEmployeeNames(int deptno , string date)
		/// </summary>
		/// <param name="type"></param>
		/// <returns>if the type has length this method returns true 
		/// character and decimal are the example
		/// for example in sql char(30) is used
		/// there is no need to represent length in the method returnType
		/// so only char is modified and returned
		/// </returns>
		public bool IsLengthSpecified(string type)
		{
			// GenerateUpdateProcedure calls this after stripping the identity suffix. When it
			// returns true, the caller appends (length) to the parameter type, so varchar with
			// precision 50 becomes varchar(50). A decimal type already carrying (p,s) matches no
			// case here and gets no second length.
			bool blnRes = false ;
			switch (type)
			{
				case "char" :
					blnRes = true ;
					break ;
				case "nchar" :
					blnRes = true ;
					break ;
				case "varchar" :
					blnRes = true ;
					break ;
				case "nvarchar" :
					blnRes = true ;
					break ;
				// text and ntext take no length in T-SQL, so they are declared bare.
				case "text" :
					blnRes = false ;
					break ;
				case "ntext" :
					blnRes = false ;
					break ;
				case "binary" :
					blnRes = true ;
					break ;
				case "nbinary" :
					blnRes = true ;
					break ;
				default :
					blnRes = false ;
					break ;
			}
			return blnRes ;
		}
		public string GetDataType(string TableName , string Column)
		{
			DataRow dr = null ;
			try
			{
				// Runs on whatever dbobj the previous call left in place; no new dboperation is
				// created here.
				dbobj.objcmd.CommandText = "exec sp_columns " + SqlLiteral(TableName) + "" ;
				// Indexing [0] throws when no row matches. The catch below then shows the message
				// and leaves dr null.
				dr = dbobj.filldata().Tables[0].Select("COLUMN_NAME = '" + (Column == null ? Column : Column.Replace("'", "''")) + "'")[0];
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , this.Text);
			}
			// A column that was not found, or a failed query, maps like an unknown type.
			return GetType(dr == null ? "" : dr[5].ToString()) ;
		}
		public bool isForeignKey (string TableName , string colname , ref string TableOfThisColumn)
		{
			// dtForeignKeys is filled once, on the first call, and then reused for every later
			// table. Foreign keys added to the database after that are not seen until the field is
			// reset.
			if (dtForeignKeys == null)
			{
				dtForeignKeys = ForeignKeys() ;
			}
			for (int iPointer = 0 ; iPointer < dtForeignKeys.Rows.Count ; iPointer ++)
			{
				// The first row whose stored name part equals TableName and whose column matches
				// wins.
				if (dtForeignKeys.Rows[iPointer]["FK_NAME"].ToString() == TableName &&
					dtForeignKeys.Rows[iPointer]["FKCOLUMN_NAME"].ToString() == colname)
				{
					TableOfThisColumn = dtForeignKeys.Rows[iPointer]["PKTABLE_NAME"].ToString() ;
					return true ;
				}
			}
			// The ref output is reset to N/A on a miss, so callers never keep a table name left
			// over from an earlier match.
			TableOfThisColumn = "N/A" ;
			return false ;
		}
		public string GetNearestStringColumn(string TableName)
		{
			dbobj = new dboperation(constr);
			DataTable dtColumns = new DataTable();
			dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
			dtColumns = dbobj.filldata().Tables[0];
			// Picks the first column, in table order, whose type GetType maps to string.
			for (int  iPointer = 0 ; iPointer < dtColumns.Rows.Count ; iPointer ++)
			{
				if (GetType(dtColumns.Rows[iPointer]["TYPE_NAME"].ToString()) == "string")
					return dtColumns.Rows[iPointer]["COLUMN_NAME"].ToString();
			}
			// When no column maps to string, it falls back to the second column, often the one
			// after a leading key, or to the only column. With no columns at all, the Rows[0]
			// access throws.
			if (dtColumns.Rows.Count > 1)
			{
				return dtColumns.Rows[1]["COLUMN_NAME"].ToString();
			}
			else
			{
				return dtColumns.Rows[0]["COLUMN_NAME"].ToString();
			}
		}
		public void LoadTables()
		{
			// Clears the list first so that reloading for another database does not append
			// duplicates. drTables keeps the raw rows for other code to use.
			lstTables.Items.Clear();
			drTables = GetTables(cbodatabase.Text);
			for (int iPointer = 0 ; iPointer < drTables.Length ; iPointer ++)
			{
				lstTables.Items.Add(drTables[iPointer][2].ToString());
			}
		}
		public void CreateStoredProcedures(string TableName)
		{
			// One column query feeds the add, update and delete generators, which take the table
			// name from the rows themselves. The get generator receives the name directly.
			dbobj = new dboperation(constr) ;
			dbobj.objcmd.CommandText = " exec sp_Columns " + SqlLiteral(TableName) ;
			DataTable dtColumns = dbobj.filldata().Tables[0];
			GenerateAddProcedure(dtColumns);
			GenerateUpdateProcedure(dtColumns);
			GenerateDeleteProcedure(dtColumns);
			GenerateGetProcedure(TableName);
		}
		public void GenerateUpdateProcedure(DataTable dtColumns)
		{
			// The table name is read from the first column row, so dtColumns must contain at least
			// one row.
			string TableName = dtColumns.Rows[0][2].ToString();
			string strSQL , strSet = "";
			strSQL = "CREATE PROCEDURE update" + TableName + "\n";
			dbobj = new dboperation(constr);
			// If a procedure with this name already exists, the script switches to ALTER so that
			// it replaces it instead of failing on CREATE.
			if (IsProcedureExist(dbobj , "update" + TableName))
			{
				strSQL = "ALTER PROCEDURE update" + TableName + "\n";
			}
			// Tables without a primary key get no update procedure, because there would be no
			// WHERE clause to identify the row.
			if (GetAllPrimaryKeys(TableName) > 0)
			{
				for (int iPointer = 0 ; iPointer < dtColumns.Rows.Count ; iPointer ++)
				{
					string colname = dtColumns.Rows[iPointer][3].ToString() ;
					string length = dtColumns.Rows[iPointer][6].ToString() ;
					string DataColumnType = dtColumns.Rows[iPointer][5].ToString() ;
					// sp_columns reports an identity column as its type with " identity" (a
					// numeric one as "numeric() identity"); the parameter takes the bare type.
					bool identity = DataColumnType.EndsWith(" identity") ;
					DataColumnType = DataColumnType.Replace("()", "").Replace(" identity", "") ;
					// decimal and numeric keep their precision and scale (index 8), for
					// example decimal(10,2), so that fractions are not rounded off.
					if (DataColumnType == "decimal" || DataColumnType == "numeric")
						DataColumnType += "(" + length + "," + dtColumns.Rows[iPointer][8].ToString() + ")" ;
					if (IsLengthSpecified(DataColumnType))
					{
						strSQL += "@" + colname + " " + DataColumnType + "(" + length + "),\n"  ;
					}
					else
					{
						strSQL += "@" + colname + " " + DataColumnType + ",\n"  ;
					}
					// Key columns become parameters but stay out of the SET list. Their values
					// only identify the row through the WHERE clause. Identity columns cannot be
					// set either.
					if (!IsPrimaryKey(TableName , colname) && !identity)
					{
						strSet += colname + " = @" + colname + ",";
					}
				}
				// A table whose every column is a key or identity, such as a link table, has
				// nothing to set, so no update procedure is produced for it either.
				if (strSet.Length == 0)
					return ;
				// Removes the trailing comma and newline after the last parameter. For Emp(Id int
				// identity key, Name nvarchar 50), the list ends as @Id int,\n@Name nvarchar(50),
				// which leaves the SET list as Name = @Name and the WHERE clause as Id = @Id.
				strSQL = strSQL.Substring(0 , strSQL.Length-2) ;
				// Removes the single trailing comma from the SET list.
				strSet = strSet.Substring(0 , strSet.Length-1);
				strSQL += "\nAS \n" ;
				strSQL += "declare @UpdateError int \n " ;
				strSQL += "SET NOCOUNT ON \n" ;
				strSQL += "begin transaction \n" ;
				strSQL += "\tUPDATE " + TableName + " SET " + strSet + "\n" ;
				strSQL += "\tWhere " +  GetWhereClause(TableName) + "\n";
				// @@Error is saved right after the UPDATE, because the next statement would reset
				// it. Commit or rollback then depends on that saved value.
				strSQL += "\tSet @UpdateError = @@Error \n" ;
				strSQL += "\t\t if @UpdateError = 0 \n" ;
				strSQL += "\t\t\t commit transaction \n" ;
				strSQL += "\t\telse\n" ;
				strSQL += "\t\t\trollback transaction\n";

				dbobj.objcmd.CommandText  = strSQL ;
				dbobj.executeQuery();
				// The progress line is written after executeQuery returns, and only for tables
				// that reached this branch.
				txtprocedureprogress.AppendText("Procedure Update" + TableName  + " Created \n");
			}
		}
	}
}
