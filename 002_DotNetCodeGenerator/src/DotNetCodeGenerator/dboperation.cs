/*
 * Wraps one SqlCommand and its SqlConnection, so callers set the command's text and parameters and
 * then run it through one of three execution methods. Each execution method opens the connection
 * only if it is closed, runs the command, and closes the connection in a finally block, so the
 * connection ends up closed after every call, even on failure. Errors are rethrown as a plain
 * Exception whose message is the original message followed by a method tag, so the original
 * exception type is lost.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DotNetCodeGenerator
{
    public class dboperation
    {
        /// <summary>
        /// Public and bound to the connection in the constructor; callers fill CommandText and
        /// Parameters here before executing.
        /// </summary>
        public SqlCommand objcmd;    
        SqlConnection connection;        
        SqlDataAdapter objda;
        DataSet  dataset;
        public static string Connstr = "workstation id=" + Environment.MachineName + ";packet size=4096;user id=sa;data source=" + Environment.MachineName + ";persist security info=False;initial catalog=master";

        public dboperation(string cstr)
        {
            try
            {                
                this.objcmd = new SqlCommand();
                this.connection = new SqlConnection(cstr);
                this.objcmd.Connection = this.connection;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "dboperation.Constructor()");
            }
        }        
        public SqlConnection getConnection()
        {
            return this.connection;
        }
        /// <summary>
        /// Leaves the connection open, but the next execute call closes it again in its finally
        /// block.
        /// </summary>
        public void openConnection()
        {
            try
            {
                this.connection.Open();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " dboperation.OpenConnection()");
            }            
        }
        public void executeQuery()
        {
            try
            {             
                // Checking the state avoids calling Open on a connection already opened through
                // openConnection.
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                this.objcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "dboperation.executequery()");
            }
            finally
            {
                this.connection.Close();
            }
        }
        public Object executeScaler()
        {
            try
            {              
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                return this.objcmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "dboperation.executequery()");
            }
            finally
            {
                connection.Close();
            }
        }
        public DataSet filldata()
        {
            try
            {
                // A new adapter and DataSet on each call mean the returned DataSet holds only this
                // query's results.
                objda = new SqlDataAdapter();
                dataset = new DataSet();
                objda.SelectCommand = objcmd;
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                objda.Fill(dataset);
                return dataset;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "dboperation.filldata()");
            }
            finally
            {
                this.connection.Close();     
            }
        }
    }
}
