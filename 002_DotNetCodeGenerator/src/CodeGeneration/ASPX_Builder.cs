using System;
using System.Collections;

namespace CodeGeneration
{
    /// <summary>
    /// The rows of the table being built for the current database table, keyed by column name.
    /// </summary>
    internal class ASPX_Builder
    {
        private Hashtable _tableRows = new Hashtable();

        public int ControlsCount
        {
            get { return _tableRows.Count; }
        }

        public void ClearTable()
        {
            _tableRows.Clear();
        }

        public void DeleteTableRow(string ColumnName)
        {
            _tableRows.Remove(ColumnName);
        }
    }
}
