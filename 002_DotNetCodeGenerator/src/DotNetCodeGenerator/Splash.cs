/*
 * Borderless, centred start-up window whose constructor builds its two labels and starts a
 * 1.5-second timer; the first tick closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Start-up splash screen: shows itself briefly, then closes.
	/// </summary>
	public class Splash : Form
	{
		private Label lblTitle;
		private Label lblLoading;
		private Timer tmrClose;

		public Splash()
		{
			InitializeComponent();
			this.tmrClose.Start();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblLoading = new Label();
			this.tmrClose = new Timer();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
			this.lblTitle.Location = new Point(12, 50);
			this.lblTitle.Size = new Size(376, 40);
			this.lblTitle.Text = "DotNet Code Generator Studio";
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblLoading
			// 
			this.lblLoading.Location = new Point(12, 120);
			this.lblLoading.Size = new Size(376, 20);
			this.lblLoading.Text = "Loading...";
			this.lblLoading.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// tmrClose
			// 
			this.tmrClose.Interval = 1500;
			this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
			// 
			// Splash
			// 
			this.BackColor = Color.FromArgb(192, 192, 255);
			this.ClientSize = new Size(400, 200);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblLoading);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			// Stopped first so the timer cannot tick again while the form closes.
			this.tmrClose.Stop();
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.tmrClose.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
