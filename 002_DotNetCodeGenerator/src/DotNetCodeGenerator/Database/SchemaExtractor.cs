/*
 * Defines the schema reading that each database driver provides, plus the shared steps that turn
 * query results into model objects. A subclass runs its dictionary queries through Fill, which
 * opens a fresh connection from the driver for each call and returns every row in a DataTable.
 * Names, Keys and Constraints turn those rows into arrays. Column and MapType build each
 * ColumnInfo, and a subclass may then correct the type with Set. GetColumnInfo sits on the
 * subclass's GetColumns, so each call costs one full column query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNetCodeGenerator.Database.Info;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database
{
    /// <summary>
    /// Reads tables, views, columns, primary keys and foreign keys of the driver's database.
    /// </summary>
    [Serializable]
    public abstract class SchemaExtractor
    {
        /// <summary>
        /// This is the driver that supplies connections, and subclasses may cast it to their own
        /// driver type.
        /// </summary>
        protected Driver _driver;

        protected SchemaExtractor(Driver driver)
        {
            _driver = driver;
        }

        public abstract string[] GetAllTables();
        public abstract string[] GetAllViews();
        public abstract ColumnInfo[] GetColumns(string tableName);
        public abstract KeyInfo[] GetKeys(string tableName);

        /// <summary>
        /// foreign keys of the table, each named with the "FK_" prefix the Studio looks for
        /// </summary>
        public abstract ConstraintInfo[] GetConstraints(string tableName);

        /// <summary>
        /// the named column, or an empty ColumnInfo when the table has no such column
        /// </summary>
        public ColumnInfo GetColumnInfo(string tableName, string columnName)
        {
            // The whole column query runs, names are compared exactly and case-sensitively, and
            // the first match wins.
            foreach (ColumnInfo column in GetColumns(tableName))
            {
                if (column.Name == columnName)
                    return column;
            }
            // A default ColumnInfo is returned rather than null, so callers look at its fields to
            // tell that nothing matched.
            return new ColumnInfo();
        }

        /// <summary>
        /// runs a query or procedure; parameters are given as name, value pairs
        /// </summary>
        protected DataTable Fill(string commandText, CommandType commandType, params object[] parameters)
        {
            // Each call gets a new connection that the using block disposes, so no connection
            // outlives one query.
            using (IDbConnection connection = _driver.CreateConnection())
            {
                IDbCommand command = connection.CreateCommand();
                command.CommandText = commandText;
                command.CommandType = commandType;
                // Parameters are read two at a time. Fill(sql, CommandType.Text, "owner", "HR",
                // "tbl", "EMP") adds owner=HR and tbl=EMP. An odd count leaves the last name
                // without a value and throws IndexOutOfRangeException.
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = (string)parameters[i];
                    parameter.Value = parameters[i + 1];
                    command.Parameters.Add(parameter);
                }
                // The connection is opened inside the using block, so a failure here or in the
                // query still disposes it.
                connection.Open();
                DataTable table = new DataTable();
                using (IDataReader reader = command.ExecuteReader())
                {
                    // Load reads every row before the reader and the connection close, so the
                    // returned table can be used after both are gone.
                    table.Load(reader);
                }
                return table;
            }
        }

        /// <summary>
        /// Returns one string per row from the named column, in row order. A null cell becomes an
        /// empty string.
        /// </summary>
        protected static string[] Names(DataTable table, string column)
        {
            string[] names = new string[table.Rows.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = table.Rows[i][column].ToString();
            return names;
        }

        /// <summary>
        /// Returns one KeyInfo per row, so a key over several columns gives several entries for the
        /// same table. An empty table gives an empty array.
        /// </summary>
        protected static KeyInfo[] Keys(string tableName, DataTable table, string column)
        {
            KeyInfo[] keys = new KeyInfo[table.Rows.Count];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].TableName = tableName;
                keys[i].ColumnName = table.Rows[i][column].ToString();
            }
            return keys;
        }

        /// <summary>
        /// one ConstraintInfo per foreign key from rows ordered by key name and column position;
        /// a rule is cascading when it reads "CASCADE" or, as sp_fkeys gives it, 0
        /// </summary>
        protected static ConstraintInfo[] Constraints(DataTable table, string name, string pkTable, string pkColumn, string column, string updateRule, string deleteRule)
        {
            List<ConstraintInfo> constraints = new List<ConstraintInfo>();
            List<string> pkColumns = new List<string>();
            List<string> columns = new List<string>();
            ConstraintInfo current = new ConstraintInfo();
            // This stays null until the first row, so an empty table adds nothing and an empty
            // array is returned.
            string currentName = null;
            // Rows are grouped by runs of equal names, so all rows of one key must be adjacent.
            // Rows (A, P, ID1, C1), (A, P, ID2, C2), (FK_B, Q, ID, C) give FK_A with C1, C2
            // against ID1, ID2, then FK_B with C against ID. The table and both rules come from
            // each key's first row.
            foreach (DataRow row in table.Rows)
            {
                string rowName = row[name].ToString();
                if (rowName != currentName)
                {
                    if (currentName != null)
                        constraints.Add(Close(current, pkColumns, columns));
                    currentName = rowName;
                    current = new ConstraintInfo();
                    // A name already starting with FK_ is kept, and any other gets the prefix, so
                    // ORDERS_CUST becomes FK_ORDERS_CUST.
                    current.Name = rowName.StartsWith("FK_") ? rowName : "FK_" + rowName;
                    current.PrimaryKeyTable = row[pkTable].ToString();
                    current.OnUpdateCascade = IsCascade(row[updateRule]);
                    current.OnDeleteCascade = IsCascade(row[deleteRule]);
                }
                pkColumns.Add(row[pkColumn].ToString());
                columns.Add(row[column].ToString());
            }
            // The last key is closed here, because no later change of name would close it.
            if (currentName != null)
                constraints.Add(Close(current, pkColumns, columns));
            return constraints.ToArray();
        }

        /// <summary>
        /// Copies the gathered columns into the constraint and then clears the lists, so the same
        /// two lists can collect the next key's columns.
        /// </summary>
        private static ConstraintInfo Close(ConstraintInfo constraint, List<string> pkColumns, List<string> columns)
        {
            constraint.PrimaryKeyTableColumns = pkColumns.ToArray();
            constraint.Columns = columns.ToArray();
            pkColumns.Clear();
            columns.Clear();
            return constraint;
        }

        private static bool IsCascade(object rule)
        {
            // A null rule reads as empty and so is not cascading. CASCADE matches in any letter
            // case.
            string text = rule.ToString();
            return text == "0" || text.ToUpper() == "CASCADE";
        }

        /// <summary>
        /// a column with its type family and .NET type found from the database's type name;
        /// size is kept for text and binary types, precision and scale for numbers
        /// </summary>
        protected static ColumnInfo Column(string name, string type, long size, long precision, long scale, bool allowNull, bool autoIncrement, string defaultValue)
        {
            ColumnInfo column = new ColumnInfo();
            column.Name = name;
            column.OriginalSQLType = type;
            column.AllowNull = allowNull;
            column.AutoIncrement = autoIncrement;
            column.DefaultValue = defaultValue;
            // MapType runs first because the mapped family decides whether size or precision is
            // kept. Boolean, DateTime, Guid and Unknown columns keep neither.
            MapType(ref column);
            switch (column.SqlType)
            {
                case SqlType.String:
                case SqlType.Binary:
                    // Sizes above int.MaxValue are capped, so 4294967295 becomes 2147483647.
                    column.Size = (int)Math.Min(size, int.MaxValue);
                    break;
                case SqlType.Integer:
                case SqlType.Decimal:
                case SqlType.Float:
                    // Precision and scale are narrowed to int without a cap.
                    column.Precision = (int)precision;
                    column.Scale = (int)scale;
                    break;
            }
            return column;
        }

        /// <summary>
        /// sets SqlType and NetDataType from OriginalSQLType, for the type names of SQL Server,
        /// MySQL, Oracle and Access; a driver whose names mean something else sets them itself
        /// </summary>
        protected static void MapType(ref ColumnInfo column)
        {
            // The whole lowercased name must match, so "VARCHAR2" matches but a name carrying a
            // size, such as "timestamp(6)", falls to Unknown. Each name is read one way for every
            // database, so "long" is always int here.
            switch (column.OriginalSQLType.ToLower())
            {
                case "bit":
                case "boolean":
                    Set(ref column, SqlType.Boolean, "bool");
                    break;
                case "tinyint":
                case "byte":
                    Set(ref column, SqlType.Integer, "byte");
                    break;
                case "smallint":
                case "short":
                case "year":
                    Set(ref column, SqlType.Integer, "short");
                    break;
                case "int":
                case "integer":
                case "mediumint":
                case "long":
                case "counter":
                    Set(ref column, SqlType.Integer, "int");
                    break;
                case "bigint":
                    Set(ref column, SqlType.Integer, "long");
                    break;
                case "decimal":
                case "numeric":
                case "number":
                case "money":
                case "smallmoney":
                case "currency":
                    Set(ref column, SqlType.Decimal, "decimal");
                    break;
                case "real":
                case "single":
                case "binary_float":
                    Set(ref column, SqlType.Float, "float");
                    break;
                case "float":
                case "double":
                case "binary_double":
                    Set(ref column, SqlType.Float, "double");
                    break;
                case "char":
                case "nchar":
                case "varchar":
                case "nvarchar":
                case "varchar2":
                case "nvarchar2":
                case "text":
                case "ntext":
                case "tinytext":
                case "mediumtext":
                case "longtext":
                case "memo":
                case "clob":
                case "nclob":
                case "enum":
                case "set":
                case "json":
                case "xml":
                case "sysname":
                    Set(ref column, SqlType.String, "string");
                    break;
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "timestamp":
                    Set(ref column, SqlType.DateTime, "DateTime");
                    break;
                case "binary":
                case "varbinary":
                case "image":
                case "tinyblob":
                case "blob":
                case "mediumblob":
                case "longblob":
                case "longbinary":
                case "raw":
                    Set(ref column, SqlType.Binary, "byte[]");
                    break;
                case "uniqueidentifier":
                case "guid":
                    Set(ref column, SqlType.Guid, "Guid");
                    break;
                default:
                    Set(ref column, SqlType.Unknown, "object");
                    break;
            }
        }

        /// <summary>
        /// Only the two type fields change, and size, precision and scale stay as they were.
        /// </summary>
        protected static void Set(ref ColumnInfo column, SqlType sqlType, string netDataType)
        {
            column.SqlType = sqlType;
            column.NetDataType = netDataType;
        }

        protected static long ToLong(object value)
        {
            // DBNull gives 0. Going through decimal accepts any numeric type and caps values above
            // long.MaxValue, and the cast drops any fraction, so 10.7 becomes 10.
            return value == DBNull.Value ? 0 : (long)Math.Min(Convert.ToDecimal(value), long.MaxValue);
        }

        protected static string ToText(object value)
        {
            // A database null becomes null rather than an empty string, so a missing default stays
            // distinct from an empty one.
            return value == DBNull.Value ? null : value.ToString();
        }
    }
}
