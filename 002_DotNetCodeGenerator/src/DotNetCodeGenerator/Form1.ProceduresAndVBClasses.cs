/*
 * Turns a SQL Server table's column list into generated code. It builds T-SQL for add, delete and
 * get stored procedures and runs it through a dboperation object. It also writes VB.NET files: a
 * database helper class, a per-table data class, and a per-table interface class whose methods
 * call those procedures by name. Column rows are read by position in the sp_columns layout (2
 * table, 3 column, 5 type name, 6 length or precision, 8 scale). GenerateVBCode picks generators
 * from the form's check boxes. All of them share the form's dbobj field, constr, the output
 * folders and the progress text boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SqlClient;
namespace DotNetCodeGenerator
{
    public partial class Form1:Form
	{
		/// <summary>
		/// GenerateAddProcedure
		/// </summary>
		public void GenerateAddProcedure(DataTable dtColumns)
		{
			// The table name comes from the first row, so an empty column table throws
			// IndexOutOfRangeException here before any SQL is built.
			string tblName = dtColumns.Rows[0][2].ToString();
			string addSql = "CREATE PROCEDURE add"+tblName+"\n";
			string colList = "";
			string parmList = "";
			// A fresh dboperation is created here and reused below to run the finished text.
			// Switching to ALTER when the procedure already exists lets generation run again on
			// the same database, since CREATE PROCEDURE fails for a name that is already taken.
			dbobj = new dboperation(constr);
			if(IsProcedureExist(dbobj,"add"+tblName)) 
			{
				addSql = "ALTER PROCEDURE add"+tblName+"\n";
			}
			//create parm list for procedure
			for(int i=0;i<dtColumns.Rows.Count;i++)
			{
				// Example: a varchar column Name with 50 in column 6 gives Name, "50" and
				// "varchar", and the line "@Name varchar(50)," when IsLengthSpecified accepts
				// varchar.
				string ParmName = dtColumns.Rows[i][3].ToString();
				string NoOfChars = dtColumns.Rows[i][6].ToString();
				string DataType = dtColumns.Rows[i][5].ToString();

				// Identity columns ("int identity", "bigint identity", ...) are left out of the
				// parameter list, the column list and the INSERT, since the database assigns their
				// values.
				if(!DataType.EndsWith(" identity"))
				{	
					// decimal and numeric keep their precision and scale (column 8)
					if(DataType == "decimal" || DataType == "numeric")
						DataType = DataType + "(" + NoOfChars + "," + dtColumns.Rows[i][8].ToString() + ")";
					// When IsLengthSpecified rejects the type (for instance an already built
					// "decimal(10,2)"), the type is written without a length.
					if(IsLengthSpecified(DataType))
					{
						addSql = addSql + "@"+ParmName+ " "+DataType+"("+NoOfChars+"),\n";
					}
					else
					{
						addSql = addSql + "@"+ParmName+ " "+DataType+",\n";
					}
					// colList and parmList grow in the same order, so the n-th INSERT column
					// receives the n-th parameter. Columns Id (int identity), Name, Age give
					// "Name,Age," and "@Name,@Age,".
					colList = colList + ParmName + ",";
					parmList = parmList + "@" + ParmName + ",";
				}
			}
			// Each parameter line ends in ",\n", so cutting two characters removes the trailing
			// comma and newline; if every column is an identity column nothing was appended and this
			// cuts into the procedure header instead.
			addSql = addSql.Substring(0,addSql.Length-2);
			// If every column is an identity column, these lists are empty and Substring with
			// length -1 throws ArgumentOutOfRangeException.
			colList = colList.Substring(0,colList.Length-1);
			parmList = parmList.Substring(0,parmList.Length-1);
			addSql = addSql + "\n";
			addSql = addSql + "AS \n";
			addSql = addSql + "declare @AddError int \n ";
			addSql = addSql + "SET NOCOUNT ON \n";
			addSql = addSql + "begin transaction \n";
			addSql = addSql + "\tINSERT INTO "+tblName+"("+colList+")\n";
			addSql = addSql + "\tValues("+parmList+")\n";
			// @@Error is read on the statement right after the INSERT, because every T-SQL
			// statement resets it; the commit or rollback below branches on this saved copy.
			addSql = addSql + "\tSet @AddError = @@Error \n";
			addSql = addSql + "\t\t if @AddError = 0 \n";
			addSql = addSql + "\t\t\t commit transaction \n";
			addSql = addSql + "\t\telse\n";
			addSql = addSql + "\t\t\trollback transaction\n";
			// Running the text creates or alters the procedure itself on the constr database; the
			// INSERT runs only when the procedure is later called.
			dbobj.objcmd.CommandText = addSql;
			dbobj.executeQuery();
			this.txtprocedureprogress.AppendText("Procedure Add" + tblName + " Created \n");
		}
		/// <summary>
		/// GenerateDeleteProcedure
		/// </summary>
		public void GenerateDeleteProcedure(DataTable dtColumns)
		{
			string tblName = dtColumns.Rows[0][2].ToString();
			string delSql = "CREATE PROCEDURE delete" + tblName + "\n";
			// GetPrimaryKeys returns a parenthesised list that is used directly in a DataTable
			// filter below. "()" means the table has no key; then no delete procedure is made,
			// dbobj is left as it was, and no progress line is written.
			string pkeys = GetPrimaryKeys(tblName);
			
			if(pkeys!="()") 
			{
				string strSql = "COLUMN_NAME in " + pkeys;
				// The filter keeps only the key columns' rows, so the delete procedure takes one
				// parameter per key column and nothing else.
				DataRow[] drows = dtColumns.Select(strSql);

                dbobj = new dboperation(constr);
                if (IsProcedureExist(dbobj, "delete" + tblName))
                {
                    delSql = "ALTER PROCEDURE delete" + tblName + "\n";
                }

				//create parm list for procedure
				for(int i=0;i<drows.Length;i++)
				{
					string ParmName = drows[i][3].ToString();
					string NoOfChars = drows[i][6].ToString();
					string DataType = drows[i][5].ToString();
					// Key columns are passed in as parameters, so an identity key is declared as
					// its plain type; "identity" is not valid on a parameter type.
					DataType = DataType.Replace("()", "").Replace(" identity", "");
					// decimal and numeric keep their precision and scale (column 8)
					if(DataType == "decimal" || DataType == "numeric")
						DataType = DataType + "(" + NoOfChars + "," + drows[i][8].ToString() + ")";
					if(IsLengthSpecified(DataType))
					{
						delSql = delSql + "@"+ParmName+ " "+DataType+"("+NoOfChars+"),\n";
					}
					else
					{
						delSql = delSql + "@"+ParmName+ " "+DataType+",\n";
					}
				}
				// Cuts the trailing ",\n" of the last parameter. If the filter matched no rows,
				// nothing was appended and the last two characters of the header are cut instead.
				delSql = delSql.Substring(0,delSql.Length-2);
				delSql = delSql + "\n";
				delSql = delSql + "AS \n";
				delSql = delSql + "declare @DeleteError int \n ";
				delSql = delSql + "SET NOCOUNT ON \n";
				delSql = delSql + "begin transaction \n";
				delSql = delSql + "\tDELETE FROM " +tblName + "\n";
				delSql = delSql + "\tWhere " + GetWhereClause(tblName) + "\n";
				delSql = delSql + "\tSet @DeleteError = @@Error \n";
				delSql = delSql + "\t\t if @DeleteError = 0 \n";
				delSql = delSql + "\t\t\t commit transaction \n";
				delSql = delSql + "\t\telse\n";
				delSql = delSql + "\t\t\trollback transaction\n";
				dbobj.objcmd.CommandText = delSql;
				dbobj.executeQuery();
				this.txtprocedureprogress.AppendText("Procedure Delete" + tblName + " Created \n");
			}
		}
		/// <summary>
		/// GenerateGetProcedure
		/// </summary>
		public void GenerateGetProcedure(string tblname)
		{
			string getSql = "CREATE PROCEDURE get"+tblname+"\n";
            // This method does not create its own dboperation. It checks and runs through whatever
            // dbobj an earlier call left behind, so it throws NullReferenceException if dbobj was
            // never set.
            if (IsProcedureExist(dbobj, "get" + tblname))
            {
                getSql = "ALTER PROCEDURE get" + tblname + "\n";
            }
			getSql = getSql.Substring(0,getSql.Length-1);
			getSql = getSql + "\n";
			getSql = getSql + "AS \n";
			getSql = getSql + "declare @GetError int \n ";
			getSql = getSql + "SET NOCOUNT ON \n";
			getSql = getSql + "begin transaction \n";
			// The get procedure takes no parameters and returns every row and column of the table.
			getSql = getSql + "\tSELECT * FROM "+tblname+"\n";
			getSql = getSql + "\tSet @GetError = @@Error \n";
			getSql = getSql + "\t\t if @GetError = 0 \n";
			getSql = getSql + "\t\t\t commit transaction \n";
			getSql = getSql + "\t\telse\n";
			getSql = getSql + "\t\t\trollback transaction\n";
			dbobj.objcmd.CommandText = getSql;
			dbobj.executeQuery();
			this.txtprocedureprogress.AppendText("Procedure Get" + tblname + " Created \n");
		}


		/// <summary>
		/// GenerateVBDBOperationClass
		/// </summary>
		public void GenerateVBDBOperationClass()
		{
			// FileMode.Create overwrites an existing dboperation.vb in the Upath folder.
			FileStream MyFileStream = new FileStream(Upath+"\\dboperation.vb",FileMode.Create);
			StreamWriter sw = new StreamWriter(MyFileStream);
			sw.WriteLine("Imports System");
			sw.WriteLine("Imports System.Data");
			sw.WriteLine("Imports System.Data.SqlClient\n");
			sw.WriteLine("\t' <summary>");
			sw.WriteLine("\t' Summary description for dboperation.");
			sw.WriteLine("\t' </summary>");
			sw.WriteLine("\tPublic Class dboperation");
			sw.WriteLine("\t\tPublic objcmd AS SqlCommand ");
			sw.WriteLine("\t\tprivate connection AS SqlConnection ");
			sw.WriteLine("\t\tprivate objda AS SqlDataAdapter ");
			sw.WriteLine("\t\tprivate dataset AS DataSet ");
            // The generated shared string is evaluated in VB: the machine name is filled in when
            // the generated class runs, while the catalog is fixed now from the database combo
            // box. With "Shop" selected, the line ends in initial catalog=Shop".
            sw.WriteLine("\t\tPublic Shared Connstr AS String =\"workstation id=\" & System.Environment.MachineName & \";packet size=4096;user id=sa;data source=\" & System.Environment.MachineName & \";persist security info=False;initial catalog=" + cbodatabase.Text +"\"");

			//constructors
			sw.WriteLine("\t\tPublic Sub New(ByVal CnStr AS String)");
			sw.WriteLine("\t\t\t' TODO: Add constructor logic here");
			sw.WriteLine("\t\t\tTry");
			sw.WriteLine("\t\t\t\tobjcmd = new SqlCommand()");
			sw.WriteLine("\t\t\t\tconnection = new SqlConnection(CnStr)");
			sw.WriteLine("\t\t\t\tobjcmd.Connection = connection");
			sw.WriteLine("\t\t\tCatch ex AS Exception ");
			sw.WriteLine("\t\t\t\tThrow New Exception(ex.Message & \"dboperation.Constructor()\")");
			sw.WriteLine("\t\t\tEnd Try");
			sw.WriteLine("\t\tEnd Sub");
	
			//constructors
			sw.WriteLine("\t\tPublic Sub New()");
			sw.WriteLine("\t\t\t' TODO: Add constructor logic here");
			sw.WriteLine("\t\t\tTry");
			sw.WriteLine("\t\t\t\tobjcmd = new SqlCommand()");
			sw.WriteLine("\t\t\t\tconnection = new SqlConnection(Connstr)");
			sw.WriteLine("\t\t\t\tobjcmd.Connection = connection");
			sw.WriteLine("\t\t\tCatch ex AS Exception ");
			sw.WriteLine("\t\t\t\tThrow New Exception(ex.Message & \"dboperation.Constructor()\")");
			sw.WriteLine("\t\t\tEnd Try");
			sw.WriteLine("\t\tEnd Sub");
			
	
			//getConnection
			sw.WriteLine("\t\tPublic Function getConnection() AS SqlConnection");
			sw.WriteLine("\t\t\tReturn connection");
			sw.WriteLine("\t\tEnd Function");
		
			//openConnection
			sw.WriteLine("\t\tPublic Sub openConnection()");
			sw.WriteLine("\t\t\tTry");
			sw.WriteLine("\t\t\t\tconnection.Open()");
			sw.WriteLine("\t\t\tCatch ex AS Exception ");
			sw.WriteLine("\t\t\t\tThrow New Exception(ex.Message & \" dboperation.OpenConnection()\")");
			sw.WriteLine("\t\t\tEnd Try");
			sw.WriteLine("\t\tEnd Sub");
			
			//executeQuery
			sw.WriteLine("\t\tPublic Sub executeQuery()");
			sw.WriteLine("\t\t\tTry");
			sw.WriteLine("\t\t\t\tIf connection.State = ConnectionState.Closed Then");
			sw.WriteLine("\t\t\t\t\tconnection.Open()");
			sw.WriteLine("\t\t\t\tEnd If");
			sw.WriteLine("\t\t\t\tobjcmd.ExecuteNonQuery()");
			sw.WriteLine("\t\t\tCatch ex AS Exception ");
			sw.WriteLine("\t\t\t\tThrow New Exception(ex.Message & \"dboperation.executequery()\")");
			sw.WriteLine("\t\t\tFinally");
			sw.WriteLine("\t\t\t\tconnection.Close()");
			sw.WriteLine("\t\t\tEnd Try");
			sw.WriteLine("\t\tEnd Sub");
			
			// The adapter is bound to objcmd, so whatever CommandText, CommandType and parameters
			// the caller set on objcmd decide what is filled. The connection is closed afterwards,
			// as in executeQuery.
			sw.WriteLine("\t\tPublic Function filldata() AS DataSet");
			sw.WriteLine("\t\t\tTry");
			sw.WriteLine("\t\t\t\tobjda = new SqlDataAdapter()");
			sw.WriteLine("\t\t\t\tdataset = new DataSet()");
			sw.WriteLine("\t\t\t\tobjda.SelectCommand = objcmd");
			sw.WriteLine("\t\t\t\tIf connection.State = ConnectionState.Closed Then");
			sw.WriteLine("\t\t\t\t\tconnection.Open()");
			sw.WriteLine("\t\t\t\tEnd If");
			sw.WriteLine("\t\t\t\tobjda.Fill(dataset)");
			sw.WriteLine("\t\t\t\tReturn dataset");
			sw.WriteLine("\t\t\tCatch ex AS Exception ");
			sw.WriteLine("\t\t\t\tThrow New Exception(ex.Message & \"dboperation.filldata()\")");
			sw.WriteLine("\t\t\tFinally");
			sw.WriteLine("\t\t\t\tconnection.Close()");
			sw.WriteLine("\t\t\tEnd Try");
			sw.WriteLine("\t\tEnd Function");
			sw.WriteLine("\tEnd Class");
			// The StreamWriter buffers its text, so it has to be flushed before the underlying
			// FileStream is closed; closing the stream alone would drop the buffered lines.
			sw.Flush();
			MyFileStream.Close();
		}

		/// <summary>
		/// CreateVBClasses
		/// </summary>
		public void GenerateVBCode(string tblName)
		{
			// The four checks are independent, so any combination runs, always in the order data
			// class, interface class, procedures, user interface.
			if(chkdata.Checked)
			{
				GenerateVBDataClasses(tblName);
			}
			if(chkinterface.Checked)
			{
				GenerateVBInterfaceClass(tblName);
			}
			if(chkprocedures.Checked)
			{
				CreateStoredProcedures(tblName);
			}
			if(chkgui.Checked)
			{
				CreateUserInterFace(tblName);
			}
		}
		/// <summary>
		/// GenerateVBDataClasses
		/// </summary>
		public void GenerateVBDataClasses(string tblName)
		{
            #region dataclass
            // The data class goes into Dpath while the interface class goes into Ipath; the two
            // files are written to separate folders.
            FileStream MyFileStream = new FileStream(Dpath + "\\cls_d" + tblName + ".vb", FileMode.Create);
            // The finally below closes the file whether or not writing succeeds.
            StreamWriter sw = new StreamWriter(MyFileStream);
			try
			{
				sw.WriteLine("Imports System\n");

				sw.WriteLine("\t' <summary>");
				sw.WriteLine("\t' Summary description for cls_d"+ tblName + ".");
				sw.WriteLine("\t' </summary>\n");

				sw.WriteLine("\tPublic Class cls_d" +  tblName);
				// The private fields, constructor and properties are all written inside the class
				// opened on the line above, so this call has to stay between the class header and
				// "End Class". An exception there goes on to the caller after the file is closed.
				GenerateVBAttributes(tblName,sw);

				sw.WriteLine("\tEnd Class");
				sw.Flush();
			}
			finally
			{
				MyFileStream.Close();
			}
			// Reached only when no exception escaped, so a failed class is never reported as
			// created.
			txtprogress.AppendText("cls_d" + tblName + ".vb Created \n");
            #endregion
        }
        /// <summary>
        /// GenerateVBAttributes
        /// </summary>
        public void GenerateVBAttributes(string TableName, System.IO.StreamWriter sw)
        {
            try
            {
                #region attributes
                // sp_columns returns one row per column of the named table in column order. The
                // same DataTable feeds the fields, the constructor and the properties, so all
                // three follow the same order.
                dbobj = new dboperation(constr);
                dbobj.objcmd.CommandText = "exec sp_Columns @tableName";
                dbobj.objcmd.Parameters.AddWithValue("@tableName", TableName);
                DataTable dtColumns = dbobj.filldata().Tables[0];
                for (int i = 0; i < dtColumns.Rows.Count; i++)
                {
                    string attrbtype = GetVBType(dtColumns.Rows[i][5].ToString());
                    // Each field is named "m" plus the column name, e.g. column Age of type int
                    // gives "Private  mAge AS Integer". GenerateVBProperties reads and writes
                    // these names.
                    sw.WriteLine("\t\tPrivate  m" + dtColumns.Rows[i][3].ToString() + " AS " + attrbtype + "");
                }
                sw.WriteLine("\n\t\t#Region \"Constructor\"");
                GenerateVBConstructor(dtColumns, sw);
                sw.WriteLine("\t\t#End Region\n");

                sw.WriteLine("\t\t#Region \"Properties\"");
                GenerateVBProperties(dtColumns, sw);
                sw.WriteLine("\t\t#End Region\n");
                #endregion
            }
            catch (Exception)
            {
                // Passed on to the Generate button, which shows it with the command that failed,
                // so a class that is missing its members is not reported as created.
                throw;
            }
        }
        /// <summary>
        /// GetVBType
        /// </summary>
        public string GetVBType(string TypeName)
        {
            #region gettype
            // The switch matches the whole type name exactly and by case. Any name not listed,
            // such as "bigint identity" or "INT", falls to String, while "int identity" maps to
            // Integer. GenerateVBConstructor tests the result against "Byte()" literally, so
            // changing those returns means changing that test too.
            switch (TypeName)
            {
                case "int identity":
                    return "Integer";
                case "int":
                    return "Integer";
                case "nvarchar":
                    return "String";
                case "varchar":
                    return "String";
                case "bigint":
                    // The trailing space ends up in the generated "AS Long " text, which VB
                    // accepts.
                    return "Long ";
                case "binary":
                    return "Byte()";
                case "bit":
                    return "Integer";
                case "char":
                    return "String";
                case "datetime":
                    return "DateTime";
                case "decimal":
                    return "Decimal";
                case "float":
                    return "Double";
                case "image":
                    return "Byte()";
                case "money":
                    return "Double";
                case "nchar":
                    return "String";
                case "ntext":
                    return "String";
                case "numeric":
                    return "Integer";
                case "real":
                    return "Double";
                case "smalldatetime":
                    return "DateTime";
                case "smallint":
                    return "Integer";
                case "smallmoney":
                    return "Double";
                case "sqlvarient":
                    return "String";
                case "text":
                    return "String";
                case "tinyint":
                    return "Int16";
                case "uniqueidetifier":
                    return "String";
                case "varbinary":
                    return "String";
                default:
                    return "String";
            }
            #endregion
        }
        /// <summary>
        /// GenerateVBConstructor
        /// </summary>
        public void GenerateVBConstructor(DataTable dtColumns, System.IO.StreamWriter sw)
        {
            string tblName = dtColumns.Rows[0][2].ToString();
            #region constructor
            sw.WriteLine("\n\t\tPublic Sub New()");
            sw.WriteLine("\t\t\t ' TODO: Add constructor logic here");
            for (int i = 0; i < dtColumns.Rows.Count; i++)
            {
                // Columns whose type has an initial value are set to it; all others are given an
                // empty string in the generated constructor, or Nothing for a Byte() array.
                if (GetInitValue(dtColumns.Rows[i][5].ToString()) != "")
                {
                    sw.WriteLine("\t\t\t" + dtColumns.Rows[i][3].ToString() + " = " + GetInitValue(dtColumns.Rows[i][5].ToString()) + "");
                }
                else
                {
                    sw.WriteLine("\t\t\t" + dtColumns.Rows[i][3].ToString() + " = " + (GetVBType(dtColumns.Rows[i][5].ToString()) == "Byte()" ? "Nothing" : "\"\"") + " ");
                }
            }
            sw.WriteLine("\t\tEnd Sub");
            #endregion
        }
        /// <summary>
        /// Writes one read-write property per column, with the type taken from the same GetVBType
        /// call on column 5 as the m field, so the property and field types always agree. An int
        /// column Age gives "Public Property Age() AS Integer", with Get returning mAge and Set
        /// storing value in mAge.
        /// </summary>
        public void GenerateVBProperties(DataTable dtColumns, System.IO.StreamWriter sw)
        {
            #region properties
            for (int i = 0; i < dtColumns.Rows.Count; i++)
            {
                string colType = GetVBType(dtColumns.Rows[i][5].ToString());
                sw.WriteLine("\t\tPublic Property " + dtColumns.Rows[i][3].ToString() + "() AS " + colType);
                sw.WriteLine("\t\t\tGet");
                sw.WriteLine("\t\t\t\treturn m" + dtColumns.Rows[i][3].ToString() + "");
                sw.WriteLine("\t\t\tEnd Get");
                sw.WriteLine("\t\t\tSet");
                sw.WriteLine("\t\t\t\tm" + dtColumns.Rows[i][3].ToString() + " = value ");
                sw.WriteLine("\t\t\tEnd Set");
                sw.WriteLine("\t\tEnd Property");
            }
            #endregion
        }
        //GenerateVBInterfaceClass
        public void GenerateVBInterfaceClass(string TableName)
        {
            // Starts as null so the finally block can tell whether the file was ever opened.
            FileStream MyFileStream = null;
            try
            {
                #region interface
                MyFileStream = new FileStream(Ipath + "\\cls_i" + TableName + ".vb", FileMode.Create);
                StreamWriter sw = new StreamWriter(MyFileStream);
                sw.WriteLine("Imports System\nImports System.Data\nImports System.Data.SqlClient");

                sw.WriteLine("\t' <summary>");
                sw.WriteLine("\t' Summary description for cls_i" + TableName + ".");
                sw.WriteLine("\t' </summary>");
                sw.WriteLine("\tPublic Class cls_i" + TableName + "");

                // In the generated class, dbobj is replaced on every method call, and m_Error
                // holds the message of the last exception a method caught.
                sw.WriteLine("\t\tPrivate dbobj AS dboperation");
                sw.WriteLine("\t\tPrivate mData AS cls_d" + TableName);
                sw.WriteLine("\t\tPublic m_Error AS String ");


                sw.WriteLine("\n\t\t#Region \"Constructor\"");
                sw.WriteLine("\t\tPublic Sub New()");
                sw.WriteLine("\t\t\t' TODO: Add constructor logic here");
                // The generated constructor refers to cls_d plus the table name, so the interface
                // class only compiles alongside the matching data class.
                sw.WriteLine("\t\t\tmData = new cls_d" + TableName + "()");


                sw.WriteLine("\t\tEnd Sub");
                sw.WriteLine("\t\t#End Region\n");

                //add delete update get methods
                sw.WriteLine("\t\t#Region \"Methods\"");

                // The four method writers append to the same open writer in this order, all inside
                // the Methods region.
                GenerateVBAddMethod(TableName, sw);

                GenerateVBUpdateMethod(TableName, sw);

                GenerateVBDeleteMethod(TableName, sw);

                GenerateVBGetMethod(TableName, sw);

                sw.WriteLine("\t\t#End Region\n");

                sw.WriteLine("\tEnd Class");
                sw.Flush();
                MyFileStream.Close();
                txtprogress.AppendText("cls_i" + TableName + ".vb Created \n");
                #endregion
            }
            catch (Exception ex)
            {
                // Errors here are shown and swallowed rather than passed on, so GenerateVBCode
                // continues with the remaining generators.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (MyFileStream != null)
                {
                    MyFileStream.Close();
                }
            }
        }
        public void GenerateVBAddMethod(string TableName, System.IO.StreamWriter sw)
        {
            #region addmethod
            // The generated methods return True on success and False on failure, with the message
            // in m_Error.
            sw.WriteLine("\t\tPublic Function Add" + TableName + "( ByVal pData AS  cls_d" + TableName + "  ) AS Boolean");

            sw.WriteLine("\t\t\tTry");

            sw.WriteLine("\t\t\t\tmData = pData");
            // The parameterless constructor connects with the Connstr built into dboperation.vb.
            sw.WriteLine("\t\t\t\tdbobj = new dboperation()");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure");
            // The procedure name matches the "add" plus table name created by
            // GenerateAddProcedure, so the table name has to be spelled the same in both places.
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"add" + TableName + "\" ");
            //AddVBParametersToProcedures
            AddVBParametersToProcedures(TableName, sw, "Add");

            sw.WriteLine("\t\t\t\tdbobj.executeQuery()");

            sw.WriteLine("\t\t\tCatch ex AS Exception ");
            sw.WriteLine("\t\t\t\tm_Error = ex.Message");
            sw.WriteLine("\t\t\t\tReturn False");
            sw.WriteLine("\t\t\tEnd Try");
            sw.WriteLine("\t\t\tReturn True");
            sw.WriteLine("\t\tEnd Function");
            #endregion
        }
        public void GenerateVBUpdateMethod(string TableName, System.IO.StreamWriter sw)
        {
            #region updatemethod
            sw.WriteLine("\t\tPublic Function Update" + TableName + "( ByVal pData AS  cls_d" + TableName + " ) AS Boolean");

            sw.WriteLine("\t\t\tTry");

            sw.WriteLine("\t\t\t\tmData = pData");
            sw.WriteLine("\t\t\t\tdbobj = new dboperation()");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure");
            // This calls a procedure named update plus the table name.
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"update" + TableName + "\" ");

            //AddVBParametersToProcedures
            AddVBParametersToProcedures(TableName, sw, "Update");

            sw.WriteLine("\t\t\t\tdbobj.executeQuery()");

            sw.WriteLine("\t\t\tCatch ex AS Exception ");
            sw.WriteLine("\t\t\t\tm_Error = ex.Message");
            sw.WriteLine("\t\t\t\tReturn False");
            sw.WriteLine("\t\t\tEnd Try");
            sw.WriteLine("\t\t\tReturn True");
            sw.WriteLine("\t\tEnd Function");
            #endregion
        }
        public void GenerateVBDeleteMethod(string TableName, System.IO.StreamWriter sw)
        {
            #region deletemethod
            sw.WriteLine("\t\tPublic Function Delete" + TableName + "( ByVal pData AS  cls_d" + TableName + " ) AS Boolean");

            sw.WriteLine("\t\t\tTry");

            sw.WriteLine("\t\t\t\tmData = pData");
            sw.WriteLine("\t\t\t\tdbobj = new dboperation()");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure");
            // Matches the "delete" plus table name that GenerateDeleteProcedure creates only for
            // tables that have a primary key.
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"delete" + TableName + "\" ");
            //AddVBParametersToProcedures
            AddVBParametersToProcedures(TableName, sw, "Delete");

            sw.WriteLine("\t\t\t\tdbobj.executeQuery()");

            sw.WriteLine("\t\t\tCatch ex AS Exception ");
            sw.WriteLine("\t\t\t\tm_Error = ex.Message");
            sw.WriteLine("\t\t\t\tReturn False");
            sw.WriteLine("\t\t\tEnd Try");
            sw.WriteLine("\t\t\tReturn True");
            sw.WriteLine("\t\tEnd Function");
            #endregion
        }

        public void GenerateVBGetMethod(string TableName, System.IO.StreamWriter sw)
        {
            #region getmethod
            // Calls the get procedure through filldata and returns its DataSet, or Nothing with
            // m_Error set when it throws.
            sw.WriteLine("\t\tPublic Function Get" + TableName + "( ) AS DataSet");
            sw.WriteLine("\t\t\tDim ds AS new DataSet()");
            sw.WriteLine("\t\t\tTry");

            sw.WriteLine("\t\t\t\tdbobj = new dboperation()");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"get" + TableName + "\" ");
            sw.WriteLine("\t\t\t\tds = dbobj.filldata()");

            sw.WriteLine("\t\t\tCatch ex AS Exception ");
            sw.WriteLine("\t\t\t\tm_Error = ex.Message");
            sw.WriteLine("\t\t\t\tReturn Nothing");
            sw.WriteLine("\t\t\tEnd Try");
            sw.WriteLine("\t\t\tReturn ds");
            sw.WriteLine("\t\tEnd Function");

            sw.WriteLine("\t\tPublic Function Get" + TableName + "ThroughQuery(ByVal qry AS String) AS DataSet");
            sw.WriteLine("\t\t\tDim ds AS  new DataSet()");
            sw.WriteLine("\t\t\tTry");

            sw.WriteLine("\t\t\t\tdbobj = new dboperation()");
            // CommandType.Text runs the caller's qry string exactly as given, so the returned
            // DataSet is whatever that query selects.
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.Text");
            sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = qry ");
            sw.WriteLine("\t\t\t\tds = dbobj.filldata()");

            sw.WriteLine("\t\t\tCatch ex AS Exception ");
            sw.WriteLine("\t\t\t\tm_Error = ex.Message");
            sw.WriteLine("\t\t\t\tReturn Nothing");
            sw.WriteLine("\t\t\tEnd Try");
            sw.WriteLine("\t\t\tReturn ds");
            sw.WriteLine("\t\tEnd Function");
            #endregion
        }

    }

}
