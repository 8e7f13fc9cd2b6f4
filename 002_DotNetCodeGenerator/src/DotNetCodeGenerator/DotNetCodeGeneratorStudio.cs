/*
 * Main window of the code generator. Creating or opening a project builds a database tree of
 * tables and views. Selecting a table loads its layout settings and per-column control settings
 * into the right-hand pane, and every edit is written back into `_project.ExTableGen` or
 * `_project.AspxPageMgr`. The GUI tab composes pages out of the selected tables, and generation
 * passes all of this to `CodeGen`, which writes files into a chosen folder. The fields
 * `_currentSelectedTable` and `_currentSelectedRow` are the key for every settings lookup. For
 * that reason `SaveCurrent` must run before either field changes, or edits would be stored under
 * the wrong table or column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using DotNetCodeGenerator.RuntimeMgr;
using DotNetCodeGenerator.Database.Drivers;
using DotNetCodeGenerator.Helpers;
using DotNetCodeGenerator.DynamicClasses;
using DotNetCodeGenerator.CodeGeneration;
using DotNetCodeGenerator.Database.Info;
using DotNetCodeGenerator.SaveDialogs;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using CodeGeneration;
using DotNetCodeGenerator.Shared;

namespace DotNetCodeGenerator
{
    public partial class DotNetCodeGeneratorStudio : Form
    {
        //Fields Declarations
        string _currentSelectedTable = "";
        /// <summary>
        /// The project being edited. New, close and load replace this whole object, so handlers
        /// must always read through the field rather than keep their own reference.
        /// </summary>
        private Project _project;
        /// <summary>
        /// Text of the column-list item whose selection state changed last. Together with
        /// `_currentSelectedTable` it names the column whose control settings are stored or loaded.
        /// </summary>
        private string _currentSelectedRow = "";
        /// <summary>
        /// One-shot switch. When false, the next `LoadCurrTableRowProp` leaves `PGNamedObject`
        /// bound as it is and then sets the switch back to true. A deselect also skips storing
        /// while it is false. Bulk reordering and select-all clear it so their intermediate
        /// selection events neither rebind the grid nor store half-changed data.
        /// </summary>
        private bool _bindObjGrid = true;
        private Preferences _preferences;
        private ASPX_Builder _aspxBuilder;
        private bool _isCurrentTableChecked = false;
        /// <summary>
        /// Holds the right-pane tab pages by `TabPage.Name`, even while they are removed from
        /// `tcMultiview`, so `ShowTabs` can insert them again.
        /// </summary>
        private Hashtable _viewsTabs;
		/// <summary>
		/// Set whenever column settings are stored and cleared after `SaveASPPages` completes. Only
		/// `TvDBExplorer_BeforeSelect` reads it, to decide whether to prompt.
		/// </summary>
		private bool _unSavedChanges;

        /// <summary>
        /// Project path handed in at start-up. An empty string means no project is opened when the
        /// form loads.
        /// </summary>
        string _openWithFileToOpen = "";

        /// <summary>
        /// Stores the start-up file, builds the designer controls, then registers the detail pages
        /// and trims the explorer tabs. The file itself is opened later, in the Load handler.
        /// </summary>
        public DotNetCodeGeneratorStudio(string OpenWithFileToOpen)
        {
            _openWithFileToOpen = OpenWithFileToOpen;
            InitializeComponent();

            tabDatabase.BackColor = Color.FromArgb(192, 192, 255);
            tabTableProperties.BackColor = Color.FromArgb(192, 192, 255);
            // This gives the Columns page the same colour as the other detail pages. Its designer
            // setting is `SystemColors.Control`.
            tabTableColumns.BackColor = Color.FromArgb(192, 192, 255);
            tabUserControlProperity.BackColor = Color.FromArgb(192, 192, 255);
            tabAspxProperties.BackColor = Color.FromArgb(192, 192, 255);

            // Every detail page is registered before the first `ShowTabs` call. `ShowTabs` removes
            // pages from the tab control and can only insert pages it finds in this table.
            _viewsTabs = new Hashtable();
            _viewsTabs[tabDatabase.Name] = tabDatabase;
            _viewsTabs[tabTableProperties.Name] = tabTableProperties;
            _viewsTabs[tabTableColumns.Name] = tabTableColumns;
            _viewsTabs[tabUserControlProperity.Name] = tabUserControlProperity;
            _viewsTabs[tabAspxProperties.Name] = tabAspxProperties;

            // The designer adds `tabDBExplorer`, `tabGUIExplorer`, `tabBOL`, `tabSolExplorer` in
            // that order. The first call removes `tabBOL`; `tabSolExplorer` then shifts into slot
            // 2 and the second call removes it. Only the two explorer tabs remain.
            tabMainTab.TabPages.RemoveAt(2);
            tabMainTab.TabPages.RemoveAt(2);
        }

        #region Events
        /// <summary>
        /// Creates an empty project, preferences and builder, then fills the recent-projects menu
        /// from the loaded preferences. It empties the right pane and opens the file passed on the
        /// command line, if there is one.
        /// </summary>
        private void SmartStudio_Load(object sender, EventArgs e)
        {
            _project = new Project();
            _preferences = new Preferences();
            _aspxBuilder = new ASPX_Builder();

            if (_preferences != null)
            {
                _preferences.Load();
                this.ReloadMenuRecentProjects();
            }
            // With only `None` requested, `ShowTabs` removes every page, so the window starts with
            // an empty detail pane.
            ShowTabs(TabsViews.None);

            if (_openWithFileToOpen != "")
            {
                this.OpenProject(_openWithFileToOpen);
            }

            if (Program.IsTrialVersion)
            {
                this.Text += " - Trial Version";
            }
        }

        #region DatabaseExplorer
        /// <summary>
        /// Runs after a database-tree node becomes selected. For anything other than a table or
        /// view it resets the column editing state and shows the database or table-properties page.
        /// For a table or view it stores the previous table's settings, switches the current table,
        /// and loads the new table's settings and columns.
        /// </summary>
        private void TvDBExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ItmRemoveDB.Enabled = true;
            if (!(e.Node.Tag.Equals(DBExplorerNodes.Table) || e.Node.Tag.Equals(DBExplorerNodes.View)))
            {
                this.PGNamedObject.ResetSelectedProperty();
                _aspxBuilder.ClearTable();
                this.lblControlsGeneration.Text = "Controls Generation";
                toolStripStatusLabel1.Text = "Controls Generation";
                // Clearing the current table makes `SaveCurrentTableProp` and
                // `LoadCurrTableRowProp` return early until another table is chosen.
                _currentSelectedTable = "";
                this.lvTableColumns.Clear();
                // The database root shows the connection page. The Tables and Views roots show the
                // table-properties page.
                ShowTabs(e.Node.Tag.Equals(DBExplorerNodes.DatabaseNode) ? TabsViews.Database : TabsViews.Tables);
                return;
            }
            this.lblControlsGeneration.Text = "Controls Generation";
            _aspxBuilder.ClearTable();
            // This must run before the next line. `_currentSelectedTable` still names the table
            // being left, so its layout and column settings are stored under that name.
            SaveCurrent();

            _currentSelectedTable = e.Node.Text;

            // This fills the table-properties controls and clears both property grids. No column
            // of the previous table stays bound to them.
            LoadCurrentTableProp();

            this.lblControlsGeneration.Text = "Controls Generation for Table [" + _currentSelectedTable + "]";
            toolStripStatusLabel1.Text = "Controls Generation for Table [" + _currentSelectedTable + "]";
            // This rebuilds the column list for the new table, restoring saved column order and
            // check marks.
            ShowSelectedItemDetails();

            // The earlier return leaves only Table and View nodes here. They get the
            // table-properties and column pages.
            switch ((DBExplorerNodes)e.Node.Tag)
            {
                case DBExplorerNodes.DatabaseNode:
                    ShowTabs(TabsViews.Database);
                    break;
                case DBExplorerNodes.TablesRoot:
                case DBExplorerNodes.ViewesRoot:
                    ShowTabs(TabsViews.Tables);
                    break;
                case DBExplorerNodes.Table:
                case DBExplorerNodes.View:
                    ShowTabs(TabsViews.Tables, TabsViews.TableColumns);
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Runs before the database tree changes selection, while a table is current and the
        /// builder holds controls. With unsaved changes it asks whether to generate. Yes keeps the
        /// current node selected and runs generation; Cancel keeps the node with nothing else done;
        /// No lets the selection proceed without generating.
        /// </summary>
        private void TvDBExplorer_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (_currentSelectedTable == "")
            {
                return;
            }

            if (_aspxBuilder.ControlsCount > 0)
            {
				if (_unSavedChanges)
				{
					ConfirmationDialog cdlg = new ConfirmationDialog();
					cdlg.Message = "Do you want to generate code for table [" + this._currentSelectedTable + "] ?";
					DialogResult result = cdlg.ShowDialog();

					if (result == DialogResult.Yes)
					{
						e.Cancel = true;
						SaveASPPages(false);
					}
					else if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
        }

        /// <summary>
        /// On a right click, the node under the cursor becomes selected, so the normal AfterSelect
        /// flow loads it. Table and view nodes then get the select-all / clear-all menu at the
        /// click point, in the tree's client coordinates.
        /// </summary>
        private void TvDBExplorer_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode tn = TvDBExplorer.GetNodeAt(p);

                if (tn != null)
                {
                    TvDBExplorer.SelectedNode = tn;

                    if (tn.Tag.Equals(DBExplorerNodes.Table) || tn.Tag.Equals(DBExplorerNodes.View))
                    {
                        this.menuCheckAllColumns.Show(TvDBExplorer, p);
                    }
                }
            }
        }

        /// <summary>
        /// these function is used to make all database exlpolrer nodes checked
        /// because after run-time change node style to unchecked only when user click on it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void TvDBExplorer_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A check on the database node or a Tables/Views root is copied to its direct
            // children. Each child's change raises AfterCheck again, so checking the database node
            // reaches every table and view in two steps.
            if (e.Node.Tag.Equals(DBExplorerNodes.DatabaseNode) || e.Node.Tag.Equals(DBExplorerNodes.TablesRoot) || e.Node.Tag.Equals(DBExplorerNodes.ViewesRoot))
            {
                foreach (TreeNode n in e.Node.Nodes)
                {
                    n.Checked = e.Node.Checked;
                }
            }
            // Selecting the node just checked or unchecked starts the usual save-and-load flow for
            // it.
            this.TvDBExplorer.SelectedNode = e.Node;
        }
        #endregion

        #region Controls Settings Events


        #region Fields Detection
        // these function used to show details to all table columns
        private void ShowSelectedItemDetails()
        {
            // `Clear` removes the column headers as well as the items, so the headers are added
            // again on every call. Their order matches the order of the strings in each row.
            this.lvTableColumns.Clear();

            this.lvTableColumns.Columns.Add("Name", 120, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("Type", 70, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("Size", 50, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("Precision", 70, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("Scale", 60, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("AutoIncrement", 90, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("AllowNull", 70, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("DefaultValue", 80, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add("SQL Type", 80, HorizontalAlignment.Center);
            this.lvTableColumns.Columns.Add(".Net Type", 110, HorizontalAlignment.Center);

            // One row per column, taken from the driver's extractor for the current table.
            // Primary-key columns get image 8 (`PrimaryKeyHS.png`) and all others image 2
            // (`Columns.gif`) from `uiDBImages`.
            ColumnInfo[] infos = this._project.DBDriver.Extractor.GetColumns(_currentSelectedTable);
            foreach (ColumnInfo info in infos)
            {
                int imgIdx = 2;
                if (IsColumnPK(info.Name))
                {
                    imgIdx = 8;
                }

                string[] colSettings = new string[] {info.Name, info.OriginalSQLType,
					info.Size.ToString(), info.Precision.ToString (),info.Scale.ToString (), 
					info.AutoIncrement.ToString (), info.AllowNull.ToString(), info.DefaultValue,
					info.SqlType.ToString(),info.NetDataType};

                ListViewItem item = new ListViewItem(colSettings, imgIdx);
                this.lvTableColumns.Items.Add(item);
            }

            // reinsert items from table fields sequence
            ArrayList columnItems = new ArrayList(this.lvTableColumns.Items);
            foreach (ListViewItem columnItem in columnItems)
            {
                // A stored control for this column carries the saved list position
                // (`ControlIndex`) and check state (`ControlSelected`). For example, a column
                // saved at index 0 but extracted third is removed and inserted at the top.
                ExControl tcp = this._project.ExTableGen.GetExControl(TvDBExplorer.SelectedNode.Text, columnItem.Text);
                if (tcp != null)
                {
                    // Every moved item except the snapshot's last sets the switch to false. A
                    // check mark restored below selects its item, and that selection then leaves
                    // the grid untouched; only the final item binds the grid.
                    _bindObjGrid = (columnItem == columnItems[columnItems.Count - 1] ? true : false);
                    this.lvTableColumns.Items.Remove(columnItem);
                    this.lvTableColumns.Items.Insert(tcp.ControlIndex, columnItem);
                    lvTableColumns.Items[tcp.ControlIndex].Checked = tcp.ControlSelected;
                }
            }
        }

        /// <summary>
        /// Shows a loading window on a separate thread while it tests the driver's connection. On
        /// success it builds the tree database → Tables/Views → one node per table or view, checked
        /// from each table's saved `TableSelected`. On failure it shows an error and adds nothing.
        /// </summary>
        private void buildTreeView()
        {
            Thread progressThread = null;

            try
            {
                progressThread = new Thread(new ThreadStart(LoadProgress.ShowForm));
                progressThread.Start();
                // This lets queued window messages run while the loading thread starts.
                Application.DoEvents();
            }
            catch
            {

            }

            if (_project.DBDriver != null && _project.DBDriver.TestConnection())
            {
                TreeNode root = new TreeNode(_project.DBDriver.DatabaseSchema.ConnectionInfo.Database);
                root.Tag = DBExplorerNodes.DatabaseNode;
                root.ImageIndex = 3;
                root.SelectedImageIndex = 3;

                ArrayList tablesList = new ArrayList();

                foreach (string table in _project.DBDriver.Extractor.GetAllTables())
                {
                    TreeNode tmpTableNode = new TreeNode();
                    tmpTableNode.ImageIndex = 1;
                    tmpTableNode.SelectedImageIndex = 1;
                    tmpTableNode.Text = table;
                    tmpTableNode.Tag = DBExplorerNodes.Table;
                    // The node is not yet part of a TreeView, so setting `Checked` here raises no
                    // AfterCheck and starts no selection flow.
                    tmpTableNode.Checked = _project.ExTableGen.GetTableProp(table).TableSelected;
                    tablesList.Add(tmpTableNode);
                }

                TreeNode[] tables = new TreeNode[tablesList.Count];
                tablesList.CopyTo(tables);

                TreeNode tablesNode = new TreeNode("Tables", tables);
                // `StartGeneration` finds the two roots with `Nodes["Tables"]` and
                // `Nodes["Views"]`. These names must stay in step with those lookups.
                tablesNode.Name = "Tables";
                tablesNode.Tag = DBExplorerNodes.TablesRoot;
                root.Nodes.Add(tablesNode);

                tablesList = new ArrayList();

                foreach (string table in _project.DBDriver.Extractor.GetAllViews())
                {
                    TreeNode tmpViewNode = new TreeNode();
                    tmpViewNode.ImageIndex = 1;
                    tmpViewNode.SelectedImageIndex = 1;
                    tmpViewNode.Text = table;
                    tmpViewNode.Tag = DBExplorerNodes.View;
                    tmpViewNode.Checked = _project.ExTableGen.GetTableProp(table).TableSelected;
                    tablesList.Add(tmpViewNode);
                }

                TreeNode[] views = new TreeNode[tablesList.Count];
                tablesList.CopyTo(views);

                TreeNode viewsNode = new TreeNode("Views", views);
                viewsNode.Name = "Views";
                viewsNode.Tag = DBExplorerNodes.ViewesRoot;
                root.Nodes.Add(viewsNode);

                TvDBExplorer.Nodes.Add(root);
            }
            else
            {
                // The Loading window, which stays on top, is closed before the message shows.
                progressThread.Abort();
                MessageBox.Show(this, "Error in the connection Parameters, retry.");
            }

            try
            {
                // This ends the loading thread once the tree is built. Any exception from that is
                // ignored.
                progressThread.Abort();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Checking a column also selects it, and the selection handler then loads that column's
        /// settings into the grid.
        /// </summary>
        private void lvTableColumns_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                e.Item.Selected = true;
            }
        }

        #endregion

        #region General Events
        /// <summary>
        /// `_currentSelectedRow` is set first, so for a deselect it names the column being left.
        /// That lets `SetCurrTableRowProp` store the grid's values under the right column. A select
        /// loads the column, updates the caption and checks the item.
        /// </summary>
        private void lvTableColumns_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this._currentSelectedRow = e.Item.Text;
            if (!e.IsSelected)
            {
                if (_bindObjGrid == true)
                {
                    SetCurrTableRowProp();
                }
                return;
            }
            else
            {
                this.LoadCurrTableRowProp();
                this.lblSelectedItem.Text = "Set Properties for Control : " + this._currentSelectedRow;
                e.Item.Checked = true;
            }
        }

        /// <summary>
        /// `MultiSelect` is off, so selecting each item in turn deselects the one before and fires
        /// a deselect/select pair. The switch is cleared for every item but the last, so only the
        /// last one rebinds the grid. `SetAllTableRowsProp` then stores default settings for every
        /// column of the table.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lvTableColumns.Focus();
            if (lvTableColumns.Items.Count == 0)
            {
                return;
            }

            for (int i = 0; i < lvTableColumns.Items.Count; i++)
            {
                if (i != lvTableColumns.Items.Count - 1)
                {
                    _bindObjGrid = false;
                }
                lvTableColumns.Items[i].Focused = true;
                lvTableColumns.Items[i].Selected = true;
            }

            SetAllTableRowsProp(this._currentSelectedTable);
        }

        /// <summary>
        /// Only the check marks are removed. Selection and stored settings stay as they are until
        /// the next store.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvTableColumns.Items.Count == 0)
            {
                return;
            }

            for (int i = 0; i < lvTableColumns.Items.Count; i++)
            {
                lvTableColumns.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// `OldSelection` is null when the grid shows its first item after receiving a new object.
        /// The misc grid is then loaded with the dynamic class named by the control type, with
        /// colons removed: "asp:TextBox" becomes "aspTextBox".
        /// </summary>
        private void PGNamedObject_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (e.OldSelection == null)
            {
                String controlType = ((ExControl)this.PGNamedObject.SelectedObject).ControlType.Trim();
                if (controlType != "")
                {
                    if (controlType.Contains(":"))
                    {
                        controlType = controlType.Replace(":", "");
                    }
                    this.PGMisc.SelectedObject = this.GetDynamicClassObject(controlType);
                }
            }
        }

        /// <summary>
        /// Editing the ControlType property swaps the misc grid to the class for the new type. The
        /// same colon removal applies.
        /// </summary>
        private void PGNamedObject_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.Label == "ControlType")
            {
                String controlType = e.ChangedItem.Value.ToString();
                if (controlType != "")
                {
                    if (controlType.Contains(":"))
                    {
                        controlType = controlType.Replace(":", "");
                    }
                    this.PGMisc.SelectedObject = this.GetDynamicClassObject(controlType);
                }
            }
        }

        /// <summary>
        /// Runs when focus leaves the column list or either property grid. Storing at that point
        /// keeps edits even if the user next switches table or starts generation.
        /// </summary>
        private void GridView_Validated(object sender, EventArgs e)
        {
            // save current table properties values
            if (lvTableColumns.SelectedItems.Count > 0)
            {
                SetCurrTableRowProp();
            }
        }
        #endregion

        #region Table Control ReArranging Events
        /// <summary>
        /// Moves the selected column up one place; the first item stays where it is. The switch is
        /// cleared so selection changes from the remove and reinsert do not rebind the grid. The
        /// new order is saved the next time `SaveCurrTableControlsIndex` runs.
        /// </summary>
        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            if (lvTableColumns.SelectedItems.Count == 0)
            {
                return;
            }
            _bindObjGrid = false;

            ListViewItem item = lvTableColumns.SelectedItems[0];
            int itemIndex = item.Index;

            if (itemIndex != 0)
            {
                lvTableColumns.Items.Remove(item);
                lvTableColumns.Items.Insert(itemIndex - 1, item);
            }

            lvTableColumns.FocusedItem = item;
            lvTableColumns.Focus();
        }

        /// <summary>
        /// Moves the selected column down one place; the last item stays where it is. It clears the
        /// switch for the same reason as the up button.
        /// </summary>
        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            if (lvTableColumns.SelectedItems.Count == 0)
            {
                return;
            }
            _bindObjGrid = false;

            ListViewItem item = lvTableColumns.SelectedItems[0];
            int itemIndex = item.Index;

            if (itemIndex != lvTableColumns.Items.Count - 1)
            {
                lvTableColumns.Items.Remove(item);
                lvTableColumns.Items.Insert(itemIndex + 1, item);
            }
            lvTableColumns.FocusedItem = item;
            lvTableColumns.Focus();
        }
        #endregion

		#region Table Properties Events

		/// <summary>
		/// Each control takes two table cells, label and input, so `step` is twice the count. One
		/// and two controls use fixed layouts. Otherwise each cell gets `100 / step` percent and
		/// the last cell takes the remainder. For 3 controls, `step` is 6 and `percentStep` 16, and
		/// the last cell gets 100 − 96 + 16 = 20, giving "16%:16%:16%:16%:16%:20%".
		/// </summary>
		private void nudContolsPerRow_ValueChanged(object sender, EventArgs e)
		{
			int step = (int)this.nudContolsPerRow.Value * 2;
			int percentStep = 100 / step;
			string layout = "";

			switch (step)
			{
				case 2:
					layout = "30%:70%";
					break;
				case 4:
					layout = "15%:30%:15%:30%";
					break;
				default:
					for (int i = 0; i < step; i++)
					{
						if (i + 1 == step)
						{
							layout += ":" + (100 - (percentStep * step) + percentStep)
								+ "%";
						}
						else
						{
							layout += ":" + percentStep + "%";
						}
					}

					// Every entry was built with a leading colon, so the first character is
					// removed.
					layout = layout.Remove(0, 1);
					break;
			}
			this.txtTableLauoutPercentage.Text = layout;
		}
		#endregion

		#region Project Explorer
		#region General Events
		/// <summary>
		/// Any click selects the node under the cursor. A right click opens the menu for that
		/// node's kind: New Page on the Pages root, Rename/Delete/Generate on a page,
		/// Delete/Generate on a page's control.
		/// </summary>
		private void tvProjectExplorer_MouseClick(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			TreeNode tn = this.tvProjectExplorer.GetNodeAt(p);
			if (tn != null)
			{
				tvProjectExplorer.SelectedNode = tn;
			}

			if (e.Button == MouseButtons.Right && tn != null)
			{
				if (tn.Tag.Equals(ProjExplorerNodes.PageRoot))
				{
					menuAddNewItem.Show(tvProjectExplorer, p);
				}
				else if (tn.Tag.Equals(ProjExplorerNodes.Page))
				{
					menuPageEdit.Show(tvProjectExplorer, p);
				}
				else if (tn.Tag.Equals(ProjExplorerNodes.Page_UserControl))
				{
					menuDeleteItem.Show(tvProjectExplorer, p);
				}
			}
		}

		/// <summary>
		/// A left press within the 18 pixels to the left of a node's text falls on its icon. There
		/// it swaps the node between the Checked and UnChecked images. `StartGeneration` reads that
		/// image to decide which pages and controls are written, and nodes showing any other image
		/// are left alone.
		/// </summary>
		private void tvProjectExplorer_MouseDown(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			TreeNode tn = this.tvProjectExplorer.GetNodeAt(p);
			if (tn != null)
			{
				tvProjectExplorer.SelectedNode = tn;
			}
			if (e.Button == MouseButtons.Left && tn != null)
			{
				if (e.X > tn.Bounds.X - 18)
				{
					if (e.X < tn.Bounds.X)
					{
						if (this.tvProjectExplorer.SelectedNode.SelectedImageIndex == (int)ImgList.UnChecked)
						{
							this.tvProjectExplorer.SelectedNode.SelectedImageIndex = (int)ImgList.Checked;
							this.tvProjectExplorer.SelectedNode.ImageIndex = (int)ImgList.Checked;
						}
						else if (this.tvProjectExplorer.SelectedNode.SelectedImageIndex == (int)ImgList.Checked)
						{
							this.tvProjectExplorer.SelectedNode.SelectedImageIndex = (int)ImgList.UnChecked;
							this.tvProjectExplorer.SelectedNode.ImageIndex = (int)ImgList.UnChecked;
						}
					}
				}
			}
		}

		/// <summary>
		/// A control under a page is edited in the user-control grid, looked up by page name (the
		/// parent's text) and control name. A page is edited in the page grid. Any other node
		/// clears both grids and the pane.
		/// </summary>
		private void tvProjectExplorer_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Tag.Equals(ProjExplorerNodes.Page_UserControl))
			{
				pgUserControl.SelectedObject = _project.AspxPageMgr.GetExUserControl(e.Node.Parent.Text, e.Node.Text);
				ShowTabs(TabsViews.UserControlProp);
			}
			else if (e.Node.Tag.Equals(ProjExplorerNodes.Page))
			{
				AspxPage page = new AspxPage();
				this.pgPageProperties.SelectedObject = _project.AspxPageMgr.GetPage(e.Node.Text);
				ShowTabs(TabsViews.ASPXPageProp);
			}
			else
			{
				this.pgUserControl.SelectedObject = null;
				this.pgPageProperties.SelectedObject = null;
				ShowTabs(TabsViews.None);
			}
		}


		/// <summary>
		/// A new name that matches a sibling is rejected with a message. `e.Label` is null when the
		/// text was left unchanged, so the node's current text is used instead. The page record is
		/// then filled from the name: "Orders.aspx" gets CodeFile "Orders.aspx.cs", Inherits
		/// "_Orders" and a title from `GetSmartNameDetection("Orders")`.
		/// </summary>
		private void tvProjectExplorer_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			foreach (TreeNode tn in e.Node.Parent.Nodes)
			{
				if (tn.Text == e.Label)
				{
					MessageBox.Show("Page named [" + e.Label + "] already existed.", "Page Existed"
						, MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.CancelEdit = true;
				}
			}

			// Label editing is turned off after every edit, so only the New Page and Rename menu
			// items can start one.
			this.tvProjectExplorer.LabelEdit = false;
			if (!e.CancelEdit)
			{
				string pageName = "";
				if (e.Label != null)
				{
					pageName = e.Label;
				}
				else
				{
					pageName = e.Node.Text;
				}

				AspxPage pg = _project.AspxPageMgr.GetPage(pageName);
				pg.PageName = pageName;
				pg.CodeFile = pageName + ".cs";
				pg.Inherits = "_" + pageName.Replace(".aspx", "");
				pg.Title = GetSmartNameDetection(pageName.Replace(".aspx", ""));
				_project.AspxPageMgr.SetPage(pg);
			}
		}
		#endregion

		#region Drag And Drop Events
		/// <summary>
		/// Dragging a table from the user-control list copies it. Dragging a control that is
		/// already on a page moves it. Other nodes cannot be dragged.
		/// </summary>
		private void tvProjectExplorer_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (tvProjectExplorer.SelectedNode.Tag.Equals(ProjExplorerNodes.UserControl_UserControl))
			{
				this.DoDragDrop(e.Item, DragDropEffects.Copy);
			}
			else if (tvProjectExplorer.SelectedNode.Tag.Equals(ProjExplorerNodes.Page_UserControl))
			{
				this.DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}


		private void tvProjectExplorer_DragEnter(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// Drop coordinates are in screen space and are converted to the tree's client space before
		/// hit-testing. Only a page (copy in) or a control on a page (move before it) accepts the
		/// drop.
		/// </summary>
		private void tvProjectExplorer_DragOver(object sender, DragEventArgs e)
		{

			Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
			TreeNode node = ((TreeView)sender).GetNodeAt(p);

			if (node == null)
			{
				e.Effect = DragDropEffects.None;
			}
			else if (node.Tag.Equals(ProjExplorerNodes.Page))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else if (node.Tag.Equals(ProjExplorerNodes.Page_UserControl))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}

		}

		/// <summary>
		/// Dropping on a control on a page inserts a clone of the dragged node at that control's
		/// position and removes the dragged node. Dropping on a page appends a clone marked as a
		/// page control with the unchecked image. Either way the page's record gets a user-control
		/// entry for the table.
		/// </summary>
		private void tvProjectExplorer_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
			{
				Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
				TreeNode destinationNode = ((TreeView)sender).GetNodeAt(p);
				TreeNode newNode;

				// DragOver allows drops only on pages and page controls. Both have a parent, so
				// `Parent` is set here.
				if (destinationNode.Parent.Tag.Equals(ProjExplorerNodes.Page))
				{
					newNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
					destinationNode.Parent.Nodes.Insert(destinationNode.Index, (TreeNode)newNode.Clone());
					destinationNode.Parent.Nodes.Remove(newNode);
				}
				else
				{
					newNode = (TreeNode)((TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode")).Clone();
					newNode.Tag = ProjExplorerNodes.Page_UserControl;
					newNode.ImageIndex = newNode.SelectedImageIndex = (int)ImgList.UnChecked;
					destinationNode.Nodes.Add(newNode);
				}

				AddPageControl(destinationNode.Parent.Tag.Equals(ProjExplorerNodes.Page) ? destinationNode.Parent.Text : destinationNode.Text, newNode.Text, newNode.Index);
			}
		}
		#endregion

		#region Menu Events
		// Page Menu
		private void itmNewPage_Click(object sender, System.EventArgs e)
		{
			// The first page is "Default.aspx". After that the number starts at the current child
			// count and rises until no sibling has the name: with "Default.aspx" and
			// "Default1.aspx" present, the first try is "Default2.aspx". The page record itself is
			// created in AfterLabelEdit, once the label edit opened here ends.
			TreeNode tn = new TreeNode();
			tn.Tag = ProjExplorerNodes.Page;

			if (tvProjectExplorer.SelectedNode.Nodes.Count > 0)
			{
				int _idx = tvProjectExplorer.SelectedNode.Nodes.Count;

				do
				{
					tn.Text = "Default" + _idx + ".aspx";
					_idx++;
				} while (PageExisted(tvProjectExplorer.SelectedNode, tn));

			}
			else
			{
				tn.Text = "Default.aspx";
			}

			tn.ImageIndex = tn.SelectedImageIndex = (int)ImgList.UnChecked;
			tvProjectExplorer.SelectedNode.Nodes.Add(tn);

			tvProjectExplorer.SelectedNode.ExpandAll();
			tvProjectExplorer.LabelEdit = true;
			tn.BeginEdit();
		}

		private void itmPageRename_Click(object sender, System.EventArgs e)
		{
			tvProjectExplorer.LabelEdit = true;
			tvProjectExplorer.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// After confirmation, the page is removed from the page manager and its node from the
		/// tree.
		/// </summary>
		private void itmPageDelete_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to remove page [" + this.tvProjectExplorer.SelectedNode.Text + "] from project tree?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_project.AspxPageMgr.RemovePage(this.tvProjectExplorer.SelectedNode.Text);
				this.tvProjectExplorer.SelectedNode.Remove();
			}
		}

		// User Control Menu
		private void itmControlDelete_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to remove control [" + tvProjectExplorer.SelectedNode.Text + "] from current page?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				tvProjectExplorer.SelectedNode.Remove();
			}
		}

		/// <summary>
		/// Writes the selected page's or control's code-behind through `CodeGen`, then its markup
		/// file, into a folder the user picks. If the code-behind fails, an error is shown but the
		/// markup is still written. Pages are saved under their node text; controls get ".ascx"
		/// appended.
		/// </summary>
		private void itmGenerate_Click(object sender, System.EventArgs e)
		{
			if (dlgSaveASPX.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string markup = "";
			string saveFileName = "";
			CodeGen generator = new CodeGen(this._project.DBDriver);

			// Only pages and page controls open the menus that lead here.
			switch ((ProjExplorerNodes)tvProjectExplorer.SelectedNode.Tag)
			{
				case ProjExplorerNodes.Page:
					markup = this._project.AspxPageMgr.GetAspxPageMarkup(tvProjectExplorer.SelectedNode.Text);
					saveFileName = tvProjectExplorer.SelectedNode.Text;
					AspxPage pg = _project.AspxPageMgr.GetPage(tvProjectExplorer.SelectedNode.Text);
					ExUserControl[] ctrls = pg.GetExUserControlsList();

					if (!generator.SaveASPXPageCodeBehind(dlgSaveASPX.SelectedPath + "\\", false,
						pg.PageName, ctrls))
					{
						MessageBox.Show("Failed To Save Page Code Behind File", "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
				case ProjExplorerNodes.Page_UserControl:
					generator.TableName = tvProjectExplorer.SelectedNode.Text;
					markup = this._project.AspxPageMgr.GetUserControlMarkup(tvProjectExplorer.SelectedNode.Parent.Text, tvProjectExplorer.SelectedNode.Text);
					saveFileName = tvProjectExplorer.SelectedNode.Text + ".ascx";
					ExControl[] ctls = this._project.ExTableGen.GetSelectedExControlList(tvProjectExplorer.SelectedNode.Text);

					if (!generator.SaveUserControlCodeBehind(dlgSaveASPX.SelectedPath + "\\", false,
						ctls))
					{
						MessageBox.Show("Failed To Save User Control Code Behind File", "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
			}

			File.WriteAllText(dlgSaveASPX.SelectedPath + "\\" + saveFileName, markup);
			MessageBox.Show("Generation Completed.", "DotNetCodeGenerator GUI Generation", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		#endregion

		/// <summary>
		/// Grid edits are written back at once, so the page manager always holds what the grid
		/// shows.
		/// </summary>
		private void pgUserControl_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			this._project.AspxPageMgr.SetUserControl((ExUserControl)this.pgUserControl.SelectedObject);
		}

		private void pgPageProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			this._project.AspxPageMgr.SetPage((AspxPage)this.pgPageProperties.SelectedObject);
		}
		#endregion

		#region Menu Events
		// Menu Generation
		private void GnerateCodeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The current table and column settings are stored first, so generation sees the
			// latest edits.
			SaveCurrent();
			SaveASPPages(false);
		}
		#endregion
		#endregion
		#region Aptions Events
		//menu Aptions.
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Asks for confirmation before closing. `Close` then leads to FormClosing, which saves
			// preferences.
			string strText = null;
			strText = "Are you sure you want to close DotNetCodeGenerator Studio Development IDE ?";
			if (MessageBox.Show(strText, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			Close();
		}
		#endregion

		/// <summary>
		/// Switching explorer tabs stores the current settings. Returning to the database tab
		/// selects its root node. Opening the GUI tab rebuilds the project tree from the current
		/// table selections, so tables checked since the last visit appear there.
		/// </summary>
		private void tabMainTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			SaveCurrent();

			switch (tabMainTab.SelectedTab.Name)
			{
				case "tabDBExplorer":
					if (TvDBExplorer.Nodes.Count > 0)
					{
						TvDBExplorer.SelectedNode = TvDBExplorer.Nodes[0];
					}
					break;
				case "tabGUIExplorer":
					this.LoadUserControlToTreeView();
					break;
			}

			ShowTabs(TabsViews.None);
		}
		#endregion

		#region Methods

		#region Private Methods

		/// <summary>
		/// Creating new Project
		/// </summary>
        private void CreateNewProject()
        {
            // The chosen driver and its connection string go into the project, the database tree
            // is built from that driver, and the project menus are enabled. Cancelling the dialog
            // leaves the project unchanged.
            DriverDlg dlg = new DriverDlg();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _project.DBDriver = dlg.SelectedDriver;
                _project.ConnStr = dlg.SelectedDriver.CreateConnection().ConnectionString; ;
                buildTreeView();
                this.librariesToolStripMenuItem.Enabled = this.SaveProjecttoolStripMenuItem.Enabled = this.CloseProjecttoolStripMenuItem.Enabled = this.SaveAstoolStripMenuItem.Enabled = true;
            }
            dlg.Dispose();
        }

		/// <summary>
		/// Stores the current settings, then writes the whole `Project` with `BinaryFormatter`. It
		/// asks for a path when the project has none or `saveAs` is true, and adds the path to the
		/// recent list. It returns false on cancel or on any exception, which lets
		/// `CloseCurrentProject` abort.
		/// </summary>
		private bool SaveProject(bool saveAs)
		{
			bool result = false;
			SaveCurrent();// call the function to save current load control or page
			BinaryFormatter formatter = new BinaryFormatter();
			FileStream stream = null;
			string fileName = "";
			try
			{
				if (string.IsNullOrEmpty(_project.FileName) || saveAs)
				{
					SaveFileDialog dlg = new SaveFileDialog();
					dlg.Title = "Save DotNet Code Generator project as...";
					dlg.Filter = "All files(*.dcg)|*.dcg";
					dlg.FilterIndex = 2;
					dlg.RestoreDirectory = true;
					if (dlg.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					fileName = dlg.FileName;
				}
				else
				{
					fileName = _project.FileName;
				}

				// `FileMode.Create` truncates an existing file. `FileName` is set before
				// serializing, so the saved project carries its own path.
				stream = File.Open(fileName, FileMode.Create);
				_project.FileName = fileName;
				formatter.Serialize(stream, this._project);
				_preferences.RecentProjects.Add(fileName);
				MessageBox.Show("Save successful.", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
				result = true;
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message);
				result = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				result = false;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				this.Cursor = Cursors.Default;
			}

			return result;
		}

		/// <summary>
		/// Rebuilds the recent-projects submenu. The list is walked from the end, so the last-added
		/// path is shown first. With three entries the items read "&amp;2 …", "&amp;1 …", "&amp;0
		/// …" from the top. Each item's `Tag` holds its path for `RecentProjectHandler`.
		/// </summary>
		private void ReloadMenuRecentProjects()
		{
			//clear the recent projects list
			foreach (MenuItem menuItem in RecentProjectstoolStripMenuItem.DropDownItems)
			{
				if (menuItem != null)
				{
					menuItem.Dispose();
				}
			}
			RecentProjectstoolStripMenuItem.DropDownItems.Clear();

			//for each project in the preferences object, add a menu item
			//to open the project.
			if (_preferences.RecentProjects.Count == 0)
			{
				RecentProjectstoolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem("No projects have been opened."));
			}
			else
			{
				for (int i = _preferences.RecentProjects.Count - 1; i >= 0; i--)
				{
					string fileName = _preferences.RecentProjects[i];
					ToolStripMenuItem menu = new ToolStripMenuItem();
					menu.Text = "&" + i.ToString(CultureInfo.CurrentCulture) + " " + fileName;
					menu.Click += new EventHandler(RecentProjectHandler);
					menu.Tag = fileName;
					RecentProjectstoolStripMenuItem.DropDownItems.Add(menu);
				}
			}
		}

		/// <summary>
		/// Open a project from the given file
		/// </summary>
		public void OpenProject(string ProjectFileToLoad)
		{
			// The file is loaded only if the current project closed, that is, it was not cancelled
			// and any requested save succeeded.
			if (CloseCurrentProject())
			{
				LoadProjectFromFilename(ProjectFileToLoad);
			}
		}

		/// <summary>
		/// Open a project using a file selection dialog
		/// </summary>
		private void OpenProject()
		{
			// Asks for a `.dcg` file and opens it through the overload above. Errors are shown as
			// messages.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Open DotNetCodeGenerator Project";
			dlg.Filter = "All files(*.dcg)|*.dcg";
			dlg.FilterIndex = 2;
			dlg.RestoreDirectory = true;

			try
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					OpenProject(dlg.FileName);
				}
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			finally
			{
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Close the current project
		/// </summary>
		/// <returns></returns>
		private bool CloseCurrentProject()
		{
			// A null connection string is treated as no project open, so there is nothing to
			// close. Otherwise Cancel aborts. Yes saves first and aborts if saving fails, though a
			// save is attempted only when the database tree has a root. Both trees are then
			// cleared, the project is reset and the project menus are disabled.
			if (_project.ConnStr == null)
			{
				return true;
			}

			DialogResult result = MessageBox.Show("Do you want to save changes to current project?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (result == DialogResult.Cancel)
			{
				return false;
			}

			if (TvDBExplorer.Nodes.Count > 0)
			{
				if (result == DialogResult.Yes)
				{
					if (!SaveProject(false))
					{
						return false;
					}
				}
				TvDBExplorer.Nodes[0].Remove();
			}

			if (tvProjectExplorer.Nodes.Count > 0)
			{
				tvProjectExplorer.Nodes[0].Remove();
			}
			_project = new Project();
			this.librariesToolStripMenuItem.Enabled = this.SaveProjecttoolStripMenuItem.Enabled = this.CloseProjecttoolStripMenuItem.Enabled = this.SaveAstoolStripMenuItem.Enabled = false;
			return true;
		}

		/// <summary>
		/// Load a project from a file
		/// </summary>
		/// <param name="fileName"></param>
		private void LoadProjectFromFilename(string fileName)
		{
			// The path is added to the recent list before loading so that either catch can remove
			// it again when the load fails. `ProjectBinder` is set as the formatter's binder for
			// type resolution. Rebuilding the tree reconnects with the deserialized driver.
			FileStream stream = null;
			try
			{
				_preferences.RecentProjects.Add(fileName);
				this.Cursor = Cursors.WaitCursor;
				stream = File.Open(fileName, FileMode.Open);
				BinaryFormatter bformatter = new BinaryFormatter();
				bformatter.Binder = new ProjectBinder();

				this._project = (Project)bformatter.Deserialize(stream);
				this.buildTreeView();
				this.librariesToolStripMenuItem.Enabled = this.SaveProjecttoolStripMenuItem.Enabled = this.CloseProjecttoolStripMenuItem.Enabled = this.SaveAstoolStripMenuItem.Enabled = true;
			}
			catch (FileNotFoundException ex)
			{
				_preferences.RecentProjects.Remove(fileName);
				MessageBox.Show(ex.Message);
				return;
			}
			catch (Exception ex)
			{
				_preferences.RecentProjects.Remove(fileName);
				MessageBox.Show(ex.Message);
				return;
			}
			finally
			{

				if (stream != null)
				{
					stream.Close();
				}
				this.Cursor = Cursors.Default;
			}
		}



		#endregion

		#region Event Handlers

		/// <summary>
		/// Load a recent project from the project
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RecentProjectHandler(Object sender, EventArgs e)
		{
			// The item's `Tag` is the file path stored by `ReloadMenuRecentProjects`.
			ToolStripMenuItem menu = sender as ToolStripMenuItem;
			if (menu != null)
			{
				OpenProject(menu.Tag.ToString());
			}
		}

		#endregion

		#endregion

		#region Menu Events

		private void NewProjecttoolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (CloseCurrentProject())
			{
				CreateNewProject();
			}
		}

		private void LoadProjecttoolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenProject();
		}

		private void SaveProjecttoolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveProject(false);
		}

		private void SaveAstoolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveProject(true);
		}

		/// <summary>
		/// Preferences are saved before the project closes. If saving throws, the user can still
		/// choose to close the project.
		/// </summary>
		private void CloseProjecttoolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				_preferences.Save();
				if (CloseCurrentProject())
				{
					ShowTabs(TabsViews.None);
				}
			}
			catch (Exception ex)
			{
				string message = @"An error occurred saving user preferences, changes will be lost." + Environment.NewLine + "{0}" + Environment.NewLine + Environment.NewLine + "Do you still want to exit DotNetCodeGenerator Studion?";
				if (MessageBox.Show(this, String.Format(CultureInfo.InvariantCulture, message, ex.Message), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					CloseCurrentProject();
				}
			}
		}
		#endregion

		/// <summary>
		/// `base.OnClosing` raises the older Closing event for its subscribers. Preferences are
		/// then saved and the application exits. If the save throws, answering No cancels the close
		/// and Yes exits anyway.
		/// </summary>
		private void DotNetCodeGeneratorStudio_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Application.Exit below closes this form again; Mono does not stop that from recurring.
			if (e.CloseReason == CloseReason.ApplicationExitCall)
			{
				return;
			}
			base.OnClosing(e);

			try
			{
				_preferences.Save();
				Application.Exit();
			}
			catch (Exception ex)
			{
				string message = @"An error occurred saving user preferences, changes will be lost." + Environment.NewLine + "{0}" + Environment.NewLine + Environment.NewLine + "Do you still want to exit SmartCode?";
				if (MessageBox.Show(this, String.Format(CultureInfo.InvariantCulture, message, ex.Message), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					e.Cancel = true;
				}
				else
				{
					Application.Exit();
				}
			}
		}

		#region Control Settings
		/// <summary>
		/// Builds a fresh default control for every column of the named table and hands each to
		/// `AddExControl`. It then saves the list order and check marks and marks the project as
		/// changed. A blank name does nothing.
		/// </summary>
		public void SetAllTableRowsProp(string TableName)
		{
			if (TableName.Trim() == "")
			{
				return;
			}

			ColumnInfo[] cols = this._project.DBDriver.Extractor.GetColumns(TableName);
			foreach (ColumnInfo col in cols)
			{
				ExControl cp = this.GetTableFieldPropDefaults(col.Name);
				cp.ControlTableName = TableName;
				cp.ControlColumnName = col.Name;

				_project.ExTableGen.AddExControl(cp);
			}

			//Save current table controls index
			this.SaveCurrTableControlsIndex();
			_unSavedChanges = true;
		}

		// current selected row name = _currentSelectedRow
		public void SetCurrTableRowProp()
		{
			if (this.PGNamedObject.SelectedObject == null)
			{
				return;
			}

			ExControl cp = (ExControl)this.PGNamedObject.SelectedObject;
			cp.ControlTableName = _currentSelectedTable;
			cp.ControlColumnName = _currentSelectedRow;

			if (this.PGMisc.SelectedObject != null)
			{
				PropertyInfo[] Props = this.PGMisc.SelectedObject.GetType().GetProperties();
				ExControlMisc[] tmpExCMisc = new ExControlMisc[Props.Length];

				for (int i = 0; i < tmpExCMisc.Length; i++)
				{
					tmpExCMisc[i] = new ExControlMisc();
					tmpExCMisc[i].PropName = Props[i].Name;
					tmpExCMisc[i].ProValue = Props[i].GetValue(this.PGMisc.SelectedObject, null);
				}

				cp.ControlMisc = tmpExCMisc;

			}

			_project.ExTableGen.AddExControl(cp);

			//Save current table controls index
			this.SaveCurrTableControlsIndex();
			this._unSavedChanges = true;
		}

		/// <summary>
		/// Builds defaults for the current column and passes them to `GetExControl`, which returns
		/// the control to show. The result is bound only while the switch is true. The switch is
		/// then reset, so a skip lasts for one call.
		/// </summary>
		public void LoadCurrTableRowProp()
		{

			if (_currentSelectedTable.Trim() == "")
			{
				return;
			}

			ExControl cpDefaults = this.GetTableFieldPropDefaults(_currentSelectedRow);
			cpDefaults.ControlTableName = _currentSelectedTable;
			cpDefaults.ControlColumnName = _currentSelectedRow;
			ExControl loadedCP = this._project.ExTableGen.GetExControl(cpDefaults);
			if (_bindObjGrid == true)
			{
				this.PGNamedObject.SelectedObject = loadedCP;
			}
			_bindObjGrid = true;
		}
		#endregion

		#region Prive Methods

		/// <summary>
		/// Function used to extract common or recommended properity for the control 
		/// from field name and database type
		/// </summary>
		/// <param name="FieldName">the filed name</param>
		/// <returns>and ExControl object have filed control properity</returns>
		private ExControl GetTableFieldPropDefaults(string FieldName)
		{
			// Starts from the column's original SQL type and fills control and label settings from
			// `XmlMgr`'s map for that type. The label text is either the spaced-out field name or
			// the raw name, followed by the configured terminator. Foreign-key columns switch to
			// the lookup control when the map enables it.
			string type = GetTableColumnInfo(FieldName).OriginalSQLType;
			ControlsDefaults defaults = new ControlsDefaults(type);
			XmlMgr.GetDBTypeControlProp(defaults);
			ExControl ecp = new ExControl();


			ecp.ControlName = FieldName;
			ecp.ControlType = defaults.ControlType;
			ecp.LableType = defaults.LableType;
			ecp.ControlPrefix = defaults.ControlPrefix;

			ecp.LableName = defaults.LablePrefix + FieldName;
			ecp.LableClass = defaults.LableClass;

			if (defaults.SmartLableTextDetection)
			{
				ecp.LableText = GetSmartNameDetection(FieldName);
			}
			else
			{
				ecp.LableText = FieldName;
			}
			ecp.LableText += defaults.LabelTextTerminator;

			if (defaults.AutoDetectFromForignKey)
			{
				if (IsColumnFK(FieldName))
				{
					ecp.ControlPrefix = defaults.LookupControlPrefix;
					ecp.ControlType = defaults.LookupControlType;
				}
			}

			return ecp;
		}

		/// <summary>
		/// Underscores become spaces, so "first_name" becomes "first name". A name made only of
		/// capital letters, such as "ID", is returned as it is. Otherwise a space goes before each
		/// capital after the first character: "CustomerName" becomes "Customer Name", and `i += 2`
		/// steps past the inserted space and that capital.
		/// </summary>
		public string GetSmartNameDetection(string Name)
		{
			Regex re = new Regex("[A-Z]");

			if (Name.Contains("_"))
			{
				Name = Name.Replace('_', ' ');
			}

			bool AllUpperCase = true;
			for (int i = 0; i < Name.Length; i++)
			{
				if (!re.IsMatch(Name[i].ToString()))
				{
					AllUpperCase = false;
					break;
				}
			}

			if (!AllUpperCase)
			{
				for (int i = 0; i < Name.Length; i++)
				{
					if (re.IsMatch(Name[i].ToString()) && i > 0)
					{
						Name = Name.Insert(i, " ");
						i += 2;
					}
				}
			}

			return Name;
		}

		/// <summary>
		/// Copies the table-properties controls into a new `ExTable` for the current table. An
		/// auto-increment column counts only when the box is checked and a column name is filled
		/// in. `TableSelected` is true only when the tree's selected node is a checked table or
		/// view.
		/// </summary>
		private void SaveCurrentTableProp()
		{
			if (_currentSelectedTable.Trim() == "")
			{
				return;
			}

			ExTable tp = new ExTable();

			tp.ControlsPerRow = (int)this.nudContolsPerRow.Value;
			tp.LayoutPercentage = this.txtTableLauoutPercentage.Text;
			tp.RightToLeft = chkRightToLeft.Checked;
			tp.Width = this.txtTableWidth.Text;
			tp.TableHeader = this.txtTableHeader.Text;
			tp.TableName = _currentSelectedTable;
			tp.AutoIncrementColumn = cmbAutoNumber.Text;
			tp.UseAutoIncrementColumn = (chkAutoNumber.Checked && cmbAutoNumber.Text != "");

			if (TvDBExplorer.SelectedNode != null)
			{
				if (TvDBExplorer.SelectedNode.Checked && (TvDBExplorer.SelectedNode.Tag.Equals(DBExplorerNodes.Table) || TvDBExplorer.SelectedNode.Tag.Equals(DBExplorerNodes.View)))
				{
					tp.TableSelected = true;
				}
				else
				{
					tp.TableSelected = false;
				}
			}
			else
			{
				tp.TableSelected = false;
			}

			this._project.ExTableGen.SetTable(tp);

		}

		/// <summary>
		/// Offers as auto-increment candidates the key columns with non-zero Precision that are not
		/// the first column of a constraint whose name starts with "FK". With no candidates, the
		/// option is unchecked and disabled. The saved values are then restored.
		/// </summary>
		private void LoadCurrentTableProp()
		{
			ExTable tp = this._project.ExTableGen.GetTableProp(_currentSelectedTable);
			KeyInfo[] keys = this._project.DBDriver.Extractor.GetKeys(_currentSelectedTable);
			ColumnInfo[] cols = new ColumnInfo[keys.Length];
			for (int i = 0; i < cols.Length; i++)
			{
				cols[i] = this._project.DBDriver.Extractor.GetColumnInfo(_currentSelectedTable, keys[i].ColumnName);
			}
			cmbAutoNumber.Items.Clear();
			cmbAutoNumber.Text = "";
			chkAutoNumber.Enabled = true;
			ConstraintInfo[] constraints = this._project.DBDriver.Extractor.GetConstraints(_currentSelectedTable);
			bool isConIdentRowPK;
			foreach (ColumnInfo info in cols)
			{
				isConIdentRowPK = false;
				foreach (ConstraintInfo constraint in constraints)
				{
					if (constraint.Name.StartsWith("FK") && (constraint.Columns[0] == info.Name))
					{
						isConIdentRowPK = true;
					}
				}

				if ((info.Precision != 0) && (!isConIdentRowPK))
				{
					this.cmbAutoNumber.Items.Add(info.Name);
				}
			}

			if (cmbAutoNumber.Items.Count == 0)
			{
				chkAutoNumber.Checked = false;
				chkAutoNumber.Enabled = false;
			}

			if (tp.UseAutoIncrementColumn)
			{
				cmbAutoNumber.Text = tp.AutoIncrementColumn;
				chkAutoNumber.Checked = tp.UseAutoIncrementColumn;
			}

			// Setting the count raises ValueChanged, which recomputes the layout text. The next
			// line must come after it so the saved layout replaces the computed one.
			this.nudContolsPerRow.Value = (decimal)tp.ControlsPerRow;
			this.txtTableLauoutPercentage.Text = tp.LayoutPercentage;
			this.chkRightToLeft.Checked = tp.RightToLeft;
			this.txtTableWidth.Text = tp.Width;
			// An empty saved header falls back to the table name.
			this.txtTableHeader.Text = ((tp.TableHeader != "") ? tp.TableHeader : tp.TableName);

			this.PGNamedObject.SelectedObject = null;
			this.PGMisc.SelectedObject = null;
		}

		/// <summary>
		/// Builds a 3 × n table: names in row 0, list positions in row 1 and check states
		/// ("True"/"False") in row 2, stored for the current table. Items "Id" (checked) and "Name"
		/// (unchecked) give {"Id","Name"}, {"0","1"}, {"True","False"}.
		/// </summary>
		private void SaveCurrTableControlsIndex()
		{

			string[,] controlsIndex = new string[3, lvTableColumns.Items.Count];
			for (int i = 0; i < lvTableColumns.Items.Count; i++)
			{
				controlsIndex[0, i] = lvTableColumns.Items[i].Text;
				controlsIndex[1, i] = lvTableColumns.Items[i].Index.ToString();
				controlsIndex[2, i] = lvTableColumns.Items[i].Checked.ToString();
			}
			this._project.ExTableGen.SetTableControlsIndex(_currentSelectedTable, controlsIndex);
		}

		/// <summary>
		/// Creates the dynamic class for a control type. If the current column has no saved misc
		/// values, only a `MaxLength` property is filled, from the column's size. Otherwise each
		/// saved name/value pair is copied onto the property with the same name. A type with no
		/// schema returns null unchanged.
		/// </summary>
		private object GetDynamicClassObject(string ClassName)
		{
			object result = new DynamicClassMgr().LoadSchema(ClassName);

			if (result != null)
			{
				if (_currentSelectedTable.Trim() != "" && _currentSelectedRow.Trim() != "")
				{
					ExControl cp = this._project.ExTableGen.GetExControl(_currentSelectedTable, _currentSelectedRow);

					if (cp == null || cp.ControlMisc == null)
					{
						PropertyInfo[] Props = result.GetType().GetProperties();
						foreach (PropertyInfo prop in Props)
						{
							if (prop.Name == "MaxLength")
							{
								prop.SetValue(result, GetTableColumnMaxLength(_currentSelectedRow), null);
							}
						}
						return result;
					}

					PropertyInfo[] ResProps = result.GetType().GetProperties();
					PropertyInfo[] StProps = cp.ControlMisc.GetType().GetProperties();

					foreach (PropertyInfo rp in ResProps)
					{
						foreach (ExControlMisc stp in cp.ControlMisc)
						{
							if (rp.Name == stp.PropName)
							{
								rp.SetValue(result, stp.ProValue, null);
							}
						}
					}
				}
			}

			return result;
		}

		protected ColumnInfo GetTableColumnInfo(string ColumnName)
		{
			return this._project.DBDriver.Extractor.GetColumnInfo(_currentSelectedTable, ColumnName);
		}

		/// <summary>
		/// Uses Precision when it is non-zero, otherwise Size. A column with Precision 0 and Size
		/// 50 gives 50; one with Precision 10 gives 10.
		/// </summary>
		protected int GetTableColumnMaxLength(string ColumnName)
		{
			int result = 100;
			ColumnInfo infoResult = GetTableColumnInfo(ColumnName);
			result = infoResult.Precision == 0 ? infoResult.Size : infoResult.Precision;
			return result;
		}

		/// <summary>
		/// A column counts as a foreign key when it is the first column of a constraint whose name
		/// starts with "FK_". The lookup always uses the current table.
		/// </summary>
		protected bool IsColumnFK(String FieldName)
		{
			ConstraintInfo[] constraints = this._project.DBDriver.Extractor.GetConstraints(_currentSelectedTable);
			foreach (ConstraintInfo cr in constraints)
			{
				if (cr.Name.StartsWith("FK_") && cr.Columns[0] == FieldName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the column appears among the current table's keys.
		/// </summary>
		protected bool IsColumnPK(String FieldName)
		{
			KeyInfo[] Keys = this._project.DBDriver.Extractor.GetKeys(_currentSelectedTable);
			foreach (KeyInfo KP in Keys)
			{
				if (KP.ColumnName == FieldName)
				{
					return true;
				}
			}
			return false;
		}
		#endregion


		private void ShowLoadForm()
		{
			LoadProgress loadProgress = new LoadProgress();
			loadProgress.ShowDialog();
		}

		#region Code Generation

		/// <summary>
		/// Stores table settings, then column settings. Each step returns early when there is
		/// nothing current to store.
		/// </summary>
		private void SaveCurrent()
		{
			//Save Current Table Properity
			SaveCurrentTableProp();
			//save current table columns properity
			SetCurrTableRowProp();
		}
		/// <summary>
		/// Stores the current column and drops unchecked columns from the builder. It asks for
		/// generation options and a target folder; cancelling either leaves the unsaved flag set. A
		/// new solution is created first when requested, and output then goes inside it: folder
		/// "Out" with solution "Shop" becomes "Out\Shop\".
		/// </summary>
		private void SaveASPPages(bool SaveResource)
		{
			if (ISNonColumnSelected())
			{
				MessageBox.Show("You Must Select at Least one Database Column.", "DotNetCodeGenerator Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			string _result = "";
			string _savePath = "";

			//Save Current Table Selected Cretria
			SetCurrTableRowProp();
			ClearUnSelectedColumns();

			SaveOptions _frmSaveOptions = new SaveOptions();

			//Start Configurations Settings.
			if (_frmSaveOptions.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			if (dlgSaveASPX.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			_savePath = dlgSaveASPX.SelectedPath + "\\";

			if (_frmSaveOptions.CreateNewSolution)
			{
				SolutionMgr.SaveNewSolution savenew = new SolutionMgr.SaveNewSolution(_frmSaveOptions.SolutionName);

				if (_frmSaveOptions.SaveVB)
				{
					savenew.CreateSolution(_savePath, _project.ConnStr, SolutionMgr.SolutionLang.VBNET);
				}
				else
				{
					savenew.CreateSolution(_savePath, _project.ConnStr, SolutionMgr.SolutionLang.CSharp);
				}

				_savePath += _frmSaveOptions.SolutionName + "\\";
			}

			_result = StartGeneration(SaveResource, _savePath, _frmSaveOptions);

			if (_result != "")
			{
				MessageBox.Show(_result, "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

            // `SendErrorReport.SendReport` runs on a new thread, so this method does not wait for
            // it.
            new System.Threading.Thread(new ThreadStart(SendErrorReport.SendReport)).Start();
			this._unSavedChanges = false; //Marks all are saved
		}

		/// <summary>
		/// Configures one shared `CodeGen` from the options. It writes the GUI files for checked
		/// pages and their checked controls into a "GUI" subfolder, then BOL and stored procedures
		/// for each checked table and view, then the DAL once. It returns one summary line per
		/// success. Each failure is shown in its own message box instead of being added to the
		/// summary.
		/// </summary>
		private string StartGeneration(bool SaveResource, string _savePath, SaveOptions _frmSaveOptions)
		{
			string resultTable = "";
			string name = "";

			CodeGen generator = new CodeGen(this._project.DBDriver);
			generator.SPPrefix = _frmSaveOptions.SPPrefix;
			generator.GenerateSaveNotInsertUpdate = _frmSaveOptions.CreateSaveMethod;
			generator.DALNameSpace = _frmSaveOptions.DALNameSpace;

			if (_frmSaveOptions.SaveASPX)
			{
				try
				{
					int found = 0;
					string _markup;
					string _fileName;

					if (tvProjectExplorer.Nodes.Count > 0)
					{
						// `LoadUserControlToTreeView` always makes "Pages" the project node's
						// second child, so `Nodes[1]` is the pages root.
						foreach (TreeNode pageNode in tvProjectExplorer.Nodes[0].Nodes[1].Nodes)
						{
							if (pageNode.ImageIndex != (int)ImgList.UnChecked)
							{
								found++;
								_markup = _project.AspxPageMgr.GetAspxPageMarkup(pageNode.Text);
								_fileName = pageNode.Text;
								AspxPage pg = _project.AspxPageMgr.GetPage(pageNode.Text);
								ExUserControl[] ctrls = pg.GetExUserControlsList();

								generator.SaveASPXPageCodeBehind(_savePath + "GUI" + "\\", _frmSaveOptions.SaveVB,
									pg.PageName, ctrls);
								File.WriteAllText(_savePath + "GUI" + "\\" + _fileName, _markup);
								foreach (TreeNode ucNode in pageNode.Nodes)
								{
									if (ucNode.ImageIndex != (int)ImgList.UnChecked)
									{
										generator.TableName = ucNode.Text;
										_markup = _project.AspxPageMgr.GetUserControlMarkup(ucNode.Parent.Text, ucNode.Text);
										_fileName = ucNode.Text + ".ascx";
										ExControl[] ctls = this._project.ExTableGen.GetSelectedExControlList(ucNode.Text);

										generator.SaveUserControlCodeBehind(_savePath + "GUI" + "\\", _frmSaveOptions.SaveVB,
											ctls);
										File.WriteAllText(_savePath + "GUI" + "\\" + _fileName, _markup);

									}
								}
							}
						}
					}

					if (found > 0)
					{
						resultTable += "Saving GUI Files Success.\n";
					}
				}
				catch (Exception ex)
				{
					// An exception stops the remaining GUI files, but table generation below still
					// runs.
					LogWriter.WriteException(ex);
					MessageBox.Show("Failed To Save GUI Files : " + ex, "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			//add selected tables and views to a temp node
			TreeNode tablesRoot = TvDBExplorer.Nodes[0].Nodes["Tables"];
			TreeNode viewsRoot = TvDBExplorer.Nodes[0].Nodes["Views"];

			// Checked tables and views are cloned into a detached node, so the loop below never
			// touches the visible tree.
			TreeNode tmpGenNode = new TreeNode();
			if (tablesRoot != null)
			{
				foreach (TreeNode table in tablesRoot.Nodes)
				{
					if (table.Checked)
					{
						if (table.Tag.Equals(DBExplorerNodes.Table))
						{
							tmpGenNode.Nodes.Add((TreeNode)table.Clone());
						}
					}
				}
			}
			if (viewsRoot != null)
			{
				foreach (TreeNode view in viewsRoot.Nodes)
				{
					if (view.Checked)
					{
						if (view.Tag.Equals(DBExplorerNodes.View))
						{
							tmpGenNode.Nodes.Add((TreeNode)view.Clone());
						}
					}
				}
			}

			foreach (TreeNode node in tmpGenNode.Nodes)
			{
				name = node.Text;
				generator.TableName = name;

				ExTable tableProp = this._project.ExTableGen.GetTableProp(name);
				if (tableProp.UseAutoIncrementColumn)
				{
					generator.AutoIncColumn = tableProp.AutoIncrementColumn;
				}
				else
				{
					// The generator is shared across tables, so the column is cleared here.
					// Without this, a table without an auto-increment column would inherit the
					// previous table's.
					generator.AutoIncColumn = "";
				}
				if (_frmSaveOptions.SaveBOL)
				{
					if (!generator.SaveBOL(_savePath, _frmSaveOptions.SaveVB, _frmSaveOptions.SaveBOLDLL))
					{
						MessageBox.Show("Failed To Save BOL File for Table " + name, "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						resultTable += "Saving BOL File Success for Table " + name + ".\n";
					}
				}
				if (_frmSaveOptions.SaveSP)
				{
					if (!generator.SaveSP())
					{
						MessageBox.Show("Failed To Save Databse Stored Procedures for Table " + name, "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						resultTable += "Executing Stored Procedures Success for Table " + name + ".\n";
					}
				}
			}
			// This runs once after the loop, with the generator still holding the last table's
			// settings.
			if (_frmSaveOptions.SaveDAL)
			{
				if (!generator.SaveDAL(_savePath, _frmSaveOptions.SaveVB, _frmSaveOptions.SaveDALDLL, false))
				{
					MessageBox.Show("Failed To Save Data Access Layer", "Saving Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					resultTable += "Saving DAL Files Success.\n";
				}
			}

			return resultTable;
		}


		/// <summary>
		/// Removes from the builder every row whose column is unchecked in the list, matched by the
		/// column name in the first sub-item.
		/// </summary>
		private void ClearUnSelectedColumns()
		{
			foreach (ListViewItem item in lvTableColumns.Items)
			{
				if (!item.Checked)
				{
					this._aspxBuilder.DeleteTableRow(item.SubItems[0].Text);
				}
			}
		}

		private bool ISNonColumnSelected()
		{
			return false;
		}
		#endregion

		/// <summary>
		/// Removes every page from the right pane, re-recording each by name, then inserts the
		/// requested pages. All inserts go to index 0, so the last requested page ends up first:
		/// `ShowTabs(Tables, TableColumns)` shows Columns, then Table Properties. `None` adds
		/// nothing. The pages are copied first because they are removed during the walk.
		/// </summary>
		private void ShowTabs(params TabsViews[] Tabs)
		{
			foreach (TabPage page in new ArrayList(tcMultiview.TabPages))
			{
				_viewsTabs[page.Name] = page;
				tcMultiview.TabPages.Remove(page);
			}

			int insertIndex = 0;

			foreach (TabsViews tv in Tabs)
			{
				switch (tv)
				{
					case TabsViews.None:
						continue;
					case TabsViews.Database:
						tcMultiview.TabPages.Insert(insertIndex, (TabPage)_viewsTabs["tabDatabase"]);
						continue;
					case TabsViews.TableColumns:
						tcMultiview.TabPages.Insert(insertIndex, (TabPage)_viewsTabs["tabTableColumns"]);
						continue;
					case TabsViews.Tables:
						tcMultiview.TabPages.Insert(insertIndex, (TabPage)_viewsTabs["tabTableProperties"]);
						continue;
					case TabsViews.UserControlProp:
						tcMultiview.TabPages.Insert(insertIndex, (TabPage)_viewsTabs["tabUserControlProperity"]);
						continue;
					case TabsViews.ASPXPageProp:
						tcMultiview.TabPages.Insert(insertIndex, (TabPage)_viewsTabs["tabAspxProperties"]);
						continue;
					default:
						continue;
				}
			}
		}

		/// <summary>
		/// The column picker is usable only while auto-increment is checked.
		/// </summary>
		private void chkAutoNumber_CheckedChanged(object sender, EventArgs e)
		{
			cmbAutoNumber.Enabled = chkAutoNumber.Checked;
		}

		/// <summary>
		/// Rebuilds the GUI tree from scratch. Under the project node it adds "User Controls List",
		/// with every selected table and then every selected view, and then "Pages", with each
		/// stored page and its controls. The order of these two roots matters to `StartGeneration`.
		/// Nothing is done while no driver is set.
		/// </summary>
		private void LoadUserControlToTreeView()
		{
			if (_project.DBDriver == null)
			{
				return;
			}

			tvProjectExplorer.Nodes.Clear();
			TreeNode projectNode = new TreeNode(_project.DBName + " Project");
			projectNode.Tag = ProjExplorerNodes.ProjectNode;
			projectNode.ImageIndex = projectNode.SelectedImageIndex = (int)ImgList.WebSite;

			ArrayList controlsList = new ArrayList();

			foreach (string table in _project.DBDriver.Extractor.GetAllTables())
			{
				if (_project.ExTableGen.GetTableProp(table).TableSelected)
				{
					TreeNode tmpControlNode = new TreeNode();
					tmpControlNode.SelectedImageIndex = tmpControlNode.ImageIndex = (int)ImgList.UserControl;
					tmpControlNode.Text = table;
					tmpControlNode.Name = table;
					tmpControlNode.Tag = ProjExplorerNodes.UserControl_UserControl;
					controlsList.Add(tmpControlNode);
				}
			}

			foreach (string view in _project.DBDriver.Extractor.GetAllViews())
			{
				if (_project.ExTableGen.GetTableProp(view).TableSelected)
				{
					TreeNode tmpControlNode = new TreeNode();
					tmpControlNode.SelectedImageIndex = tmpControlNode.ImageIndex = (int)ImgList.UserControl;
					tmpControlNode.Text = view;
					tmpControlNode.Name = view;
					tmpControlNode.Tag = ProjExplorerNodes.UserControl_UserControl;
					controlsList.Add(tmpControlNode);
				}
			}

			TreeNode[] controls = new TreeNode[controlsList.Count];
			controlsList.CopyTo(controls);

			TreeNode controlsRoot = new TreeNode("User Controls List", controls);
			controlsRoot.Tag = ProjExplorerNodes.UserControlRoot;
			controlsRoot.ImageIndex = controlsRoot.SelectedImageIndex = (int)ImgList.UserControl;
			projectNode.Nodes.Add(controlsRoot);

			TreeNode pagesRoot = new TreeNode("Pages");
			pagesRoot.Tag = ProjExplorerNodes.PageRoot;
			pagesRoot.ImageIndex = pagesRoot.SelectedImageIndex = (int)ImgList.Page;
			projectNode.Nodes.Add(pagesRoot);

			AspxPage[] pages = _project.AspxPageMgr.GetAllPages();
			foreach (AspxPage page in pages)
			{
				TreeNode pageNode = new TreeNode(page.PageName);
				pageNode.Tag = ProjExplorerNodes.Page;
				if (page.PageSelected)
				{
					pageNode.SelectedImageIndex = (int)ImgList.Checked;
				}
				else
				{
					pageNode.SelectedImageIndex = (int)ImgList.UnChecked;
				}
				pageNode.ImageIndex = pageNode.SelectedImageIndex;

				ExUserControl[] userControls = page.GetExUserControlsList();
				foreach (ExUserControl uc in userControls)
				{
					// A control whose table is no longer selected is left out of the tree, but its
					// page record is not changed here.
					if (_project.ExTableGen.GetTableProp(uc.ControlName).TableSelected)
					{
						TreeNode ucNode = new TreeNode(uc.ControlName);
						ucNode.Tag = ProjExplorerNodes.Page_UserControl;
						if (uc.ControlSelected)
						{
							ucNode.SelectedImageIndex = (int)ImgList.Checked;
						}
						else
						{
							ucNode.SelectedImageIndex = (int)ImgList.UnChecked;
						}
						ucNode.ImageIndex = ucNode.SelectedImageIndex;
						pageNode.Nodes.Add(ucNode);
					}
				}
				pagesRoot.Nodes.Add(pageNode);
			}

			tvProjectExplorer.Nodes.Add(projectNode);
		}

		/// <summary>
		/// Fills the page's user-control entry for a table using fixed naming. Table "Orders" gives
		/// CodeFile "Orders.ascx.cs", Inherits "_Orders", TagPrefix "UC_Orders" and Src
		/// "Orders.ascx", and the entry is linked to the table's stored properties.
		/// </summary>
		private void AddPageControl(string PageName, string TableName, int ControlPageIndex)
		{
			ExUserControl uc = _project.AspxPageMgr.GetExUserControl(PageName, TableName);
			uc.PageName = PageName;
			uc.TableName = TableName;
			uc.ControlName = TableName;
			uc.Table = _project.ExTableGen.GetTableProp(TableName);
			uc.CodeFile = TableName + ".ascx.cs";
			uc.Inherits = "_" + TableName;
			uc.TagName = TableName;
			uc.TagPrefix = "UC_" + TableName;
			uc.Src = TableName + ".ascx";
			_project.AspxPageMgr.SetUserControl(uc);
		}

		/// <summary>
		/// Compares node texts exactly, including case, against every child of the parent.
		/// </summary>
		private bool PageExisted(TreeNode ParentNode, TreeNode ChiledNode)
		{
			foreach (TreeNode tn in ParentNode.Nodes)
			{
				if (tn.Text == ChiledNode.Text)
				{
					return true;
				}
			}

			return false;
		}

		#region Help
		/// <summary>
		/// The About dialog runs modally on its own thread, so the main window stays responsive.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new Thread(new ThreadStart(ShowAbout)).Start();
		}

		private void ShowAbout()
		{
			AboutDlg dlg = new AboutDlg();
			dlg.ShowDialog();
		}
		#endregion

		/// <summary>
		/// Opens the demo page through the shell. Any failure shows a connection hint.
		/// </summary>
		private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.vendor-site.example/Demo.aspx");
			}
			catch
			{
				MessageBox.Show("Unable to open demo page , please make sure that you connected to internet then try again.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the mapping file named in the app settings, relative to the executable's folder,
		/// with its associated program.
		/// </summary>
		private void databaseTypesMapsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String path = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["DB_ControlType_Map"];
			System.Diagnostics.Process.Start(path);
		}

		private void serverControlsSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String path = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["SchemaFilePath"];
			System.Diagnostics.Process.Start(path);
		}

		private void toolStripMenuItemFeedBack_Click(object sender, EventArgs e)
		{
			FeedBack feedBack = new FeedBack();
			feedBack.ShowDialog();
		}

		private void cSSTemplateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string path = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["CSS_Template"];
			System.Diagnostics.Process.Start(path);
		}

		/// <summary>
		/// Opens the manual through the shell. Any failure shows a connection hint.
		/// </summary>
		private void toolStripManual_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.vendor-site.example/Manual.html");
			}
			catch
			{
				MessageBox.Show("Unable to open help page , please make sure that you connected to internet then try again.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	}
}
