using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Configuration;

namespace BelleTix
{
    /// <summary>
    /// Holds one DAL per thread, so requests running at the same time do not share a connection.
    /// </summary>
    public class Database
    {

        /// <summary>
        /// Read when the type is first used; a missing ConnStr setting throws at that point.
        /// </summary>
        private static string _connStr = ConfigurationManager.AppSettings["ConnStr"].ToString();
        [ThreadStatic]
        private static DAL _dbObject = null;

        /// <summary>
        /// 資料庫連線物件
        /// </summary>
        public static DAL DBObject
        {
            get
            {
                // Created on the thread's first use.
                if (_dbObject == null)
                    _dbObject = new DAL(DataBaseType.SQLServer,_connStr);

                return _dbObject;
            }
        }

        /// <summary>
        /// Names are formatted straight into the SQL and cannot be parameterised, so they must come
        /// from code, never from user input.
        /// </summary>
        public static void BindLookup(ListControl Lookup, string TableName, string IDColumn, string TextColumn)
        {
            string sql = string.Format("SELECT {0} AS ID , {1} AS Text FROM {2} ", IDColumn, TextColumn, TableName);
            Lookup.DataSource = DBObject.ExecuteQueryDataSet(sql).Tables[0];
            Lookup.DataValueField = "ID";
            Lookup.DataTextField = "Text";
            Lookup.DataBind();
        }


    }
}
