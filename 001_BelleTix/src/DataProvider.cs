/*
 * Creates ADO.NET objects for the configured database type: SqlClient classes for SQL Server,
 * OleDb classes for Oracle and Other. It keeps one connection object, reused while it is open and
 * otherwise replaced by a newly opened one, and it builds commands, adapters and parameters of the
 * matching provider. It also rewrites ? placeholders in SQL text to numbered names, @n for SQL
 * Server and Other and :n for Oracle, which pair with the parameters that DAL names by index.
 * Database types outside the enum yield null objects or unchanged SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace BelleTix
{
    public class DataProvider
    {

        private DataBaseType _databaseType;
        /// <summary>
        /// The one connection given to every command; it is replaced whenever it is found not open.
        /// </summary>
        private IDbConnection objIdbConnection;
        private string _connectionStr = "";

        public DataProvider(DataBaseType databaseType, string ConnStr)
        {
            _databaseType = databaseType;
            _connectionStr = ConnStr;
        }

        //取得DBAdapter(intDataBaseType:0,1,2)
        public IDataAdapter GetIDBAdapter(IDbCommand objIdbCommand)
        {
            // The command must come from GetIDBCommand on a provider of the same type, or the cast
            // throws InvalidCastException.
            IDataAdapter objDataAdapter = null;
            switch (_databaseType)
            {

                case DataBaseType.SQLServer:
                    objDataAdapter = new SqlDataAdapter((SqlCommand)objIdbCommand);
                    break;
                case DataBaseType.Oracle:
                    objDataAdapter = new OleDbDataAdapter((OleDbCommand)objIdbCommand);
                    break;
                case DataBaseType.Other:
                    objDataAdapter = new OleDbDataAdapter((OleDbCommand)objIdbCommand);
                    break;

                default:
                    break;
            }
            return objDataAdapter;
        }

        //取得DBCommand(intDataBaseType:0,1,2)
        public IDbCommand GetIDBCommand()
        {
            // Stays null for a database type outside the enum.
            IDbCommand objIdbCommand = null;
            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    objIdbCommand = new SqlCommand();
                    break;
                case DataBaseType.Oracle:
                    objIdbCommand = new OleDbCommand();
                    break;
                case DataBaseType.Other:
                    objIdbCommand = new OleDbCommand();
                    break;
                default:
                    break;
            }
            return objIdbCommand;
        }

        //取得DBConnection(intDataBaseType:0,1,2)
        public IDbConnection GetDBConnection()
        {
            // Any state other than Open, such as Closed after a DAL call without a transaction,
            // leads to a new connection object being created from the stored connection string and
            // opened.
            if (objIdbConnection == null || objIdbConnection.State != ConnectionState.Open)
            {
                objIdbConnection = GetConnectionFromFactory(_connectionStr);
                objIdbConnection.Open();
            }
            return (objIdbConnection);
        }

        //取得DBConnection(intDataBaseType:0,1,2)
        private IDbConnection GetConnectionFromFactory(string strDBConnectionString)
        {
            // Stores the new connection in the field as well as returning it.
            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    objIdbConnection = new SqlConnection(strDBConnectionString);
                    break;
                case DataBaseType.Oracle:
                    objIdbConnection = new OleDbConnection(strDBConnectionString);
                    break;
                case DataBaseType.Other:
                    objIdbConnection = new OleDbConnection(strDBConnectionString);
                    break;
                default:
                    break;
            }
            return (objIdbConnection);
        }

        /// <summary>
        /// Returns a provider-typed array of empty slots for the caller to fill, or null when
        /// parmaterCount is zero or negative.
        /// </summary>
        public IDataParameter[] GetParameter(int parmaterCount)
        {
            IDataParameter[] idbPara = null;

            //依參數個數依次放入新產生的參數物件陣列
            if (parmaterCount > 0)
            {
                switch (_databaseType)
                {
                    case DataBaseType.SQLServer:
                        idbPara = new SqlParameter[parmaterCount];
                        break;
                    case DataBaseType.Oracle:
                        idbPara = new OleDbParameter[parmaterCount];
                        break;
                    case DataBaseType.Other:
                        idbPara = new OleDbParameter[parmaterCount];
                        break;
                    default:
                        break;
                }
            }

            return idbPara;
        }

        /// <summary>
        /// 建立Parameter物件
        /// </summary>
        /// <param name="Name">參數名稱</param>
        /// <param name="Value">參數值</param>
        /// <returns></returns>
        public IDbDataParameter GetDBParameter(string Name, object Value, object Type)
        {
            // Null and DateTime.MinValue both become DBNull, so an unset date is sent as a
            // database NULL rather than as year 1.
            IDbDataParameter idbPara = null;

            //如果參數值傳入null則換成DBNull.Value
            if (Value == null)
            {
                Value = DBNull.Value;
            }

            //如果實際傳入是時間型態且為DateTime.MinValue則視為沒帶值換成DBNull.Value
            if (Value is DateTime && (DateTime)Value == DateTime.MinValue)
            {
                Value = DBNull.Value;
            }

            switch (_databaseType)
            {
                case DataBaseType.SQLServer:

                    // TrimStart followed by a single @ gives exactly one prefix whatever the
                    // caller passed: "0", "@0" and "@@0" all become "@0".
                    idbPara = new SqlParameter("@" + Name.TrimStart('@'), Value);
                    // Type is cast, so passing anything other than a SqlDbType throws
                    // InvalidCastException.
                    if (Type != null)
                    {
                        ((SqlParameter)idbPara).SqlDbType = (SqlDbType)Type;
                    }

                    break;
                case DataBaseType.Oracle:

                    // Oracle commands are OleDbCommand, so their parameters are OleDbParameter too.
                    idbPara = new OleDbParameter(Name, Value);
                    if (Type != null)
                    {
                        ((OleDbParameter)idbPara).OleDbType = (OleDbType)Type;
                    }

                    break;
                case DataBaseType.Other:
                    // OleDb parameter names are used as given, without a prefix.
                    idbPara = new OleDbParameter(Name, Value);
                    if (Type != null)
                    {
                        ((OleDbParameter)idbPara).OleDbType = (OleDbType)Type;
                    }
                    break;



                default:
                    break;

            }
            return idbPara;
        }

        //這邊是為了把SQL的敘述作轉換，如原先用?來代表參數，而各DB不同，如Access、Sql Server是以@當開頭
        //Oracle是用:當開頭，因此在這就做格式轉換

        public string FormatSQLStatement(string SQLStatement)
        {
            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    return SQLServerStatementFormat(SQLStatement);
                case DataBaseType.Oracle:
                    return OracleServerStatementFormat(SQLStatement);
                // Other uses the same @ form as SQL Server.
                case DataBaseType.Other:
                    return SQLServerStatementFormat(SQLStatement);
                default:
                    return SQLStatement;
            }
        }

        private string SQLServerStatementFormat(string SQLStatement)
        {

            // As a result, every output ends with one extra space.
            SQLStatement += " ";

            string strResult = "";

            string[] arrItems = SQLStatement.Split(new char[] { '?' });
            if (arrItems.Length > 0)
            {
                strResult = arrItems[0];

                for (int i = 1; i < arrItems.Length; i++)
                {
                    strResult += "@" + (i - 1) + arrItems[i];
                }
            }
            return strResult;
        }

        /// <summary>
        /// Uses the same numbering with a colon: "A = ?" becomes "A = :0 ".
        /// </summary>
        private string OracleServerStatementFormat(string SQLStatement)
        {

            SQLStatement += " ";

            string strResult = "";

            string[] arrItems = SQLStatement.Split(new char[] { '?' });
            if (arrItems.Length > 0)
            {
                strResult = arrItems[0];

                for (int i = 1; i < arrItems.Length; i++)
                {
                    strResult += ":" + (i - 1) + arrItems[i];
                }
            }
            return strResult;
        }
    }
}
