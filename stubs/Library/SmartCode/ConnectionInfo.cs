// Stand-in for SmartCode.Model.ConnectionInfo (outside library, not to be had): reads a driver
// location, either a connection string that carries "provider=<name>" or an Access file name.
using System;
using System.Data.Common;
using System.IO;

namespace SmartCode.Model
{
    [Serializable]
    public class ConnectionInfo
    {
        private string _provider;
        private string _database;
        private string _connectionString;

        public ConnectionInfo(string location)
        {
            if (location == null || location.Trim() == "")
                throw new ArgumentException("Invalid location: it is empty.");

            if (location.IndexOf('=') < 0)
            {
                if (!location.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Invalid location: " + location + " is neither a connection string nor an .mdb file.");
                _provider = "msaccess";
                _database = Path.GetFileNameWithoutExtension(location);
                DbConnectionStringBuilder file = new DbConnectionStringBuilder();
                file["Data Source"] = location;
                _connectionString = file.ConnectionString;
                return;
            }

            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = location;
            object value;
            if (!builder.TryGetValue("provider", out value) || value.ToString() == "")
                throw new ArgumentException("Invalid location: no provider given.");
            _provider = value.ToString();
            builder.Remove("provider");
            if (builder.TryGetValue("database", out value) || builder.TryGetValue("initial catalog", out value))
                _database = value.ToString();
            _connectionString = builder.ConnectionString;
        }

        /// <summary>provider name, as given in the location</summary>
        public string Provider
        {
            get { return _provider; }
        }

        public string Database
        {
            get { return _database; }
        }

        /// <summary>the location without its provider, for the driver's own connection</summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }
    }
}
