/*
 * Runs SQL text and stored procedures against one database through a DataProvider. It returns an
 * affected-row count, a single scalar or a filled DataSet. Each public Execute* or SP_Execute*
 * overload leads into one of six private workers. Each worker gets a fresh provider-specific
 * command, attaches the provider's shared connection and an optional transaction, adds parameters,
 * then executes. SQL text uses ? placeholders, which are rewritten to numbered parameters paired
 * by position with the supplied values; stored-procedure calls take parameters the caller built
 * with GetDBParameter. Without a transaction, the non-query and scalar workers close the shared
 * connection afterwards, and the provider opens a new one on the next call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace BelleTix
{
    public class DAL
    {


        /// <summary>
        /// Fixed by the constructor and passed to the DataProvider, which uses it to choose between
        /// SqlClient and OleDb classes.
        /// </summary>
        private DataBaseType _databaseType;

        public DataBaseType databaseType
        {
            get { return _databaseType; }
        }

        /// <summary>
        /// Owns the single connection that every command of this DAL runs on.
        /// </summary>
        private DataProvider _dataProvider;

        private string _connectionStr = "";

        /// <summary>
        /// Builds the provider and opens its connection at once, so a bad connection string or an
        /// unreachable server throws here rather than on the first query.
        /// </summary>
        public DAL(DataBaseType databaseType, string ConnStr)
        {
            _databaseType = databaseType;
            _connectionStr = ConnStr;
            _dataProvider = new DataProvider(_databaseType, _connectionStr);
            _dataProvider.GetDBConnection();
        }


        /// <summary>
        /// Returns the provider's shared connection, first opening a new one if the current one is
        /// not open.
        /// </summary>
        public IDbConnection Connection
        {
            get { return _dataProvider.GetDBConnection(); }
        }

        /// <summary>
        /// Starts a transaction on the shared connection. Passed to the Transaction overloads, it
        /// keeps the connection open after each call, so later commands stay on the connection the
        /// transaction belongs to.
        /// </summary>
        public IDbTransaction GetTransaction()
        {
            return _dataProvider.GetDBConnection().BeginTransaction();
        }

        /// <summary>
        /// An empty value array means no parameters are added to the command.
        /// </summary>
        public int ExecuteNonQuery(string SQL)
        {
            return ExecuteNonQuery(SQL, new object[] { });
        }

        public int ExecuteNonQuery(string SQL, params object[] Values)
        {
            return RunNonQuery(null, SQL, Values);
        }

        public object ExecuteQueryValue(string SQL)
        {
            return ExecuteQueryValue(SQL, new object[] { });
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows or the
        /// connection was not open.
        /// </summary>
        public object ExecuteQueryValue(string SQL, params object[] Values)
        {
            return GetValue(null, SQL, Values);
        }

        public DataSet ExecuteQueryDataSet(string SQL)
        {
            return ExecuteQueryDataSet(SQL, new object[] { });
        }

        /// <summary>
        /// Fills a new DataSet with the query's result sets; the connection is not closed
        /// afterwards.
        /// </summary>
        public DataSet ExecuteQueryDataSet(string SQL, params object[] Values)
        {
            return GetDataSet(null, SQL, Values);
        }

        public int ExecuteNonQuery(IDbTransaction Transaction, string SQL)
        {
            return ExecuteNonQuery(Transaction, SQL, new object[] { });
        }

        /// <summary>
        /// Like the overloads without a transaction, except that the command is enlisted in
        /// Transaction and the shared connection is left open.
        /// </summary>
        public int ExecuteNonQuery(IDbTransaction Transaction, string SQL, params object[] Values)
        {
            return RunNonQuery(Transaction, SQL, Values);
        }

        public object ExecuteQueryValue(IDbTransaction Transaction, string SQL)
        {
            return ExecuteQueryValue(Transaction, SQL, new object[] { });
        }

        public object ExecuteQueryValue(IDbTransaction Transaction, string SQL, params object[] Values)
        {
            return GetValue(Transaction, SQL, Values);
        }

        public DataSet ExecuteQueryDataSet(IDbTransaction Transaction, string SQL)
        {
            return ExecuteQueryDataSet(Transaction, SQL, new object[] { });
        }

        public DataSet ExecuteQueryDataSet(IDbTransaction Transaction, string SQL, params object[] Values)
        {
            return GetDataSet(Transaction, SQL, Values);
        }

        #region SQL text
        /// <summary>
        /// SPName holds SQL text here, not a procedure name. PrepareCommand fetches the shared
        /// connection again, which opens it if it was closed, so the state check below normally
        /// passes.
        /// </summary>
        private int RunNonQuery(IDbTransaction objIdbTransaction, string SPName, params Object[] parameterValues)
        {

            // A new command on each call, so parameters from an earlier call never carry over.
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            int innum = -1;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                innum = objIdbCommand.ExecuteNonQuery();
                // Closing ends the shared connection; the next GetDBConnection call sees it is not
                // open and creates a replacement. With a transaction the connection stays open,
                // because closing it would end the transaction.
                if (objIdbTransaction == null)
                {
                    objIdbCommand.Connection.Close();

                }
            }
            return innum;
        }

        private Object GetValue(IDbTransaction objIdbTransaction, string SPName, params Object[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            Object getvalue = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            // Opens the connection if it is closed, though the GetDBConnection call in
            // PrepareCommand has usually opened it already.
            if (objIdbCommand.Connection.State == ConnectionState.Closed)
            {
                objIdbCommand.Connection.Open();
            }
            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                getvalue = objIdbCommand.ExecuteScalar();
                if (objIdbTransaction == null)
                {
                    objIdbCommand.Connection.Close();

                }
            }
            return getvalue;
        }

        private DataSet GetDataSet(IDbTransaction objIdbTransaction, string SPName, params Object[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            DataSet objDataSet = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            // The adapter is built from this command, so it runs with the same connection,
            // transaction and parameters.
            IDataAdapter objIdbDataAdapter = _dataProvider.GetIDBAdapter(objIdbCommand);
            objDataSet = new DataSet();
            // Fill leaves an already open connection open, so the shared connection stays
            // available for the next call.
            objIdbDataAdapter.Fill(objDataSet);
            return objDataSet;
        }

        /// <summary>
        /// Sets up the command for SQL text: assigns the shared connection, enlists the transaction
        /// when one is given, then rewrites placeholders and adds parameters. The transaction must
        /// belong to that same connection, as one from GetTransaction does while the connection
        /// stays open.
        /// </summary>
        private void PrepareCommand(IDbCommand objIdbCommand, IDbConnection objIdbConnection, IDbTransaction objIdbTransaction, string SPName, params Object[] parameterValues)
        {
            objIdbCommand.CommandType = CommandType.Text;
            objIdbCommand.Connection = _dataProvider.GetDBConnection();
            try
            {
                if (objIdbTransaction != null)
                {
                    objIdbCommand.Transaction = objIdbTransaction;
                }
                CommandParamterMaker(objIdbCommand, parameterValues, SPName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private IDataParameter[] CommandParamterMaker(IDbCommand objIdbCommand, object[] parameterValues, string spname)
        {
            IDataParameter[] objIdbDataParameter = null;
            objIdbCommand.CommandText = _dataProvider.FormatSQLStatement(spname);
            if (parameterValues != null && parameterValues.Length > 0)
            {
                objIdbDataParameter = _dataProvider.GetParameter(parameterValues.Length);

                //依參數個數依次放入新產生的參數物件陣列
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    // A null type leaves the provider to infer the type from the value; null
                    // values and DateTime.MinValue become DBNull.
                    objIdbDataParameter[i] = _dataProvider.GetDBParameter(i.ToString(), parameterValues[i], null);
                    objIdbDataParameter[i].Direction = ParameterDirection.Input;
                    objIdbCommand.Parameters.Add(objIdbDataParameter[i]);
                }
            }
            return objIdbDataParameter;
        }
        #endregion
        #region Stored procedures
        /// <summary>
        /// These overloads mirror the SQL-text ones, except that Values are ready-made parameters
        /// from GetDBParameter rather than raw values.
        /// </summary>
        public int SP_ExecuteNonQuery(string SPName)
        {
            return SP_ExecuteNonQuery(SPName, new IDbDataParameter[] { });
        }

        public int SP_ExecuteNonQuery(string SPName, params IDbDataParameter[] Values)
        {
            return SPRunNonQuery(null, SPName, Values);
        }

        public object SP_ExecuteQueryValue(string SPName)
        {
            return SP_ExecuteQueryValue(SPName, new IDbDataParameter[] { });
        }

        public object SP_ExecuteQueryValue(string SPName, params IDbDataParameter[] Values)
        {
            return SPGetValue(null, SPName, Values);
        }

        public DataSet SP_ExecuteQueryDataSet(string SPName)
        {
            return SP_ExecuteQueryDataSet(SPName, new IDbDataParameter[] { });
        }

        public DataSet SP_ExecuteQueryDataSet(string SPName, params IDbDataParameter[] Values)
        {
            return SPGetDataSet(null, SPName, Values);
        }

        public int SP_ExecuteNonQuery(IDbTransaction Transaction, string SPName)
        {
            return SP_ExecuteNonQuery(Transaction, SPName, new IDbDataParameter[] { });
        }

        public int SP_ExecuteNonQuery(IDbTransaction Transaction, string SPName, params IDbDataParameter[] Values)
        {
            return SPRunNonQuery(Transaction, SPName, Values);
        }

        public object SP_ExecuteQueryValue(IDbTransaction Transaction, string SPName)
        {
            return SP_ExecuteQueryValue(Transaction, SPName, new IDbDataParameter[] { });
        }

        public object SP_ExecuteQueryValue(IDbTransaction Transaction, string SPName, params IDbDataParameter[] Values)
        {
            return SPGetValue(Transaction, SPName, Values);
        }

        public DataSet SP_ExecuteQueryDataSet(IDbTransaction Transaction, string SPName)
        {
            return SP_ExecuteQueryDataSet(Transaction, SPName, new IDbDataParameter[] { });
        }

        public DataSet SP_ExecuteQueryDataSet(IDbTransaction Transaction, string SPName, params IDbDataParameter[] Values)
        {
            return SPGetDataSet(Transaction, SPName, Values);
        }

        #region Stored procedure commands
        /// <summary>
        /// Unlike RunNonQuery, this opens a closed connection explicitly before executing.
        /// </summary>
        private int SPRunNonQuery(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {

            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            int innum = -1;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            if (objIdbCommand.Connection.State == ConnectionState.Closed)
            {
                objIdbCommand.Connection.Open();
            }
            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                innum = objIdbCommand.ExecuteNonQuery();
                if (objIdbTransaction == null)
                {
                    objIdbCommand.Connection.Close();

                }
            }
            return innum;
        }

        private object SPGetValue(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            object getvalue = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            if (objIdbCommand.Connection.State == ConnectionState.Closed)
            {
                objIdbCommand.Connection.Open();
            }
            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                getvalue = objIdbCommand.ExecuteScalar();
                if (objIdbTransaction == null)
                {
                    objIdbCommand.Connection.Close();

                }
            }
            return getvalue;
        }

        private DataSet SPGetDataSet(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();


            DataSet objDataSet = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            IDataAdapter objIdbDataAdapter = _dataProvider.GetIDBAdapter(objIdbCommand);
            objDataSet = new DataSet();
            objIdbDataAdapter.Fill(objDataSet);
            return objDataSet;
        }

        /// <summary>
        /// Sets CommandText to the bare procedure name, with no placeholder rewriting. Parameters
        /// are added as given, so their names must match the procedure's and their class must match
        /// the provider's command. A SqlParameter already held by another command's collection
        /// cannot be added again.
        /// </summary>
        private void SPPrepareCommand(IDbCommand objIdbCommand, IDbConnection objIdbConnection, IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            objIdbCommand.CommandType = CommandType.StoredProcedure;
            objIdbCommand.CommandText = SPName;
            objIdbCommand.Connection = _dataProvider.GetDBConnection();
            try
            {
                if (objIdbTransaction != null)
                {
                    objIdbCommand.Transaction = objIdbTransaction;
                }

                for (int i = 0; i < parameterValues.Length; i++)
                {
                    objIdbCommand.Parameters.Add(parameterValues[i]);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds a parameter for the SP_ methods with this DAL's provider, so it has the matching
        /// SqlParameter or OleDbParameter class; on SQL Server the name gets a single @ prefix.
        /// </summary>
        public IDbDataParameter GetDBParameter(string Name, object Value)
        {
            return _dataProvider.GetDBParameter(Name, Value, null);
        }

        /// <summary>
        /// Type must be a SqlDbType for SQL Server or an OleDbType otherwise, because the provider
        /// casts it to that enum.
        /// </summary>
        public IDbDataParameter GetDBParameter(string Name, object Value, object Type)
        {
            return _dataProvider.GetDBParameter(Name, Value, Type);
        }
    }
}
