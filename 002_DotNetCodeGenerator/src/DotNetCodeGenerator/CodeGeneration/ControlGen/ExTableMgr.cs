/*
 * Groups ExControl objects into ExTable entries keyed by table name and answers lookup, ordering
 * and markup requests for them. Controls are routed by their ControlTableName into
 * ExTable.AddExControl, and the table is created the first time that name is seen. SetTable later
 * swaps in new table properties while keeping the controls already collected.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable]
    internal class ExTableMgr
    {
        private Hashtable _htExTables;

        public int TablesCount { get { return _htExTables.Count; } }

        public ExTableMgr() 
        {
            
            _htExTables = new Hashtable();
        }

        public void AddExControl(ExControl control)
        {
            if (control.ControlTableName == null) return;
            
            if (_htExTables[control.ControlTableName] == null)
                _htExTables[control.ControlTableName] = new ExTable();
            
            ((ExTable)_htExTables[control.ControlTableName]).AddExControl(control);
        }

        public ExControl GetExControl(string TableName, string ColumnName)
        {
            // Returns null for an unknown table; for a known table the column lookup is passed on
            // to ExTable.
            if (_htExTables[TableName] == null) return null;
            return ((ExTable)_htExTables[TableName]).GetExControl(ColumnName);   
        }

        public ExControl GetExControl(ExControl control)
        {            
            // Falls back to the argument itself when no stored version exists, so the caller gets
            // its own control back rather than null.
            if (control.ControlTableName == null || _htExTables[control.ControlTableName] == null)
                return control;
            ExControl stored = ((ExTable)_htExTables[control.ControlTableName]).GetExControl(control.ControlColumnName);
            if (stored != null) return stored;
            return control;
        }
        
        public ExControl[] GetSelectedExControlList(String TableName)
        {
            // An unknown table gives an empty array, not null.
            if (! _htExTables.Contains(TableName))
                return new ExControl[0];
  
            return
                ((ExTable) _htExTables[TableName]).GetExControlsSelectedList();
        }

		public void SetTableControlsIndex(String TableName, string[,] ControlsIndex)
		{
			// Index settings for an unregistered table are ignored without any error.
			if (!_htExTables.Contains(TableName))
				return ;
			((ExTable) _htExTables[TableName]).SetExControlsIndex(ControlsIndex);
		}

        public void SetTable(ExTable TableObj)
        {
            if (TableObj.TableName == null) return;
            // Copies the existing control collection onto the incoming object, so replacing a
            // table's properties does not lose controls added through AddExControl.
            if (_htExTables[TableObj.TableName] != null)
            	TableObj.TableExControls = ((ExTable)_htExTables[TableObj.TableName]).TableExControls;
			_htExTables[TableObj.TableName] = TableObj;
        }

        public ExTable GetTableProp(string TableName)
        {
            // The blank ExTable returned on a miss is not stored.
            if (_htExTables[TableName] == null) return new ExTable();
            return (ExTable)_htExTables[TableName];
        }

        public string GetExTableMarkup(string TableName)
        {
            // An unknown table produces an empty string instead of markup.
            if (! _htExTables.Contains(TableName))
                return "";

            return
                new ASPNETMarkupGen((ExTable)_htExTables[TableName]).GetExTableMarkup();
        }
    }
}
