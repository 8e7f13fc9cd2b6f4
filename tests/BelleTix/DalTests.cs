using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using BelleTix;
using Xunit;

namespace Tests.BelleTixDal
{
    /// <summary>
    /// DAL and Database against the SQL Server stand-in (stubs/SqlServer), which must be running.
    /// Each test makes its own table in master.
    /// </summary>
    public class DalTests
    {
        static readonly string ConnStr = "workstation id=" + Environment.MachineName + ";packet size=4096;user id=sa;data source=" + Environment.MachineName + ";persist security info=False;initial catalog=master";

        static string NewTable(DAL dal)
        {
            // The table name is a letter followed by 12 hex characters of a new GUID (for example
            // T3f2a9c01b7de), so it is a valid identifier and differs between runs.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            dal.ExecuteNonQuery("CREATE TABLE [dbo].[" + name + "] ([ID] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY, [Name] [nvarchar] (50) NULL, [Qty] [int] NULL)");
            return name;
        }

        [Fact]
        public void TextSqlRunsWithQuestionMarkValues()
        {
            DAL dal = new DAL(DataBaseType.SQLServer, ConnStr);
            string t = NewTable(dal);
            Assert.Equal(1, dal.ExecuteNonQuery("INSERT INTO " + t + " (Name, Qty) VALUES (?, ?)", "pen", 3));
            dal.ExecuteNonQuery("INSERT INTO " + t + " (Name, Qty) VALUES (?, ?)", "ink", 7);
            Assert.Equal("ink", dal.ExecuteQueryValue("SELECT Name FROM " + t + " WHERE Qty > ?", 5));
            // Both rows match: pen because 3 < 5 and ink by its name. ORDER BY Qty puts pen first.
            DataTable rows = dal.ExecuteQueryDataSet("SELECT Name, Qty FROM " + t + " WHERE Qty < ? OR Name = ? ORDER BY Qty", 5, "ink").Tables[0];
            Assert.Equal(2, rows.Rows.Count);
            // Qty comes back as a boxed int 3, so the column keeps its int type through the round
            // trip.
            Assert.Equal(new object[] { "pen", 3 }, rows.Rows[0].ItemArray);
        }

        [Fact]
        public void TransactionCommitKeepsAndRollbackDropsRows()
        {
            DAL dal = new DAL(DataBaseType.SQLServer, ConnStr);
            string t = NewTable(dal);
            IDbTransaction tx = dal.GetTransaction();
            dal.ExecuteNonQuery(tx, "INSERT INTO " + t + " (Name) VALUES (?)", "kept");
            // Inside the transaction, the COUNT sees the uncommitted row, and the count comes back
            // as int 1.
            Assert.Equal(1, dal.ExecuteQueryValue(tx, "SELECT COUNT(*) FROM " + t + " WHERE Name = ?", "kept"));
            tx.Commit();
            tx = dal.GetTransaction();
            dal.ExecuteNonQuery(tx, "INSERT INTO " + t + " (Name) VALUES (?)", "dropped");
            // The second transaction sees the committed "kept" row and its own "dropped" row, 2 in
            // total. Only the rollback below removes "dropped".
            Assert.Equal(2, dal.ExecuteQueryDataSet(tx, "SELECT Name FROM " + t).Tables[0].Rows.Count);
            tx.Rollback();
            DataTable rows = dal.ExecuteQueryDataSet("SELECT Name FROM " + t).Tables[0];
            Assert.Single(rows.Rows);
            Assert.Equal("kept", rows.Rows[0][0]);
        }

        [Fact]
        public void StoredProceduresRunWithDBParameters()
        {
            DAL dal = new DAL(DataBaseType.SQLServer, ConnStr);
            string t = NewTable(dal);
            dal.ExecuteNonQuery("CREATE PROCEDURE " + t + "_add @Name nvarchar(50), @Qty int, @ID int OUTPUT AS INSERT INTO " + t + " (Name, Qty) VALUES (@Name, @Qty) SET @ID = SCOPE_IDENTITY()");
            dal.ExecuteNonQuery("CREATE PROCEDURE " + t + "_qty @Name nvarchar(50) AS SET NOCOUNT ON SELECT Qty FROM " + t + " WHERE Name = @Name");
            // The name is given without @. DataProviderTests show that the @ is added for SQL
            // Server.
            IDbDataParameter id = dal.GetDBParameter("ID", 0);
            id.Direction = ParameterDirection.Output;
            // The procedure has no SET NOCOUNT, so the INSERT reports its one affected row. The
            // SET of @ID adds nothing to the count.
            Assert.Equal(1, dal.SP_ExecuteNonQuery(t + "_add", dal.GetDBParameter("Name", "cup"), dal.GetDBParameter("@Qty", 4, SqlDbType.Int), id));
            Assert.Equal(1, id.Value);
            // SET NOCOUNT ON in _qty leaves the SELECT as the only result, so the first value is
            // Qty 4.
            Assert.Equal(4, dal.SP_ExecuteQueryValue(t + "_qty", dal.GetDBParameter("Name", "cup", SqlDbType.NVarChar)));
            Assert.Equal(4, dal.SP_ExecuteQueryDataSet(t + "_qty", dal.GetDBParameter("Name", "cup")).Tables[0].Rows[0]["Qty"]);
        }

        [Fact]
        public void BindLookupFillsDropDownListThroughConnStrSetting()
        {
            // This test uses the shared Database.DBObject, not a DAL built from ConnStr.
            string t = NewTable(Database.DBObject);
            Database.DBObject.ExecuteNonQuery("INSERT INTO " + t + " (Name) VALUES (?)", "red");
            DropDownList list = new DropDownList();
            Database.BindLookup(list, t, "ID", "Name");
            Assert.Single(list.Items);
            Assert.Equal("red", list.Items[0].Text);
            // The value "1" is the identity of the first row in the new table, turned into text by
            // the list item.
            Assert.Equal("1", list.Items[0].Value);
        }

        [Fact]
        public void DBObjectOfAnotherThreadRunsWhileThisThreadHoldsATransaction()
        {
            // This thread keeps its transaction open while another thread queries through
            // DBObject. The query must succeed with 1, and the transaction's connection must still
            // be open afterwards.
            IDbTransaction tran = Database.DBObject.GetTransaction();
            Exception error = null;
            object value = null;
            System.Threading.Thread other = new System.Threading.Thread(() =>
            {
                try { value = Database.DBObject.ExecuteQueryValue("SELECT 1"); }
                catch (Exception e) { error = e; }
            });
            other.Start();
            other.Join();
            Assert.Null(error);
            Assert.Equal(1, value);
            Assert.Equal(ConnectionState.Open, tran.Connection.State);
            tran.Rollback();
        }

        [Fact]
        public void ConstructorFailsWhenTheConnectionCannotOpen()
        {
            // Because the database does not exist, the login fails, and the DAL constructor must
            // let that failure out as a SqlException.
            Assert.Throws<SqlException>(() => new DAL(DataBaseType.SQLServer, ConnStr.Replace("catalog=master", "catalog=NoSuchDatabase;ConnectRetryCount=0")));
        }

        [Fact]
        public void SqlErrorReachesTheCallerAsSqlException()
        {
            DAL dal = new DAL(DataBaseType.SQLServer, ConnStr);
            SqlException e = Assert.Throws<SqlException>(() => dal.ExecuteQueryDataSet("SELECT * FROM NoSuchTable WHERE ID = ?", 1));
            // 208 is SQL Server's error number for an invalid object name.
            Assert.Equal(208, e.Number);
        }
    }
}
