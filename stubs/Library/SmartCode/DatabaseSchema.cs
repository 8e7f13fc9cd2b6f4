// Stand-in for SmartCode.Model.DatabaseSchema (outside library, not to be had): the database a
// driver reads, named by its connection info.
using System;

namespace SmartCode.Model
{
    [Serializable]
    public class DatabaseSchema
    {
        private ConnectionInfo _connectionInfo;

        public DatabaseSchema(ConnectionInfo connectionInfo)
        {
            _connectionInfo = connectionInfo;
        }

        public ConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
        }
    }
}
