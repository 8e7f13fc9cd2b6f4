/*
 * Integration tests for the database drivers. Each test gets a Driver from DriverFactory using a
 * location string whose provider key picks the driver class. It builds the same two tables and one
 * view with Run, then passes the driver to AssertSchema, which checks what its SchemaExtractor
 * reports. The MySQL test rebuilds the objects in a fixed database on every run. The SQL Server
 * test creates a throwaway database through master and drops it in a finally block. A third test
 * checks that an unsupported provider is refused.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.Database.Info;
using DotNetCodeGenerator.Database.MSSQL;
using DotNetCodeGenerator.Database.MySQL;
using SmartCode.Model;
using Xunit;

namespace Tests.Studio
{
    public class DriverTests
    {
        // .ci/run makes this database and user on the local MariaDB
        private const string MySqlLocation = "provider=mysql;server=localhost;database=dcg_test;user id=dcg;password=dcg";
        // the SQL Server stand-in on this machine
        private const string MsSqlLocation = "provider=mssql;server=localhost;user id=sa;password=dcg;database=";

        /// <summary>
        /// Opens one connection from the driver and runs each statement on it in order, reading no
        /// results. The connection is disposed even when a statement throws, but statements that
        /// already ran are not undone.
        /// </summary>
        private static void Run(Driver driver, params string[] statements)
        {
            using (IDbConnection connection = driver.CreateConnection())
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    IDbCommand command = connection.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// dcg_customer (identity key, nullable city with a default), dcg_order (foreign key to
        /// it) and the view dcg_order_view, read as the Studio reads them
        /// </summary>
        private static void AssertSchema(Driver driver, bool deleteCascade)
        {
            // TestConnection is checked first so that a connection problem shows up as this
            // assertion failing rather than somewhere inside the extractor calls.
            Assert.True(driver.TestConnection());
            SchemaExtractor extractor = driver.Extractor;
            Assert.Contains("dcg_customer", extractor.GetAllTables());
            Assert.Contains("dcg_order", extractor.GetAllTables());
            // A view must appear only in GetAllViews and never in the table list.
            Assert.DoesNotContain("dcg_order_view", extractor.GetAllTables());
            Assert.Contains("dcg_order_view", extractor.GetAllViews());

            ColumnInfo[] columns = extractor.GetColumns("dcg_customer");
            // Columns come back in declaration order, so indexes 0 to 3 below are id, name, city
            // and price.
            Assert.Equal(new[] { "id", "name", "city", "price" }, Array.ConvertAll(columns, c => c.Name));
            ColumnInfo id = columns[0];
            Assert.Equal("int", id.OriginalSQLType);
            Assert.Equal("int", id.NetDataType);
            Assert.Equal(SqlType.Integer, id.SqlType);
            Assert.True(id.AutoIncrement);
            Assert.False(id.AllowNull);
            // The int key reports a nonzero precision and a size of 0; the varchar city below is
            // the reverse, with size 30 and precision 0.
            Assert.NotEqual(0, id.Precision);
            Assert.Equal(0, id.Size);
            ColumnInfo city = extractor.GetColumnInfo("dcg_customer", "city");
            Assert.Equal("varchar", city.OriginalSQLType);
            Assert.Equal("string", city.NetDataType);
            Assert.Equal(30, city.Size);
            Assert.Equal(0, city.Precision);
            Assert.True(city.AllowNull);
            Assert.False(city.AutoIncrement);
            // Contains rather than Equal, because the stored default text may come back with
            // quotes or parentheses around Paris.
            Assert.Contains("Paris", city.DefaultValue);
            Assert.False(columns[1].AllowNull);
            Assert.Equal("decimal", columns[3].NetDataType);
            // price was declared DECIMAL(10,2), which gives precision 10 and scale 2.
            Assert.Equal(10, columns[3].Precision);
            Assert.Equal(2, columns[3].Scale);

            KeyInfo[] keys = extractor.GetKeys("dcg_customer");
            // Only the primary key column is a key; dcg_customer refers to no other table, so its
            // constraint list is empty.
            Assert.Single(keys);
            Assert.Equal("id", keys[0].ColumnName);
            Assert.Empty(extractor.GetConstraints("dcg_customer"));

            ConstraintInfo fk = Assert.Single(extractor.GetConstraints("dcg_order"));
            // The SQL Server script names the constraint FK_order_customer, while the MySQL script
            // names it order_customer. The MySQL driver is therefore expected to report the name
            // with the FK_ prefix as well.
            Assert.StartsWith("FK_", fk.Name);
            Assert.Equal("dcg_customer", fk.PrimaryKeyTable);
            Assert.Equal(new[] { "id" }, fk.PrimaryKeyTableColumns);
            Assert.Equal(new[] { "customer_id" }, fk.Columns);
            // deleteCascade is true for MySQL, whose script declares ON DELETE CASCADE, and false
            // for SQL Server, whose script does not. Neither script declares an update rule.
            Assert.Equal(deleteCascade, fk.OnDeleteCascade);
            Assert.False(fk.OnUpdateCascade);
        }

        [Fact]
        public void MySqlDriverReadsTheSchemaFromInformationSchema()
        {
            Driver driver = DriverFactory.GetDriver(MySqlLocation);
            Assert.IsType<MySQLDriver>(driver);
            // The drops run in this order because the view depends on both tables and dcg_order's
            // foreign key depends on dcg_customer. IF EXISTS lets the very first run start from an
            // empty database.
            Run(driver,
                "DROP VIEW IF EXISTS dcg_order_view",
                "DROP TABLE IF EXISTS dcg_order",
                "DROP TABLE IF EXISTS dcg_customer",
                "CREATE TABLE dcg_customer (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(50) NOT NULL, city VARCHAR(30) NULL DEFAULT 'Paris', price DECIMAL(10,2))",
                "CREATE TABLE dcg_order (order_id INT AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, " +
                    "CONSTRAINT order_customer FOREIGN KEY (customer_id) REFERENCES dcg_customer (id) ON DELETE CASCADE)",
                "CREATE VIEW dcg_order_view AS SELECT o.order_id, c.name FROM dcg_order o JOIN dcg_customer c ON c.id = o.customer_id");
            AssertSchema(driver, true);
        }

        [Fact]
        public void MsSqlDriverReadsTheSchemaThroughCatalogProcedures()
        {
            // A new name on every run, for example dcg_ followed by the first 8 hex digits of a
            // GUID formatted with N (no hyphens), so runs do not collide.
            string database = "dcg_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Driver master = DriverFactory.GetDriver(MsSqlLocation + "master");
            Run(master, "CREATE DATABASE " + database);
            try
            {
                Driver driver = DriverFactory.GetDriver(MsSqlLocation + database);
                Assert.IsType<MSSQLDriver>(driver);
                // The driver must hand out SqlClient connections, because the ClearAllPools call
                // below only affects those.
                Assert.IsType<SqlConnection>(driver.CreateConnection());
                Run(driver,
                    "CREATE TABLE dcg_customer (id int IDENTITY(1,1) PRIMARY KEY, name varchar(50) NOT NULL, city varchar(30) NULL DEFAULT 'Paris', price decimal(10,2))",
                    "CREATE TABLE dcg_order (order_id int IDENTITY(1,1) PRIMARY KEY, customer_id int NOT NULL CONSTRAINT FK_order_customer REFERENCES dcg_customer (id))",
                    "CREATE VIEW dcg_order_view AS SELECT o.order_id, c.name FROM dcg_order o JOIN dcg_customer c ON c.id = o.customer_id");
                AssertSchema(driver, false);
            }
            finally
            {
                // Pooled connections still open on the test database would make DROP DATABASE
                // fail, so the pools are emptied first.
                SqlConnection.ClearAllPools();
                Run(master, "DROP DATABASE " + database);
            }
        }

        [Fact]
        public void UnknownProviderIsRefused()
        {
            // Assert.Throws demands exactly the Exception type, not a subclass of it, and the
            // message is compared exactly.
            Exception e = Assert.Throws<Exception>(() => DriverFactory.GetDriver("provider=sqlite;data source=x.db"));
            Assert.Equal("Invalid Provider Type", e.Message);
        }
    }
}
