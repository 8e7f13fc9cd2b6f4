/*
 * A modal dialog that collects code-generation choices and hands them to the caller through its
 * public fields. The constructor builds the controls and then restores saved checkbox and radio
 * states from the per-user application registry key. CheckedChanged handlers keep dependent
 * controls in step: the "all" box drives the four generation boxes, and each generation box
 * enables its compile box. Trial-mode checks in Program may force a box on or off. The public
 * fields keep their defaults until Save passes validation, so they are meaningful only when the
 * dialog closes with OK.
 */
#region ---

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DotNetCodeGenerator.SaveDialogs
{
	/// <summary>
	/// Dialog for choosing the code generation and saving options.
	/// </summary>
	public class SaveOptions : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkSaveASPX;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.CheckBox chkSaveDAL;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoCSharp;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdoVBNET;
		private System.Windows.Forms.CheckBox chkCompileBOL;
		private System.Windows.Forms.CheckBox chkCompileDAL;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkNewSolution;
		private System.Windows.Forms.TextBox txtSolName;
		/// <summary>
		/// Filled on Save from the text box even when no new solution is requested, so it can hold
		/// the "Solution Name" placeholder.
		/// </summary>
		public string SolutionName = "";
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rdoInsertUpdateMethods;
		private System.Windows.Forms.RadioButton rdoSaveMethods;
		private System.Windows.Forms.TextBox txtNameSpace;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSPPrefix;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkSaveSP;
		private System.Windows.Forms.CheckBox chkSaveBOL;

		public string DALNameSpace = "";
		public bool SaveASPX = false;
		public bool SaveCodeBehind = false;
		public bool SaveBOL = false;
		public bool SaveSP = false;
		public bool SaveDAL = false;
		public bool SaveVB = false;
		public bool SaveBOLDLL = false;
		public bool SaveDALDLL = false;
		public bool CreateNewSolution = false;
		public bool CreateSaveMethod = false; //if True SaveMethod and False for Insert & Update
		public string SPPrefix = "";
		public SaveOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the handlers are wired there. Setting
			// Checked on restore fires them, so restored states also enable the compile boxes and
			// run the trial checks.
			LoadFormOptions();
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
			this.chkSaveASPX = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.chkSaveDAL = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rdoCSharp = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoVBNET = new System.Windows.Forms.RadioButton();
			this.chkCompileBOL = new System.Windows.Forms.CheckBox();
			this.chkCompileDAL = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkSaveSP = new System.Windows.Forms.CheckBox();
			this.chkSaveBOL = new System.Windows.Forms.CheckBox();
			this.chkNewSolution = new System.Windows.Forms.CheckBox();
			this.txtSolName = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtSPPrefix = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNameSpace = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.rdoInsertUpdateMethods = new System.Windows.Forms.RadioButton();
			this.rdoSaveMethods = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkSaveASPX
			// 
			this.chkSaveASPX.AutoSize = true;
			this.chkSaveASPX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaveASPX.Location = new System.Drawing.Point(17, 115);
			this.chkSaveASPX.Name = "chkSaveASPX";
			this.chkSaveASPX.Size = new System.Drawing.Size(215, 17);
			this.chkSaveASPX.TabIndex = 1;
			this.chkSaveASPX.Text = "Generate Design and Code Behind Files.";
			this.chkSaveASPX.UseVisualStyleBackColor = true;
			this.chkSaveASPX.CheckedChanged += new System.EventHandler(this.chkSaveASPX_CheckedChanged);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(108, 479);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 10;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// chkSaveDAL
			// 
			this.chkSaveDAL.AutoSize = true;
			this.chkSaveDAL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaveDAL.Location = new System.Drawing.Point(17, 75);
			this.chkSaveDAL.Name = "chkSaveDAL";
			this.chkSaveDAL.Size = new System.Drawing.Size(162, 17);
			this.chkSaveDAL.TabIndex = 5;
			this.chkSaveDAL.Text = "Generate Common DAL Files.";
			this.chkSaveDAL.UseVisualStyleBackColor = true;
			this.chkSaveDAL.CheckedChanged += new System.EventHandler(this.chkSaveDAL_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(186, 479);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// rdoCSharp
			// 
			this.rdoCSharp.AutoSize = true;
			this.rdoCSharp.Checked = true;
			this.rdoCSharp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoCSharp.Location = new System.Drawing.Point(42, 19);
			this.rdoCSharp.Name = "rdoCSharp";
			this.rdoCSharp.Size = new System.Drawing.Size(39, 17);
			this.rdoCSharp.TabIndex = 6;
			this.rdoCSharp.TabStop = true;
			this.rdoCSharp.Text = "C#";
			this.rdoCSharp.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoVBNET);
			this.groupBox1.Controls.Add(this.rdoCSharp);
			this.groupBox1.Location = new System.Drawing.Point(13, 303);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(340, 47);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Code Language";
			// 
			// rdoVBNET
			// 
			this.rdoVBNET.AutoSize = true;
			this.rdoVBNET.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoVBNET.Location = new System.Drawing.Point(167, 18);
			this.rdoVBNET.Name = "rdoVBNET";
			this.rdoVBNET.Size = new System.Drawing.Size(59, 17);
			this.rdoVBNET.TabIndex = 7;
			this.rdoVBNET.TabStop = true;
			this.rdoVBNET.Text = "VB.NET";
			this.rdoVBNET.UseVisualStyleBackColor = true;
			// 
			// chkCompileBOL
			// 
			this.chkCompileBOL.AutoSize = true;
			this.chkCompileBOL.Enabled = false;
			this.chkCompileBOL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCompileBOL.Location = new System.Drawing.Point(17, 19);
			this.chkCompileBOL.Name = "chkCompileBOL";
			this.chkCompileBOL.Size = new System.Drawing.Size(119, 17);
			this.chkCompileBOL.TabIndex = 8;
			this.chkCompileBOL.Text = "Compile BOL to DLL.";
			this.chkCompileBOL.UseVisualStyleBackColor = true;
			this.chkCompileBOL.CheckedChanged += new System.EventHandler(this.chkCompileBOL_CheckedChanged);
			// 
			// chkCompileDAL
			// 
			this.chkCompileDAL.AutoSize = true;
			this.chkCompileDAL.Enabled = false;
			this.chkCompileDAL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCompileDAL.Location = new System.Drawing.Point(167, 19);
			this.chkCompileDAL.Name = "chkCompileDAL";
			this.chkCompileDAL.Size = new System.Drawing.Size(106, 17);
			this.chkCompileDAL.TabIndex = 9;
			this.chkCompileDAL.Text = "Compile DAL DLL.";
			this.chkCompileDAL.UseVisualStyleBackColor = true;
			this.chkCompileDAL.CheckedChanged += new System.EventHandler(this.chkCompileDAL_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkCompileBOL);
			this.groupBox2.Controls.Add(this.chkCompileDAL);
			this.groupBox2.Location = new System.Drawing.Point(13, 372);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(340, 50);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Generate DLL";
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkAll.Location = new System.Drawing.Point(17, 23);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(86, 17);
			this.chkAll.TabIndex = 0;
			this.chkAll.Text = "Generate All.";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkSaveSP);
			this.groupBox3.Controls.Add(this.chkSaveBOL);
			this.groupBox3.Controls.Add(this.chkSaveASPX);
			this.groupBox3.Controls.Add(this.chkAll);
			this.groupBox3.Controls.Add(this.chkSaveDAL);
			this.groupBox3.Location = new System.Drawing.Point(13, 11);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(340, 159);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Saving Option";
			// 
			// chkSaveSP
			// 
			this.chkSaveSP.AutoSize = true;
			this.chkSaveSP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaveSP.Location = new System.Drawing.Point(17, 95);
			this.chkSaveSP.Name = "chkSaveSP";
			this.chkSaveSP.Size = new System.Drawing.Size(187, 17);
			this.chkSaveSP.TabIndex = 4;
			this.chkSaveSP.Text = "Run Database Stored Procedures.";
			this.chkSaveSP.UseVisualStyleBackColor = true;
			this.chkSaveSP.CheckedChanged += new System.EventHandler(this.chkOptionChange_CheckedChanged);
			// 
			// chkSaveBOL
			// 
			this.chkSaveBOL.AutoSize = true;
			this.chkSaveBOL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaveBOL.Location = new System.Drawing.Point(17, 55);
			this.chkSaveBOL.Name = "chkSaveBOL";
			this.chkSaveBOL.Size = new System.Drawing.Size(94, 17);
			this.chkSaveBOL.TabIndex = 3;
			this.chkSaveBOL.Text = "Generate BOL.";
			this.chkSaveBOL.UseVisualStyleBackColor = true;
			this.chkSaveBOL.CheckedChanged += new System.EventHandler(this.chkSaveBOL_CheckedChanged);
			// 
			// chkNewSolution
			// 
			this.chkNewSolution.AutoSize = true;
			this.chkNewSolution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkNewSolution.Location = new System.Drawing.Point(30, 439);
			this.chkNewSolution.Name = "chkNewSolution";
			this.chkNewSolution.Size = new System.Drawing.Size(132, 17);
			this.chkNewSolution.TabIndex = 15;
			this.chkNewSolution.Text = "Create in New Solution";
			this.chkNewSolution.UseVisualStyleBackColor = true;
			this.chkNewSolution.CheckedChanged += new System.EventHandler(this.chkNewSolution_CheckedChanged);
			// 
			// txtSolName
			// 
			this.txtSolName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSolName.Location = new System.Drawing.Point(163, 439);
			this.txtSolName.Name = "txtSolName";
			this.txtSolName.Size = new System.Drawing.Size(190, 20);
			this.txtSolName.TabIndex = 16;
			this.txtSolName.Text = "Solution Name";
			this.txtSolName.Visible = false;
			this.txtSolName.Click += new System.EventHandler(this.txtSolName_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtSPPrefix);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.txtNameSpace);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.rdoInsertUpdateMethods);
			this.groupBox4.Controls.Add(this.rdoSaveMethods);
			this.groupBox4.Location = new System.Drawing.Point(13, 176);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(340, 121);
			this.groupBox4.TabIndex = 17;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "BOL Generation Options";
			// 
			// txtSPPrefix
			// 
			this.txtSPPrefix.Location = new System.Drawing.Point(195, 79);
			this.txtSPPrefix.Name = "txtSPPrefix";
			this.txtSPPrefix.Size = new System.Drawing.Size(113, 20);
			this.txtSPPrefix.TabIndex = 11;
			this.txtSPPrefix.Text = "pro_";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(39, 82);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "DB Stored Procedures Prefix :";
			// 
			// txtNameSpace
			// 
			this.txtNameSpace.Location = new System.Drawing.Point(136, 53);
			this.txtNameSpace.Name = "txtNameSpace";
			this.txtNameSpace.Size = new System.Drawing.Size(172, 20);
			this.txtNameSpace.TabIndex = 9;
			this.txtNameSpace.Text = "BOL";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(39, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "BOL Namespace :";
			// 
			// rdoInsertUpdateMethods
			// 
			this.rdoInsertUpdateMethods.AutoSize = true;
			this.rdoInsertUpdateMethods.Checked = true;
			this.rdoInsertUpdateMethods.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoInsertUpdateMethods.Location = new System.Drawing.Point(167, 21);
			this.rdoInsertUpdateMethods.Name = "rdoInsertUpdateMethods";
			this.rdoInsertUpdateMethods.Size = new System.Drawing.Size(149, 17);
			this.rdoInsertUpdateMethods.TabIndex = 7;
			this.rdoInsertUpdateMethods.TabStop = true;
			this.rdoInsertUpdateMethods.Text = "Insert && Update Methods.";
			this.rdoInsertUpdateMethods.UseVisualStyleBackColor = true;
			// 
			// rdoSaveMethods
			// 
			this.rdoSaveMethods.AutoSize = true;
			this.rdoSaveMethods.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoSaveMethods.Location = new System.Drawing.Point(42, 21);
			this.rdoSaveMethods.Name = "rdoSaveMethods";
			this.rdoSaveMethods.Size = new System.Drawing.Size(96, 17);
			this.rdoSaveMethods.TabIndex = 6;
			this.rdoSaveMethods.Text = "Save Methods.";
			this.rdoSaveMethods.UseVisualStyleBackColor = true;
			// 
			// SaveOptions
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(370, 520);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.txtSolName);
			this.Controls.Add(this.chkNewSolution);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SaveOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generation Options";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Each value is stored under the control name plus "Checked", so chkSaveBOL is stored as
		/// "chkSaveBOLChecked". The text boxes and the method radio buttons are not persisted.
		/// </summary>
		private void SaveFormOptions()
		{
			Application.UserAppDataRegistry.SetValue(this.chkSaveASPX.Name + "Checked", this.chkSaveASPX.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkSaveBOL.Name + "Checked", this.chkSaveBOL.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkSaveSP.Name + "Checked", this.chkSaveSP.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkSaveDAL.Name + "Checked", this.chkSaveDAL.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkCompileBOL.Name + "Checked", this.chkCompileBOL.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkCompileDAL.Name + "Checked", this.chkCompileDAL.Checked);
			Application.UserAppDataRegistry.SetValue(this.chkNewSolution.Name + "Checked", this.chkNewSolution.Checked);
			Application.UserAppDataRegistry.SetValue(this.rdoCSharp.Name + "Checked", this.rdoCSharp.Checked);
			Application.UserAppDataRegistry.SetValue(this.rdoVBNET.Name + "Checked", this.rdoVBNET.Checked);
		}

		/// <summary>
		/// On first run a value is missing, so GetValue returns null and ToString throws. The empty
		/// catch swallows this, and that control and every later one keep their designer defaults.
		/// The order matters: each save box is restored before its compile box, so the compile box
		/// is already enabled when its own value is applied.
		/// </summary>
		private void LoadFormOptions()
		{
			try
			{
				this.chkSaveASPX.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkSaveASPX.Name + "Checked").ToString());
				this.chkSaveBOL.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkSaveBOL.Name + "Checked").ToString());
				this.chkSaveSP.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkSaveSP.Name + "Checked").ToString());
				this.chkSaveDAL.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkSaveDAL.Name + "Checked").ToString());
				this.chkCompileBOL.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkCompileBOL.Name + "Checked").ToString());
				this.chkCompileDAL.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkCompileDAL.Name + "Checked").ToString());
				this.chkNewSolution.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.chkNewSolution.Name + "Checked").ToString());
				this.rdoCSharp.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.rdoCSharp.Name + "Checked").ToString());
				this.rdoVBNET.Checked = bool.Parse(Application.UserAppDataRegistry.GetValue(this.rdoVBNET.Name + "Checked").ToString());
			}
			catch
			{

			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A blank or whitespace name is rejected only when a new solution is requested. The
			// untouched placeholder text passes this check.
			if (chkNewSolution.Checked == true && txtSolName.Text.Trim() == "")
			{
				MessageBox.Show("Solution name can't set to blank , please enter solution name", "DotNet Code Generator Studio v3.0", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtSolName.Focus();
				// The button has already set OK; the dialog stays open.
				this.DialogResult = DialogResult.None;
				return;
			}

			// SaveVB is true only when the VB.NET radio is checked. CreateSaveMethod follows
			// rdoSaveMethods, so the default Insert & Update choice gives false.
			SaveASPX = chkSaveASPX.Checked;
			SaveBOL = chkSaveBOL.Checked;
			SaveSP = chkSaveSP.Checked;
			SaveDAL = chkSaveDAL.Checked;
			SaveVB = rdoVBNET.Checked;
			SaveBOLDLL = chkCompileBOL.Checked;
			SaveDALDLL = chkCompileDAL.Checked;
			CreateNewSolution = chkNewSolution.Checked;
			SolutionName = txtSolName.Text;
			CreateSaveMethod = rdoSaveMethods.Checked;
			DALNameSpace = txtNameSpace.Text;
			SPPrefix = txtSPPrefix.Text;
			// Persisting happens only after validation passes, so Cancel or a rejected name leaves
			// the stored options unchanged.
			SaveFormOptions();
		}

		private void chkSaveBOL_CheckedChanged(object sender, System.EventArgs e)
		{
			// The compile box is usable only while its source box is checked. In trial mode it
			// also mirrors the source box.
			chkCompileBOL.Enabled = chkSaveBOL.Checked;
			chkOptionChange_CheckedChanged(null, null);
			if (Program.IsTrialVersion)
			{
				chkCompileBOL.Checked = chkSaveBOL.Checked;
			}
		}

		private void chkSaveDAL_CheckedChanged(object sender, System.EventArgs e)
		{
			chkCompileDAL.Enabled = chkSaveDAL.Checked;
			chkOptionChange_CheckedChanged(null, null);
			if (Program.IsTrialVersion)
			{
				chkCompileDAL.Checked = chkSaveDAL.Checked;
			}
		}

		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each assignment fires that box's own handler, so compile boxes are enabled and trial
			// checks run. chkSaveASPX may refuse the check.
			chkSaveASPX.Checked = chkAll.Checked;
			chkSaveBOL.Checked = chkAll.Checked;
			chkSaveSP.Checked = chkAll.Checked;
			chkSaveDAL.Checked = chkAll.Checked;
		}

		/// <summary>
		/// Called directly with null arguments by the BOL and DAL handlers, so any code added here
		/// must not use sender or e.
		/// </summary>
		private void chkOptionChange_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void chkCompileBOL_CheckedChanged(object sender, System.EventArgs e)
		{

			//Full Version Checks
			if (chkSaveBOL.Checked && !chkCompileBOL.Checked && Program.IsTableDemoCountExceded())
			{
				// Setting Checked re-enters this handler, but the condition is then false because
				// the box is checked, so the recursion stops after one call.
				chkCompileBOL.Checked = true;
				MessageBox.Show("Generating BOL Source Code Files Limited by 5 Times in Trial Version , Please Buy Full Version to Enjoy All Features." , "Full Version Feature" , MessageBoxButtons.OK , MessageBoxIcon.Information);
			}
		}

		private void chkCompileDAL_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Clears the placeholder only, not a name the user already typed.
		/// </summary>
		private void txtSolName_Click(object sender, System.EventArgs e)
		{
			// Clears the placeholder only, not a name the user already typed.
			if (txtSolName.Text == "Solution Name")
				txtSolName.Text = "";
		}

		private void chkNewSolution_CheckedChanged(object sender, System.EventArgs e)
		{
			// The name box is shown only while a new solution is requested. Hiding it does not
			// clear its text.
			if (chkNewSolution.Checked)
				txtSolName.Visible = true;
			else
				txtSolName.Visible = false;
		}

		private void chkSaveASPX_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSaveASPX.Checked && Program.IsTableDemoCountExcededForDesign())
			{
				// Unchecking re-enters this handler, where the first test fails, so the message is
				// shown once.
				chkSaveASPX.Checked = false;
				MessageBox.Show("Generating GUI Design Source Code Files Limited by 10 Times in Trial Version , Please Buy Full Version to Enjoy All Features." , "Full Version Feature" , MessageBoxButtons.OK , MessageBoxIcon.Information);
			}
		}

	}
}

#endregion
