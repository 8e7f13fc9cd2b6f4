/*
 * Generates source text for one database table and writes it to disk: a business-object class, a
 * fixed data access layer, user-control and page code-behind, and stored procedures through
 * SPGenerator. Setting TableName or AutoIncColumn reads the schema into the shared _columns,
 * _pKeys and _autoIncKey fields, and the builders read those fields, so a table must be set before
 * any table-dependent Save call. GetBOL stitches the builders' string output into one class
 * template, and SaveBOL and SaveDAL each pick one output: a C# file, a VB conversion or a compiled
 * library.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.Database.Info;
using DotNetCodeGenerator.CodeGeneration.ControlGen;


namespace DotNetCodeGenerator.CodeGeneration
{
    /// <summary>
    /// Keeps one table's schema in fields between calls, so an instance generates code for
    /// whichever table was set last; switching tables means setting TableName again.
    /// </summary>
    internal class CodeGen
    {

        #region Data Members

        /// <summary>
        /// Table name as read from the schema. It becomes the generated class name, the stem of the
        /// stored procedure names and the output file name, and through GetFieldName it also
        /// becomes the local variable name in the generated methods.
        /// </summary>
        private string _tableName = "";
        /// <summary>
        /// Name of the auto-number column; empty means the table has none, and then no generated
        /// insert or save reads back a database-assigned value.
        /// </summary>
        private string _autoIncColumn = "";
        // The options dialog's default, for Generate in the GUI explorer, which shows no dialog.
        private string _dALNameSpace = "BOL";
        /// <summary>
        /// Prefix put before every generated stored procedure name; with prefix "usp_" and table
        /// "Order", the generated insert call targets "usp_Order_insert".
        /// </summary>
        private string _spPrefix = "";

        /// <summary>
        /// Schema source taken from the driver at construction; every column, key and column-info
        /// lookup goes through it.
        /// </summary>
        SchemaExtractor _schema;
        /// <summary>
        /// Kept only to hand to SPGenerator when stored procedures are generated.
        /// </summary>
        Driver _driver;

        /// <summary>
        /// All columns of the current table; their order fixes the order of data members,
        /// properties, DataRow copy statements and stored procedure parameter arrays.
        /// </summary>
        ColumnInfo[] _columns;
        /// <summary>
        /// Primary key columns resolved to full column info. An empty array turns off Update,
        /// Delete, the key-based Save and the key-based CreateInstance overload.
        /// </summary>
        ColumnInfo[] _pKeys;
        /// <summary>
        /// Auto-number column info; its Name is compared with each column's Name, so an empty Name
        /// matches no column.
        /// </summary>
        ColumnInfo _autoIncKey;

        /// <summary>
        /// When true, one _save procedure call replaces the separate _insert and _update calls in
        /// the generated class.
        /// </summary>
        bool _generateSaveNotInsertUpdate;

        #endregion
        #region Properties

        public string TableName
        {
            // Setting the name reloads columns and keys at once, so the database has to be
            // reachable at this point.
            set { _tableName = value; ReadTableStructure(); }
        }

        public string AutoIncColumn
        {
            // Also reloads the structure; whichever of TableName and AutoIncColumn is set last
            // sees both values.
            set { _autoIncColumn = value; ReadTableStructure(); }
        }

        public bool GenerateSaveNotInsertUpdate
        {
            // Read by GenInstanceMethods and passed to SPGenerator, so it should be set before
            // both GetBOL and SaveSP run for the generated calls and procedures to agree.
            set { _generateSaveNotInsertUpdate = value; }
        }

        /// <summary>
        /// Namespace of the generated business class; the user-control code-behind imports it with
        /// a using directive.
        /// </summary>
        public string DALNameSpace
        {
            get { return _dALNameSpace; }
            set { _dALNameSpace = value; }
        }

        /// <summary>
        /// Read by SaveSP as well as by the method builders, so the stored procedures and the
        /// generated calls share one prefix.
        /// </summary>
        public string SPPrefix
        {
            get { return _spPrefix; }
            set { _spPrefix = value; }
        }


        #endregion

        #region Constructor
        /// <summary>
        /// The driver must already hold an Extractor; nothing is read from the database until a
        /// table is set.
        /// </summary>
        public CodeGen(Driver DBDriver)
        {
            _driver = DBDriver;
            _schema = DBDriver.Extractor;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Fills the three schema fields for _tableName. Key entries from GetKeys carry only a
        /// column name, so each one is looked up again with GetColumnInfo to get the .NET type that
        /// the generated key-based CreateInstance parameters need.
        /// </summary>
        private void ReadTableStructure()
        {
            _columns = _schema.GetColumns(_tableName);
            // With no auto-number column, only the Name is cleared and the value itself is kept,
            // so later comparisons against _autoIncKey.Name still run and simply match no column.
            if (_autoIncColumn != "")
                _autoIncKey = _schema.GetColumnInfo(_tableName, _autoIncColumn);
            else
                _autoIncKey.Name = "";

            KeyInfo[] pKeys = _schema.GetKeys(_tableName);
            // One slot per key, filled in key order; the first entry also picks the COUNT column
            // in GetSelectMethods.
            _pKeys = new ColumnInfo[pKeys.Length];
            for (int index = 0; index < _pKeys.Length; index++)
                _pKeys[index] = _schema.GetColumnInfo(_tableName, pKeys[index].ColumnName);
        }

        /// <summary>
        /// Emits one private field declaration per column, each on its own indented line; a column
        /// "OrderDate" of type DateTime gives "private DateTime _orderDate;".
        /// </summary>
        private string GenDataMembers()
        {
            StringBuilder _dataMembers = new StringBuilder();

            foreach (ColumnInfo col in _columns)
            {
                _dataMembers.Append(GetDataMemberName(col.Name, col.NetDataType));
            }

            return _dataMembers.ToString();
        }

        /// <summary>
        /// Puts the Star and ALLColumnsArray properties first, then one public property per column,
        /// named exactly like the column and backed by the field from GenDataMembers.
        /// </summary>
        private string GenProperties()
        {
            StringBuilder _property = new StringBuilder();
            _property.Append(GetAllColumnsProperity());
            foreach (ColumnInfo col in _columns)
            {
                _property.Append(GetProperityName(col.Name, col.NetDataType));
            }

            return _property.ToString();
        }

        /// <summary>
        /// Emits a static readonly string per column, named "c" plus the column name and holding
        /// that name, e.g. cPrice = "Price". Star, the generated CreateInstance, GetCount and the
        /// key filters refer to columns only through these constants.
        /// </summary>
        private string GetColumnsName()
        {
            string _columnFields = "";
            foreach (ColumnInfo col in this._columns)
            {
                _columnFields += string.Format("\t\tpublic static readonly string c{0} = \"{0}\";\r\n", col.Name);
            }

            return _columnFields;
        }

        /// <summary>
        /// Static part of the class: lookup, select, clear and count members, then the DataRow
        /// factory and, when keys exist, the key factory.
        /// </summary>
        private string GenStaticMethods()
        {
            return GetSelectMethods() + "\n\n" +
                                    GetCreateObjectMethods();
        }

        /// <summary>
        /// Picks either the single Save path or the Insert and Update pair, then appends Delete in
        /// both cases; Update and Delete come back empty for tables without keys.
        /// </summary>
        private string GenInstanceMethods()
        {
            string _instanceMethods = "";

            if (_generateSaveNotInsertUpdate)
            {
                // In this mode the generated class has no Insert or Update methods.
                _instanceMethods = GetSaveMethods();
            }
            else
            {
                // GetInsertMethods also emits a key-based Save that calls Insert or Update, so the
                // class gets a Save method in both modes when keys exist.
                _instanceMethods = GetInsertMethods() + "\n\n" +
                                   GetUpdateMethods() + "\n\n";
            }
            _instanceMethods += GetDeleteMethods();

            return _instanceMethods;
        }

        /// <summary>
        /// Emits Clone, which creates a new instance and copies every property into it; for table
        /// "Item" with column "Code" the copy line reads "_item.Code = Code;".
        /// </summary>
        private string GetCloneMethod()
        {
            string _Statment = "";
            foreach (ColumnInfo col in _columns)
            {
                _Statment += string.Format("\t\t\t{0}.{1} = {1};\r\n", this.GetFieldName(this._tableName), col.Name);
            }
            // The slots are the class name, the local variable name and the copy lines; doubled
            // braces come out as the method's own braces.
            return string.Format(
@"
        public object Clone()
        {{
			{0} {1} = new {0}();
{2}

            return {1};
        }}
", this._tableName, this.GetFieldName(this._tableName), _Statment);
        }

        /// <summary>
        /// Builds Save for the single-procedure mode: Save() forwards a null transaction to
        /// Save(IDbTransaction), which runs "&lt;prefix&gt;&lt;table&gt;_save" with the parameters
        /// from GetSaveParams. With an auto-number column the parameter array is built through a
        /// ref argument, so the output parameter can be read after the call.
        /// </summary>
        private string GetSaveMethods()
        {
            int ParamsCount = 0;

            string _executeCall = "";
            string _autoNumberMember = "";
            string _assignAutoNumber = "";

            // Compared by name only, so a cleared Name takes the plain-call branch.
            if (_autoIncKey.Name != "")
            {
                _autoNumberMember = "ref IDbDataParameter AutoNumberParam";
                // The generated Save passes _autoNumberParam by ref so GetSaveParams can hand back
                // the InputOutput parameter. After the call, its Value holds the database-assigned
                // number.
                _executeCall = "\r\n\t\t\t\tIDbDataParameter _autoNumberParam = null;\t\r\n\t\t\t\t_dal.SP_ExecuteNonQuery(MainTransaction, _spName, GetSaveParams(ref _autoNumberParam));";
                // Casts the output parameter's value to the column's .NET type and stores it in
                // the property, e.g. "Id = ((int)_autoNumberParam.Value);".
                _assignAutoNumber =
string.Format("\r\n                //Assign AutoNumber Column\r\n\t\t\t\t{0} = (({1})_autoNumberParam.Value);", _autoIncKey.Name, _autoIncKey.NetDataType);
            }
            else
                _executeCall = "\r\n\t\t\t\t_dal.SP_ExecuteNonQuery(MainTransaction, _spName, GetSaveParams());";

            string _save = "";

            // The literal goes through string.Format, so doubled braces become single braces and
            // {0} to {3} are the table name, the execute call, the auto-number assignment and the
            // prefix.
            _save += string.Format(
@"
        /// <summary>
        /// Save a {0}.
        /// </summary>
        /// <seealso cref=""Save(DbTransaction)""/>
		public void Save()
		{{
			Save(null);
		}}

        /// <summary>
        /// Save a {0} with transaction support
        /// </summary>
        /// <param name=""MainTransaction"">Main transaction</param>
        /// <seealso cref=""Save()""/>
		public void Save(IDbTransaction MainTransaction)
		{{
			try
			{{	
				
				string _spName = ""{3}{0}_save"";

				
                {1}

                {2}
				
			}}
			catch(Exception exp)
			{{
				throw exp;
			}}
		}}
", this._tableName, _executeCall, _assignAutoNumber, this._spPrefix);

            // C# evaluates arguments left to right, so GetInsertParamsString fills ParamsCount
            // before the second argument reads it; with the arguments swapped the generated array
            // would be sized zero.
            _save += string.Format(
@"
        private IDbDataParameter[] GetSaveParams({2})
        {{
            IDbDataParameter[] _sqlParams = new IDbDataParameter[{1}];
                {0}
            return _sqlParams;

        }} 
", GetInsertParamsString(out ParamsCount), ParamsCount, _autoNumberMember);

            return _save;
        }

        /// <summary>
        /// Builds the insert path for the two-procedure mode: a key-based Save when keys exist,
        /// Insert() and Insert(IDbTransaction) calling "&lt;prefix&gt;&lt;table&gt;_insert", and
        /// the private GetInsertParams that builds one parameter per column.
        /// </summary>
        private string GetInsertMethods()
        {
            int ParamsCount = 0;

            string _executeCall = "";
            string _autoNumberMember = "";
            string _assignAutoNumber = "";

            // Same auto-number handling as the single Save path, with the procedure name written
            // straight into the call text.
            if (_autoIncKey.Name != "")
            {
                _autoNumberMember = "ref IDbDataParameter AutoNumberParam";
                _executeCall = string.Format(
"\r\n\t\t\t\tIDbDataParameter _autoNumberParam = null;\t\r\n                _dal.SP_ExecuteNonQuery(MainTransaction, \"{0}{1}_insert\", GetInsertParams(ref _autoNumberParam));",
                                    this._spPrefix, this._tableName);
                _assignAutoNumber = string.Format("\r\n                //Assign AutoNumber Column\r\n\t\t\t\t{0} = (({1})_autoNumberParam.Value);", _autoIncKey.Name, _autoIncKey.NetDataType);
            }
            else
                _executeCall = string.Format("\r\n\t\t\t\t_dal.SP_ExecuteNonQuery(MainTransaction, \"{0}{1}_insert\", GetInsertParams());", this._spPrefix, this._tableName);

            // Each key adds an equality test between the key constant and this object's value,
            // followed by an AND; key "Id" on table "Order" gives "_filter.Add(Order.cId ,
            // Operator.Equal , this.Id);".
            string _filter = "Filter _filter = new Filter();";
            foreach (ColumnInfo col in _pKeys)
                _filter += string.Format(

@"
            _filter.Add({0}.c{1} , Operator.Equal , this.{1});
            _filter.AND();
", _tableName, col.Name);

            // Strips the trailing "_filter.AND();" line that the loop appends after
            // the last key, so the generated filter never ends in a dangling AND. With no primary
            // keys nothing was appended, so this cuts 16 characters off the "Filter _filter = new
            // Filter();" text itself; the result is only emitted when _pKeys.Length > 0.
            _filter = _filter.Remove(_filter.Length - 16, 16);

            string _save = "";
            // The generated Save counts rows that match the key filter within the same
            // transaction: a count of zero means the row is new and it is inserted, otherwise it
            // is updated. Without keys there is nothing to match on, so no Save is emitted here.
            if (_pKeys.Length > 0)
            {
                _save += string.Format(
@"      
        ///<summary>
        /// Save a {1}.
        /// </summary>
        /// <seealso cref=""Save(IDbTransaction)""/>
        public void Save()
        {{
            Save(null);
        }}
        /// <summary>
        /// Save a {1} with transaction support
        /// </summary>
        public void Save(IDbTransaction MainTransaction)
        {{
            {0}

            if ({1}.GetCount(MainTransaction , _filter) == 0)
                this.Insert(MainTransaction);
            else
                this.Update(MainTransaction);
        }}
", _filter, this._tableName);
            }

            // Insert() forwards a null transaction; in the generated data layer a null transaction
            // makes the call close its connection after running.
            _save += string.Format(

@"
        /// <summary>
        /// Insert a {0}
        /// </summary>
        /// <seealso cref=""Insert(IDbTransaction)""/>
		public void Insert()
		{{
			Insert(null);
		}}

        /// <summary>
        /// Insert a {0} with transaction support
        /// </summary>
        /// <param name=""MainTransaction"">Main transaction</param>
        /// <seealso cref=""Insert()""/>
		public void Insert(IDbTransaction MainTransaction)
		{{
			try
			{{	
				
                {1}

                {2}
				
			}}
			catch(Exception exp)
			{{
				throw exp;
			}}
		}}
", this._tableName, _executeCall, _assignAutoNumber, this._spPrefix);

            // Same parameter builder as GetSaveParams, so the insert and save procedures receive
            // identical parameter lists in column order; the count is again read after the builder
            // has set it.
            _save += string.Format(
@"
        private IDbDataParameter[] GetInsertParams({2})
        {{
            IDbDataParameter[] _sqlParams = new IDbDataParameter[{1}];
                {0}
            return _sqlParams;

        }} 
", GetInsertParamsString(out ParamsCount), ParamsCount, _autoNumberMember);
            return _save;
        }

        /// <summary>
        /// Builds Update() and Update(IDbTransaction), which call
        /// "&lt;prefix&gt;&lt;table&gt;_update" with every column, keys included, as input
        /// parameters; tables without keys get an empty string.
        /// </summary>
        private string GetUpdateMethods()
        {
            if (_pKeys.Length < 1)
            {
                return "";
            }

            int ParamsCount = 0;

            string _update = string.Format(
@"
        /// <summary>
        /// Update a {0}
        /// </summary>
        /// <seealso cref=""Update(IDbTransaction)""/>
		public void Update()
		{{
			Update(null);
		}}

        /// <summary>
        /// Update a {0} with transaction support
        /// </summary>
        /// <param name=""MainTransaction"">Main transaction</param>
        /// <seealso cref=""Update()""/>
		public void Update(IDbTransaction MainTransaction)
		{{
			try
			{{	
				_dal.SP_ExecuteNonQuery(MainTransaction, ""{1}{0}_update"", GetUpdateParams());
				
			}}
			catch(Exception exp)
			{{
				throw exp;
			}}
		}}      
", this._tableName, this._spPrefix);

            // GetUpdateParamsString runs before ParamsCount is read, so the generated array gets
            // one slot per column.
            _update += string.Format(
@"
        private IDbDataParameter[] GetUpdateParams()
        {{
            IDbDataParameter[] _sqlParams = new IDbDataParameter[{1}];
                {0}
            return _sqlParams;

        }} 
", GetUpdateParamsString(out ParamsCount), ParamsCount);


            return _update;
        }

        /// <summary>
        /// Builds Delete() and Delete(IDbTransaction), which call
        /// "&lt;prefix&gt;&lt;table&gt;_delete" with only the key columns as parameters; tables
        /// without keys get an empty string.
        /// </summary>
        private string GetDeleteMethods()
        {
            if (_pKeys.Length < 1)
            {
                return "";
            }

            int ParamsCount = 0;
            string _delete = string.Format(
@"
		/// <summary>
		/// Delete a {0}
		/// </summary>
        /// <seealso cref=""Delete(IDbTransaction)""/>
		public void Delete()
		{{
			Delete(null);
		}}


		/// <summary>
		/// Delete a {0} with transaction support
		/// </summary>	
        /// <param name=""MainTransaction"">Main transaction</param>
        /// <seealso cref=""Delete()""/>
		public void Delete(IDbTransaction MainTransaction)
		{{
			try
			{{	
                _dal.SP_ExecuteNonQuery(MainTransaction, ""{1}{0}_delete"", GetDeleteParams());
			}}
			catch(Exception exp)
			{{
				throw exp;
			}}
		}}

        ", this._tableName, this._spPrefix);


            _delete += string.Format(
@"
        private IDbDataParameter[] GetDeleteParams()
        {{
            IDbDataParameter[] _sqlParams = new IDbDataParameter[{1}];
                {0}
            return _sqlParams;

        }} 
", GetDeleteParamsString(out ParamsCount), ParamsCount);

            return _delete;
        }

        private string GetInsertParamsString(out int ParamsCount)
        {
            string _paramName = "";
            string _fieldName = null;
            ParamsCount = 0;

            string _sqlParams = "";
            foreach (ColumnInfo col in _columns)
            {
                _paramName = col.Name;
                _fieldName = this.GetFieldName(_paramName);

                // The auto-number column is sent as InputOutput and handed back through the ref
                // parameter, so the procedure can write the new value into it.
                if (col.Name == _autoIncKey.Name)
                {
                    _sqlParams += string.Format(
@"
            AutoNumberParam = _dal.GetDBParameter(""@p{0}"", {1});
			AutoNumberParam.Direction = ParameterDirection.InputOutput;
", _paramName, _fieldName);
                    _sqlParams += string.Format("\n\t\t\t_sqlParams[{0}] = AutoNumberParam;", ParamsCount);
                }
                else
                    _sqlParams += "\n\t\t\t" + string.Format("_sqlParams[{0}] = _dal.GetDBParameter(\"@p{1}\", {2});", ParamsCount, _paramName, _fieldName);

                // Incremented for every column, so the count equals the column count and matches
                // the indexes written above.
                ParamsCount++;
            }

            return _sqlParams;

        }

        /// <summary>
        /// Same as the insert builder, except every column, the auto-number one included, becomes a
        /// plain input parameter.
        /// </summary>
        private string GetUpdateParamsString(out int ParamsCount)
        {
            string _paramName = "";
            string _fieldName = null;
            ParamsCount = 0;

            string _sqlParams = "";
            foreach (ColumnInfo col in _columns)
            {
                _paramName = col.Name;
                _fieldName = this.GetFieldName(_paramName);
                _sqlParams += "\n\t\t\t" + string.Format("_sqlParams[{0}] = _dal.GetDBParameter(\"@p{1}\", {2});", ParamsCount, _paramName, _fieldName);
                ParamsCount++;
            }

            return _sqlParams;

        }

        /// <summary>
        /// Key columns only, in key order; ParamsCount stays zero when there are no keys.
        /// </summary>
        private string GetDeleteParamsString(out int ParamsCount)
        {
            string _paramName = "";
            string _fieldName = null;
            string _sqlParams = "";
            ParamsCount = 0;
            // _pKeys is null only before a table has been set; the empty result then gives a count
            // of zero.
            if (_pKeys != null)
            {
                foreach (ColumnInfo col in _pKeys)
                {
                    _paramName = col.Name;
                    _fieldName = this.GetFieldName(_paramName);
                    _sqlParams += "\n\t\t\t" + string.Format("_sqlParams[{0}] = _dal.GetDBParameter(\"@p{1}\", {2});", ParamsCount, _paramName, _fieldName);
                    ParamsCount++;
                }
            }

            return _sqlParams;
        }

        /// <summary>
        /// Builds the static query members. GetLookUp returns any two columns of any table as ID
        /// and Description; SelectObjects and Select add " where " plus the filter text and pass
        /// the filter's arguments; Clear deletes by filter; GetCount counts by filter, all through
        /// the shared per-thread DAL.
        /// </summary>
        private string GetSelectMethods()
        {
            // COUNT target: the constant of the first key, e.g. "cId", which the generated code
            // resolves to the column name; without keys the quoted literal gives COUNT(*).
            string countColumn = "\"*\"";
            if (_pKeys.Length > 0)
                countColumn = "c" + _pKeys[0].Name;

            // The template is a format string: {0} is the class name and {1} the local variable
            // name, while {{0}} and {{1}} come out as {0} and {1} for the generated code's own
            // string.Format call.
            string _select = string.Format(

"\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Select from any table in current database lookup as code , description that use to bind or retrive data" + "\r\n" +
"        /// in current screen. " + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <param name=\"TableName\">Name of the table that contains current selected lookup.</param>" + "\r\n" +
"        /// <param name=\"IDColumnName\">Name of the column that contains code or id.</param>" + "\r\n" +
"        /// <param name=\"DescriptionColumnName\">Name of the column that contains description or text.</param>" + "\r\n" +
"        /// <returns>DataTable contains two columns , ID as lookup code and Description as lookup description.</returns>" + "\r\n" +
"        public static DataTable GetLookUp(string TableName, string IDColumnName, string DescriptionColumnName)" + "\r\n" +
"        {{" + "\r\n" +
"            string _cmd = string.Format(\"SELECT {{0}} AS ID , {{1}} AS Description FROM {{2}} \"," + "\r\n" +
"                IDColumnName, DescriptionColumnName, TableName);" + "\r\n" +
"            try" + "\r\n" +
"            {{" + "\r\n" +
"                return _dal.ExecuteQueryDataSet(_cmd).Tables[0];" + "\r\n" +
"            }}" + "\r\n" +
"            catch (Exception exp)" + "\r\n" +
"            {{" + "\r\n" +
"                throw exp;" + "\r\n" +
"            }}" + "\r\n" +
"        }}" + "\r\n" +
"" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Select List of all {0} objects" + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <seealso cref=\"SelectObjects(string, params object[])\"/>" + "\r\n" +
"        /// <returns>List of {0} objects</returns>." + "\r\n" +
"        public static {0}[] SelectObjects()" + "\r\n" +
"		{{" + "\r\n" +
"             return SelectObjects(new Filter());" + "\r\n" +
"        }}" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Select List of {0} objects based on selection filter" + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <param name=\"Filter\">Filter of selection</param>        " + "\r\n" +
"        /// <seealso cref=\"SelectObjects()\"/>" + "\r\n" +
"        /// <returns>List of {0} objects</returns>" + "\r\n" +
"		public static {0}[] SelectObjects(Filter Filter)" + "\r\n" +
"		{{" + "\r\n" +
"			try" + "\r\n" +
"			{{" + "\r\n" +
"				string _sql = string.Format(@\"select {{0}} from  {{1}}\", Star , TableName);" + "\r\n" +
"				if(Filter.Text != \"\")" + "\r\n" +
"				{{" + "\r\n" +
"					_sql += \" where \" + Filter.Text;" + "\r\n" +
"				}}" + "\r\n" +
"" + "\r\n" +
"				DataTable _result = _dal.ExecuteQueryDataSet(_sql, Filter.Args).Tables[0];" + "\r\n" +
"				" + "\r\n" +
"				{0}[] {1}s = new {0}[_result.Rows.Count];" + "\r\n" +
"				int i = 0;" + "\r\n" +
"				foreach(DataRow _row in _result.Rows)" + "\r\n" +
"				{{" + "\r\n" +
"					{1}s[i++] = CreateInstance(_row);" + "\r\n" +
"				}}" + "\r\n" +
"" + "\r\n" +
"				return {1}s;" + "\r\n" +
"			}}" + "\r\n" +
"			catch(Exception exp)				" + "\r\n" +
"			{{" + "\r\n" +
"				throw exp;" + "\r\n" +
"			}}" + "\r\n" +
"		}}" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Select List of all {0} DataRow" + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <seealso cref=\"Select(string, params object[])\"/>" + "\r\n" +
"        /// <returns>DataTable {0} objects</returns>" + "\r\n" +
"		public static DataTable Select()" + "\r\n" +
"		{{" + "\r\n" +
"             return Select(new Filter());" + "\r\n" +
"        }}" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Select List of {0} DataRow based on selection filter" + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <param name=\"Filter\">Filter of selection</param>        " + "\r\n" +
"        /// <seealso cref=\"Select()\"/>" + "\r\n" +
"        /// <returns>DataTable {0} objects</returns>" + "\r\n" +
"		public static DataTable Select(Filter Filter)" + "\r\n" +
"		{{" + "\r\n" +
"			try" + "\r\n" +
"			{{" + "\r\n" +
"				string _sql = string.Format(@\"select {{0}} from  {{1}}\", Star , TableName);" + "\r\n" +
"				if(Filter.Text != \"\")" + "\r\n" +
"				{{" + "\r\n" +
"					_sql += \" where \" + Filter.Text;" + "\r\n" +
"				}}" + "\r\n" +
"" + "\r\n" +
"				return _dal.ExecuteQueryDataSet(_sql, Filter.Args).Tables[0];" + "\r\n" +
"			}}" + "\r\n" +
"			catch(Exception exp)				" + "\r\n" +
"			{{" + "\r\n" +
"				throw exp;" + "\r\n" +
"			}}" + "\r\n" +
"		}}" + "\r\n" +
"" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Delete List of {0} DataRow based on selection filter." + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <param name=\"Filter\">Filter of selection</param> " + "\r\n" +
"        /// <seealso cref=\"Delete(Filter,IDbTransaction)\"/>  " + "\r\n" +
"		public int Clear(Filter Filter)" + "\r\n" +
"		{{" + "\r\n" +
"			return Clear(Filter , null);" + "\r\n" +
"		}}" + "\r\n" +
"" + "\r\n" +
"        /// <summary>" + "\r\n" +
"        /// Delete List of {0} DataRow based on selection filter with transaction support." + "\r\n" +
"        /// </summary>" + "\r\n" +
"        /// <param name=\"Filter\">Filter of selection</param>        " + "\r\n" +
"		public int Clear(Filter Filter, IDbTransaction MainTransaction)" + "\r\n" +
"        {{" + "\r\n" +
"            try" + "\r\n" +
"            {{" + "\r\n" +
"                string _sql = string.Format(@\"DELETE FROM  {{0}}\" , TableName);" + "\r\n" +
"                if (Filter.Text != \"\")" + "\r\n" +
"                {{" + "\r\n" +
"                    _sql += \" WHERE \" + Filter.Text;" + "\r\n" +
"                }}" + "\r\n" +
"                " + "\r\n" +
"                object _ret = _dal.ExecuteNonQuery(MainTransaction, _sql, Filter.Args);" + "\r\n" +
"" + "\r\n" +
"                return Convert.ToInt32(_ret);" + "\r\n" +
"            }}" + "\r\n" +
"            catch (Exception exp)" + "\r\n" +
"            {{" + "\r\n" +
"                throw exp;" + "\r\n" +
"            }}" + "\r\n" +
"        }}" + "\r\n" +
"" + "\r\n" +
"" + "\r\n" +
"" + "\r\n" +
"" + "\r\n" +
"", this._tableName, GetFieldName(this._tableName));

            // {2} is inserted unquoted, so "cId" becomes a reference to the generated constant
            // while "\"*\"" becomes the string literal "*".
            _select += string.Format(
@"
        /// <summary>
        /// Returns the count of all {0} exists in the database
        /// </summary>
        /// <seealso cref=""GetCount(Filter)""/>
        /// <returns>Number of {0} objects</returns>
        public static int GetCount()
		{{
            return GetCount(null , new Filter());
        }}


        /// <summary>
        /// Returns the count of all {0} exists in the database with specified search filter.
        /// </summary>
        /// <seealso cref=""GetCount()""/>
        /// <param name=""Filter"">Filter of selection</param> 
        /// <returns>Number of {0} rows</returns>
        public static int GetCount(Filter Filter)
        {{
            return GetCount(null, Filter);
        }}


        /// <summary>
        /// Returns the count of {0} exists in the database based on selection filter
        /// </summary>
        /// <param name=""Filter"">Filter of selection</param>        
        /// <seealso cref=""GetCount()""/>
        /// <returns>Number of {0} objects</returns>
        public static int GetCount(IDbTransaction MainTransaction, Filter Filter)
        {{
            try
            {{
                string _sql = string.Format(@""select COUNT({{0}}) from {{1}}"", {2}, TableName);
                if(Filter.Text != """")
                {{
                    _sql += "" where "" + Filter.Text;
                }}
                
                object _ret = _dal.ExecuteQueryValue(MainTransaction, _sql, Filter.Args);

                return Convert.ToInt32(_ret);
            }}
            catch(Exception exp)				
            {{
                throw exp;
            }}
        }}
", this._tableName, GetFieldName(this._tableName), countColumn);

            return _select;
        }

        /// <summary>
        /// Emits CreateInstance(DataRow), which copies each non-null cell into a new object through
        /// the per-column statements, and adds the key-based CreateInstance overload only when the
        /// table has keys, since that builder needs at least one key.
        /// </summary>
        private string GetCreateObjectMethods()
        {
            string _selectColumns = "";

            foreach (ColumnInfo col in this._columns)
            {
                // Columns whose .NET type GetConvertStatement does not handle get an empty
                // statement, so those properties keep their default value.
                _selectColumns += "\n" + GetConvertStatement(this._tableName, col.NetDataType, col.Name);
            }

            string _objectMethod = string.Format(

@"
        /// <summary>
        /// Create instance of {0} based on {0} DataRow
        /// </summary>                
        /// <returns>{0} object</returns>
		public static {0} CreateInstance(DataRow {0}Row)
		{{
			try
			{{
				{0} {1}		= new  {0}();

				{2}

				return {1};
				
			}}
			catch(Exception exp)
			{{
				throw exp;
			}}
		}}
", this._tableName, GetFieldName(this._tableName), _selectColumns);

            // The key-based overload trims three characters off its parameter list, which requires
            // at least one key.
            if (_pKeys.Length > 0)
            {
                _objectMethod += this.GetCreateInstanceMethod();
            }

            return _objectMethod;
        }


        private string GetSelectMethod()
        {

            string _where = "";
            string _parameters = "";
            string _tParams = ""; //Types & Parameters
            string _comments = "";
            for (int i = 0; i < _pKeys.Length; i++)
            {
                _where += string.Format("{0} = ? AND ", _pKeys[i].Name);
                _parameters += string.Format("{0} , ", _pKeys[i].Name);
                _tParams += string.Format("{0} {1} , ", _pKeys[i].NetDataType, _pKeys[i].Name);

                _comments +=
                    string.Format("        /// <param name=\"{0}\">Value of {0} to select with</param>", _pKeys[i]) + "\n";
            }

            //remove tail
            _where = _where.Remove(_where.Length - 5, 5);
            _parameters = _parameters.Remove(_parameters.Length - 3, 3);
            _tParams = _tParams.Remove(_tParams.Length - 3, 3);

            return
                string.Format(

                    " \r\n        /// <summary>\r\n        /// Select from {0}s table one {0} with passed {1}.\r\n        /// </summary>\r\n{2}        /// <returns>DataTable contains selected {0} data.</returns>        \r\n        public static DataTable Get{0}({3})\r\n        {{\r\n            return Select(\"{4}\" , {5});\r\n        }}\r\n        ",
                    _tableName, _parameters, _comments, _tParams, _where, _parameters);
        }

        /// <summary>
        /// Emits CreateInstance with one typed parameter per key, builds a Filter with an equality
        /// test for each, runs Select and converts the first row, or returns null when no row
        /// matches. With key "int Id" the parameter list "int Id , " loses its last three
        /// characters to become "int Id", and the filter line is "_filter.Add(cId, Operator.Equal,
        /// Id);".
        /// </summary>
        private string GetCreateInstanceMethod()
        {
            string _filters = "Filter _filter = new Filter();\n";
            string _parameters = "";
            for (int i = 0; i < _pKeys.Length; i++)
            {
                _filters += string.Format("\t\t\t\t_filter.Add(c{0}, Operator.Equal, {0});\n", _pKeys[i].Name);
                _parameters += string.Format("{0} {1} , ", _pKeys[i].NetDataType, _pKeys[i].Name);
            }

            //remove tail
            _parameters = _parameters.Remove(_parameters.Length - 3, 3);

            // Doubled braces are literal braces; {0} is the class, {1} the parameter list, {2} the
            // local variable and {3} the filter lines.
            return string.Format(

                    "\r\n        /// <summary>\r\n        /// Create instance of {0} based on the key(s) of the table\r\n        /// </summary>        \r\n        /// <seealso cref=\"CreateInstance(DataRow)\"/>\r\n        /// <returns>{0} object</returns>\r\n\t\tpublic static {0} CreateInstance({1})\r\n\t\t{{\r\n\t\t\ttry\r\n\t\t\t{{\r\n\t\t\t\t{0} {2}\t\t= null;\r\n\r\n                {3}\r\n\t\t\t\tDataTable _table = Select(_filter);\r\n\t\t\t\tif(_table.Rows.Count != 0)\r\n\t\t\t\t{{\r\n\t\t\t\t\t{2} = CreateInstance(_table.Rows[0]);\r\n\t\t\t\t}}\r\n\r\n\t\t\t\treturn {2};\r\n\t\t\t\t\r\n\t\t\t}}\r\n\t\t\tcatch(Exception exp)\r\n\t\t\t{{\r\n\t\t\t\tthrow exp;\r\n\t\t\t}}\r\n\t\t}}\r\n"
                    , this._tableName, _parameters, this.GetFieldName(_tableName), _filters);
        }

        private string ConvertTypesFromSql(string Type)
        {
            switch (Type)
            {
                case "int":
                case "numeric":
                    return "int";

                case "smallint":
                    return "short";

                case "tinyint":
                    return "short";

                case "bigint":
                    return "long";

                case "image":
                case "binary":
                case "varbinary":
                case "uniqueidentifier":
                    return "byte[]";

                case "bit":
                    return "bool";

                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "text":
                case "ntext":
                    return "string";

                case "datetime":
                case "smalldatetime":
                case "timestamp":
                    return "DateTime";

                case "money":
                case "smallmoney":
                case "decimal":
                    return "decimal";

                case "float":
                case "real":
                    return "float";

                default:
                    return "UnKnowDataType";
            }
        }

        /// <summary>
        /// Returns one guarded assignment that copies a DataRow cell into the new object, picked by
        /// .NET type. For table "Item", type "string" and column "Code" it reads
        /// "if(!ItemRow.IsNull(cCode)) _item.Code = ItemRow[cCode].ToString();", so null cells
        /// leave the property at its default.
        /// </summary>
        private string GetConvertStatement(string TableName, string Type, string ColumnName)
        {
            string _tableFieldName = GetFieldName(TableName);

            switch (Type)
            {
                case "int":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToInt32({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "float":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToSingle({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "double":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToDouble({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "short":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToInt16({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "byte":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToByte({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "long":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToInt64({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "byte[]":
                    // Binary data is cast directly, since the cell already holds a byte array.
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = ((byte[]){0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "string":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = {0}Row[c{1}].ToString();\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "DateTime":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToDateTime({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "decimal":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToDecimal({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                case "bool":
                    return string.Format("\t\t\t\tif(!{0}Row.IsNull(c{1}))\r\n\t\t\t\t\t{2}.{1} = Convert.ToBoolean({0}Row[c{1}]);\r\n", TableName, ColumnName, _tableFieldName, ColumnName);

                // Types not listed produce no statement at all.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Wraps a member expression in a conversion call picked by .NET type; ("int",
        /// "txtAge.Text") gives "Convert.ToInt32(txtAge.Text)" and ("byte[]", "x") gives
        /// "(byte[])(x)". Types outside the switch leave the prefix empty, giving just the member
        /// in parentheses.
        /// </summary>
        private string GetConvertTo(string Type, string MemberName)
        {
            string convert = "";
            switch (Type)
            {
                case "int":
                    convert = "Convert.ToInt32";
                    break;
                case "float":
                    convert = "Convert.ToSingle";
                    break;
                case "short":
                    convert = "Convert.ToInt16";
                    break;
                case "byte":
                    convert = "Convert.ToByte";
                    break;
                case "long":
                    convert = "Convert.ToInt64";
                    break;

                case "byte[]":
                    convert = "(byte[])";
                    break;

                case "string":
                    convert = "Convert.ToString";
                    break;
                case "DateTime":
                    convert = "Convert.ToDateTime";
                    break;
                case "decimal":
                    convert = "Convert.ToDecimal";
                    break;
            }
            convert += "(" + MemberName + ")";
            return convert;
        }

        /// <summary>
        /// Private field declaration for one column, with the name from GetFieldName.
        /// </summary>
        private string GetDataMemberName(string ColumnName, string Type)
        {
            return
            "\n\t\t" + "private " + Type + " " + GetFieldName(ColumnName) + ";";
        }

        /// <summary>
        /// Public read-write property named as the column, with its type and backing field; the
        /// statements from GetSaveMemberStat and GetReadMemberStat address this property by column
        /// name.
        /// </summary>
        private string GetProperityName(string ColumnName, string Type)
        {
            return string.Format(

@"
        /// <summary>
        /// Get or set value for {0}
        /// </summary>
        public {1} {0}
        {{
            set {{ {2} = value;}}
            get {{ return {2};}}  
        }}
        ",
ColumnName, Type, GetFieldName(ColumnName));
        }

        /// <summary>
        /// Emits Star, which joins the column constants with commas when read, and ALLColumnsArray,
        /// which splits Star on commas; the generated Select and SelectObjects use Star as their
        /// column list.
        /// </summary>
        private string GetAllColumnsProperity()
        {
            string _appends = "";
            for (int i = 0; i < this._columns.Length; i++)
            {
                // The first and middle columns get a comma appended and the last does not. With
                // columns A, B and C, Star yields "A,B,C"; a single column is the last one.
                if (i == 0 && this._columns.Length > 1)
                {
                    _appends += "\n\t\t\t\t_columns.Append(c" + this._columns[i].Name + " + \",\");";
                }
                else if (i == this._columns.Length - 1)
                {
                    _appends += "\n\t\t\t\t_columns.Append(c" + this._columns[i].Name + " );";
                }
                else
                {
                    _appends += "\n\t\t\t\t_columns.Append(c" + this._columns[i].Name + " + \",\");";
                }
            }

            // Ends the appended statements with a line break before the template's return line.
            _appends += "\n";

            // Only {0} is a slot here; the doubled braces become the property bodies' braces.
            return string.Format(

@"
        /// <summary>
        /// Get all table columns as one string separated by comma.
        /// </summary>
        public static string Star
        {{
            get 
            {{ 
                System.Text.StringBuilder _columns = new System.Text.StringBuilder();
{0}
                return _columns.ToString();
            }}  
        }}


        /// <summary>
        /// Get all table columns as string array.
        /// </summary>
        public static string [] ALLColumnsArray
        {{
            get 
            {{ 
                return Star.Split(',');
            }}  
        }}
        ", _appends);
        }

        /// <summary>
        /// Turns a name into a field name: an underscore, the first character lowercased, then the
        /// rest unchanged, so "OrderDate" becomes "_orderDate" and "X" becomes "_x". The name needs
        /// at least one character, since Name[0] is read unconditionally.
        /// </summary>
        private string GetFieldName(string Name)
        {
            string field = "_" + Name[0].ToString().ToLower();
            if (Name.Length > 1)
            {
                field += Name.Substring(1);
            }

            return field;
        }

        /// <summary>
        /// Emits one statement that copies a control's value into the object built by the generated
        /// CreateObject. The checks run in order: dropdown, date-time control, non-string column,
        /// string column. A text box "txtAge" on an int column "Age" of table "Person" gives
        /// "_person.Age = Convert.ToInt32(txtAge.Text);".
        /// </summary>
        private string GetSaveMemberStat(string ColumnName, string ControlName, string ControlType)
        {
            string _saveMemberStat = "";

            // The .NET type comes from a fresh schema lookup of the control's column on each call.
            string dataType = _schema.GetColumnInfo(_tableName, ColumnName).NetDataType;

            // Control types are matched by substring, ignoring case, so any type name containing
            // "DropDownList" takes this branch; a null SelectedValue falls back to the type's
            // conversion of 0.
            if (ControlType.ToUpper().Contains("DROPDOWNLIST"))
            {
                _saveMemberStat = string.Format(

"{0}.{1} = {2}.SelectedValue != null ? {3} : {4};",
this.GetFieldName(_tableName), ColumnName, ControlName, this.GetConvertTo(dataType, ControlName + ".SelectedValue"), this.GetConvertTo(dataType, "0"));
            }
            else if (ControlType.ToUpper().Contains("DATETIME"))
            {
                // Date-time controls assign their Value directly, without a conversion call.
                _saveMemberStat = string.Format("{0}.{1} = {2}.Value;",
    this.GetFieldName(_tableName), ColumnName, ControlName);
            }
            else if (!dataType.ToUpper().Contains("STRING"))
            {
                // Non-string columns wrap the control's Text in the conversion call from
                // GetConvertTo.
                _saveMemberStat = string.Format("{0}.{1} = {2};",
this.GetFieldName(_tableName), ColumnName, this.GetConvertTo(dataType, ControlName + ".Text"));
            }
            else
            {
                // String columns take the text as it is.
                _saveMemberStat = string.Format("{0}.{1} = {2}.Text;",
    this.GetFieldName(_tableName), ColumnName, ControlName);
            }

            return _saveMemberStat;
        }

        /// <summary>
        /// Emits the reverse statement for the generated Bind method, copying a property into its
        /// control. Non-string values go through ToString for dropdowns and text boxes; a date-time
        /// control gets the parsed date or DateTime.MinValue; a control type containing "BYTE[]"
        /// gets the raw value.
        /// </summary>
        private string GetReadMemberStat(string ColumnName, string ControlName, string ControlType)
        {
            string _readMemberStat = "";

            string dataType = _schema.GetColumnInfo(_tableName, ColumnName).NetDataType;

            if (ControlType.ToUpper().Contains("DROPDOWNLIST"))
            {
                // String-typed dropdown values are looked up with Items.FindByValue and the found
                // item's Value is assigned.
                if (!dataType.ToUpper().Contains("STRING"))
                    _readMemberStat = string.Format("{0}.SelectedValue = {1}.{2}.ToString();",
                        ControlName, GetFieldName(_tableName), ColumnName);
                else
                    _readMemberStat = string.Format("{0}.SelectedValue = {0}.Items.FindByValue({1}.{2}).Value;",
                        ControlName, GetFieldName(_tableName), ColumnName);
            }
            else if (ControlType.ToUpper().Contains("DATETIME"))
            {
                _readMemberStat = string.Format(
"{0}.SelectedValue = ({1}.{2} != null && {1}.{2}.ToString() != null) ? DateTime.Parse({1}.{2}.ToString()) : DateTime.MinValue;",
ControlName, GetFieldName(_tableName), ColumnName);
            }
            else if (ControlType.ToUpper().Contains("BYTE[]"))
            {
                _readMemberStat = string.Format("{0}.Value = {1}.{2};",
ControlName, GetFieldName(_tableName), ColumnName);
            }
            else if (!dataType.ToUpper().Contains("STRING"))
            {
                _readMemberStat = string.Format("{0}.Text = {1}.{2}.ToString();",
    ControlName, GetFieldName(_tableName), ColumnName);
            }
            else
            {
                _readMemberStat = string.Format("{0}.Text = {1}.{2};",
    ControlName, GetFieldName(_tableName), ColumnName);
            }


            return _readMemberStat;
        }

        /// <summary>
        /// Emits the reset statement for the generated ClearControls: dropdowns go to their first
        /// item, date-time controls to the current time, and anything else to empty text.
        /// </summary>
        private string GetControlClearStat(string ControlName, string ControlType)
        {
            string _clearMemberStat = "";

            if (ControlType.ToUpper().Contains("DROPDOWNLIST"))
            {
                _clearMemberStat = string.Format("{0}.SelectedIndex = 0;", ControlName);
            }
            else if (ControlType.ToUpper().Contains("DATETIME"))
            {
                _clearMemberStat = string.Format("{0}.SelectedValue = DateTime.Now;", ControlName);
            }
            else
            {
                _clearMemberStat = string.Format("{0}.Text = \"\";", ControlName);
            }


            return _clearMemberStat;
        }

        /// <summary>
        /// Every control gets the same statement, driven by the generated method's Enable argument;
        /// the control type is not consulted.
        /// </summary>
        private string GetControlEnableStat(string ControlName, string ControlType)
        {
            return string.Format("{0}.Enabled = Enable;", ControlName);
        }

        /// <summary>
        /// Emits lookup binding only for dropdown controls; other control types return an empty
        /// string.
        /// </summary>
        private string GetControlBind(ExControl Control)
        {
            // The generated code names a control by its prefix plus its name, e.g. "ddl" and
            // "Country" give "ddlCountry".
            string _controlName = Control.ControlPrefix + Control.ControlName;
            string _controlType = Control.ControlType;
            string _bindCommand = "";


            if (_controlType.ToUpper().Contains("DROPDOWNLIST"))
            {
                string _dataSource = "";
                string _dataValueField = "";
                string _dataTextField = "";

                // A null ControlMisc counts as an empty list, and entries with a null value are
                // skipped.
                foreach (ExControlMisc _misc in Control.ControlMisc ?? new ExControlMisc[0])
                {
                    if (_misc.ProValue != null)
                    {
                        if (_misc.PropName == "DataSource")
                            _dataSource = _misc.ProValue.ToString();
                        else if (_misc.PropName == "DataTextField")
                            _dataTextField = _misc.ProValue.ToString();
                        else if (_misc.PropName == "DataValueField")
                            _dataValueField = _misc.ProValue.ToString();
                    }
                }

                // All three settings must be non-blank for a live BindLookup call; otherwise a
                // commented-out placeholder call is emitted, which leaves no code in the generated
                // InitLookups for that control.
                if (_dataSource.Trim() != "" && _dataValueField.Trim() != "" && _dataTextField.Trim() != "")
                {
                    _bindCommand = string.Format(

                @"
            Database.BindLookup({0}, ""{1}"", ""{2}"" , ""{3}"");
            ", _controlName, _dataSource, _dataValueField, _dataTextField);
                }
                else
                {
                    _bindCommand = string.Format(

@"
            //TODO: uncomment and replace paramters (""TableName"", ""ID_ColumnName"", ""Text_ColumnName"") 
            //by Table Name  , ID Column , Text Column for table that contanis lookup.
            //Database.BindLookup({0}, ""TableName"", ""ID_ColumnName"" , ""Text_ColumnName"");
            ", _controlName);
                }
            }

            return _bindCommand;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes the business class under App_Code\BOL\ below FilePath, which must end with a path
        /// separator. One output is produced: a compiled library when SaveDLL is set, else a VB
        /// file when SaveVB is set, else a C# file. The result is SaveFile's result, or false when
        /// the source text could not be built.
        /// </summary>
        public bool SaveBOL(string FilePath, bool SaveVB, bool SaveDLL)
        {
            // FilePath is extended before the folder check, so the BOL folder and any missing
            // parent folders are created here.
            FilePath += @"App_Code\BOL\";
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }

            // The library, VB and C# outputs are all produced from the same C# source text. An
            // empty text means building it failed (the error is logged).
            string _bolCode = this.GetBOL();
            // Nothing is written when building failed.
            if (_bolCode == "")
                return false;

            if (SaveDLL)
            {
                // The business class uses the DAL, Database, Filter and Operator types, so the
                // library has to be compiled against DAL.dll, which the next call builds.
                string[] _refrences = new string[]
                { 
                    "System.dll",
                    "System.Data.dll",
                    "System.Xml.dll",
                    "DAL.dll"
                };

                bool _return;
                // The compiler finds the "DAL.dll" referenced above in the current folder.
                this.SaveDAL(Environment.CurrentDirectory, false, true, true);
                // For "Web\" as FilePath the BOL folder is "Web\App_Code\BOL\"; if "Web\bin\"
                // exists the library goes there as "<table>_BOL.dll", otherwise it stays in the
                // BOL folder.
                if (Directory.Exists(FilePath.Replace(@"App_Code\BOL\", @"bin\")))
                    _return = SaveFile.SaveDll(_bolCode, _refrences, FilePath.Replace(@"App_Code\BOL\", @"bin\") + this._tableName + "_BOL.dll");
                else
                    _return = SaveFile.SaveDll(_bolCode, _refrences, FilePath + this._tableName + "_BOL.dll");


                return
                    _return;
            }
            else if (SaveVB)
            {
                // The VB file is a conversion of the same C# text, named "<table>_BOL.vb".
                return
                    SaveFile.SaveFileAsVB(_bolCode, FilePath + this._tableName + "_BOL.vb");
            }
            else
            {
                // Only the C# file is named after the table without the _BOL suffix.
                return
                    SaveFile.Save(_bolCode, FilePath + this._tableName + ".cs");
            }
        }

        /// <summary>
        /// Writes the three fixed data-layer texts. With SaveInCurrPath the files go straight into
        /// FilePath, otherwise into App_Code\DAL\ below it. The DLL option compiles all three into
        /// one library, while the VB and C# options write three separate files.
        /// </summary>
        public bool SaveDAL(string FilePath, bool SaveVB, bool SaveDLL, bool SaveInCurrPath)
        {
            if (!SaveInCurrPath)
                FilePath += @"App_Code\DAL\";
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }

            // These texts do not depend on the current table, so the output is the same for every
            // table.
            string _DALCode = this.GetDAl();
            string _DataProviderCode = this.GetDAl_Provider();
            string _DALUtilCode = GetDAlUtil();

            //strip the using directives from both
            string _DataProviderCodeBody = _DataProviderCode.Remove(0, _DataProviderCode.IndexOf("namespace BelleTix"));
            string _DALUtilCodeBody = _DALUtilCode.Remove(0, _DALUtilCode.IndexOf("namespace BelleTix"));

            // File-level using directives must come before any namespace declaration, so the two
            // later texts join the DAL text starting at their namespace declaration, and the DAL
            // text's directives serve the combined source.
            if (SaveDLL)
            {
                // System.Web and System.Configuration are listed because the utility text binds
                // web list controls and reads the ConnStr application setting.
                string[] _refrences = new string[]
                { 
                    "System.dll",
                    "System.Data.dll",
                    "System.Data.OracleClient.dll",
                    "System.Xml.dll",
                    "System.Web.dll",
                    "System.Configuration.dll",
                };
                // The leading separator is needed because SaveBOL passes
                // Environment.CurrentDirectory, which has no trailing separator.
                if (SaveInCurrPath)
                    return
                        SaveFile.SaveDll(_DALCode + _DataProviderCodeBody + _DALUtilCodeBody, _refrences, FilePath + @"\DAL.dll");
                else
                {
                    // Same bin-folder rule as SaveBOL: "Web\App_Code\DAL\" maps to
                    // "Web\bin\DAL.dll" when "Web\bin\" exists.
                    if (Directory.Exists(FilePath.Replace(@"App_Code\DAL\", @"bin\")))
                        return
                            SaveFile.SaveDll(_DALCode + _DataProviderCodeBody + _DALUtilCodeBody, _refrences, FilePath.Replace(@"App_Code\DAL\", @"bin\DAL.dll"));
                    else
                        return
                            SaveFile.SaveDll(_DALCode + _DataProviderCodeBody + _DALUtilCodeBody, _refrences, FilePath + "DAL.dll");

                }
            }
            else if (SaveVB)
            {
                // The VB and C# branches write all three files but return only the result of the
                // last write.
                SaveFile.SaveFileAsVB(_DataProviderCode, FilePath + "DataProvider.vb");
                SaveFile.SaveFileAsVB(_DALUtilCode, FilePath + "DALUtil.vb");
                return
                    SaveFile.SaveFileAsVB(_DALCode, FilePath + "DAL.vb");
            }
            else
            {
                SaveFile.Save(_DataProviderCode, FilePath + "DataProvider.cs");
                SaveFile.Save(_DALUtilCode, FilePath + "DALUtil.cs");
                return
                    SaveFile.Save(_DALCode, FilePath + "DAL.cs");
            }
        }

        /// <summary>
        /// Builds the code-behind for "&lt;table&gt;.ascx" in FilePath, which must end with a
        /// separator and is not created here. For each control, five statement lists grow in step:
        /// save, read, enable, clear and lookup binding, all keyed by the control's prefixed name.
        /// </summary>
        public bool SaveUserControlCodeBehind(string FilePath, bool SaveVB, ExControl[] Controls)
        {
            string _ucPath = FilePath + this._tableName + ".ascx";

            string _saveMembers = "";
            string _readMembers = "";
            string _clearMembers = "";
            string _enableMembers = "";
            string _controlsBind = "";

            // Controls must not be null; an empty array gives empty method bodies in the generated
            // class.
            for (int i = 0; i < Controls.Length; i++)
            {
                _saveMembers += "\n\t\t\t" + this.GetSaveMemberStat(Controls[i].ControlColumnName, Controls[i].ControlPrefix + Controls[i].ControlName, Controls[i].ControlType);
                _readMembers += "\n\t\t\t" + this.GetReadMemberStat(Controls[i].ControlColumnName, Controls[i].ControlPrefix + Controls[i].ControlName, Controls[i].ControlType);
                _enableMembers += "\n\t\t\t" + this.GetControlEnableStat(Controls[i].ControlPrefix + Controls[i].ControlName, Controls[i].ControlType);
                _clearMembers += "\n\t\t\t" + this.GetControlClearStat(Controls[i].ControlPrefix + Controls[i].ControlName, Controls[i].ControlType);
                _controlsBind += this.GetControlBind(Controls[i]);
            }
            // Each statement already carries a leading "\n\t\t\t", so the lists line up inside the
            // template's method bodies.
            string code = this.GetUCCodeBehind(_saveMembers, _readMembers, _clearMembers, _enableMembers, _controlsBind);

            if (SaveVB)
                return
                    SaveFile.SaveFileAsVB(code, _ucPath + ".vb");
            else
                return
                    SaveFile.Save(code, _ucPath + ".cs");
        }

        /// <summary>
        /// Makes the page name end in ".aspx" and writes "&lt;name&gt;.aspx.cs" or
        /// "&lt;name&gt;.aspx.vb"; "Orders" becomes "Orders.aspx.cs".
        /// </summary>
        public bool SaveASPXPageCodeBehind(string FilePath, bool SaveVB, string PageName, ExUserControl[] UserControls)
        {
            string _pagePath = FilePath + PageName;

            if (!_pagePath.EndsWith(".aspx"))
                _pagePath += ".aspx";

            // Gets the name as passed in; GetPageCodeBehind strips ".aspx" itself before naming
            // the class.
            string code = this.GetPageCodeBehind(PageName);

            if (SaveVB)
                return
                    SaveFile.SaveFileAsVB(code, _pagePath + ".vb");
            else
                return
                    SaveFile.Save(code, _pagePath + ".cs");
        }

        /// <summary>
        /// Hands the table, driver, auto-number column, save mode and prefix to SPGenerator, the
        /// same values the generated calls are built from.
        /// </summary>
        public bool SaveSP()
        {
            return
                SPGenerator.GenerateProc(this._tableName, this._driver, this._autoIncKey, this._generateSaveNotInsertUpdate, this.SPPrefix);
        }

        #endregion

        #region Build Code

        /// <summary>
        /// Fills the class template with the namespace, the table name and six built sections in
        /// order: column constants, fields, properties, static methods, instance methods and Clone.
        /// Any exception from a builder is logged and an empty string returned, which SaveBOL
        /// treats as failure.
        /// </summary>
        private string GetBOL()
        {
            try
            {
                // Doubled braces survive string.Format as single braces; the generated class gets
                // its DAL through Database.DBObject, one per thread.
                return string.Format(

@"
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BelleTix;
namespace {0}
{{
    /// <summary>
    /// Description for class {1}.
    /// Generated by DotNetCodeGenerator v3.0.0.0
    /// </summary>
	public class {1}
	{{

        //database access layer object of the current thread to use in direct accessing and deals with database.
        private static DAL _dal {{ get {{ return Database.DBObject; }} }}

        public static string TableName = ""{1}"";

		#region Constructor

		public {1}()
		{{
		}}

		#endregion
        
        #region Columns

{2}

        #endregion Columns 

        #region DataMembers

{3}

        #endregion DataMembers

        #region Properties

{4}

        #endregion Properties

        #region Static Methods

{5}

        #endregion Static Methods

        #region Instance Methods

{6}

        #endregion Instance Methods

        #region Clone Method

{7}

        #endregion Clone Method       

	}}

}}",
this._dALNameSpace,
this._tableName,
GetColumnsName(),
GenDataMembers(),
GenProperties(),
GenStaticMethods(),
GenInstanceMethods(),
GetCloneMethod());
            }
            catch (Exception exp)
            {
                // Logged rather than thrown, so callers see only the empty result.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        /// <summary>
        /// Returns the fixed text of the DAL class. Text commands pass through PrepareCommand,
        /// which rewrites "?" placeholders with the provider's FormatSQLStatement and binds each
        /// value as an input parameter named by its index; stored procedure calls attach the
        /// caller's prepared parameters. Without a transaction each call closes the connection
        /// after running; with one it stays open for later calls.
        /// </summary>
        private string GetDAl()
        {
            try
            {
                // A plain verbatim string, not a format string, so braces appear singly and each
                // doubled quote stands for one quote.
                return

@"

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Web;
using System.Collections.Generic;
using System.Text;


namespace BelleTix
{
    public class DAL
    {

        #region Data Members

        private DataBaseType _databaseType = DataBaseType.SQLServer;
        private string _connectionStr = """";
        private DataProvider _dataProvider = null;

        #endregion

        #region Properties
        public DataBaseType databaseType
        {
            get { return _databaseType; }
        }

        public IDbConnection Connection
        {
            get { return _dataProvider.GetDBConnection(); }
        }
        #endregion

        #region Default Constructor
        public DAL(DataBaseType databaseType, string ConnStr)
        {
            _databaseType = databaseType;
            _connectionStr = ConnStr;
            _dataProvider = new DataProvider(_databaseType, _connectionStr);
            _dataProvider.GetDBConnection();
        }

        public IDbTransaction GetTransaction()
        {
            return _dataProvider.GetDBConnection().BeginTransaction();
        }
        #endregion

        #region Execute Command

        #region Public Methods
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
        public object ExecuteQueryValue(string SQL, params object[] Values)
        {
            return GetValue(null, SQL, Values);
        }


        public DataSet ExecuteQueryDataSet(string SQL)
        {
            return ExecuteQueryDataSet(SQL, new object[] { });
        }
        public DataSet ExecuteQueryDataSet(string SQL, params object[] Values)
        {
            return GetDataSet(null, SQL, Values);
        }


        //transaction support methods
        public int ExecuteNonQuery(IDbTransaction Transaction, string SQL)
        {
            return ExecuteNonQuery(Transaction, SQL, new object[] { });
        }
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
        #endregion

        #region Private Methods
        private int RunNonQuery(IDbTransaction objIdbTransaction, string SPName, params object[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            int rowEffected = -1;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);

            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                rowEffected = objIdbCommand.ExecuteNonQuery();
                if (null == objIdbTransaction)
                    objIdbCommand.Connection.Close();
            }

            return rowEffected;
        }

        private object GetValue(IDbTransaction objIdbTransaction, string SPName, params object[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            object _returnObj = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);

            if (objIdbCommand.Connection.State == ConnectionState.Closed)
                objIdbCommand.Connection.Open();

            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                _returnObj = objIdbCommand.ExecuteScalar();
                if (null == objIdbTransaction)
                    objIdbCommand.Connection.Close();
            }

            return _returnObj;
        }

        private DataSet GetDataSet(IDbTransaction objIdbTransaction, string SPName, params object[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            DataSet dsValues = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            PrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            IDataAdapter objIdbAdapter = _dataProvider.GetIDBAdapter(objIdbCommand);
            dsValues = new DataSet();
            objIdbAdapter.Fill(dsValues);

            return dsValues;
        }

        private void PrepareCommand(IDbCommand objIdbCommand, IDbConnection objIdbConnection, IDbTransaction objIdbTransaction,
                                              string SPName, params object[] parameterValues)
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
            IDataParameter[] IDBParameter = null;
            objIdbCommand.CommandText = _dataProvider.FormatSQLStatement(spname);

            if (parameterValues != null && parameterValues.Length > 0)
            {
                IDBParameter = _dataProvider.GetParameter(parameterValues.Length);
                int paramcounter = 0;
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    IDBParameter[paramcounter] = _dataProvider.GetDBParameter(i.ToString(), parameterValues[i], null);
                    IDBParameter[paramcounter].Direction = ParameterDirection.Input;
                    objIdbCommand.Parameters.Add(IDBParameter[paramcounter]);

                    paramcounter++;
                }
            }
            return IDBParameter;
        }
        #endregion

        #endregion

        #region Execute Stored Procedure

        #region Public Methods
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


        //transaction support methods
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

        #endregion

        #region Private Methods

        private int SPRunNonQuery(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            int rowEffected = -1;

            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();
            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);

            if (objIdbCommand.Connection.State == ConnectionState.Closed)
                objIdbCommand.Connection.Open();

            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                rowEffected = objIdbCommand.ExecuteNonQuery();
                if (null == objIdbTransaction)
                    objIdbCommand.Connection.Close();
            }
            return rowEffected;
        }

        private object SPGetValue(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            object _returnObj = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);

            if (objIdbCommand.Connection.State == ConnectionState.Closed)
                objIdbCommand.Connection.Open();

            if (objIdbCommand.Connection.State == ConnectionState.Open)
            {
                _returnObj = objIdbCommand.ExecuteScalar();
                if (null == objIdbTransaction)
                    objIdbCommand.Connection.Close();
            }

            return _returnObj;
        }

        private DataSet SPGetDataSet(IDbTransaction objIdbTransaction, string SPName, params IDbDataParameter[] parameterValues)
        {
            IDbCommand objIdbCommand = _dataProvider.GetIDBCommand();
            DataSet dsValues = null;
            IDbConnection objIdbConnection = _dataProvider.GetDBConnection();

            SPPrepareCommand(objIdbCommand, objIdbConnection, objIdbTransaction, SPName, parameterValues);
            IDataAdapter objIdbAdapter = _dataProvider.GetIDBAdapter(objIdbCommand);
            dsValues = new DataSet();
            objIdbAdapter.Fill(dsValues);

            return dsValues;
        }

        private void SPPrepareCommand(IDbCommand objIdbCommand, IDbConnection objIdbConnection, IDbTransaction objIdbTransaction,
                                                string SPName, params IDbDataParameter[] parameterValues)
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

        public IDbDataParameter GetDBParameter(string Name, object Value)
        {
            return _dataProvider.GetDBParameter(Name, Value, null);
        }
        public IDbDataParameter GetDBParameter(string Name, object Value, object Type)
        {
            return _dataProvider.GetDBParameter(Name, Value, Type);
        }


        #endregion

        #endregion

    }
}

";
            }
            catch (Exception exp)
            {
                // Logged and returned empty, like the other template builders.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        private string GetDAl_Provider()
        {
            try
            {
                // SQLServer parameter names get "@" after any leading "@" is trimmed, so "@pName"
                // and "pName" give the same name; the index names "0" and "1" from the DAL become
                // "@0" and "@1", matching the rewritten placeholders.
                return

@"

using System;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.Common;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace BelleTix
{
    public enum DataBaseType
    {
        SQLServer = 0,
        Oracle = 1,
        Other = 2
    }

    public class DataProvider
    {

        DataBaseType _databaseType = DataBaseType.SQLServer;
        string _connectionStr = """";


        public DataProvider(DataBaseType databaseType, string ConnStr)
        {
            _databaseType = databaseType;
            _connectionStr = ConnStr;
        }


        public IDataAdapter GetIDBAdapter(IDbCommand objIdbCommand)
        {
            IDataAdapter objIdbAdapter = null;


            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    {
                        objIdbAdapter = new SqlDataAdapter((SqlCommand)objIdbCommand);

                        break;
                    }
                case DataBaseType.Oracle:
                    {
                        objIdbAdapter = new OleDbDataAdapter((OleDbCommand)objIdbCommand);
                        break;
                    }

                case DataBaseType.Other:
                    {
                        objIdbAdapter = new OleDbDataAdapter((OleDbCommand)objIdbCommand);
                        break;
                    }
            }

            return objIdbAdapter;
        }

        public IDbCommand GetIDBCommand()
        {
            IDbCommand objIdbComand = null;


            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    {
                        objIdbComand = new SqlCommand();
                        break;
                    }
                case DataBaseType.Oracle:
                    {
                        objIdbComand = new OleDbCommand();
                        break;
                    }

                case DataBaseType.Other:
                    {
                        objIdbComand = new OleDbCommand();
                        break;
                    }
            }

            return objIdbComand;
        }


        #region Get DataBase Connnection
        IDbConnection objIdbConnection = null;
        public IDbConnection GetDBConnection()
        {
            if (objIdbConnection == null || objIdbConnection.State != ConnectionState.Open)
            {
                objIdbConnection = GetConnectionFromFactory(_connectionStr);
                objIdbConnection.Open();
            }
            return objIdbConnection;
        }
        #endregion


        #region Get Connection From Factory
        private IDbConnection GetConnectionFromFactory(string strDBConnectionString)
        {
            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    {
                        objIdbConnection = new SqlConnection(strDBConnectionString);
                        break;
                    }
                case DataBaseType.Oracle:
                    {
                        objIdbConnection = new OleDbConnection(strDBConnectionString);
                        break;
                    }
                case DataBaseType.Other:
                    {
                        objIdbConnection = new OleDbConnection(strDBConnectionString);
                        break;
                    }
            }
            return objIdbConnection;
        }
        #endregion


        public IDataParameter[] GetParameter(int parmaterCount)
        {
            IDataParameter[] idbParamters = null;
            if (parmaterCount > 0)
            {

                switch (_databaseType)
                {
                    case DataBaseType.SQLServer:
                        {
                            idbParamters = new SqlParameter[parmaterCount];
                            break;
                        }
                    case DataBaseType.Oracle:
                        {
                            idbParamters = new OleDbParameter[parmaterCount];
                            break;
                        }

                    case DataBaseType.Other:
                        {
                            idbParamters = new OleDbParameter[parmaterCount];
                            break;
                        }
                }
            }
            return idbParamters;
        }



        public IDbDataParameter GetDBParameter(string Name, object Value, object Type)
        {
            IDbDataParameter _param = null;

            if (Value == null)
                Value = DBNull.Value;

            if (Value is DateTime)
            {
                if ((DateTime)Value == DateTime.MinValue)
                    Value = DBNull.Value;
            }

            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    _param = new System.Data.SqlClient.SqlParameter(""@"" + Name.TrimStart('@'), Value);
                    if (Type != null)
                        ((System.Data.SqlClient.SqlParameter)_param).SqlDbType = (System.Data.SqlDbType)Type;
                    break;

                case DataBaseType.Oracle:
                    _param = new System.Data.OleDb.OleDbParameter(Name, Value);
                    if (Type != null)
                        ((System.Data.OleDb.OleDbParameter)_param).OleDbType = (System.Data.OleDb.OleDbType)Type;
                    break;

                case DataBaseType.Other:
                    _param = new System.Data.OleDb.OleDbParameter(Name, Value);
                    if (Type != null)
                        ((System.Data.OleDb.OleDbParameter)_param).OleDbType = (System.Data.OleDb.OleDbType)Type;
                    break;

            }

            return _param;
        }


        #region Format SQl Statment
        public string FormatSQLStatement(string SQLStatement)
        {
            switch (_databaseType)
            {
                case DataBaseType.SQLServer:
                    {
                        return SQLServerStatementFormat(SQLStatement);
                    }
                case DataBaseType.Oracle:
                    {
                        return OracleServerStatementFormat(SQLStatement);
                    }

                case DataBaseType.Other:
                    {
                        return SQLServerStatementFormat(SQLStatement);
                    }
            }
            return SQLStatement;
        }

        private string SQLServerStatementFormat(string SQLStatement)
        {
            SQLStatement = SQLStatement + "" "";
            string _cmd = """";

            string[] temp = SQLStatement.Split('?');
            if (temp.Length > 0)
            {
                _cmd = temp[0];
                for (int i = 1; i < temp.Length; i++)
                {
                    _cmd += ""@"" + (i - 1).ToString() + temp[i];
                }
            }

            return _cmd;
        }

        private string OracleServerStatementFormat(string SQLStatement)
        {
            SQLStatement = SQLStatement + "" "";
            string _cmd = """";

            string[] temp = SQLStatement.Split('?');
            if (temp.Length > 0)
            {
                _cmd = temp[0];
                for (int i = 1; i < temp.Length; i++)
                {
                    _cmd += "":"" + (i - 1).ToString() + temp[i];
                }
            }

            return _cmd;
        }
        #endregion


    }
}

";
            }
            catch (Exception exp)
            {
                // Logged and returned empty, like the other template builders.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        private string GetDAlUtil()
        {
            try
            {
                // With a null value and ValueIsExpression false, Add writes the operator without a
                // placeholder, which is how IsNULL and IsNotNULL are expressed; with
                // ValueIsExpression true the value's text goes into the SQL itself and no argument
                // is added.
                return

@"

using System;
using System.Collections.Generic;
using System.Text;


namespace BelleTix
{

    public class Database
    {
        static string _connStr = System.Configuration.ConfigurationManager.AppSettings[""ConnStr""].ToString();

        [ThreadStatic]
        private static DAL _dbObject = null;
        public static DAL DBObject
        {
            get
            {
                if (null == _dbObject)
                {
                    _dbObject = new DAL(DataBaseType.SQLServer, _connStr);
                }
                return _dbObject;
            }
        }

        public static void BindLookup(System.Web.UI.WebControls.ListControl Lookup, string TableName, string IDColumn, string TextColumn)
        {
            string _cmd = string.Format(""SELECT {0} AS ID , {1} AS Text FROM {2} "",
    IDColumn, TextColumn, TableName);

            Lookup.DataSource = Database.DBObject.ExecuteQueryDataSet(_cmd).Tables[0];
            Lookup.DataValueField = ""ID"";
            Lookup.DataTextField = ""Text"";
            Lookup.DataBind();
        }
    }

    public enum Operator
    {
        Equal = 0,
        NotEqual,
        GreaterThan,
        GreaterThanEqual,
        LessThan,
        LessThanEqual,
        Like,
        NotLike,
        IsNULL,
        IsNotNULL,
    }

    public class Filter
    {
        private StringBuilder _text = new StringBuilder();
        private List<object> _args = new List<object>();

        public string Text
        {
            get
            {
                //trim 'OR'
                string _where = System.Text.RegularExpressions.Regex.Replace(_text.ToString(), @""^\s*OR\s|\sOR\s*$"", "" "");
                //trim 'AND'
                _where = System.Text.RegularExpressions.Regex.Replace(_where, @""^\s*AND\s|\sAND\s*$"", "" "");
                return _where;
            }
        }

        public object[] Args
        {
            get { return _args.ToArray(); }
        }

        public void Add(string SubFilter)
        {
            _text.Append("" "" + SubFilter + "" "");
        }

        public void Add(string SubFilter, params object[] Args)
        {
            _text.Append("" "" + SubFilter + "" "");
            _args.AddRange(Args);
        }

        public void Add(Filter SubFilter)
        {
            _text.Append("" "" + SubFilter.Text + "" "");
            _args.AddRange(SubFilter.Args);
        }

        public void Add(string Expression, Operator Op)
        {
            Add(Expression, Op, null);
        }

        public void Add(string Expression, Operator Op, object Value)
        {
            Add(Expression, Op, Value, false);
        }

        public void Add(string Expression, Operator Op, object Value, bool ValueIsExpression)
        {
            if (!ValueIsExpression)
            {
                if (Value != null)
                {
                    _text.AppendFormat("" ({0}) {1} ? "", Expression, GetOperator(Op));
                    _args.Add(Value);
                }
                else //case of is null and is not null
                    _text.AppendFormat("" ({0}) {1}"", Expression, GetOperator(Op));
            }
            else
            {
                if (Value != null)
                {
                    //value may be expression like GetDate() or function on another column so add it as expression not argument
                    _text.AppendFormat("" ({0}) {1} {2} "", Expression, GetOperator(Op), Value.ToString());
                }
            }
        }

        public void Between(string Expression, object Value1, bool Value1IsExpression, object Value2, bool Value2IsExpression)
        {
            if (Value1IsExpression && Value2IsExpression)
            {
                _text.AppendFormat("" {0} BETWEEN {1} AND {2} "", Expression, Value1, Value2);
            }
            else if (Value1IsExpression)
            {
                _text.AppendFormat("" {0} BETWEEN {1} AND ? "", Expression, Value1);
                _args.Add(Value2);
            }
            else if (Value2IsExpression)
            {
                _text.AppendFormat("" {0} BETWEEN ? AND {1} "", Expression, Value2);
                _args.Add(Value1);
            }
            else
            {
                _text.AppendFormat("" {0} BETWEEN ? AND ? "", Expression);
                _args.Add(Value1);
                _args.Add(Value2);
            }
        }

        /// <summary>
        /// Append 'AND' bitwise to the current filter
        /// </summary>
        public void AND()
        {
            _text.Append("" AND "");
        }

        /// <summary>
        /// Append 'AND' bitwise to the current filter
        /// </summary>
        public void IfNotEmptyAND()
        {
            if (_text != null && _text.ToString() != """")
                _text.Append("" AND "");
        }

        /// <summary>
        /// Append 'OR' bitwise to the current filter
        /// </summary>
        public void OR()
        {
            _text.Append("" OR "");
        }

        /// <summary>
        /// Append 'AND' bitwise to the current filter
        /// </summary>
        public void IfNotEmptyOR()
        {
            if (_text != null && _text.ToString() != """")
                _text.Append("" OR "");
        }

        /// <summary>        
        /// Append '(' to the current filter
        /// </summary>
        public void Start()
        {
            _text.Append("" ( "");
        }

        /// <summary>        
        /// Append ')' to the current filter
        /// </summary>
        public void End()
        {
            _text.Append("" ) "");
        }

        private string GetOperator(Operator Op)
        {
            switch (Op)
            {
                case Operator.Equal:
                    return ""="";
                case Operator.NotEqual:
                    return ""<>"";
                case Operator.GreaterThan:
                    return "">"";
                case Operator.GreaterThanEqual:
                    return "">="";
                case Operator.LessThan:
                    return ""<"";
                case Operator.LessThanEqual:
                    return ""<="";
                case Operator.Like:
                    return ""LIKE"";
                case Operator.NotLike:
                    return ""NOT LIKE"";
                case Operator.IsNULL:
                    return ""IS NULL"";
                case Operator.IsNotNULL:
                    return ""IS NOT NULL"";
                default:
                    return """";
            }
        }

        public void Clear()
        {
            _text.Length = 0;
            _args.Clear();
        }
    }

}
";
            }
            catch (Exception exp)
            {
                // Logged and returned empty, like the other template builders.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        /// <summary>
        /// Fills the user-control template: {0} local variable, {1} class name, {2} lookup
        /// bindings, {3} read statements, {4} save statements, {5} enable statements, {6} clear
        /// statements and {7} the business namespace. The control class is "_" plus the table name;
        /// its save and delete button handlers build an object from the controls with CreateObject
        /// and call Save or Delete on it.
        /// </summary>
        private string GetUCCodeBehind(string SaveMembers, string ReadMembers, string ClearMembers, string EnableMembers, string ControlsBind)
        {
            try
            {
                // Page_Load checks IsPostBack, so InitLookups binds the dropdowns only on the
                // first request to the control.
                return string.Format(

@"using System;
using System.Web.UI;
using BelleTix;
using {7};
    public partial class _{1} : UserControl
    {{
        protected void Page_Load(object sender, EventArgs e)
        {{
            if (!IsPostBack)
            {{ 
                InitLookups();
            }}
        }}

        public void InitLookups()
        {{
            {2}
        }}

        public void Bind({1} {0})
        {{
            if({0} == null)return;

            {3}
        }}

        public {1} CreateObject()
        {{
             {1} {0} = new {1}();
             {4}

             return {0};
        }}

        private void EnableControls(bool Enable)
        {{
            {5}
        }}

        private void ClearControls()
        {{
            {6}
        }}


        #region Event Handlers

        protected void  btnSave_Click(object sender, EventArgs e)
        {{
            {1} {0} = CreateObject();
            {0}.Save();
        }}

        protected void  btnDelete_Click(object sender, EventArgs e)
        {{
            {1} {0} = CreateObject();
            {0}.Delete();
        }}

        #endregion

    }}

 ",
GetFieldName(_tableName), this._tableName, ControlsBind, ReadMembers, SaveMembers, EnableMembers, ClearMembers, DALNameSpace);
            }
            catch (Exception exp)
            {
                // Logged and returned empty, like the other template builders.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        /// <summary>
        /// Emits an empty page class named "_" plus the page name, with ".aspx" removed wherever it
        /// occurs in the name.
        /// </summary>
        private string GetPageCodeBehind(string PageName)
        {
            if (PageName.EndsWith(".aspx"))
                PageName = PageName.Replace(".aspx", "");

            try
            {
                return string.Format(

@"using System;
using System.Web.UI;


    public partial class _{0} : Page
    {{
        protected void Page_Load(object sender, EventArgs e)
        {{
            if (!IsPostBack)
            {{ 

            }}
        }}

    }}

 ", PageName);
            }
            catch (Exception exp)
            {
                // Logged and returned empty, like the other template builders.
                LogWriter.WriteException(exp);
                return "";
            }
        }

        #endregion
    }
}
