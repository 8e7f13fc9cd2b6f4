/*
 * Picks a database driver from a provider name. A location string, either a connection string or a
 * file name, is wrapped in a ConnectionInfo and then a DatabaseSchema. The schema's provider key
 * then selects which driver class to build around that schema.
 */
using System;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database
{
    #region DriverFactory

    [Serializable]
    internal sealed class DriverFactory
    {
        #region GetDriver

        /// <summary>
        /// get a driver using the passed location
        /// </summary>
        /// <param name="location">location - can be a connection string or a file name</param>
        internal static Driver GetDriver(string location)
        {
            try
            {
                ConnectionInfo connectionInfo = new ConnectionInfo(location);
                DatabaseSchema databaseSchema = new DatabaseSchema(connectionInfo);
                return GetDriver(databaseSchema);
            }
            catch
            {
                // The bare throw rethrows with the stack trace intact, so errors from
                // ConnectionInfo, DatabaseSchema or the provider lookup reach the caller as they
                // were raised.
                throw;
            }
        }

        #region GetDriver

        /// <summary>
        /// gets the driver
        /// </summary>
        /// <param name="databaseSchema">database schema</param>
        internal static Driver GetDriver(DatabaseSchema databaseSchema)
        {
            // The match is an exact, case-sensitive string comparison, so "MSSQL" would fall to
            // default.
            switch (databaseSchema.ConnectionInfo.Provider)
            {
                case "mssql":
                // Both MSSQL keys share one driver.
                case "mssql2005":
                    return new DotNetCodeGenerator.Database.MSSQL.MSSQLDriver(databaseSchema);
                case "msaccess":
                    return new DotNetCodeGenerator.Database.Access.AccessDriver(databaseSchema);
                case "oracle":
                    return new DotNetCodeGenerator.Database.Oracle.OracleDriver(databaseSchema);
                case "mysql":
                    return new DotNetCodeGenerator.Database.MySQL.MySQLDriver(databaseSchema);
                default:
                    // Any other provider value, including null, ends here.
                    throw new Exception("Invalid Provider Type");
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
