/*
 * Multiline editor for one command: Execute makes a new dboperation on the connection string given
 * to the constructor, sets the box's text as objcmd's CommandText and calls executeQuery, then
 * shows success or the exception's message in a box titled with the form's caption; the window
 * stays open for another try until Close is clicked.
 */
using System;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Shows a command that failed during generation so it can be read, edited and run again on
	/// the same connection.
	/// </summary>
	public class frmQueryBatch : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.TextBox txtquery;
		internal System.Windows.Forms.Button btnexecute;
		internal System.Windows.Forms.Button btnclose;
		private string constr;

		public frmQueryBatch(string p_constr)
		{
			InitializeComponent();
			constr = p_constr;
		}

		private void btnexecute_Click(object sender, System.EventArgs e)
		{
			try
			{
				dboperation dbobj = new dboperation(constr);
				dbobj.objcmd.CommandText = txtquery.Text;
				dbobj.executeQuery();
				MessageBox.Show("Query Executed Successfully", this.Text);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text);
			}
		}

		private void btnclose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtquery = new System.Windows.Forms.TextBox();
			this.btnexecute = new System.Windows.Forms.Button();
			this.btnclose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtquery
			// 
			this.txtquery.Location = new System.Drawing.Point(8, 8);
			this.txtquery.Multiline = true;
			this.txtquery.Name = "txtquery";
			this.txtquery.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtquery.Size = new System.Drawing.Size(472, 280);
			this.txtquery.TabIndex = 0;
			this.txtquery.Text = "";
			// 
			// btnexecute
			// 
			this.btnexecute.Location = new System.Drawing.Point(324, 296);
			this.btnexecute.Name = "btnexecute";
			this.btnexecute.TabIndex = 1;
			this.btnexecute.Text = "&Execute";
			this.btnexecute.Click += new System.EventHandler(this.btnexecute_Click);
			// 
			// btnclose
			// 
			this.btnclose.Location = new System.Drawing.Point(405, 296);
			this.btnclose.Name = "btnclose";
			this.btnclose.TabIndex = 2;
			this.btnclose.Text = "&Close";
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// frmQueryBatch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 328);
			this.Controls.Add(this.txtquery);
			this.Controls.Add(this.btnexecute);
			this.Controls.Add(this.btnclose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmQueryBatch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Query Batch";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
