using System.Windows.Forms;

namespace DotNetCodeGenerator.Helpers
{
    /// <summary>
    /// User settings kept across runs in the user's application registry, as SaveOptions keeps its
    /// options.
    /// </summary>
    internal static class Configuration
    {
        /// <summary>
        /// Throws when the slot was never written, so Preferences.Load skips it.
        /// </summary>
        public static string GetRecentProjects(int index)
        {
            return Application.UserAppDataRegistry.GetValue("RecentProject" + index).ToString();
        }

        public static void SetRecentProjects(int index, string fileName)
        {
            Application.UserAppDataRegistry.SetValue("RecentProject" + index, fileName);
        }

        public static string LastDirectorySelected
        {
            get { return (string)Application.UserAppDataRegistry.GetValue("LastDirectorySelected", ""); }
            set { Application.UserAppDataRegistry.SetValue("LastDirectorySelected", value); }
        }
    }
}
