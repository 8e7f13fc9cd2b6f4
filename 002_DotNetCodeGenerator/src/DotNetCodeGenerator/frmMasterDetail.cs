/*
 * Each Add click appends the two combo boxes' current text to the matching list boxes, and OK only
 * closes the dialog; the combo boxes get no items in this form.
 */
using System;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Lets the user pair master tables with detail tables; the pairs are read back by position
	/// from lstmaster and lstdetail.
	/// </summary>
	public class frmMasterDetail : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ComboBox cbomaster;
		internal System.Windows.Forms.ComboBox cbodetail;
		internal System.Windows.Forms.ListBox lstmaster;
		internal System.Windows.Forms.ListBox lstdetail;
		private System.Windows.Forms.Label lblmaster;
		private System.Windows.Forms.Label lbldetail;
		internal System.Windows.Forms.Button btnadd;
		internal System.Windows.Forms.Button btnok;

		public frmMasterDetail()
		{
			InitializeComponent();
		}

		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// No check is made, so an empty selection adds an empty string and duplicates are
			// kept, but both lists grow together.
			lstmaster.Items.Add(cbomaster.Text);
			lstdetail.Items.Add(cbodetail.Text);
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblmaster = new System.Windows.Forms.Label();
			this.cbomaster = new System.Windows.Forms.ComboBox();
			this.lbldetail = new System.Windows.Forms.Label();
			this.cbodetail = new System.Windows.Forms.ComboBox();
			this.btnadd = new System.Windows.Forms.Button();
			this.lstmaster = new System.Windows.Forms.ListBox();
			this.lstdetail = new System.Windows.Forms.ListBox();
			this.btnok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblmaster
			// 
			this.lblmaster.Location = new System.Drawing.Point(8, 8);
			this.lblmaster.Name = "lblmaster";
			this.lblmaster.Size = new System.Drawing.Size(176, 16);
			this.lblmaster.TabIndex = 0;
			this.lblmaster.Text = "Master Table";
			// 
			// cbomaster
			// 
			this.cbomaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbomaster.Location = new System.Drawing.Point(8, 24);
			this.cbomaster.Name = "cbomaster";
			this.cbomaster.Size = new System.Drawing.Size(176, 21);
			this.cbomaster.TabIndex = 1;
			// 
			// lbldetail
			// 
			this.lbldetail.Location = new System.Drawing.Point(192, 8);
			this.lbldetail.Name = "lbldetail";
			this.lbldetail.Size = new System.Drawing.Size(176, 16);
			this.lbldetail.TabIndex = 2;
			this.lbldetail.Text = "Detail Table";
			// 
			// cbodetail
			// 
			this.cbodetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbodetail.Location = new System.Drawing.Point(192, 24);
			this.cbodetail.Name = "cbodetail";
			this.cbodetail.Size = new System.Drawing.Size(176, 21);
			this.cbodetail.TabIndex = 3;
			// 
			// btnadd
			// 
			this.btnadd.Location = new System.Drawing.Point(376, 24);
			this.btnadd.Name = "btnadd";
			this.btnadd.TabIndex = 4;
			this.btnadd.Text = "&Add";
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// lstmaster
			// 
			this.lstmaster.Location = new System.Drawing.Point(8, 56);
			this.lstmaster.Name = "lstmaster";
			this.lstmaster.Size = new System.Drawing.Size(176, 160);
			this.lstmaster.TabIndex = 6;
			// 
			// lstdetail
			// 
			this.lstdetail.Location = new System.Drawing.Point(192, 56);
			this.lstdetail.Name = "lstdetail";
			this.lstdetail.Size = new System.Drawing.Size(176, 160);
			this.lstdetail.TabIndex = 7;
			// 
			// btnok
			// 
			this.btnok.Location = new System.Drawing.Point(376, 192);
			this.btnok.Name = "btnok";
			this.btnok.TabIndex = 8;
			this.btnok.Text = "&OK";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// frmMasterDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 224);
			this.Controls.Add(this.lblmaster);
			this.Controls.Add(this.cbomaster);
			this.Controls.Add(this.lbldetail);
			this.Controls.Add(this.cbodetail);
			this.Controls.Add(this.btnadd);
			this.Controls.Add(this.lstmaster);
			this.Controls.Add(this.lstdetail);
			this.Controls.Add(this.btnok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmMasterDetail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Master Detail Tables";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
