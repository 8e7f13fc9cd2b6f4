using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DotNetCodeGenerator.Database.Info;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database.MSSQL
{
    /// <summary>
    /// SQL Server (providers mssql and mssql2005), read through its catalog procedures.
    /// </summary>
    [Serializable]
    public class MSSQLDriver : Driver
    {
        public MSSQLDriver(DatabaseSchema databaseSchema)
            : base(databaseSchema)
        {
            _extractor = new MSSQLExtractor(this);
        }

        public override IDbConnection CreateConnection()
        {
            return new SqlConnection(DatabaseSchema.ConnectionInfo.ConnectionString);
        }
    }

    [Serializable]
    public class MSSQLExtractor : SchemaExtractor
    {
        public MSSQLExtractor(Driver driver)
            : base(driver)
        {
        }

        public override string[] GetAllTables()
        {
            return GetObjects("'TABLE'");
        }

        public override string[] GetAllViews()
        {
            return GetObjects("'VIEW'");
        }

        /// <summary>
        /// names that sp_tables lists for the type, less the server's own catalog views
        /// </summary>
        private string[] GetObjects(string tableType)
        {
            List<string> names = new List<string>();
            foreach (DataRow row in Fill("sp_tables", CommandType.StoredProcedure, "@table_type", tableType).Rows)
            {
                string owner = row["TABLE_OWNER"].ToString();
                if (owner != "sys" && owner != "INFORMATION_SCHEMA")
                    names.Add(row["TABLE_NAME"].ToString());
            }
            return names.ToArray();
        }

        public override ColumnInfo[] GetColumns(string tableName)
        {
            List<ColumnInfo> columns = new List<ColumnInfo>();
            foreach (DataRow row in Fill("sp_columns", CommandType.StoredProcedure, "@table_name", tableName).Rows)
            {
                // sp_columns takes the name as a pattern, where "_" matches any character
                if (row["TABLE_NAME"].ToString() != tableName)
                    continue;
                // an identity column's type reads "int identity"
                string type = row["TYPE_NAME"].ToString();
                bool identity = type.EndsWith(" identity");
                if (identity)
                    type = type.Substring(0, type.Length - " identity".Length);
                ColumnInfo column = Column(row["COLUMN_NAME"].ToString(), type, ToLong(row["PRECISION"]), ToLong(row["PRECISION"]),
                    ToLong(row["SCALE"]), ToLong(row["NULLABLE"]) == 1, identity, ToText(row["COLUMN_DEF"]));
                if (type == "timestamp" || type == "rowversion")
                    Set(ref column, SqlType.Binary, "byte[]");
                columns.Add(column);
            }
            return columns.ToArray();
        }

        public override KeyInfo[] GetKeys(string tableName)
        {
            return Keys(tableName, Fill("sp_pkeys", CommandType.StoredProcedure, "@table_name", tableName), "COLUMN_NAME");
        }

        public override ConstraintInfo[] GetConstraints(string tableName)
        {
            DataTable table = Fill("sp_fkeys", CommandType.StoredProcedure, "@fktable_name", tableName);
            return Constraints(table, "FK_NAME", "PKTABLE_NAME", "PKCOLUMN_NAME", "FKCOLUMN_NAME", "UPDATE_RULE", "DELETE_RULE");
        }
    }
}
