/*
 * Writes C# data-access source files for the SQL Server database chosen in the form.
 * GenerateCSharpDBOperationClass writes a helper class that holds one SqlCommand and one
 * connection. Each interface class written by GenerateInterfaceClass builds a fresh helper in
 * every method, fills its command and runs it. GenerateProperties writes into a writer the caller
 * has opened. GenerateCSharpMasterDetailCode sends one master-detail pair, or every pair, to the
 * generators picked by the form's check boxes.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// C# counterparts of the VB generators in Form1.ProceduresAndVBClasses and
	/// Form1.VBUtilAndMasterDetail.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes dboperation.cs into Upath, the C# form of GenerateVBDBOperationClass; the
		/// interface classes create it with its parameterless constructor.
		/// </summary>
		public void GenerateCSharpDBOperationClass()
		{
			// FileMode.Create replaces any existing dboperation.cs.
			FileStream MyFileStream = new FileStream(Upath + "\\dboperation.cs", FileMode.Create);
			StreamWriter sw = new StreamWriter(MyFileStream);
			sw.WriteLine("using System;");
			sw.WriteLine("using System.Data;");
			sw.WriteLine("using System.Data.SqlClient;\n");
			sw.WriteLine("namespace " + txtprojectname.Text + ".Utility");
			sw.WriteLine("{");
			sw.WriteLine("\t/// <summary>");
			sw.WriteLine("\t/// Summary description for dboperation.");
			sw.WriteLine("\t/// </summary>");
			sw.WriteLine("\tpublic class dboperation");
			sw.WriteLine("\t{");
			sw.WriteLine("\t\tpublic SqlCommand objcmd;");
			sw.WriteLine("\t\tprivate SqlConnection connection;");
			sw.WriteLine("\t\tprivate SqlDataAdapter objda;");
			sw.WriteLine("\t\tprivate DataSet dataset;");
			// The database name from cbodatabase is fixed into the generated string when the file
			// is written, while System.Environment.MachineName is written as code and read when
			// the generated program runs.
			sw.WriteLine("\t\tpublic static string Connstr = \"workstation id=\" + System.Environment.MachineName + \";packet size=4096;user id=sa;data source=\" + System.Environment.MachineName + \";persist security info=False;initial catalog=" + cbodatabase.Text + "\";");

			sw.WriteLine("\t\tpublic dboperation(string CnStr)");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\ttry");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tobjcmd = new SqlCommand();");
			sw.WriteLine("\t\t\t\tconnection = new SqlConnection(CnStr);");
			sw.WriteLine("\t\t\t\tobjcmd.Connection = connection;");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tcatch (Exception ex)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tthrow new Exception(ex.Message + \"dboperation.Constructor()\");");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}");
			sw.WriteLine("\t\tpublic dboperation() : this(Connstr)");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t}");

			sw.WriteLine("\t\tpublic SqlConnection getConnection()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\treturn connection;");
			sw.WriteLine("\t\t}");

			sw.WriteLine("\t\tpublic void openConnection()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\ttry");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tconnection.Open();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tcatch (Exception ex)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tthrow new Exception(ex.Message + \" dboperation.OpenConnection()\");");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}");

			// The generated executeQuery and filldata open the connection only when it is closed
			// and always close it in finally, so each call leaves it closed. Errors are rethrown
			// with the method's name appended to the message.
			sw.WriteLine("\t\tpublic void executeQuery()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\ttry");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tif (connection.State == ConnectionState.Closed)");
			sw.WriteLine("\t\t\t\t\tconnection.Open();");
			sw.WriteLine("\t\t\t\tobjcmd.ExecuteNonQuery();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tcatch (Exception ex)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tthrow new Exception(ex.Message + \"dboperation.executequery()\");");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tfinally");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tconnection.Close();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}");

			sw.WriteLine("\t\tpublic DataSet filldata()");
			sw.WriteLine("\t\t{");
			sw.WriteLine("\t\t\ttry");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tobjda = new SqlDataAdapter();");
			sw.WriteLine("\t\t\t\tdataset = new DataSet();");
			sw.WriteLine("\t\t\t\tobjda.SelectCommand = objcmd;");
			sw.WriteLine("\t\t\t\tif (connection.State == ConnectionState.Closed)");
			sw.WriteLine("\t\t\t\t\tconnection.Open();");
			sw.WriteLine("\t\t\t\tobjda.Fill(dataset);");
			sw.WriteLine("\t\t\t\treturn dataset;");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tcatch (Exception ex)");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tthrow new Exception(ex.Message + \"dboperation.filldata()\");");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t\tfinally");
			sw.WriteLine("\t\t\t{");
			sw.WriteLine("\t\t\t\tconnection.Close();");
			sw.WriteLine("\t\t\t}");
			sw.WriteLine("\t\t}");
			sw.WriteLine("\t}");
			sw.WriteLine("}");
			// The writer is flushed first because closing the FileStream alone would lose text
			// still buffered in the StreamWriter.
			sw.Flush();
			MyFileStream.Close();
		}

		/// <summary>
		/// Writes the properties over the m-prefixed fields that GenerateAttributes declares, and a
		/// Detail property over mDetail when tbldetail is not empty; the C# form of
		/// GenerateVBProperties.
		/// </summary>
		public void GenerateProperties(DataTable dtColumns , StreamWriter sw , string tbldetail)
		{
			for (int i = 0; i < dtColumns.Rows.Count; i++)
			{
				// Rows are sp_columns output, where field 3 is the column name and field 5 the
				// type name, such as "int identity". The string GetType returns for that type name
				// becomes the property's type.
				string colName = dtColumns.Rows[i][3].ToString();
				sw.WriteLine("\t\tpublic " + GetType(dtColumns.Rows[i][5].ToString()) + " " + colName);
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tget { return m" + colName + "; }");
				sw.WriteLine("\t\t\tset { m" + colName + " = value; }");
				sw.WriteLine("\t\t}");
			}
			// Detail is typed string, the form in which Add and Update pass mData.Detail to the
			// procedures.
			if (tbldetail != "")
			{
				sw.WriteLine("\t\tpublic string Detail");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tget { return mDetail; }");
				sw.WriteLine("\t\t\tset { mDetail = value; }");
				sw.WriteLine("\t\t}");
			}
		}

		/// <summary>
		/// Writes cls_i&lt;table&gt;.cs into Ipath, the C# form of GenerateVBInterfaceClass: Add, Update
		/// and Delete run the table's procedures with the data class's values, Get runs the get
		/// procedure and GetThroughQuery runs the given text. With a detail table, Add and Update
		/// also pass the detail rows (the data class's Detail XML) as @&lt;detail&gt;, as the
		/// master-detail procedures expect.
		/// </summary>
		public void GenerateInterfaceClass(string TableName , string tbldetail)
		{
			try
			{
				// The generator's own dboperation and connection read the table's columns, and the
				// table name goes through SqlLiteral before it is placed in the exec text.
				dbobj = new dboperation(constr);
				dbobj.objcmd.CommandText = "exec sp_Columns " + SqlLiteral(TableName);
				DataTable dtColumns = dbobj.filldata().Tables[0];

				// One file is written per table, and an existing file of that name is replaced.
				FileStream MyFileStream = new FileStream(Ipath + "\\cls_i" + TableName + ".cs", FileMode.Create);
				StreamWriter sw = new StreamWriter(MyFileStream);
				sw.WriteLine("using System;");
				sw.WriteLine("using System.Data;");
				sw.WriteLine("using System.Data.SqlClient;");
				sw.WriteLine("using " + txtprojectname.Text + ".DataClasses;");
				sw.WriteLine("using " + txtprojectname.Text + ".Utility;\n");
				sw.WriteLine("namespace " + txtprojectname.Text + ".Interface");
				sw.WriteLine("{");
				sw.WriteLine("\t/// <summary>");
				sw.WriteLine("\t/// Summary description for cls_i" + TableName + ".");
				sw.WriteLine("\t/// </summary>");
				sw.WriteLine("\tpublic class cls_i" + TableName);
				sw.WriteLine("\t{");
				sw.WriteLine("\t\tprivate dboperation dbobj;");
				sw.WriteLine("\t\tprivate cls_d" + TableName + " mData;");
				sw.WriteLine("\t\tpublic string m_Error;");

				sw.WriteLine("\n\t\t#region Constructor");
				sw.WriteLine("\t\tpublic cls_i" + TableName + "()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\tmData = new cls_d" + TableName + "();");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion\n");

				sw.WriteLine("\t\t#region Methods");
				// For table Emp these become AddEmp, UpdateEmp and DeleteEmp, calling procedures
				// addEmp, updateEmp and deleteEmp, since only the procedure name uses the
				// lowercased type.
				string[] procTypes = {"Add" , "Update" , "Delete"};
				foreach (string procType in procTypes)
				{
					sw.WriteLine("\t\tpublic bool " + procType + TableName + "(cls_d" + TableName + " pData)");
					sw.WriteLine("\t\t{");
					sw.WriteLine("\t\t\ttry");
					sw.WriteLine("\t\t\t{");
					sw.WriteLine("\t\t\t\tmData = pData;");
					sw.WriteLine("\t\t\t\tdbobj = new dboperation();");
					sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure;");
					sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"" + procType.ToLower() + TableName + "\";");
					// With columns EmpId (int identity, key) and Name, AddEmp passes @Name,
					// UpdateEmp passes @EmpId and @Name, and DeleteEmp passes @EmpId. Each value
					// comes from the matching property of the data object passed in.
					for (int i = 0; i < dtColumns.Rows.Count; i++)
					{
						string colName = dtColumns.Rows[i][3].ToString();
						// Same columns as AddVBParametersToProcedures: Add skips identity columns,
						// Update takes every column and Delete only the key columns.
						if ((procType == "Add" && dtColumns.Rows[i][5].ToString() != "int identity")
							|| procType == "Update"
							|| (procType == "Delete" && IsPrimaryKey(TableName , colName)))
						{
							sw.WriteLine("\t\t\t\tdbobj.objcmd.Parameters.AddWithValue(\"@" + colName + "\" , mData." + colName + ");");
						}
					}
					// Delete never passes the detail parameter, and Add and Update name it after
					// the detail table, such as @EmpDetail.
					if (tbldetail != "" && procType != "Delete")
					{
						sw.WriteLine("\t\t\t\tdbobj.objcmd.Parameters.AddWithValue(\"@" + tbldetail + "\" , mData.Detail);");
					}
					sw.WriteLine("\t\t\t\tdbobj.executeQuery();");
					sw.WriteLine("\t\t\t}");
					sw.WriteLine("\t\t\tcatch (Exception ex)");
					sw.WriteLine("\t\t\t{");
					// A generated method reports failure by returning false, or null for the Get
					// methods, with the message left in m_Error instead of thrown.
					sw.WriteLine("\t\t\t\tm_Error = ex.Message;");
					sw.WriteLine("\t\t\t\treturn false;");
					sw.WriteLine("\t\t\t}");
					sw.WriteLine("\t\t\treturn true;");
					sw.WriteLine("\t\t}");
				}

				// Get and GetThroughQuery return the whole DataSet from filldata, and
				// GetThroughQuery runs the caller's text as given.
				sw.WriteLine("\t\tpublic DataSet Get" + TableName + "()");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\ttry");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tdbobj = new dboperation();");
				sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.StoredProcedure;");
				sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = \"get" + TableName + "\";");
				sw.WriteLine("\t\t\t\treturn dbobj.filldata();");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t\tcatch (Exception ex)");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tm_Error = ex.Message;");
				sw.WriteLine("\t\t\t\treturn null;");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t}");

				sw.WriteLine("\t\tpublic DataSet Get" + TableName + "ThroughQuery(string qry)");
				sw.WriteLine("\t\t{");
				sw.WriteLine("\t\t\ttry");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tdbobj = new dboperation();");
				sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandType = CommandType.Text;");
				sw.WriteLine("\t\t\t\tdbobj.objcmd.CommandText = qry;");
				sw.WriteLine("\t\t\t\treturn dbobj.filldata();");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t\tcatch (Exception ex)");
				sw.WriteLine("\t\t\t{");
				sw.WriteLine("\t\t\t\tm_Error = ex.Message;");
				sw.WriteLine("\t\t\t\treturn null;");
				sw.WriteLine("\t\t\t}");
				sw.WriteLine("\t\t}");
				sw.WriteLine("\t\t#endregion");

				sw.WriteLine("\t}");
				sw.WriteLine("}");
				sw.Flush();
				MyFileStream.Close();
				// This is logged only when the file was written without an exception, and any
				// failure above ends in the message box instead.
				txtprogress.AppendText("cls_i" + TableName + ".cs Created \n");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Generates the chosen outputs for one master-detail pair; with an empty master it goes
		/// through every pair in the master and detail lists.
		/// </summary>
		public void GenerateCSharpMasterDetailCode(string tblmaster , string tbldetail)
		{
			if (tblmaster == "")
			{
				// master and detail are parallel lists paired by index, so detail needs at least
				// as many entries as master. Each pair is passed back in as a single call.
				for (int i = 0; i < master.Count; i++)
				{
					GenerateCSharpMasterDetailCode(master[i].ToString() , detail[i].ToString());
				}
				return;
			}
			// Each output runs only if its check box is ticked, in this order: data classes,
			// interface classes, stored procedures, then the form.
			if (chkdata.Checked)
			{
				CsharpMasterDetailDataClasses(tblmaster , tbldetail);
			}
			if (chkinterface.Checked)
			{
				CsharptMasterDetailInterfaceClases(tblmaster , tbldetail);
			}
			if (chkprocedures.Checked)
			{
				GenerateMasterDetailStredProcedures(tblmaster , tbldetail);
			}
			if (chkMasterDetailGUI.Checked)
			{
				CsharpGenerateMasterDetailForm(tblmaster , tbldetail);
			}
		}
	}
}
