using System;
using System.Data;
using System.Data.OleDb;
using DotNetCodeGenerator.Database.Info;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database.Access
{
    /// <summary>
    /// An Access file (provider msaccess), read through the OLE DB schema rowsets.
    /// </summary>
    [Serializable]
    public class AccessDriver : Driver
    {
        public AccessDriver(DatabaseSchema databaseSchema)
            : base(databaseSchema)
        {
            _extractor = new AccessExtractor(this);
        }

        public override IDbConnection CreateConnection()
        {
            return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + DatabaseSchema.ConnectionInfo.ConnectionString);
        }
    }

    [Serializable]
    public class AccessExtractor : SchemaExtractor
    {
        public AccessExtractor(Driver driver)
            : base(driver)
        {
        }

        /// <summary>
        /// the schema rowset, with the given restrictions, in the given order
        /// </summary>
        private DataTable GetSchema(Guid schema, object[] restrictions, string sort)
        {
            using (OleDbConnection connection = (OleDbConnection)_driver.CreateConnection())
            {
                connection.Open();
                DataTable table = connection.GetOleDbSchemaTable(schema, restrictions);
                table.DefaultView.Sort = sort;
                return table.DefaultView.ToTable();
            }
        }

        public override string[] GetAllTables()
        {
            return Names(GetSchema(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }, "TABLE_NAME"), "TABLE_NAME");
        }

        public override string[] GetAllViews()
        {
            return Names(GetSchema(OleDbSchemaGuid.Tables, new object[] { null, null, null, "VIEW" }, "TABLE_NAME"), "TABLE_NAME");
        }

        public override ColumnInfo[] GetColumns(string tableName)
        {
            DataTable table = GetSchema(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null }, "ORDINAL_POSITION");
            ColumnInfo[] columns = new ColumnInfo[table.Rows.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                DataRow row = table.Rows[i];
                long size = ToLong(row["CHARACTER_MAXIMUM_LENGTH"]);
                // an AutoNumber is a long integer that cannot be written (no DBCOLUMNFLAGS_WRITE, 0x4)
                bool counter = (Convert.ToInt64(row["COLUMN_FLAGS"]) & 0x4) == 0;
                string type = TypeName((OleDbType)Convert.ToInt32(row["DATA_TYPE"]), size, counter);
                columns[i] = Column(row["COLUMN_NAME"].ToString(), type, size, ToLong(row["NUMERIC_PRECISION"]), ToLong(row["NUMERIC_SCALE"]),
                    Convert.ToBoolean(row["IS_NULLABLE"]), type == "counter", ToText(row["COLUMN_DEFAULT"]));
            }
            return columns;
        }

        public override KeyInfo[] GetKeys(string tableName)
        {
            return Keys(tableName, GetSchema(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName }, "ORDINAL"), "COLUMN_NAME");
        }

        public override ConstraintInfo[] GetConstraints(string tableName)
        {
            DataTable table = GetSchema(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null, null, null, tableName }, "FK_NAME, ORDINAL");
            return Constraints(table, "FK_NAME", "PK_TABLE_NAME", "PK_COLUMN_NAME", "FK_COLUMN_NAME", "UPDATE_RULE", "DELETE_RULE");
        }

        /// <summary>
        /// Access's own name for an OLE DB type
        /// </summary>
        private static string TypeName(OleDbType type, long size, bool counter)
        {
            switch (type)
            {
                case OleDbType.Boolean: return "bit";
                case OleDbType.UnsignedTinyInt: return "byte";
                case OleDbType.SmallInt: return "short";
                case OleDbType.Integer: return counter ? "counter" : "long";
                case OleDbType.Single: return "single";
                case OleDbType.Double: return "double";
                case OleDbType.Currency: return "currency";
                case OleDbType.Numeric:
                case OleDbType.Decimal: return "decimal";
                case OleDbType.Date: return "datetime";
                case OleDbType.WChar: return size == 0 ? "memo" : "text";
                case OleDbType.Binary: return size == 0 ? "longbinary" : "binary";
                case OleDbType.Guid: return "guid";
                default: return type.ToString();
            }
        }
    }
}
