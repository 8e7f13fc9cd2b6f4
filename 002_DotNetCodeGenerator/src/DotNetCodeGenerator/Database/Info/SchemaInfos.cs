/*
 * Plain serializable value types carrying schema facts: a column's types, size, precision and
 * nullability, a constraint's referenced table, columns and cascade flags, and a table-column pair
 * for a key. Being structs, they are copied on assignment, and their string fields start as null.
 */
using System;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database.Info
{
	#region ColumnInfo

	[Serializable]
	public struct ColumnInfo
	{
		public SqlType SqlType;
		public int Size;
		public int Precision;
		public int Scale;
		public bool AllowNull;
		public string Name;
		public bool AutoIncrement;
		public string NetDataType;			// Data type in .NET language
		public string OriginalSQLType;		// Original data type as it is in the database
        public string DefaultValue;

	}

	#endregion
	#region ConstraintInfo

	[Serializable]
	public  struct ConstraintInfo
	{
		public string Name;
		public string PrimaryKeyTable;
		public string[] PrimaryKeyTableColumns;
		public string[] Columns;
		public bool OnDeleteCascade;
		public bool OnUpdateCascade;

	}

	#endregion

	[Serializable]
	public struct KeyInfo
	{
		public string TableName;
		public string ColumnName;
	}


}
