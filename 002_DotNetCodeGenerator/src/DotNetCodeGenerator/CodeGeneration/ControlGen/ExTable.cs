using System;
using System.Collections;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    /// <summary>
    /// Layout settings of one table's generated markup, and its controls keyed by column name.
    /// A new one holds the Studio designer's defaults for the table properties tab.
    /// </summary>
    [Serializable]
    internal class ExTable
    {
        private string _tableName;
        private bool _tableSelected = false;
        private int _controlsPerRow = 1;
        private string _layoutPercentage = "50%:50%";
        private bool _rightToLeft = false;
        private string _width = "97%";
        private string _tableHeader = "";
        private string _autoIncrementColumn = "";
        private bool _useAutoIncrementColumn = false;
        private Hashtable _tableExControls = new Hashtable();

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public bool TableSelected
        {
            get { return _tableSelected; }
            set { _tableSelected = value; }
        }

        public int ControlsPerRow
        {
            get { return _controlsPerRow; }
            set { _controlsPerRow = value; }
        }

        /// <summary>
        /// Widths of the label and control cells of one row, e.g. "15%:30%:15%:30%".
        /// </summary>
        public string LayoutPercentage
        {
            get { return _layoutPercentage; }
            set { _layoutPercentage = value; }
        }

        public bool RightToLeft
        {
            get { return _rightToLeft; }
            set { _rightToLeft = value; }
        }

        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public string TableHeader
        {
            get { return _tableHeader; }
            set { _tableHeader = value; }
        }

        public string AutoIncrementColumn
        {
            get { return _autoIncrementColumn; }
            set { _autoIncrementColumn = value; }
        }

        public bool UseAutoIncrementColumn
        {
            get { return _useAutoIncrementColumn; }
            set { _useAutoIncrementColumn = value; }
        }

        public Hashtable TableExControls
        {
            get { return _tableExControls; }
            set { _tableExControls = value; }
        }

        public void AddExControl(ExControl control)
        {
            _tableExControls[control.ControlColumnName] = control;
        }

        public ExControl GetExControl(string ColumnName)
        {
            return (ExControl)_tableExControls[ColumnName];
        }

        /// <summary>
        /// ControlsIndex holds one column per list row: [0,i] the column name, [1,i] its index and
        /// [2,i] its checked state, as bool.ToString gives it.
        /// </summary>
        public void SetExControlsIndex(string[,] ControlsIndex)
        {
            for (int i = 0; i < ControlsIndex.GetLength(1); i++)
            {
                ExControl control = GetExControl(ControlsIndex[0, i]);
                if (control == null) continue;
                control.ControlIndex = int.Parse(ControlsIndex[1, i]);
                control.ControlSelected = bool.Parse(ControlsIndex[2, i]);
            }
        }

        /// <summary>
        /// The selected controls ordered by ControlIndex.
        /// </summary>
        public ExControl[] GetExControlsSelectedList()
        {
            ArrayList selected = new ArrayList();
            foreach (ExControl control in _tableExControls.Values)
                if (control.ControlSelected)
                    selected.Add(control);

            ExControl[] controlsList = (ExControl[])selected.ToArray(typeof(ExControl));
            int[] keys = new int[controlsList.Length];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = controlsList[i].ControlIndex;
            Array.Sort(keys, controlsList);
            return controlsList;
        }
    }
}
