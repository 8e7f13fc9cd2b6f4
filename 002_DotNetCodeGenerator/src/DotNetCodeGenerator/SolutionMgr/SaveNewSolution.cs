using System;
using System.IO;
using System.Security;

namespace DotNetCodeGenerator.SolutionMgr
{
    internal enum SolutionLang
    {
        CSharp,
        VBNET
    }

    /// <summary>
    /// Creates the folder of a new web site solution that the Studio then generates into: the
    /// .sln naming the web site, web.config with the ConnStr setting that the generated BelleTix
    /// code reads, and the App_Code and bin folders.
    /// </summary>
    internal class SaveNewSolution
    {
        private string _name;

        public SaveNewSolution(string name)
        {
            _name = name;
        }

        public void CreateSolution(string path, string connStr, SolutionLang lang)
        {
            string folder = path + _name + "\\";
            Directory.CreateDirectory(folder + "App_Code");
            Directory.CreateDirectory(folder + "bin");

            File.WriteAllText(folder + _name + ".sln",
                "\r\nMicrosoft Visual Studio Solution File, Format Version 9.00\r\n" +
                "# Visual Studio 2005\r\n" +
                "Project(\"{E24C65DC-7377-472B-9ABA-BC803B73C61A}\") = \"" + _name + "\", \".\\\", \"{" + Guid.NewGuid().ToString().ToUpper() + "}\"\r\n" +
                "\tProjectSection(WebsiteProperties) = preProject\r\n" +
                "\t\tDebug.AspNetCompiler.VirtualPath = \"/" + _name + "\"\r\n" +
                "\t\tDebug.AspNetCompiler.PhysicalPath = \".\\\"\r\n" +
                "\tEndProjectSection\r\n" +
                "EndProject\r\n");

            File.WriteAllText(folder + "web.config",
                "<?xml version=\"1.0\"?>\r\n" +
                "<configuration>\r\n" +
                "\t<appSettings>\r\n" +
                "\t\t<add key=\"ConnStr\" value=\"" + SecurityElement.Escape(connStr) + "\"/>\r\n" +
                "\t</appSettings>\r\n" +
                "\t<system.web>\r\n" +
                "\t\t<compilation debug=\"true\" defaultLanguage=\"" + (lang == SolutionLang.VBNET ? "vb" : "c#") + "\"/>\r\n" +
                "\t</system.web>\r\n" +
                "</configuration>\r\n");
        }
    }
}
