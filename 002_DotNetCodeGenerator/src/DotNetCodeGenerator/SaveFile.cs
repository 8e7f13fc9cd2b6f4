/*
 * Writes generated code to disk in one of three forms: as text, as VB text after conversion, or as
 * a compiled class-library assembly. Each method reports success as true and failure as false
 * rather than throwing. Exceptions from conversion and writing are logged through
 * LogWriter.WriteException, and compiler messages are logged one by one through WriteLog.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DotNetCodeGenerator
{
    class SaveFile
    {
        public static bool SaveFileAsVB(string Code, string FilePath)
        {
            try {
                string VBCode = "";

                // Any exception thrown during conversion lands in the catch below, is logged, and
                // gives false.
                VBCode = CodeConverter.SnippetConversion.CS2VB(Code, VBCode);

                // Save also makes the folder, as the C# files get it.
                return Save(VBCode, FilePath);
            }
            catch (Exception ex) { CodeGeneration.LogWriter.WriteException(ex); }

            return false;
        }

        public static bool Save(string Content, string FilePath)
        {
            try
            {
                // Cuts from the last backslash to the end to leave the folder, e.g. "C:\Out\A.cs"
                // becomes "C:\Out"; with no backslash LastIndexOf gives -1, Remove throws, and the
                // call logs the exception and returns false.
                string dir = FilePath.Remove(FilePath.LastIndexOf("\\"), FilePath.Length - FilePath.LastIndexOf("\\"));

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // StreamWriter on a path replaces any existing file rather than appending to it.
                using (StreamWriter sw = new StreamWriter(FilePath))
                {
                    sw.Write(Content);
                }

                return true;
            }
            catch (Exception ex)
            {
                CodeGeneration.LogWriter.WriteException(ex);
            }

            return false;
        }

        public static bool SaveDll(string Code, string[] RefAssemblies, string FilePath)
        {
            string fileName = FilePath;

            Microsoft.CSharp.CSharpCodeProvider cp = new Microsoft.CSharp.CSharpCodeProvider();

            System.CodeDom.Compiler.ICodeCompiler comp = cp.CreateCompiler();

            System.CodeDom.Compiler.CompilerParameters options =
             new System.CodeDom.Compiler.CompilerParameters(RefAssemblies, fileName);

            // With GenerateExecutable false the compiler writes a library (DLL) to fileName, using
            // RefAssemblies as its references.
            options.GenerateExecutable = false;

            System.CodeDom.Compiler.CompilerResults results = comp.CompileAssemblyFromSource(options, Code);

            foreach (System.CodeDom.Compiler.CompilerError error in results.Errors)
                CodeGeneration.LogWriter.WriteLog(error.ToString());
            // Errors also holds warnings, so any compiler warning makes this return false as well
            // as logging it.
            return results.Errors.Count == 0;
        }
    }
}
