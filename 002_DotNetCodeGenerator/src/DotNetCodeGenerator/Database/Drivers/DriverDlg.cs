using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace DotNetCodeGenerator.Database.Drivers
{
    /// <summary>
    /// Asks for a provider and where its database is, and builds the driver for it.
    /// </summary>
    public class DriverDlg : Form
    {
        private ComboBox cmbProvider;
        private TextBox txtServer;
        private TextBox txtDatabase;
        private TextBox txtUser;
        private TextBox txtPassword;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;
        private Driver _selectedDriver;

        public DriverDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// the driver built when OK was pressed
        /// </summary>
        public Driver SelectedDriver
        {
            get { return _selectedDriver; }
        }

        private void InitializeComponent()
        {
            this.cmbProvider = new ComboBox();
            this.txtServer = new TextBox();
            this.txtDatabase = new TextBox();
            this.txtUser = new TextBox();
            this.txtPassword = new TextBox();
            this.btnBrowse = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            string[] labels = { "Provider:", "Server:", "Database:", "User:", "Password:" };
            Control[] fields = { cmbProvider, txtServer, txtDatabase, txtUser, txtPassword };
            for (int i = 0; i < fields.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.Location = new Point(12, 15 + i * 30);
                label.Size = new Size(70, 20);
                fields[i].Location = new Point(90, 12 + i * 30);
                fields[i].Size = new Size(220, 20);
                this.Controls.Add(label);
                this.Controls.Add(fields[i]);
            }

            this.cmbProvider.Items.AddRange(new object[] { "mssql", "mssql2005", "msaccess", "oracle", "mysql" });
            this.cmbProvider.SelectedIndex = 0;
            this.cmbProvider.TextChanged += new EventHandler(cmbProvider_TextChanged);
            this.txtPassword.PasswordChar = '*';

            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new Point(315, 71);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Click += new EventHandler(btnBrowse_Click);

            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(154, 165);
            this.btnOK.Click += new EventHandler(btnOK_Click);

            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(235, 165);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(355, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Project - Database";
        }

        /// <summary>
        /// an Access database is a file; the other providers take a connection string
        /// </summary>
        private string GetLocation()
        {
            if (cmbProvider.Text == "msaccess")
                return txtDatabase.Text;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["provider"] = cmbProvider.Text;
            builder["server"] = txtServer.Text;
            builder["database"] = txtDatabase.Text;
            builder["user id"] = txtUser.Text;
            builder["password"] = txtPassword.Text;
            return builder.ConnectionString;
        }

        private void cmbProvider_TextChanged(object sender, EventArgs e)
        {
            bool file = cmbProvider.Text == "msaccess";
            btnBrowse.Enabled = file;
            txtServer.Enabled = txtUser.Enabled = txtPassword.Enabled = !file;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access database (*.mdb)|*.mdb";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                txtDatabase.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                _selectedDriver = DriverFactory.GetDriver(GetLocation());
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
