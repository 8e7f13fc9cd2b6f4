namespace DotNetCodeGenerator
{
    partial class DotNetCodeGeneratorStudio
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetCodeGeneratorStudio));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmAddDB = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmRemoveDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.NewProjecttoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadProjecttoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveProjecttoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseProjecttoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentProjectstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.librariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GnerateCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseTypesMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverControlsSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSSTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripManual = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemFeedBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.NewtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpentoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SavetoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.uiBtnGenerate = new System.Windows.Forms.ToolStripButton();
            this.uiStatusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.uiPnlExplorer = new System.Windows.Forms.Panel();
            this.tabMainTab = new System.Windows.Forms.TabControl();
            this.tabDBExplorer = new System.Windows.Forms.TabPage();
            this.TvDBExplorer = new System.Windows.Forms.TreeView();
            this.uiDBImages = new System.Windows.Forms.ImageList(this.components);
            this.tabGUIExplorer = new System.Windows.Forms.TabPage();
            this.tvProjectExplorer = new System.Windows.Forms.TreeView();
            this.uiCheckd = new System.Windows.Forms.ImageList(this.components);
            this.tabBOL = new System.Windows.Forms.TabPage();
            this.tabSolExplorer = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWorkSpace = new System.Windows.Forms.Label();
            this.uiPnlMain = new System.Windows.Forms.Panel();
            this.tcMultiview = new System.Windows.Forms.TabControl();
            this.uiPnlMainTop = new System.Windows.Forms.Panel();
            this.lblControlsGeneration = new System.Windows.Forms.Label();
            this.tabTableProperties = new System.Windows.Forms.TabPage();
            this.txtTableWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTableHeader = new System.Windows.Forms.TextBox();
            this.txtTableLauoutPercentage = new System.Windows.Forms.TextBox();
            this.nudContolsPerRow = new System.Windows.Forms.NumericUpDown();
            this.gbTableDesignProb = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkRightToLeft = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbAutoNumber = new System.Windows.Forms.ComboBox();
            this.chkAutoNumber = new System.Windows.Forms.CheckBox();
            this.tabDatabase = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.RichTextBox();
            this.tabTableColumns = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSelectedItem = new System.Windows.Forms.Label();
            this.lvTableColumns = new System.Windows.Forms.ListView();
            this.btnColumnUp = new System.Windows.Forms.Button();
            this.btnColumnDown = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.PGNamedObject = new System.Windows.Forms.PropertyGrid();
            this.PGMisc = new System.Windows.Forms.PropertyGrid();
            this.tabUserControlProperity = new System.Windows.Forms.TabPage();
            this.pgUserControl = new System.Windows.Forms.PropertyGrid();
            this.tabAspxProperties = new System.Windows.Forms.TabPage();
            this.pgPageProperties = new System.Windows.Forms.PropertyGrid();
            this.dlgSaveASPX = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.menuCheckAllColumns = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddNewItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmNewPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmPageRename = new System.Windows.Forms.ToolStripMenuItem();
            this.itmPageDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmControlDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.uiStatusBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.uiPnlExplorer.SuspendLayout();
            this.tabMainTab.SuspendLayout();
            this.tabDBExplorer.SuspendLayout();
            this.tabGUIExplorer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.uiPnlMain.SuspendLayout();
            this.uiPnlMainTop.SuspendLayout();
            this.tabTableProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudContolsPerRow)).BeginInit();
            this.gbTableDesignProb.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDatabase.SuspendLayout();
            this.tabTableColumns.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tabUserControlProperity.SuspendLayout();
            this.tabAspxProperties.SuspendLayout();
            this.menuCheckAllColumns.SuspendLayout();
            this.menuAddNewItem.SuspendLayout();
            this.menuPageEdit.SuspendLayout();
            this.menuDeleteItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.librariesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1167, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "MainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmAddDB,
            this.ItmRemoveDB,
            this.toolStripSeparator6,
            this.NewProjecttoolStripMenuItem,
            this.LoadProjecttoolStripMenuItem,
            this.toolStripSeparator7,
            this.SaveProjecttoolStripMenuItem,
            this.SaveAstoolStripMenuItem,
            this.toolStripSeparator8,
            this.CloseProjecttoolStripMenuItem,
            this.toolStripSeparator3,
            this.RecentProjectstoolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // ItmAddDB
            // 
            this.ItmAddDB.Name = "ItmAddDB";
            this.ItmAddDB.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D;
            this.ItmAddDB.Size = new System.Drawing.Size(205, 22);
            this.ItmAddDB.Text = "A&dd Database";
            this.ItmAddDB.Visible = false;
            // 
            // ItmRemoveDB
            // 
            this.ItmRemoveDB.Enabled = false;
            this.ItmRemoveDB.Name = "ItmRemoveDB";
            this.ItmRemoveDB.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R;
            this.ItmRemoveDB.Size = new System.Drawing.Size(205, 22);
            this.ItmRemoveDB.Text = "&Remove Database";
            this.ItmRemoveDB.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(202, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // NewProjecttoolStripMenuItem
            // 
            this.NewProjecttoolStripMenuItem.Image = global::DotNetCodeGenerator.Properties.Resources._new;
            this.NewProjecttoolStripMenuItem.Name = "NewProjecttoolStripMenuItem";
            this.NewProjecttoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.NewProjecttoolStripMenuItem.Text = "New &Project";
            this.NewProjecttoolStripMenuItem.Click += new System.EventHandler(this.NewProjecttoolStripMenuItem_Click);
            // 
            // LoadProjecttoolStripMenuItem
            // 
            this.LoadProjecttoolStripMenuItem.Image = global::DotNetCodeGenerator.Properties.Resources.open;
            this.LoadProjecttoolStripMenuItem.Name = "LoadProjecttoolStripMenuItem";
            this.LoadProjecttoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.LoadProjecttoolStripMenuItem.Text = "&Open Project";
            this.LoadProjecttoolStripMenuItem.Click += new System.EventHandler(this.LoadProjecttoolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(202, 6);
            // 
            // SaveProjecttoolStripMenuItem
            // 
            this.SaveProjecttoolStripMenuItem.Enabled = false;
            this.SaveProjecttoolStripMenuItem.Image = global::DotNetCodeGenerator.Properties.Resources.save;
            this.SaveProjecttoolStripMenuItem.Name = "SaveProjecttoolStripMenuItem";
            this.SaveProjecttoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.SaveProjecttoolStripMenuItem.Text = "&Save Project";
            this.SaveProjecttoolStripMenuItem.Click += new System.EventHandler(this.SaveProjecttoolStripMenuItem_Click);
            // 
            // SaveAstoolStripMenuItem
            // 
            this.SaveAstoolStripMenuItem.Enabled = false;
            this.SaveAstoolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SaveAstoolStripMenuItem.Image")));
            this.SaveAstoolStripMenuItem.Name = "SaveAstoolStripMenuItem";
            this.SaveAstoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.SaveAstoolStripMenuItem.Text = "Save Project As...";
            this.SaveAstoolStripMenuItem.Click += new System.EventHandler(this.SaveAstoolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(202, 6);
            // 
            // CloseProjecttoolStripMenuItem
            // 
            this.CloseProjecttoolStripMenuItem.Enabled = false;
            this.CloseProjecttoolStripMenuItem.Name = "CloseProjecttoolStripMenuItem";
            this.CloseProjecttoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.CloseProjecttoolStripMenuItem.Text = "Clo&se Project";
            this.CloseProjecttoolStripMenuItem.Click += new System.EventHandler(this.CloseProjecttoolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
            // 
            // RecentProjectstoolStripMenuItem
            // 
            this.RecentProjectstoolStripMenuItem.Name = "RecentProjectstoolStripMenuItem";
            this.RecentProjectstoolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.RecentProjectstoolStripMenuItem.Text = "&Recent Projects";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.closeToolStripMenuItem.Text = "&Exit";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // librariesToolStripMenuItem
            // 
            this.librariesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GnerateCodeToolStripMenuItem});
            this.librariesToolStripMenuItem.Enabled = false;
            this.librariesToolStripMenuItem.Name = "librariesToolStripMenuItem";
            this.librariesToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.librariesToolStripMenuItem.Text = "&Generation";
            // 
            // GnerateCodeToolStripMenuItem
            // 
            this.GnerateCodeToolStripMenuItem.Name = "GnerateCodeToolStripMenuItem";
            this.GnerateCodeToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.GnerateCodeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.GnerateCodeToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.GnerateCodeToolStripMenuItem.Text = "Start Generation...";
            this.GnerateCodeToolStripMenuItem.Click += new System.EventHandler(this.GnerateCodeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseTypesMapsToolStripMenuItem,
            this.serverControlsSettingsToolStripMenuItem,
            this.cSSTemplateToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(61, 20);
            this.toolStripMenuItem1.Text = "&Settings";
            // 
            // databaseTypesMapsToolStripMenuItem
            // 
            this.databaseTypesMapsToolStripMenuItem.Name = "databaseTypesMapsToolStripMenuItem";
            this.databaseTypesMapsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.databaseTypesMapsToolStripMenuItem.Text = "Database Types Maping";
            this.databaseTypesMapsToolStripMenuItem.Click += new System.EventHandler(this.databaseTypesMapsToolStripMenuItem_Click);
            // 
            // serverControlsSettingsToolStripMenuItem
            // 
            this.serverControlsSettingsToolStripMenuItem.Name = "serverControlsSettingsToolStripMenuItem";
            this.serverControlsSettingsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.serverControlsSettingsToolStripMenuItem.Text = "Server Controls Settings";
            this.serverControlsSettingsToolStripMenuItem.Click += new System.EventHandler(this.serverControlsSettingsToolStripMenuItem_Click);
            // 
            // cSSTemplateToolStripMenuItem
            // 
            this.cSSTemplateToolStripMenuItem.Name = "cSSTemplateToolStripMenuItem";
            this.cSSTemplateToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.cSSTemplateToolStripMenuItem.Text = "CSS Template";
            this.cSSTemplateToolStripMenuItem.Click += new System.EventHandler(this.cSSTemplateToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripManual,
            this.helpToolStripMenuItem1,
            this.toolStripSeparator9,
            this.toolStripMenuItemFeedBack,
            this.toolStripSeparator10,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // toolStripManual
            // 
            this.toolStripManual.Name = "toolStripManual";
            this.toolStripManual.Size = new System.Drawing.Size(124, 22);
            this.toolStripManual.Text = "&Help";
            this.toolStripManual.Click += new System.EventHandler(this.toolStripManual_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.helpToolStripMenuItem1.Text = "&Demo";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(121, 6);
            // 
            // toolStripMenuItemFeedBack
            // 
            this.toolStripMenuItemFeedBack.Name = "toolStripMenuItemFeedBack";
            this.toolStripMenuItemFeedBack.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemFeedBack.Text = "FeedBack";
            this.toolStripMenuItemFeedBack.Click += new System.EventHandler(this.toolStripMenuItemFeedBack_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(121, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewtoolStripButton,
            this.OpentoolStripButton,
            this.toolStripSeparator4,
            this.SavetoolStripButton,
            this.toolStripSeparator5,
            this.toolStripButton3,
            this.toolStripSeparator2,
            this.uiBtnGenerate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1167, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // NewtoolStripButton
            // 
            this.NewtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewtoolStripButton.Image = global::DotNetCodeGenerator.Properties.Resources._new;
            this.NewtoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewtoolStripButton.Name = "NewtoolStripButton";
            this.NewtoolStripButton.Size = new System.Drawing.Size(23, 22);
            this.NewtoolStripButton.Text = "New Project";
            this.NewtoolStripButton.Click += new System.EventHandler(this.NewProjecttoolStripMenuItem_Click);
            // 
            // OpentoolStripButton
            // 
            this.OpentoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpentoolStripButton.Image = global::DotNetCodeGenerator.Properties.Resources.open;
            this.OpentoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpentoolStripButton.Name = "OpentoolStripButton";
            this.OpentoolStripButton.Size = new System.Drawing.Size(23, 22);
            this.OpentoolStripButton.Text = "Open Project";
            this.OpentoolStripButton.Click += new System.EventHandler(this.LoadProjecttoolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // SavetoolStripButton
            // 
            this.SavetoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SavetoolStripButton.Image = global::DotNetCodeGenerator.Properties.Resources.save;
            this.SavetoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SavetoolStripButton.Name = "SavetoolStripButton";
            this.SavetoolStripButton.Size = new System.Drawing.Size(23, 22);
            this.SavetoolStripButton.Text = "Save Project";
            this.SavetoolStripButton.Click += new System.EventHandler(this.SaveProjecttoolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Help";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripManual_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Visible = false;
            // 
            // uiBtnGenerate
            // 
            this.uiBtnGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uiBtnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("uiBtnGenerate.Image")));
            this.uiBtnGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uiBtnGenerate.Name = "uiBtnGenerate";
            this.uiBtnGenerate.Size = new System.Drawing.Size(23, 22);
            this.uiBtnGenerate.Text = "Generate";
            this.uiBtnGenerate.Visible = false;
            this.uiBtnGenerate.Click += new System.EventHandler(this.GnerateCodeToolStripMenuItem_Click);
            // 
            // uiStatusBar
            // 
            this.uiStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.uiStatusBar.Location = new System.Drawing.Point(0, 624);
            this.uiStatusBar.Name = "uiStatusBar";
            this.uiStatusBar.Size = new System.Drawing.Size(1167, 22);
            this.uiStatusBar.TabIndex = 2;
            this.uiStatusBar.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.uiPnlExplorer);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.uiPnlMain);
            this.splitContainer1.Panel2.Controls.Add(this.uiPnlMainTop);
            this.splitContainer1.Size = new System.Drawing.Size(1167, 575);
            this.splitContainer1.SplitterDistance = 303;
            this.splitContainer1.TabIndex = 3;
            // 
            // uiPnlExplorer
            // 
            this.uiPnlExplorer.Controls.Add(this.tabMainTab);
            this.uiPnlExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPnlExplorer.Location = new System.Drawing.Point(0, 25);
            this.uiPnlExplorer.Name = "uiPnlExplorer";
            this.uiPnlExplorer.Size = new System.Drawing.Size(303, 550);
            this.uiPnlExplorer.TabIndex = 1;
            // 
            // tabMainTab
            // 
            this.tabMainTab.Controls.Add(this.tabDBExplorer);
            this.tabMainTab.Controls.Add(this.tabGUIExplorer);
            this.tabMainTab.Controls.Add(this.tabBOL);
            this.tabMainTab.Controls.Add(this.tabSolExplorer);
            this.tabMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMainTab.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabMainTab.Location = new System.Drawing.Point(0, 0);
            this.tabMainTab.Multiline = true;
            this.tabMainTab.Name = "tabMainTab";
            this.tabMainTab.SelectedIndex = 0;
            this.tabMainTab.Size = new System.Drawing.Size(303, 550);
            this.tabMainTab.TabIndex = 0;
            this.tabMainTab.SelectedIndexChanged += new System.EventHandler(this.tabMainTab_SelectedIndexChanged);
            // 
            // tabDBExplorer
            // 
            this.tabDBExplorer.Controls.Add(this.TvDBExplorer);
            this.tabDBExplorer.Location = new System.Drawing.Point(4, 24);
            this.tabDBExplorer.Name = "tabDBExplorer";
            this.tabDBExplorer.Padding = new System.Windows.Forms.Padding(3);
            this.tabDBExplorer.Size = new System.Drawing.Size(295, 522);
            this.tabDBExplorer.TabIndex = 0;
            this.tabDBExplorer.Text = "Database Explorer";
            this.tabDBExplorer.UseVisualStyleBackColor = true;
            // 
            // TvDBExplorer
            // 
            this.TvDBExplorer.CheckBoxes = true;
            this.TvDBExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TvDBExplorer.FullRowSelect = true;
            this.TvDBExplorer.HideSelection = false;
            this.TvDBExplorer.ImageIndex = 0;
            this.TvDBExplorer.ImageList = this.uiDBImages;
            this.TvDBExplorer.Location = new System.Drawing.Point(3, 3);
            this.TvDBExplorer.Name = "TvDBExplorer";
            this.TvDBExplorer.SelectedImageIndex = 0;
            this.TvDBExplorer.Size = new System.Drawing.Size(289, 516);
            this.TvDBExplorer.TabIndex = 0;
            this.TvDBExplorer.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TvDBExplorer_AfterCheck);
            this.TvDBExplorer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TvDBExplorer_MouseClick);
            this.TvDBExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TvDBExplorer_AfterSelect);
            this.TvDBExplorer.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TvDBExplorer_BeforeSelect);
            // 
            // uiDBImages
            // 
            this.uiDBImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("uiDBImages.ImageStream")));
            this.uiDBImages.TransparentColor = System.Drawing.Color.Transparent;
            this.uiDBImages.Images.SetKeyName(0, "folder_closed_16_h.gif");
            this.uiDBImages.Images.SetKeyName(1, "Table.gif");
            this.uiDBImages.Images.SetKeyName(2, "Columns.gif");
            this.uiDBImages.Images.SetKeyName(3, "WorkSpace.gif");
            this.uiDBImages.Images.SetKeyName(4, "RelationshipsHS.png");
            this.uiDBImages.Images.SetKeyName(5, "Join.png");
            this.uiDBImages.Images.SetKeyName(6, "DatasetView_Column.png");
            this.uiDBImages.Images.SetKeyName(7, "");
            this.uiDBImages.Images.SetKeyName(8, "PrimaryKeyHS.png");
            // 
            // tabGUIExplorer
            // 
            this.tabGUIExplorer.Controls.Add(this.tvProjectExplorer);
            this.tabGUIExplorer.Location = new System.Drawing.Point(4, 24);
            this.tabGUIExplorer.Name = "tabGUIExplorer";
            this.tabGUIExplorer.Size = new System.Drawing.Size(295, 522);
            this.tabGUIExplorer.TabIndex = 3;
            this.tabGUIExplorer.Text = "GUI";
            this.tabGUIExplorer.UseVisualStyleBackColor = true;
            // 
            // tvProjectExplorer
            // 
            this.tvProjectExplorer.AllowDrop = true;
            this.tvProjectExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProjectExplorer.ImageIndex = 0;
            this.tvProjectExplorer.ImageList = this.uiCheckd;
            this.tvProjectExplorer.Location = new System.Drawing.Point(0, 0);
            this.tvProjectExplorer.Name = "tvProjectExplorer";
            this.tvProjectExplorer.SelectedImageIndex = 0;
            this.tvProjectExplorer.Size = new System.Drawing.Size(295, 522);
            this.tvProjectExplorer.TabIndex = 0;
            this.tvProjectExplorer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvProjectExplorer_MouseClick);
            this.tvProjectExplorer.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProjectExplorer_AfterLabelEdit);
            this.tvProjectExplorer.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvProjectExplorer_DragDrop);
            this.tvProjectExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjectExplorer_AfterSelect);
            this.tvProjectExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvProjectExplorer_MouseDown);
            this.tvProjectExplorer.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvProjectExplorer_DragEnter);
            this.tvProjectExplorer.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvProjectExplorer_ItemDrag);
            this.tvProjectExplorer.DragOver += new System.Windows.Forms.DragEventHandler(this.tvProjectExplorer_DragOver);
            // 
            // uiCheckd
            // 
            this.uiCheckd.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("uiCheckd.ImageStream")));
            this.uiCheckd.TransparentColor = System.Drawing.Color.Transparent;
            this.uiCheckd.Images.SetKeyName(0, "Checked.jpg");
            this.uiCheckd.Images.SetKeyName(1, "UnChecked.jpg");
            this.uiCheckd.Images.SetKeyName(2, "Page.jpg");
            this.uiCheckd.Images.SetKeyName(3, "Control.jpg");
            this.uiCheckd.Images.SetKeyName(4, "webSite.jpg");
            // 
            // tabBOL
            // 
            this.tabBOL.Location = new System.Drawing.Point(4, 24);
            this.tabBOL.Name = "tabBOL";
            this.tabBOL.Size = new System.Drawing.Size(295, 522);
            this.tabBOL.TabIndex = 2;
            this.tabBOL.Text = "BOL";
            this.tabBOL.UseVisualStyleBackColor = true;
            // 
            // tabSolExplorer
            // 
            this.tabSolExplorer.Location = new System.Drawing.Point(4, 24);
            this.tabSolExplorer.Name = "tabSolExplorer";
            this.tabSolExplorer.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolExplorer.Size = new System.Drawing.Size(295, 522);
            this.tabSolExplorer.TabIndex = 1;
            this.tabSolExplorer.Text = "Solution Explorer";
            this.tabSolExplorer.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblWorkSpace);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 25);
            this.panel1.TabIndex = 0;
            // 
            // lblWorkSpace
            // 
            this.lblWorkSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblWorkSpace.Location = new System.Drawing.Point(0, 0);
            this.lblWorkSpace.Name = "lblWorkSpace";
            this.lblWorkSpace.Size = new System.Drawing.Size(189, 26);
            this.lblWorkSpace.TabIndex = 6;
            this.lblWorkSpace.Text = "Workspace";
            this.lblWorkSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiPnlMain
            // 
            this.uiPnlMain.Controls.Add(this.tcMultiview);
            this.uiPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPnlMain.Location = new System.Drawing.Point(0, 25);
            this.uiPnlMain.Name = "uiPnlMain";
            this.uiPnlMain.Size = new System.Drawing.Size(860, 550);
            this.uiPnlMain.TabIndex = 1;
            // 
            // tcMultiview
            // 
            this.tcMultiview.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMultiview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMultiview.Location = new System.Drawing.Point(0, 0);
            this.tcMultiview.Name = "tcMultiview";
            this.tcMultiview.SelectedIndex = 0;
            this.tcMultiview.Size = new System.Drawing.Size(860, 550);
            this.tcMultiview.TabIndex = 2;
            // 
            // uiPnlMainTop
            // 
            this.uiPnlMainTop.Controls.Add(this.lblControlsGeneration);
            this.uiPnlMainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPnlMainTop.Location = new System.Drawing.Point(0, 0);
            this.uiPnlMainTop.Name = "uiPnlMainTop";
            this.uiPnlMainTop.Size = new System.Drawing.Size(860, 25);
            this.uiPnlMainTop.TabIndex = 0;
            // 
            // lblControlsGeneration
            // 
            this.lblControlsGeneration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblControlsGeneration.Location = new System.Drawing.Point(-4, 0);
            this.lblControlsGeneration.Name = "lblControlsGeneration";
            this.lblControlsGeneration.Size = new System.Drawing.Size(617, 26);
            this.lblControlsGeneration.TabIndex = 7;
            this.lblControlsGeneration.Text = "Controls Generation";
            this.lblControlsGeneration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabTableProperties
            // 
            this.tabTableProperties.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.tabTableProperties.Controls.Add(this.txtTableWidth);
            this.tabTableProperties.Controls.Add(this.label5);
            this.tabTableProperties.Controls.Add(this.label4);
            this.tabTableProperties.Controls.Add(this.label3);
            this.tabTableProperties.Controls.Add(this.txtTableHeader);
            this.tabTableProperties.Controls.Add(this.txtTableLauoutPercentage);
            this.tabTableProperties.Controls.Add(this.nudContolsPerRow);
            this.tabTableProperties.Controls.Add(this.gbTableDesignProb);
            this.tabTableProperties.Controls.Add(this.groupBox1);
            this.tabTableProperties.Location = new System.Drawing.Point(4, 25);
            this.tabTableProperties.Name = "tabTableProperties";
            this.tabTableProperties.Size = new System.Drawing.Size(852, 521);
            this.tabTableProperties.TabIndex = 2;
            this.tabTableProperties.Text = "Table Properties";
            this.tabTableProperties.UseVisualStyleBackColor = true;
            // 
            // txtTableWidth
            // 
            this.txtTableWidth.Location = new System.Drawing.Point(185, 89);
            this.txtTableWidth.MaxLength = 5;
            this.txtTableWidth.Name = "txtTableWidth";
            this.txtTableWidth.Size = new System.Drawing.Size(58, 20);
            this.txtTableWidth.TabIndex = 14;
            this.txtTableWidth.Text = "97%";
            this.txtTableWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(48, 160);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Columns Width :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Controls Per Row :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Table Width :";
            // 
            // txtTableHeader
            // 
            this.txtTableHeader.Location = new System.Drawing.Point(185, 52);
            this.txtTableHeader.MaxLength = 30;
            this.txtTableHeader.Name = "txtTableHeader";
            this.txtTableHeader.Size = new System.Drawing.Size(202, 20);
            this.txtTableHeader.TabIndex = 3;
            // 
            // txtTableLauoutPercentage
            // 
            this.txtTableLauoutPercentage.Location = new System.Drawing.Point(185, 157);
            this.txtTableLauoutPercentage.Name = "txtTableLauoutPercentage";
            this.txtTableLauoutPercentage.Size = new System.Drawing.Size(202, 20);
            this.txtTableLauoutPercentage.TabIndex = 2;
            this.txtTableLauoutPercentage.Text = "50%:50%";
            this.txtTableLauoutPercentage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudContolsPerRow
            // 
            this.nudContolsPerRow.Location = new System.Drawing.Point(185, 122);
            this.nudContolsPerRow.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudContolsPerRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudContolsPerRow.Name = "nudContolsPerRow";
            this.nudContolsPerRow.Size = new System.Drawing.Size(58, 20);
            this.nudContolsPerRow.TabIndex = 1;
            this.nudContolsPerRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudContolsPerRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudContolsPerRow.ValueChanged += new System.EventHandler(this.nudContolsPerRow_ValueChanged);
            // 
            // gbTableDesignProb
            // 
            this.gbTableDesignProb.Controls.Add(this.label8);
            this.gbTableDesignProb.Controls.Add(this.label6);
            this.gbTableDesignProb.Controls.Add(this.label2);
            this.gbTableDesignProb.Controls.Add(this.chkRightToLeft);
            this.gbTableDesignProb.Controls.Add(this.label7);
            this.gbTableDesignProb.Location = new System.Drawing.Point(43, 23);
            this.gbTableDesignProb.Name = "gbTableDesignProb";
            this.gbTableDesignProb.Size = new System.Drawing.Size(554, 203);
            this.gbTableDesignProb.TabIndex = 17;
            this.gbTableDesignProb.TabStop = false;
            this.gbTableDesignProb.Text = "Table HTML Design  Properties";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(347, 138);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = " In Persentage(%) or Pixels(px)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(201, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = " In Persentage(%) or Pixels(px)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Table Header :";
            // 
            // chkRightToLeft
            // 
            this.chkRightToLeft.AutoSize = true;
            this.chkRightToLeft.Location = new System.Drawing.Point(142, 176);
            this.chkRightToLeft.Name = "chkRightToLeft";
            this.chkRightToLeft.Size = new System.Drawing.Size(15, 14);
            this.chkRightToLeft.TabIndex = 13;
            this.chkRightToLeft.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Right To Left Layout :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbAutoNumber);
            this.groupBox1.Controls.Add(this.chkAutoNumber);
            this.groupBox1.Location = new System.Drawing.Point(43, 245);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(554, 81);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Table DB && BOL Properties";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Column Name :";
            // 
            // cmbAutoNumber
            // 
            this.cmbAutoNumber.Enabled = false;
            this.cmbAutoNumber.FormattingEnabled = true;
            this.cmbAutoNumber.Location = new System.Drawing.Point(142, 49);
            this.cmbAutoNumber.Name = "cmbAutoNumber";
            this.cmbAutoNumber.Size = new System.Drawing.Size(202, 21);
            this.cmbAutoNumber.TabIndex = 16;
            // 
            // chkAutoNumber
            // 
            this.chkAutoNumber.AutoSize = true;
            this.chkAutoNumber.Location = new System.Drawing.Point(9, 26);
            this.chkAutoNumber.Name = "chkAutoNumber";
            this.chkAutoNumber.Size = new System.Drawing.Size(158, 17);
            this.chkAutoNumber.TabIndex = 15;
            this.chkAutoNumber.Text = "Use Auto Increment Column";
            this.chkAutoNumber.UseVisualStyleBackColor = true;
            this.chkAutoNumber.CheckedChanged += new System.EventHandler(this.chkAutoNumber_CheckedChanged);
            // 
            // tabDatabase
            // 
            this.tabDatabase.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.tabDatabase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabDatabase.Controls.Add(this.label1);
            this.tabDatabase.Controls.Add(this.txtConnectionString);
            this.tabDatabase.Location = new System.Drawing.Point(4, 25);
            this.tabDatabase.Name = "tabDatabase";
            this.tabDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatabase.Size = new System.Drawing.Size(852, 442);
            this.tabDatabase.TabIndex = 1;
            this.tabDatabase.Text = "Database Properties";
            this.tabDatabase.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Database Connection String :";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConnectionString.Location = new System.Drawing.Point(16, 47);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(725, 63);
            this.txtConnectionString.TabIndex = 0;
            this.txtConnectionString.Text = "";
            // 
            // tabTableColumns
            // 
            this.tabTableColumns.BackColor = System.Drawing.SystemColors.Control;
            this.tabTableColumns.Controls.Add(this.splitContainer2);
            this.tabTableColumns.Location = new System.Drawing.Point(4, 25);
            this.tabTableColumns.Name = "tabTableColumns";
            this.tabTableColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tabTableColumns.Size = new System.Drawing.Size(852, 442);
            this.tabTableColumns.TabIndex = 0;
            this.tabTableColumns.Text = "Columns";
            this.tabTableColumns.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(846, 436);
            this.splitContainer2.SplitterDistance = 163;
            this.splitContainer2.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblSelectedItem);
            this.panel2.Controls.Add(this.lvTableColumns);
            this.panel2.Controls.Add(this.btnColumnUp);
            this.panel2.Controls.Add(this.btnColumnDown);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(846, 163);
            this.panel2.TabIndex = 7;
            // 
            // lblSelectedItem
            // 
            this.lblSelectedItem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblSelectedItem.AutoSize = true;
            this.lblSelectedItem.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSelectedItem.Location = new System.Drawing.Point(361, 141);
            this.lblSelectedItem.Name = "lblSelectedItem";
            this.lblSelectedItem.Size = new System.Drawing.Size(0, 17);
            this.lblSelectedItem.TabIndex = 7;
            this.lblSelectedItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lvTableColumns
            // 
            this.lvTableColumns.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvTableColumns.AutoArrange = false;
            this.lvTableColumns.CheckBoxes = true;
            this.lvTableColumns.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvTableColumns.FullRowSelect = true;
            this.lvTableColumns.LabelWrap = false;
            this.lvTableColumns.Location = new System.Drawing.Point(22, -1);
            this.lvTableColumns.MultiSelect = false;
            this.lvTableColumns.Name = "lvTableColumns";
            this.lvTableColumns.Size = new System.Drawing.Size(823, 138);
            this.lvTableColumns.SmallImageList = this.uiDBImages;
            this.lvTableColumns.TabIndex = 3;
            this.lvTableColumns.UseCompatibleStateImageBehavior = false;
            this.lvTableColumns.View = System.Windows.Forms.View.Details;
            this.lvTableColumns.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvTableColumns_ItemChecked);
            this.lvTableColumns.Validated += new System.EventHandler(this.GridView_Validated);
            this.lvTableColumns.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvTableColumns_ItemSelectionChanged);
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Image = global::DotNetCodeGenerator.Properties.Resources.UpArrow;
            this.btnColumnUp.Location = new System.Drawing.Point(-1, -1);
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Size = new System.Drawing.Size(24, 36);
            this.btnColumnUp.TabIndex = 6;
            this.btnColumnUp.UseVisualStyleBackColor = true;
            this.btnColumnUp.Click += new System.EventHandler(this.btnColumnUp_Click);
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnColumnDown.Image = global::DotNetCodeGenerator.Properties.Resources.DownArrow;
            this.btnColumnDown.Location = new System.Drawing.Point(-1, 101);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new System.Drawing.Size(24, 36);
            this.btnColumnDown.TabIndex = 5;
            this.btnColumnDown.UseVisualStyleBackColor = true;
            this.btnColumnDown.Click += new System.EventHandler(this.btnColumnDown_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.PGNamedObject);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.PGMisc);
            this.splitContainer3.Size = new System.Drawing.Size(846, 269);
            this.splitContainer3.SplitterDistance = 409;
            this.splitContainer3.TabIndex = 5;
            // 
            // PGNamedObject
            // 
            this.PGNamedObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PGNamedObject.Location = new System.Drawing.Point(0, 0);
            this.PGNamedObject.Name = "PGNamedObject";
            this.PGNamedObject.Size = new System.Drawing.Size(409, 269);
            this.PGNamedObject.TabIndex = 4;
            this.PGNamedObject.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.PGNamedObject_SelectedGridItemChanged);
            this.PGNamedObject.Validated += new System.EventHandler(this.GridView_Validated);
            this.PGNamedObject.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PGNamedObject_PropertyValueChanged);
            // 
            // PGMisc
            // 
            this.PGMisc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PGMisc.Location = new System.Drawing.Point(0, 0);
            this.PGMisc.Name = "PGMisc";
            this.PGMisc.Size = new System.Drawing.Size(433, 269);
            this.PGMisc.TabIndex = 5;
            this.PGMisc.Validated += new System.EventHandler(this.GridView_Validated);
            // 
            // tabUserControlProperity
            // 
            this.tabUserControlProperity.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.tabUserControlProperity.Controls.Add(this.pgUserControl);
            this.tabUserControlProperity.Location = new System.Drawing.Point(4, 25);
            this.tabUserControlProperity.Name = "tabUserControlProperity";
            this.tabUserControlProperity.Padding = new System.Windows.Forms.Padding(3);
            this.tabUserControlProperity.Size = new System.Drawing.Size(852, 442);
            this.tabUserControlProperity.TabIndex = 3;
            this.tabUserControlProperity.Text = "User Control Properties";
            this.tabUserControlProperity.UseVisualStyleBackColor = true;
            // 
            // pgUserControl
            // 
            this.pgUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgUserControl.Location = new System.Drawing.Point(3, 3);
            this.pgUserControl.Name = "pgUserControl";
            this.pgUserControl.Size = new System.Drawing.Size(846, 436);
            this.pgUserControl.TabIndex = 0;
            this.pgUserControl.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgUserControl_PropertyValueChanged);
            // 
            // tabAspxProperties
            // 
            this.tabAspxProperties.Controls.Add(this.pgPageProperties);
            this.tabAspxProperties.Location = new System.Drawing.Point(4, 25);
            this.tabAspxProperties.Name = "tabAspxProperties";
            this.tabAspxProperties.Size = new System.Drawing.Size(852, 442);
            this.tabAspxProperties.TabIndex = 4;
            this.tabAspxProperties.Text = "ASPX Page Properties";
            this.tabAspxProperties.UseVisualStyleBackColor = true;
            // 
            // pgPageProperties
            // 
            this.pgPageProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgPageProperties.Location = new System.Drawing.Point(0, 0);
            this.pgPageProperties.Name = "pgPageProperties";
            this.pgPageProperties.Size = new System.Drawing.Size(852, 442);
            this.pgPageProperties.TabIndex = 1;
            this.pgPageProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgPageProperties_PropertyValueChanged);
            // 
            // dlgSaveASPX
            // 
            this.dlgSaveASPX.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.CheckFileExists = false;
            this.dlgSaveFile.DefaultExt = "sln";
            this.dlgSaveFile.FileName = "SolutionName";
            this.dlgSaveFile.RestoreDirectory = true;
            // 
            // menuCheckAllColumns
            // 
            this.menuCheckAllColumns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.clearAllToolStripMenuItem});
            this.menuCheckAllColumns.Name = "menuCheckAllColumns";
            this.menuCheckAllColumns.Size = new System.Drawing.Size(123, 48);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.selectAllToolStripMenuItem.Text = "&Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.clearAllToolStripMenuItem.Text = "&Clear All";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // menuAddNewItem
            // 
            this.menuAddNewItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmNewPage});
            this.menuAddNewItem.Name = "menuCheckAllColumns";
            this.menuAddNewItem.Size = new System.Drawing.Size(128, 26);
            // 
            // itmNewPage
            // 
            this.itmNewPage.Name = "itmNewPage";
            this.itmNewPage.Size = new System.Drawing.Size(127, 22);
            this.itmNewPage.Text = "&New Page";
            this.itmNewPage.Click += new System.EventHandler(this.itmNewPage_Click);
            // 
            // menuPageEdit
            // 
            this.menuPageEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmPageRename,
            this.itmPageDelete,
            this.generateToolStripMenuItem1});
            this.menuPageEdit.Name = "menuCheckAllColumns";
            this.menuPageEdit.Size = new System.Drawing.Size(122, 70);
            // 
            // itmPageRename
            // 
            this.itmPageRename.Name = "itmPageRename";
            this.itmPageRename.Size = new System.Drawing.Size(121, 22);
            this.itmPageRename.Text = "Rename";
            this.itmPageRename.Click += new System.EventHandler(this.itmPageRename_Click);
            // 
            // itmPageDelete
            // 
            this.itmPageDelete.Name = "itmPageDelete";
            this.itmPageDelete.Size = new System.Drawing.Size(121, 22);
            this.itmPageDelete.Text = "&Delete";
            this.itmPageDelete.Click += new System.EventHandler(this.itmPageDelete_Click);
            // 
            // generateToolStripMenuItem1
            // 
            this.generateToolStripMenuItem1.Name = "generateToolStripMenuItem1";
            this.generateToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.generateToolStripMenuItem1.Text = "Generate";
            this.generateToolStripMenuItem1.Click += new System.EventHandler(this.itmGenerate_Click);
            // 
            // menuDeleteItem
            // 
            this.menuDeleteItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmControlDelete,
            this.generateToolStripMenuItem});
            this.menuDeleteItem.Name = "menuCheckAllColumns";
            this.menuDeleteItem.Size = new System.Drawing.Size(122, 48);
            // 
            // itmControlDelete
            // 
            this.itmControlDelete.Name = "itmControlDelete";
            this.itmControlDelete.Size = new System.Drawing.Size(121, 22);
            this.itmControlDelete.Text = "&Delete";
            this.itmControlDelete.Click += new System.EventHandler(this.itmControlDelete_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.generateToolStripMenuItem.Text = "Generate";
            this.generateToolStripMenuItem.Click += new System.EventHandler(this.itmGenerate_Click);
            // 
            // DotNetCodeGeneratorStudio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1167, 646);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.uiStatusBar);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DotNetCodeGeneratorStudio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DotNet Code Generator Studio";
            this.Load += new System.EventHandler(this.SmartStudio_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DotNetCodeGeneratorStudio_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.uiStatusBar.ResumeLayout(false);
            this.uiStatusBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.uiPnlExplorer.ResumeLayout(false);
            this.tabMainTab.ResumeLayout(false);
            this.tabDBExplorer.ResumeLayout(false);
            this.tabGUIExplorer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.uiPnlMain.ResumeLayout(false);
            this.uiPnlMainTop.ResumeLayout(false);
            this.tabTableProperties.ResumeLayout(false);
            this.tabTableProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudContolsPerRow)).EndInit();
            this.gbTableDesignProb.ResumeLayout(false);
            this.gbTableDesignProb.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabDatabase.ResumeLayout(false);
            this.tabDatabase.PerformLayout();
            this.tabTableColumns.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.tabUserControlProperity.ResumeLayout(false);
            this.tabAspxProperties.ResumeLayout(false);
            this.menuCheckAllColumns.ResumeLayout(false);
            this.menuAddNewItem.ResumeLayout(false);
            this.menuPageEdit.ResumeLayout(false);
            this.menuDeleteItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip uiStatusBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel uiPnlExplorer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel uiPnlMain;
        private System.Windows.Forms.Panel uiPnlMainTop;
        private System.Windows.Forms.TreeView TvDBExplorer;
        private System.Windows.Forms.ImageList uiDBImages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem librariesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GnerateCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ItmRemoveDB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.FolderBrowserDialog dlgSaveASPX;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem ItmAddDB;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile;
        private System.Windows.Forms.ContextMenuStrip menuCheckAllColumns;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label lblWorkSpace;
        private System.Windows.Forms.Label lblControlsGeneration;
        private System.Windows.Forms.ToolStripButton uiBtnGenerate;
        private System.Windows.Forms.TabControl tcMultiview;
        private System.Windows.Forms.TabPage tabTableColumns;
        private System.Windows.Forms.PropertyGrid PGNamedObject;
        private System.Windows.Forms.TabPage tabDatabase;
        private System.Windows.Forms.TabPage tabTableProperties;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabMainTab;
        private System.Windows.Forms.TabPage tabDBExplorer;
        private System.Windows.Forms.TabPage tabSolExplorer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox txtConnectionString;
        private System.Windows.Forms.TabPage tabGUIExplorer;
        private System.Windows.Forms.TabPage tabBOL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTableHeader;
        private System.Windows.Forms.TextBox txtTableLauoutPercentage;
        private System.Windows.Forms.NumericUpDown nudContolsPerRow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.PropertyGrid PGMisc;
        private System.Windows.Forms.Button btnColumnUp;
        private System.Windows.Forms.Button btnColumnDown;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListView lvTableColumns;
        private System.Windows.Forms.CheckBox chkRightToLeft;
        private System.Windows.Forms.ToolStripMenuItem SaveProjecttoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoadProjecttoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem NewProjecttoolStripMenuItem;
        private System.Windows.Forms.ToolStripButton NewtoolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton OpentoolStripButton;
        private System.Windows.Forms.ToolStripButton SavetoolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem SaveAstoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem RecentProjectstoolStripMenuItem;
        private System.Windows.Forms.Label lblSelectedItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem CloseProjecttoolStripMenuItem;
        private System.Windows.Forms.TabPage tabUserControlProperity;
        private System.Windows.Forms.TextBox txtTableWidth;
        private System.Windows.Forms.TreeView tvProjectExplorer;
        private System.Windows.Forms.ContextMenuStrip menuAddNewItem;
        private System.Windows.Forms.ToolStripMenuItem itmNewPage;
        private System.Windows.Forms.ContextMenuStrip menuPageEdit;
        private System.Windows.Forms.ToolStripMenuItem itmPageRename;
        private System.Windows.Forms.ToolStripMenuItem itmPageDelete;
        private System.Windows.Forms.ContextMenuStrip menuDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem itmControlDelete;
        private System.Windows.Forms.TabPage tabAspxProperties;
        private System.Windows.Forms.PropertyGrid pgUserControl;
        private System.Windows.Forms.PropertyGrid pgPageProperties;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem databaseTypesMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverControlsSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFeedBack;
        private System.Windows.Forms.ImageList uiCheckd;
        private System.Windows.Forms.GroupBox gbTableDesignProb;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbAutoNumber;
        private System.Windows.Forms.CheckBox chkAutoNumber;
        private System.Windows.Forms.ToolStripMenuItem cSSTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    }
}
