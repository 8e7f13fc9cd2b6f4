using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Help > About: the product name and version.
	/// </summary>
	public class AboutDlg : Form
	{
		private Label lblProduct;
		private Label lblVersion;
		private Button btnOK;

		public AboutDlg()
		{
			InitializeComponent();
			this.lblVersion.Text = "Version " + Application.ProductVersion + (Program.IsTrialVersion ? " - Trial Version" : "");
		}

		private void InitializeComponent()
		{
			this.lblProduct = new Label();
			this.lblVersion = new Label();
			this.btnOK = new Button();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			this.lblProduct.Location = new Point(12, 15);
			this.lblProduct.Size = new Size(296, 25);
			this.lblProduct.Text = "DotNet Code Generator Studio";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new Point(12, 50);
			this.lblVersion.Size = new Size(296, 20);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(233, 85);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			// 
			// AboutDlg
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(320, 120);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "About DotNet Code Generator Studio";
		}
	}
}
