using System;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Small window that tells the user what the wizard is busy with.
	/// </summary>
	public class frmStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblstatus;

		public frmStatus()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the window with the message and paints it at once, since the caller keeps the
		/// UI thread busy while the window is up.
		/// </summary>
		public void Show(string message)
		{
			lblstatus.Text = message;
			Show();
			Application.DoEvents();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblstatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblstatus
			// 
			this.lblstatus.Location = new System.Drawing.Point(16, 24);
			this.lblstatus.Name = "lblstatus";
			this.lblstatus.Size = new System.Drawing.Size(320, 32);
			this.lblstatus.TabIndex = 0;
			this.lblstatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblstatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please Wait";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
