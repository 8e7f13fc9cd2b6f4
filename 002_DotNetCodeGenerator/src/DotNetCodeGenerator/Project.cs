using System;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.CodeGeneration.ControlGen;

namespace DotNetCodeGenerator
{
    /// <summary>
    /// What the Studio saves in a .dcg file (BinaryFormatter): the database driver, the control
    /// settings per table and the pages.
    /// </summary>
    [Serializable]
    internal class Project
    {
        private Driver _dbDriver;
        private string _connStr;
        private string _fileName;
        private ExTableMgr _exTableGen = new ExTableMgr();
        private AspxPagesMgr _aspxPageMgr = new AspxPagesMgr();

        public Driver DBDriver
        {
            get { return _dbDriver; }
            set { _dbDriver = value; }
        }

        /// <summary>
        /// Null until a driver is chosen.
        /// </summary>
        public string ConnStr
        {
            get { return _connStr; }
            set { _connStr = value; }
        }

        public string DBName
        {
            get { return _dbDriver.DatabaseSchema.ConnectionInfo.Database; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public ExTableMgr ExTableGen
        {
            get { return _exTableGen; }
        }

        public AspxPagesMgr AspxPageMgr
        {
            get { return _aspxPageMgr; }
        }
    }
}
