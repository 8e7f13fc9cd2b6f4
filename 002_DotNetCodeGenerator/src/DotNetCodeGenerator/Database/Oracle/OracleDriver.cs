/*
 * Reads an Oracle schema's tables, views, columns, primary keys and foreign keys through the ALL_*
 * data dictionary views. OracleDriver turns the stored connection string into one that
 * OracleConnection is given, and it works out the schema owner. OracleExtractor is created by the
 * driver and bound to it. It asks the driver for that owner on every query and passes it as
 * :owner, so every list comes from one schema. Column rows go through the shared type mapping and
 * are then corrected for Oracle's own type names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using DotNetCodeGenerator.Database.Info;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database.Oracle
{
    /// <summary>
    /// Oracle (provider oracle), read through the data dictionary views. The location's server is
    /// the data source; its database, or else its user, is the schema owner that is read.
    /// </summary>
    [Serializable]
    public class OracleDriver : Driver
    {
        public OracleDriver(DatabaseSchema databaseSchema)
            : base(databaseSchema)
        {
            _extractor = new OracleExtractor(this);
        }

        public override IDbConnection CreateConnection()
        {
            // The string is parsed as generic key/value pairs, so "server=ORCL;database=HR;user
            // id=app" becomes "data source=ORCL;user id=app".
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = DatabaseSchema.ConnectionInfo.ConnectionString;
            object server;
            if (builder.TryGetValue("server", out server))
            {
                builder.Remove("server");
                builder["data source"] = server;
            }
            // The database value is not passed to the connection, because Owner reads it as the
            // schema to query.
            builder.Remove("database");
            return new OracleConnection(builder.ConnectionString);
        }

        internal string Owner
        {
            get
            {
                // The database setting wins, and the user id is the fallback, since an Oracle user
                // owns the schema of the same name.
                string owner = DatabaseSchema.ConnectionInfo.Database;
                if (string.IsNullOrEmpty(owner))
                {
                    DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                    builder.ConnectionString = DatabaseSchema.ConnectionInfo.ConnectionString;
                    object user;
                    // With neither value set the owner is empty, and the dictionary queries then
                    // match no rows.
                    owner = builder.TryGetValue("user id", out user) ? user.ToString() : "";
                }
                // The name is uppercased because the dictionary views store unquoted names in
                // uppercase, so "hr" is looked up as "HR".
                return owner.ToUpper();
            }
        }
    }

    [Serializable]
    public class OracleExtractor : SchemaExtractor
    {
        public OracleExtractor(Driver driver)
            : base(driver)
        {
        }

        private string Owner
        {
            // This throws InvalidCastException if the extractor was built for a driver that is not
            // an OracleDriver.
            get { return ((OracleDriver)_driver).Owner; }
        }

        public override string[] GetAllTables()
        {
            return Names(Fill("SELECT TABLE_NAME FROM ALL_TABLES WHERE OWNER = :owner ORDER BY TABLE_NAME", CommandType.Text, "owner", Owner), "TABLE_NAME");
        }

        public override string[] GetAllViews()
        {
            return Names(Fill("SELECT VIEW_NAME FROM ALL_VIEWS WHERE OWNER = :owner ORDER BY VIEW_NAME", CommandType.Text, "owner", Owner), "VIEW_NAME");
        }

        public override ColumnInfo[] GetColumns(string tableName)
        {
            DataTable table = Fill("SELECT COLUMN_NAME, DATA_TYPE, CHAR_LENGTH, DATA_LENGTH, DATA_PRECISION, DATA_SCALE, NULLABLE, DATA_DEFAULT " +
                "FROM ALL_TAB_COLUMNS WHERE OWNER = :owner AND TABLE_NAME = :tbl ORDER BY COLUMN_ID",
                CommandType.Text, "owner", Owner, "tbl", tableName);
            ColumnInfo[] columns = new ColumnInfo[table.Rows.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                DataRow row = table.Rows[i];
                string type = row["DATA_TYPE"].ToString();
                long precision = ToLong(row["DATA_PRECISION"]);
                long scale = ToLong(row["DATA_SCALE"]);
                // CHAR_LENGTH gives a character column's length in characters. Where it is 0 or
                // null (ToLong turns null into 0), DATA_LENGTH is used instead.
                long size = ToLong(row["CHAR_LENGTH"]) != 0 ? ToLong(row["CHAR_LENGTH"]) : ToLong(row["DATA_LENGTH"]);
                // NUMBER without a precision holds up to 38 digits
                if (type == "NUMBER" && precision == 0)
                    precision = 38;
                columns[i] = Column(row["COLUMN_NAME"].ToString(), type, size, precision, scale,
                    row["NULLABLE"].ToString() == "Y", false, ToText(row["DATA_DEFAULT"]));

                // This runs after Column, so these Oracle cases replace the shared mapping.
                // NUMBER(9,0) becomes int and NUMBER(18,0) becomes long. NUMBER(19,0), or a NUMBER
                // with no precision (38 from above), stays decimal. LONG, which MapType reads as
                // an integer, becomes string. Names such as "TIMESTAMP(6)" match no MapType case,
                // so they are set to DateTime here.
                if (type == "NUMBER" && scale == 0 && precision <= 9)
                    Set(ref columns[i], SqlType.Integer, "int");
                else if (type == "NUMBER" && scale == 0 && precision <= 18)
                    Set(ref columns[i], SqlType.Integer, "long");
                else if (type == "LONG")
                    Set(ref columns[i], SqlType.String, "string");
                else if (type.StartsWith("TIMESTAMP"))
                    Set(ref columns[i], SqlType.DateTime, "DateTime");
            }
            return columns;
        }

        public override KeyInfo[] GetKeys(string tableName)
        {
            // Primary key constraints have type 'P'. Each key column comes back as one row, in key
            // order by POSITION.
            DataTable table = Fill("SELECT cc.COLUMN_NAME FROM ALL_CONSTRAINTS c, ALL_CONS_COLUMNS cc " +
                "WHERE c.OWNER = :owner AND c.TABLE_NAME = :tbl AND c.CONSTRAINT_TYPE = 'P' " +
                "AND cc.OWNER = c.OWNER AND cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME ORDER BY cc.POSITION",
                CommandType.Text, "owner", Owner, "tbl", tableName);
            return Keys(tableName, table, "COLUMN_NAME");
        }

        public override ConstraintInfo[] GetConstraints(string tableName)
        {
            // Oracle has no update rule: a referenced key is never changed in cascade
            DataTable table = Fill("SELECT c.CONSTRAINT_NAME, p.TABLE_NAME AS PK_TABLE, pc.COLUMN_NAME AS PK_COLUMN, cc.COLUMN_NAME, " +
                "'NO ACTION' AS UPDATE_RULE, c.DELETE_RULE FROM ALL_CONSTRAINTS c, ALL_CONS_COLUMNS cc, ALL_CONSTRAINTS p, ALL_CONS_COLUMNS pc " +
                "WHERE c.OWNER = :owner AND c.TABLE_NAME = :tbl AND c.CONSTRAINT_TYPE = 'R' " +
                "AND cc.OWNER = c.OWNER AND cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME " +
                "AND p.OWNER = c.R_OWNER AND p.CONSTRAINT_NAME = c.R_CONSTRAINT_NAME " +
                "AND pc.OWNER = p.OWNER AND pc.CONSTRAINT_NAME = p.CONSTRAINT_NAME AND pc.POSITION = cc.POSITION " +
                "ORDER BY c.CONSTRAINT_NAME, cc.POSITION",
                CommandType.Text, "owner", Owner, "tbl", tableName);
            // Foreign keys have type 'R'. Each one is joined through R_OWNER and R_CONSTRAINT_NAME
            // to the key it references, and referenced columns are paired with local ones by equal
            // POSITION. Ordering by name and then position keeps each key's rows adjacent, which
            // Constraints needs in order to group them.
            return Constraints(table, "CONSTRAINT_NAME", "PK_TABLE", "PK_COLUMN", "COLUMN_NAME", "UPDATE_RULE", "DELETE_RULE");
        }
    }
}
