using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		internal dboperation dbobj;
		internal string constr;
		internal bool isloaded = false;
		internal DataRow[] drTables;
		internal DataTable dtForeignKeys;
		internal ArrayList master = new ArrayList();
		internal ArrayList detail = new ArrayList();
		internal string path = "";
		internal string Dpath = "";
		internal string Ipath = "";
		internal string Fpath = "";
		internal string GUIBasePath = "";
		internal string Upath = "";
		internal string MDGPath = "";

		internal System.Windows.Forms.TabControl tabControl1;
		internal System.Windows.Forms.TabPage tabDatabase;
		internal System.Windows.Forms.TabPage tabTables;
		internal System.Windows.Forms.TabPage tabOptions;
		internal System.Windows.Forms.TabPage tabGenerate;
		internal System.Windows.Forms.Label lbldatabase;
		internal System.Windows.Forms.ComboBox cbodatabase;
		internal System.Windows.Forms.Label lbllanguage;
		internal System.Windows.Forms.ComboBox cbolanguage;
		internal System.Windows.Forms.ListBox lstTables;
		internal System.Windows.Forms.ListBox lstSelectedTables;
		internal System.Windows.Forms.Button btnadd;
		internal System.Windows.Forms.Button btnremove;
		internal System.Windows.Forms.Button Addmasterdetail;
		internal System.Windows.Forms.Label lblprojectname;
		internal System.Windows.Forms.TextBox txtprojectname;
		internal System.Windows.Forms.Label lblpath;
		internal System.Windows.Forms.TextBox txtpath;
		internal System.Windows.Forms.Button btnbrowse;
		internal System.Windows.Forms.CheckBox chkdbhelper;
		internal System.Windows.Forms.CheckBox chkdata;
		internal System.Windows.Forms.CheckBox chkinterface;
		internal System.Windows.Forms.CheckBox chkprocedures;
		internal System.Windows.Forms.CheckBox chkgui;
		internal System.Windows.Forms.CheckBox chkMasterDetailGUI;
		internal System.Windows.Forms.Button btngenerate;
		internal System.Windows.Forms.TextBox txtprogress;
		internal System.Windows.Forms.TextBox txtprocedureprogress;
		internal System.Windows.Forms.Button btnback;
		internal System.Windows.Forms.Button btnnext;
		internal System.Windows.Forms.Button btnok;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabDatabase = new System.Windows.Forms.TabPage();
			this.tabTables = new System.Windows.Forms.TabPage();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.tabGenerate = new System.Windows.Forms.TabPage();
			this.lbldatabase = new System.Windows.Forms.Label();
			this.cbodatabase = new System.Windows.Forms.ComboBox();
			this.lbllanguage = new System.Windows.Forms.Label();
			this.cbolanguage = new System.Windows.Forms.ComboBox();
			this.lstTables = new System.Windows.Forms.ListBox();
			this.lstSelectedTables = new System.Windows.Forms.ListBox();
			this.btnadd = new System.Windows.Forms.Button();
			this.btnremove = new System.Windows.Forms.Button();
			this.Addmasterdetail = new System.Windows.Forms.Button();
			this.lblprojectname = new System.Windows.Forms.Label();
			this.txtprojectname = new System.Windows.Forms.TextBox();
			this.lblpath = new System.Windows.Forms.Label();
			this.txtpath = new System.Windows.Forms.TextBox();
			this.btnbrowse = new System.Windows.Forms.Button();
			this.chkdbhelper = new System.Windows.Forms.CheckBox();
			this.chkdata = new System.Windows.Forms.CheckBox();
			this.chkinterface = new System.Windows.Forms.CheckBox();
			this.chkprocedures = new System.Windows.Forms.CheckBox();
			this.chkgui = new System.Windows.Forms.CheckBox();
			this.chkMasterDetailGUI = new System.Windows.Forms.CheckBox();
			this.btngenerate = new System.Windows.Forms.Button();
			this.txtprogress = new System.Windows.Forms.TextBox();
			this.txtprocedureprogress = new System.Windows.Forms.TextBox();
			this.btnback = new System.Windows.Forms.Button();
			this.btnnext = new System.Windows.Forms.Button();
			this.btnok = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabDatabase.SuspendLayout();
			this.tabTables.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.tabGenerate.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabDatabase);
			this.tabControl1.Controls.Add(this.tabTables);
			this.tabControl1.Controls.Add(this.tabOptions);
			this.tabControl1.Controls.Add(this.tabGenerate);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(504, 344);
			this.tabControl1.TabIndex = 0;
			// 
			// tabDatabase
			// 
			this.tabDatabase.Controls.Add(this.lbldatabase);
			this.tabDatabase.Controls.Add(this.cbodatabase);
			this.tabDatabase.Controls.Add(this.lbllanguage);
			this.tabDatabase.Controls.Add(this.cbolanguage);
			this.tabDatabase.Location = new System.Drawing.Point(4, 22);
			this.tabDatabase.Name = "tabDatabase";
			this.tabDatabase.Size = new System.Drawing.Size(496, 318);
			this.tabDatabase.TabIndex = 0;
			this.tabDatabase.Text = "Database";
			// 
			// lbldatabase
			// 
			this.lbldatabase.Location = new System.Drawing.Point(24, 40);
			this.lbldatabase.Name = "lbldatabase";
			this.lbldatabase.Size = new System.Drawing.Size(100, 23);
			this.lbldatabase.TabIndex = 0;
			this.lbldatabase.Text = "Database";
			// 
			// cbodatabase
			// 
			this.cbodatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbodatabase.Location = new System.Drawing.Point(136, 40);
			this.cbodatabase.Name = "cbodatabase";
			this.cbodatabase.Size = new System.Drawing.Size(240, 21);
			this.cbodatabase.TabIndex = 1;
			this.cbodatabase.SelectedIndexChanged += new System.EventHandler(this.cbodatabase_SelectedIndexChanged);
			// 
			// lbllanguage
			// 
			this.lbllanguage.Location = new System.Drawing.Point(24, 80);
			this.lbllanguage.Name = "lbllanguage";
			this.lbllanguage.Size = new System.Drawing.Size(100, 23);
			this.lbllanguage.TabIndex = 2;
			this.lbllanguage.Text = "Language";
			// 
			// cbolanguage
			// 
			this.cbolanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbolanguage.Items.AddRange(new object[] {
															 "CSharp",
															 "VB"});
			this.cbolanguage.Location = new System.Drawing.Point(136, 80);
			this.cbolanguage.Name = "cbolanguage";
			this.cbolanguage.Size = new System.Drawing.Size(240, 21);
			this.cbolanguage.TabIndex = 3;
			// 
			// tabTables
			// 
			this.tabTables.Controls.Add(this.lstTables);
			this.tabTables.Controls.Add(this.btnadd);
			this.tabTables.Controls.Add(this.btnremove);
			this.tabTables.Controls.Add(this.lstSelectedTables);
			this.tabTables.Controls.Add(this.Addmasterdetail);
			this.tabTables.Location = new System.Drawing.Point(4, 22);
			this.tabTables.Name = "tabTables";
			this.tabTables.Size = new System.Drawing.Size(496, 318);
			this.tabTables.TabIndex = 1;
			this.tabTables.Text = "Tables";
			// 
			// lstTables
			// 
			this.lstTables.Location = new System.Drawing.Point(16, 16);
			this.lstTables.Name = "lstTables";
			this.lstTables.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTables.Size = new System.Drawing.Size(192, 251);
			this.lstTables.TabIndex = 0;
			// 
			// btnadd
			// 
			this.btnadd.Location = new System.Drawing.Point(216, 96);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(64, 23);
			this.btnadd.TabIndex = 1;
			this.btnadd.Text = ">>";
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btnremove
			// 
			this.btnremove.Enabled = false;
			this.btnremove.Location = new System.Drawing.Point(216, 136);
			this.btnremove.Name = "btnremove";
			this.btnremove.Size = new System.Drawing.Size(64, 23);
			this.btnremove.TabIndex = 2;
			this.btnremove.Text = "<<";
			this.btnremove.Click += new System.EventHandler(this.btnremove_Click);
			// 
			// lstSelectedTables
			// 
			this.lstSelectedTables.Location = new System.Drawing.Point(288, 16);
			this.lstSelectedTables.Name = "lstSelectedTables";
			this.lstSelectedTables.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectedTables.Size = new System.Drawing.Size(192, 251);
			this.lstSelectedTables.TabIndex = 3;
			// 
			// Addmasterdetail
			// 
			this.Addmasterdetail.Location = new System.Drawing.Point(16, 280);
			this.Addmasterdetail.Name = "Addmasterdetail";
			this.Addmasterdetail.Size = new System.Drawing.Size(128, 23);
			this.Addmasterdetail.TabIndex = 4;
			this.Addmasterdetail.Text = "&Master Detail...";
			this.Addmasterdetail.Click += new System.EventHandler(this.Addmasterdetail_Click);
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.lblprojectname);
			this.tabOptions.Controls.Add(this.txtprojectname);
			this.tabOptions.Controls.Add(this.lblpath);
			this.tabOptions.Controls.Add(this.txtpath);
			this.tabOptions.Controls.Add(this.btnbrowse);
			this.tabOptions.Controls.Add(this.chkdbhelper);
			this.tabOptions.Controls.Add(this.chkdata);
			this.tabOptions.Controls.Add(this.chkinterface);
			this.tabOptions.Controls.Add(this.chkprocedures);
			this.tabOptions.Controls.Add(this.chkgui);
			this.tabOptions.Controls.Add(this.chkMasterDetailGUI);
			this.tabOptions.Location = new System.Drawing.Point(4, 22);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Size = new System.Drawing.Size(496, 318);
			this.tabOptions.TabIndex = 2;
			this.tabOptions.Text = "Options";
			// 
			// lblprojectname
			// 
			this.lblprojectname.Location = new System.Drawing.Point(16, 24);
			this.lblprojectname.Name = "lblprojectname";
			this.lblprojectname.Size = new System.Drawing.Size(96, 23);
			this.lblprojectname.TabIndex = 0;
			this.lblprojectname.Text = "Project Name";
			// 
			// txtprojectname
			// 
			this.txtprojectname.Location = new System.Drawing.Point(120, 24);
			this.txtprojectname.Name = "txtprojectname";
			this.txtprojectname.Size = new System.Drawing.Size(272, 20);
			this.txtprojectname.TabIndex = 1;
			this.txtprojectname.Text = "";
			// 
			// lblpath
			// 
			this.lblpath.Location = new System.Drawing.Point(16, 56);
			this.lblpath.Name = "lblpath";
			this.lblpath.Size = new System.Drawing.Size(96, 23);
			this.lblpath.TabIndex = 2;
			this.lblpath.Text = "Output Folder";
			// 
			// txtpath
			// 
			this.txtpath.Location = new System.Drawing.Point(120, 56);
			this.txtpath.Name = "txtpath";
			this.txtpath.Size = new System.Drawing.Size(272, 20);
			this.txtpath.TabIndex = 3;
			this.txtpath.Text = "";
			// 
			// btnbrowse
			// 
			this.btnbrowse.Location = new System.Drawing.Point(400, 56);
			this.btnbrowse.Name = "btnbrowse";
			this.btnbrowse.Size = new System.Drawing.Size(75, 23);
			this.btnbrowse.TabIndex = 4;
			this.btnbrowse.Text = "&Browse...";
			this.btnbrowse.Click += new System.EventHandler(this.btnbrowse_Click);
			// 
			// chkdbhelper
			// 
			this.chkdbhelper.Checked = true;
			this.chkdbhelper.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkdbhelper.Location = new System.Drawing.Point(120, 96);
			this.chkdbhelper.Name = "chkdbhelper";
			this.chkdbhelper.Size = new System.Drawing.Size(272, 24);
			this.chkdbhelper.TabIndex = 5;
			this.chkdbhelper.Text = "Database Helper Classes";
			// 
			// chkdata
			// 
			this.chkdata.Checked = true;
			this.chkdata.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkdata.Location = new System.Drawing.Point(120, 124);
			this.chkdata.Name = "chkdata";
			this.chkdata.Size = new System.Drawing.Size(272, 24);
			this.chkdata.TabIndex = 6;
			this.chkdata.Text = "Data Classes";
			// 
			// chkinterface
			// 
			this.chkinterface.Checked = true;
			this.chkinterface.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkinterface.Location = new System.Drawing.Point(120, 152);
			this.chkinterface.Name = "chkinterface";
			this.chkinterface.Size = new System.Drawing.Size(272, 24);
			this.chkinterface.TabIndex = 7;
			this.chkinterface.Text = "Interface Classes";
			// 
			// chkprocedures
			// 
			this.chkprocedures.Checked = true;
			this.chkprocedures.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkprocedures.Location = new System.Drawing.Point(120, 180);
			this.chkprocedures.Name = "chkprocedures";
			this.chkprocedures.Size = new System.Drawing.Size(272, 24);
			this.chkprocedures.TabIndex = 8;
			this.chkprocedures.Text = "Stored Procedures";
			// 
			// chkgui
			// 
			this.chkgui.Checked = true;
			this.chkgui.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkgui.Location = new System.Drawing.Point(120, 208);
			this.chkgui.Name = "chkgui";
			this.chkgui.Size = new System.Drawing.Size(272, 24);
			this.chkgui.TabIndex = 9;
			this.chkgui.Text = "GUI Forms";
			// 
			// chkMasterDetailGUI
			// 
			this.chkMasterDetailGUI.Checked = true;
			this.chkMasterDetailGUI.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMasterDetailGUI.Location = new System.Drawing.Point(120, 236);
			this.chkMasterDetailGUI.Name = "chkMasterDetailGUI";
			this.chkMasterDetailGUI.Size = new System.Drawing.Size(272, 24);
			this.chkMasterDetailGUI.TabIndex = 10;
			this.chkMasterDetailGUI.Text = "Master Detail Forms";
			// 
			// tabGenerate
			// 
			this.tabGenerate.Controls.Add(this.btngenerate);
			this.tabGenerate.Controls.Add(this.txtprogress);
			this.tabGenerate.Controls.Add(this.txtprocedureprogress);
			this.tabGenerate.Location = new System.Drawing.Point(4, 22);
			this.tabGenerate.Name = "tabGenerate";
			this.tabGenerate.Size = new System.Drawing.Size(496, 318);
			this.tabGenerate.TabIndex = 3;
			this.tabGenerate.Text = "Generate";
			// 
			// btngenerate
			// 
			this.btngenerate.Location = new System.Drawing.Point(16, 16);
			this.btngenerate.Name = "btngenerate";
			this.btngenerate.Size = new System.Drawing.Size(96, 23);
			this.btngenerate.TabIndex = 0;
			this.btngenerate.Text = "&Generate";
			this.btngenerate.Click += new System.EventHandler(this.btngenerate_Click);
			// 
			// txtprogress
			// 
			this.txtprogress.Location = new System.Drawing.Point(16, 48);
			this.txtprogress.Multiline = true;
			this.txtprogress.Name = "txtprogress";
			this.txtprogress.ReadOnly = true;
			this.txtprogress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtprogress.Size = new System.Drawing.Size(224, 256);
			this.txtprogress.TabIndex = 1;
			this.txtprogress.Text = "";
			// 
			// txtprocedureprogress
			// 
			this.txtprocedureprogress.Location = new System.Drawing.Point(256, 48);
			this.txtprocedureprogress.Multiline = true;
			this.txtprocedureprogress.Name = "txtprocedureprogress";
			this.txtprocedureprogress.ReadOnly = true;
			this.txtprocedureprogress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtprocedureprogress.Size = new System.Drawing.Size(224, 256);
			this.txtprocedureprogress.TabIndex = 2;
			this.txtprocedureprogress.Text = "";
			// 
			// btnback
			// 
			this.btnback.Enabled = false;
			this.btnback.Location = new System.Drawing.Point(256, 364);
			this.btnback.Name = "btnback";
			this.btnback.TabIndex = 1;
			this.btnback.Text = "< &Back";
			this.btnback.Click += new System.EventHandler(this.btnback_Click);
			// 
			// btnnext
			// 
			this.btnnext.Location = new System.Drawing.Point(340, 364);
			this.btnnext.Name = "btnnext";
			this.btnnext.TabIndex = 2;
			this.btnnext.Text = "&Next >";
			this.btnnext.Click += new System.EventHandler(this.btnnext_Click);
			// 
			// btnok
			// 
			this.btnok.Location = new System.Drawing.Point(424, 364);
			this.btnok.Name = "btnok";
			this.btnok.TabIndex = 3;
			this.btnok.Text = "&Close";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 400);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnback);
			this.Controls.Add(this.btnnext);
			this.Controls.Add(this.btnok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Code Generation Wizard";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabDatabase.ResumeLayout(false);
			this.tabTables.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.tabGenerate.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
