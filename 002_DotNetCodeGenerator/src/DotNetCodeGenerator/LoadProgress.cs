using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// "Loading" window shown while the database explorer is built; buildTreeView runs ShowForm on
	/// a thread of its own and aborts that thread when it is done.
	/// </summary>
	public class LoadProgress : Form
	{
		private Label lblLoading;
		private ProgressBar pbLoading;

		public LoadProgress()
		{
			InitializeComponent();
		}

		public static void ShowForm()
		{
			// The window itself lives on the Studio's thread: Mono's WinForms does not bear a second
			// thread running windows beside the Studio's, nor one aborted in the middle of that.
			if (Application.OpenForms.Count == 0)
			{
				return;
			}
			Form owner = Application.OpenForms[0];
			LoadProgress form = null;
			owner.BeginInvoke((MethodInvoker)delegate { form = new LoadProgress(); form.Show(owner); });
			try
			{
				System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			}
			finally
			{
				owner.BeginInvoke((MethodInvoker)delegate { form.Dispose(); });
			}
		}

		private void InitializeComponent()
		{
			this.lblLoading = new Label();
			this.pbLoading = new ProgressBar();
			// 
			// lblLoading
			// 
			this.lblLoading.Location = new Point(12, 12);
			this.lblLoading.Size = new Size(276, 20);
			this.lblLoading.Text = "Loading database schema, please wait...";
			// 
			// pbLoading
			// 
			this.pbLoading.Location = new Point(12, 40);
			this.pbLoading.Size = new Size(276, 20);
			this.pbLoading.Style = ProgressBarStyle.Marquee;
			// 
			// LoadProgress
			// 
			this.ClientSize = new Size(300, 75);
			this.ControlBox = false;
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.pbLoading);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Loading";
			this.TopMost = true;
		}
	}
}
