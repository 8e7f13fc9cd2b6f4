using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using DotNetCodeGenerator.Database;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using SmartCode.Model;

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

    /// <summary>
    /// Lets an opened .dcg file hold only the types a saved project is made of: those of the Studio
    /// and of its database model, and the framework's Hashtable, strings and primitives.
    /// </summary>
    internal sealed class ProjectBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            string assembly = new AssemblyName(assemblyName).Name;
            Type type = null;
            if (assembly == typeof(Project).Assembly.GetName().Name)
            {
                type = typeof(Project).Assembly.GetType(typeName);
            }
            else if (assembly == typeof(DatabaseSchema).Assembly.GetName().Name)
            {
                type = typeof(DatabaseSchema).Assembly.GetType(typeName);
            }
            else if (assembly == typeof(Hashtable).Assembly.GetName().Name)
            {
                type = typeof(Hashtable).Assembly.GetType(typeName);
                if (type != typeof(Hashtable) && type != typeof(string) && (type == null || !type.IsPrimitive))
                {
                    type = null;
                }
            }

            if (type == null)
            {
                throw new SerializationException("A project file cannot hold the type " + typeName + ", " + assemblyName + ".");
            }
            return type;
        }
    }
}
