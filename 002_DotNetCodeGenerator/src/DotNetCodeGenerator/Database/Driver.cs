using System;
using System.Data;
using SmartCode.Model;

namespace DotNetCodeGenerator.Database
{
    /// <summary>
    /// One database of one provider: makes its connections and holds the extractor that reads
    /// its schema. Saved with the project, so it keeps no open connection.
    /// </summary>
    [Serializable]
    public abstract class Driver
    {
        private DatabaseSchema _databaseSchema;
        protected SchemaExtractor _extractor;

        protected Driver(DatabaseSchema databaseSchema)
        {
            _databaseSchema = databaseSchema;
        }

        public DatabaseSchema DatabaseSchema
        {
            get { return _databaseSchema; }
        }

        public SchemaExtractor Extractor
        {
            get { return _extractor; }
        }

        /// <summary>
        /// a new, closed connection to the database
        /// </summary>
        public abstract IDbConnection CreateConnection();

        public bool TestConnection()
        {
            try
            {
                using (IDbConnection connection = CreateConnection())
                {
                    connection.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
