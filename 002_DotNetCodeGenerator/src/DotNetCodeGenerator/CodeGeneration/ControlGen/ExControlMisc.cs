/*
 * Serializable name/value pair held in ExControl's ControlMisc array; the value is typed object
 * and starts as an empty string.
 */
using System;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable]
    class ExControlMisc
    {
        private string _proName="";
        private object _proValue="";

        public string PropName
        {
            get { return _proName; }
            set { _proName = value; }
        }

        public object ProValue
        {
            get { return _proValue; }
            set { _proValue = value; }
        }
    }
}
