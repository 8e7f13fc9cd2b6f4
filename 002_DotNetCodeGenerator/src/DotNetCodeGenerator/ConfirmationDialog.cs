using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Asks the question in Message and answers Yes, No or Cancel.
	/// </summary>
	public class ConfirmationDialog : Form
	{
		private Label lblMessage;
		private Button btnYes;
		private Button btnNo;
		private Button btnCancel;

		public ConfirmationDialog()
		{
			InitializeComponent();
		}

		public string Message
		{
			get { return this.lblMessage.Text; }
			set { this.lblMessage.Text = value; }
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Label();
			this.btnYes = new Button();
			this.btnNo = new Button();
			this.btnCancel = new Button();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Size = new Size(346, 50);
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = DialogResult.Yes;
			this.btnYes.Location = new Point(121, 72);
			this.btnYes.Size = new Size(75, 23);
			this.btnYes.Text = "Yes";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = DialogResult.No;
			this.btnNo.Location = new Point(202, 72);
			this.btnNo.Size = new Size(75, 23);
			this.btnNo.Text = "No";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(283, 72);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			// 
			// ConfirmationDialog
			// 
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(370, 107);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Confirmation";
		}
	}
}
