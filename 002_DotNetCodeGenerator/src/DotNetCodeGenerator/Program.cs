/*
 * On startup, registers the ".dcg" extension under HKEY_CLASSES_ROOT if it is missing, then shows
 * a trial dialog whose result picks full mode, trial mode or exit. The static IsTrialVersion flag
 * set in Main is read by the two counter methods. They keep persistent counts in TrialMaker's
 * hidden-file storage and report when a trial limit is reached.
 */
using System;
using System.Windows.Forms;

namespace DotNetCodeGenerator {
    static class Program {
        /// <summary>
        /// Main entry point
        /// </summary>
        [STAThread]
        static void Main(string[] Args) {
            // Any exception here, such as lacking rights to write HKCR, is swallowed and startup
            // continues.
            try {
                Microsoft.Win32.RegistryKey MicrosoftWin32RegistryKeyClassesRoot = Microsoft.Win32.Registry.ClassesRoot;
                // The association is written only when ".dcg" is absent, so an existing
                // registration is never overwritten.
                Microsoft.Win32.RegistryKey RegistryKeySubKey = MicrosoftWin32RegistryKeyClassesRoot.OpenSubKey(".dcg");
                if (RegistryKeySubKey == null) {
                    Microsoft.Win32.RegistryKey RegistryKeyExt = MicrosoftWin32RegistryKeyClassesRoot.CreateSubKey(".dcg");
                    // The extension's default value names the "dcg.test" key, under which
                    // shell\Open\command and DefaultIcon are created.
                    RegistryKeyExt.SetValue("", "dcg.test");

                    Microsoft.Win32.RegistryKey RegistryKeyCmd = MicrosoftWin32RegistryKeyClassesRoot.CreateSubKey("dcg.test");
                    RegistryKeyCmd.SetValue("", "DotNet Code Generator File");

                    Microsoft.Win32.RegistryKey RegistryKeyShell = RegistryKeyCmd.CreateSubKey("shell");
                    Microsoft.Win32.RegistryKey RegistryKeyOpen = RegistryKeyShell.CreateSubKey("Open");
                    RegistryKeyOpen.SetValue("", "&Open Document");

                    // The registered path comes from the programfiles environment variable, not
                    // from where the running executable actually lives.
                    string ApplicationFullPath = Environment.GetEnvironmentVariable("programfiles") + "\\DotNet Code Generator\\DotNetCodeGenerator.exe";

                    RegistryKeyExt.Close();
                    RegistryKeyExt = RegistryKeyOpen.CreateSubKey("command");
                    // Quoting the path and "%1" lets paths with spaces reach Main as a single
                    // Args[0].
                    RegistryKeyExt.SetValue("", "\"" + ApplicationFullPath + "\" \"%1\"");
                    RegistryKeyExt.Close();

                    RegistryKeyExt = RegistryKeyCmd.CreateSubKey("DefaultIcon");
                    // ",0" selects the first icon resource in the executable.
                    RegistryKeyExt.SetValue("", ApplicationFullPath + ",0");
                    RegistryKeyExt.Close();
                    RegistryKeyOpen.Close();
                    RegistryKeyShell.Close();
                    RegistryKeyCmd.Close();
                }
                else {
                    RegistryKeySubKey.Close();
                }
            }
            catch {
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SoftwareLocker.TrialMaker tw = new SoftwareLocker.TrialMaker("DENeCGn", "DNCGSetp", "To get serial number for this copy send request email with above generated ID to :\nsales@vendor.example", 30, 20, "357");
            byte[] TDESKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key
            // The key is assigned before ShowDialog is called.
            tw.TripleDESKey = TDESKey;
            switch (tw.ShowDialog()) {
                // On Expired, Main returns without opening any window, so the application exits.
                case SoftwareLocker.TrialMaker.RunTypes.Expired:
                    break;

                case SoftwareLocker.TrialMaker.RunTypes.Full:
                    // Clearing the flag makes both counter methods return false at once.
                    IsTrialVersion = false;
                    Splash splash = new Splash();
                    splash.ShowDialog();
                    splash.Dispose();
                    // When launched through the association, Args[0] is the file to open;
                    // otherwise an empty string is passed.
                    if (Args.Length > 0)
                        Application.Run(new DotNetCodeGeneratorStudio(Args[0]));
                    else
                        Application.Run(new DotNetCodeGeneratorStudio(""));
                    break;

                default:
                    // Every result other than Expired and Full keeps trial mode.
                    IsTrialVersion = true;
                    splash = new Splash();
                    splash.ShowDialog();
                    splash.Dispose();
                    if (Args.Length > 0)
                        Application.Run(new DotNetCodeGeneratorStudio(Args[0]));
                    else
                        Application.Run(new DotNetCodeGeneratorStudio(""));
                    break;
            }
        }

        /// <summary>
        /// Defaults to true, so limits apply unless Main saw Full.
        /// </summary>
        public static bool IsTrialVersion = true;

        /// <summary>
        /// Returns the old count's test while storing old+1. For example, a stored 4 writes 5 and
        /// returns false, and a stored 5 returns true. The first five trial calls pass.
        /// </summary>
        public static bool IsTableDemoCountExceded() {
            if (IsTrialVersion == false)
                return false;

            string f = SoftwareLocker.TrialMaker.ReadHideFile("TabC");
            // A missing or empty stored value counts as zero.
            f = (f != "") ? f : "0";
            // The increment happens before the check, so calls past the limit still raise the
            // stored count.
            SoftwareLocker.TrialMaker.WriteHideFile("TabC", (int.Parse(f) + 1).ToString());

            if (int.Parse(f) >= 5)
                return true;

            return false;
        }

        /// <summary>
        /// Same scheme as the other counter, but with the "DesTabC" key and a limit of 10, so the
        /// first ten trial calls pass.
        /// </summary>
        public static bool IsTableDemoCountExcededForDesign() {
            if (IsTrialVersion == false)
                return false;

            string f = SoftwareLocker.TrialMaker.ReadHideFile("DesTabC");
            f = (f != "") ? f : "0";
            SoftwareLocker.TrialMaker.WriteHideFile("DesTabC", (int.Parse(f) + 1).ToString());

            if (int.Parse(f) >= 10)
                return true;

            return false;
        }
    }
}
