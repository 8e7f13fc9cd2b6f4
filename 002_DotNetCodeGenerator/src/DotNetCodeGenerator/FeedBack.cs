/*
 * A fixed-size dialog that collects a reply address, a subject and a message, and hands them to
 * SendErrorReport.SendMail when Send is clicked. Cancel or Esc closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Help > Feedback: sends the user's message by mail.
	/// </summary>
	public class FeedBack : Form
	{
		private Label lblEmail;
		private TextBox txtEmail;
		private Label lblSubject;
		private TextBox txtSubject;
		private TextBox txtMessage;
		private Button btnSend;
		private Button btnCancel;

		public FeedBack()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblEmail = new Label();
			this.txtEmail = new TextBox();
			this.lblSubject = new Label();
			this.txtSubject = new TextBox();
			this.txtMessage = new TextBox();
			this.btnSend = new Button();
			this.btnCancel = new Button();
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new Point(12, 15);
			this.lblEmail.Size = new Size(80, 20);
			this.lblEmail.Text = "Your e-mail :";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new Point(95, 12);
			this.txtEmail.Size = new Size(313, 20);
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new Point(12, 41);
			this.lblSubject.Size = new Size(80, 20);
			this.lblSubject.Text = "Subject :";
			// 
			// txtSubject
			// 
			this.txtSubject.Location = new Point(95, 38);
			this.txtSubject.Size = new Size(313, 20);
			this.txtSubject.Text = "DotNet Code Generator Feedback";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new Point(12, 66);
			this.txtMessage.Multiline = true;
			this.txtMessage.ScrollBars = ScrollBars.Vertical;
			this.txtMessage.Size = new Size(396, 180);
			// 
			// btnSend
			// 
			this.btnSend.Location = new Point(252, 255);
			this.btnSend.Size = new Size(75, 23);
			this.btnSend.Text = "Send";
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(333, 255);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			// 
			// FeedBack
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(420, 290);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Feedback";
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only message is refused before any mail is tried.
			if (this.txtMessage.Text.Trim() == "")
			{
				MessageBox.Show("Please write your message.", "Feedback", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;
				SendErrorReport.SendMail(this.txtEmail.Text.Trim(), this.txtSubject.Text, this.txtMessage.Text);
				MessageBox.Show("Thank you, your message was sent.", "Feedback", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// This is set only after a successful send, and it closes the form when the form
				// was shown as a dialog. On failure the form stays open with the text kept.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Your message could not be sent : " + ex.Message, "Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
