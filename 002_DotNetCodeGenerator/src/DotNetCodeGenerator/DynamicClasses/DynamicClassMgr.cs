using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.CSharp;

namespace DotNetCodeGenerator.DynamicClasses
{
    /// <summary>
    /// Builds at run time, from the server-controls schema file (app setting SchemaFilePath), a
    /// class per server control with the properties that the file gives it; the Studio shows an
    /// instance in its control properties grid. Property types are string, int and bool only:
    /// the project file (BinaryFormatter) keeps the property values, and a value of a type from
    /// the compiled assembly could not be read back in a later run.
    /// </summary>
    internal class DynamicClassMgr
    {
        private const string XsNamespace = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// An instance of the class for the schema element named ClassName, its properties set to
        /// the schema's defaults, or null when the schema has no such control.
        /// </summary>
        public object LoadSchema(string ClassName)
        {
            string sPath = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["SchemaFilePath"];
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(sPath);
            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("xs", XsNamespace);

            XmlNode control = xmlDoc.SelectSingleNode("/xs:schema/xs:element[@name='" + ClassName + "']", ns);
            if (control == null) return null;

            XmlNodeList attributes = control.SelectNodes(".//xs:attribute", ns);
            StringBuilder code = new StringBuilder("public class " + ClassName + "\n{\n");
            foreach (XmlElement attribute in attributes)
                code.AppendFormat("\tpublic {0} {1} {{ get {{ return _{1}; }} set {{ _{1} = value; }} }}\n\tprivate {0} _{1};\n",
                    GetTypeName(attribute.GetAttribute("type")), attribute.GetAttribute("name"));
            code.Append("}\n");

            CompilerParameters options = new CompilerParameters(new string[] { "System.dll" });
            options.GenerateInMemory = true;
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, code.ToString());
            if (results.Errors.HasErrors)
                throw new ApplicationException("Invalid server control [" + ClassName + "] in " + sPath + ": " + results.Errors[0].ErrorText);

            object result = results.CompiledAssembly.CreateInstance(ClassName);
            foreach (XmlElement attribute in attributes)
            {
                if (!attribute.HasAttribute("default")) continue;
                PropertyInfo prop = result.GetType().GetProperty(attribute.GetAttribute("name"));
                prop.SetValue(result, Convert.ChangeType(attribute.GetAttribute("default"), prop.PropertyType), null);
            }
            return result;
        }

        private static string GetTypeName(string SchemaType)
        {
            switch (SchemaType)
            {
                case "xs:int":
                    return "int";
                case "xs:boolean":
                    return "bool";
                default:
                    return "string";
            }
        }
    }
}
