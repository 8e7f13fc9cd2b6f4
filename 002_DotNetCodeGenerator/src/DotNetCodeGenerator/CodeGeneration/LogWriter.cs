/*
 * Appends dated text to a single log file in the temp folder, and swallows any failure, so logging
 * never throws back to its caller. WriteException formats an exception's message, source and stack
 * trace into one text and passes it to WriteLog. WriteLog creates the folder if it is missing,
 * opens the file and seeks to its end before writing.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

namespace DotNetCodeGenerator.CodeGeneration
{
    class LogWriter
    {
        // The temp folder, as Windows names it and as Mono finds it.
        internal static string LogFilePath
        {
            // Trailing separators are trimmed first so the join never doubles them, e.g.
            // "C:\Temp\" becomes "C:\Temp\DNCG_Log.log".
            get { return Path.GetTempPath().TrimEnd('\\', '/') + @"\DNCG_Log.log"; }
        }

        public static void WriteException(Exception ex)
        {
            WriteLog(
                string.Format("Exception : \"{0}\" , \n in \"{1}\" , \n Stack Trace \"{2}\"",
                            ex.Message,
                            ex.Source,
                            ex.StackTrace));
        }

        public static void WriteLog(string text)
        {
            string path = LogFilePath;
            try
            {
                // A path without any backslash skips folder creation and goes straight to opening
                // the file.
                if (path.IndexOf(@"\") > -1)
                {
                    string dir = path.Substring(0, path.LastIndexOf(@"\"));
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    StreamWriter writer = new StreamWriter(stream);
                    // OpenOrCreate keeps old content and starts at position 0, so without this
                    // seek each entry would overwrite the start of the log instead of appending.
                    writer.BaseStream.Seek(0, SeekOrigin.End);
                    // The header holds only the date, not the time, and ends in "\n", while the
                    // entry itself ends in "\r\n".
                    writer.Write("======" + DateTime.Now.ToShortDateString() + "======\n" + text + "\r\n");
                    writer.Flush();
                    writer.Close();
                }
            }
            catch { }
        }
    }
}
