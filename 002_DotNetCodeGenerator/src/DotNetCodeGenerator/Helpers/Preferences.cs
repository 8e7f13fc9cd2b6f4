/*
 * Keeps the recent-project list and last chosen directory in memory and moves them to and from
 * Configuration. Load fills the list from numbered slots and reads the directory; Save writes each
 * entry to the slot matching its position and writes the directory back. The collection is built
 * with RecentProjectsCount, so changing that field later only changes how many slots Load reads.
 */
namespace DotNetCodeGenerator.Helpers
{
    /// <summary>
    /// Summary description for Preferences.
    /// </summary>
    /// 

    internal sealed class Preferences
    {

        // Memebers
        private RecentFilesCollection m_recentProjects;
        private string lastDirectorySelected;

        // Constants
        internal int RecentProjectsCount = 4;

        // Constructor
        internal Preferences()
        {
            lastDirectorySelected = "";
            m_recentProjects = new RecentFilesCollection(RecentProjectsCount);
        }

        #region Public Methods

        public void Load()
        {
            // Reads one slot per recent project that the collection keeps, as many as Save can
            // have written.
            for (int i = 0; i < RecentProjectsCount; i++)
            {
                // An exception from reading or adding one slot is swallowed, so a missing entry is
                // skipped and the remaining slots still load.
                try
                {
                    m_recentProjects.Add(Configuration.GetRecentProjects(i));
                }
                catch
                {
                }
            }  
            lastDirectorySelected = Configuration.LastDirectorySelected;
        }

        public void Save()
        {
            // Slot numbers follow enumeration order from 0, so the first entry the collection
            // yields goes to slot 0.
            int i = 0;
            foreach (string recentproject in m_recentProjects)
            {
                Configuration.SetRecentProjects(i, recentproject);
                i++;
            }

            Configuration.LastDirectorySelected = lastDirectorySelected;
        }

        #endregion
        #region Public Properties

        public RecentFilesCollection RecentProjects
        {
            get { return m_recentProjects; }
            set { m_recentProjects = value; }
        }

        public string LastDirectorySelected
        {
            get { return lastDirectorySelected; }
            set { lastDirectorySelected = value; }
        }
        #endregion
    }
}
