// Stand-in for the outside SoftwareLocker trial library: the trial dialog and its hidden per-user
// counters. It accepts no serial number, ever: no key exists and none can be made. Trial days and
// runs count down from the first run; once either is used up it answers Expired.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SoftwareLocker
{
    public class TrialMaker
    {
        public enum RunTypes
        {
            Trial,
            Full,
            Expired
        }

        private string _appName;
        private string _trialName;
        private string _text;
        private int _days;
        private int _runs;
        private string _identifier;
        private byte[] _tripleDESKey;

        /// <param name="appName">program name, part of this computer's ID</param>
        /// <param name="trialName">names this program's trial entries in the hidden file</param>
        /// <param name="text">shown under the computer ID</param>
        /// <param name="days">trial days from the first run</param>
        /// <param name="runs">trial runs</param>
        /// <param name="identifier">part of this computer's ID</param>
        public TrialMaker(string appName, string trialName, string text, int days, int runs, string identifier)
        {
            _appName = appName;
            _trialName = trialName;
            _text = text;
            _days = days;
            _runs = runs;
            _identifier = identifier;
        }

        /// <summary>
        /// Key for checking serial numbers; none is ever accepted, so it is only kept.
        /// </summary>
        public byte[] TripleDESKey
        {
            set { _tripleDESKey = value; }
        }

        public RunTypes ShowDialog()
        {
            string firstRun = ReadHideFile(_trialName + ".FirstRun");
            if (firstRun == "")
            {
                firstRun = DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                WriteHideFile(_trialName + ".FirstRun", firstRun);
            }
            int daysUsed = (DateTime.UtcNow.Date - DateTime.ParseExact(firstRun, "yyyy-MM-dd", CultureInfo.InvariantCulture)).Days;
            string runs = ReadHideFile(_trialName + ".Runs");
            int runsUsed = runs == "" ? 0 : int.Parse(runs);

            // A clock set before the first run gives no days back.
            int daysLeft = daysUsed < 0 ? 0 : Math.Max(0, _days - daysUsed);
            int runsLeft = Math.Max(0, _runs - runsUsed);

            Form dlg = new Form();
            dlg.Text = "Trial Version";
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.MaximizeBox = dlg.MinimizeBox = false;
            dlg.ClientSize = new Size(420, 205);

            AddLabel(dlg, "Computer ID :", 12, 15, 100);
            TextBox txtID = new TextBox();
            txtID.ReadOnly = true;
            txtID.Text = ComputerID();
            txtID.SetBounds(115, 12, 290, 20);
            dlg.Controls.Add(txtID);
            AddLabel(dlg, _text, 12, 45, 395).Height = 45;
            AddLabel(dlg, "Days left : " + daysLeft + "      Runs left : " + runsLeft, 12, 100, 395);
            AddLabel(dlg, "Serial number :", 12, 135, 100);
            TextBox txtSerial = new TextBox();
            txtSerial.SetBounds(115, 132, 290, 20);
            dlg.Controls.Add(txtSerial);

            Button btnRegister = new Button();
            btnRegister.Text = "Register";
            btnRegister.SetBounds(230, 170, 85, 25);
            btnRegister.Click += delegate
            {
                MessageBox.Show(dlg, "The serial number is not valid.", dlg.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            dlg.Controls.Add(btnRegister);

            Button btnTrial = new Button();
            btnTrial.Text = "Trial";
            btnTrial.SetBounds(320, 170, 85, 25);
            btnTrial.DialogResult = DialogResult.OK;
            btnTrial.Enabled = daysLeft > 0 && runsLeft > 0;
            dlg.Controls.Add(btnTrial);

            DialogResult result = dlg.ShowDialog();
            dlg.Dispose();
            if (result != DialogResult.OK || daysLeft == 0 || runsLeft == 0)
            {
                return RunTypes.Expired;
            }

            WriteHideFile(_trialName + ".Runs", (runsUsed + 1).ToString(CultureInfo.InvariantCulture));
            return RunTypes.Trial;
        }

        private static Label AddLabel(Form dlg, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, width, 20);
            dlg.Controls.Add(label);
            return label;
        }

        private string ComputerID()
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(
                _appName + "|" + Environment.MachineName + "|" + Environment.UserName + "|" + _identifier));
            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
        }

        #region Hidden file
        // One hidden file per user, under the user's application data folder, one key=value a line.
        private static string HideFilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".trialmaker"); }
        }

        private static Dictionary<string, string> ReadHideEntries()
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            if (File.Exists(HideFilePath))
            {
                foreach (string line in File.ReadAllLines(HideFilePath))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        entries[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            return entries;
        }

        /// <summary>
        /// The value kept under key, or "" when there is none.
        /// </summary>
        public static string ReadHideFile(string key)
        {
            string value;
            return ReadHideEntries().TryGetValue(key, out value) ? value : "";
        }

        public static void WriteHideFile(string key, string value)
        {
            Dictionary<string, string> entries = ReadHideEntries();
            entries[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                lines.Add(entry.Key + "=" + entry.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(HideFilePath));
            File.WriteAllLines(HideFilePath, lines.ToArray());
        }
        #endregion
    }
}
