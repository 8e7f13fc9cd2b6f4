using System;
using System.Text;
using DotNetCodeGenerator.Shared;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    /// <summary>
    /// Writes the ASP.NET markup of a table's selected controls, and of a user control (.ascx)
    /// that holds such a table. Control IDs are ControlPrefix + ControlName, the names the
    /// code-behind that CodeGen writes uses.
    /// </summary>
    internal class ASPNETMarkupGen
    {
        private ExTable _table;
        private ExUserControl _userControl;

        public ASPNETMarkupGen(ExTable Table)
        {
            _table = Table;
        }

        public ASPNETMarkupGen(ExUserControl UserControl)
        {
            _userControl = UserControl;
            _table = UserControl.Table;
        }

        /// <summary>
        /// The Control directive, then the table, then the buttons whose Click handlers the
        /// user control's code-behind holds.
        /// </summary>
        public string GetUserControlMarkup()
        {
            string language = "C#";
            string codeFile = _userControl.CodeFile;
            if (_userControl.Language == CodeLanguage.VBNET)
            {
                language = "VB";
                codeFile = codeFile.Replace(".cs", ".vb");
            }

            string markup = string.Format("<%@ Control Language=\"{0}\" AutoEventWireup=\"{1}\" CodeFile=\"{2}\" Inherits=\"{3}\" %>\n\n",
                language, _userControl.AutoEventWireup, codeFile, _userControl.Inherits);
            if (_table == null) return markup;

            return markup + GetExTableMarkup() +
                "<asp:Button ID=\"btnSave\" runat=\"server\" Text=\"Save\" OnClick=\"btnSave_Click\" />\n" +
                "<asp:Button ID=\"btnDelete\" runat=\"server\" Text=\"Delete\" OnClick=\"btnDelete_Click\" />\n";
        }

        /// <summary>
        /// Lays the selected controls out ControlsPerRow label/control pairs a row, in ControlIndex
        /// order, with the LayoutPercentage cell widths; a control's ColumnSpan counts pairs. Hidden
        /// fields follow the table as invisible controls of their own type. Fills each control's
        /// markup preview fields.
        /// </summary>
        public string GetExTableMarkup()
        {
            int perRow = Math.Max(1, _table.ControlsPerRow);
            string[] widths = (_table.LayoutPercentage ?? "").Split(':');
            StringBuilder markup = new StringBuilder();
            StringBuilder hidden = new StringBuilder();

            markup.AppendFormat("<table width=\"{0}\"{1}>\n", _table.Width, _table.RightToLeft ? " dir=\"rtl\"" : "");
            if (!string.IsNullOrEmpty(_table.TableHeader))
                markup.AppendFormat("\t<tr>\n\t\t<th colspan=\"{0}\">{1}</th>\n\t</tr>\n", perRow * 2, _table.TableHeader);

            int slot = 0;
            foreach (ExControl control in _table.GetExControlsSelectedList())
            {
                if (control.HiddenField)
                {
                    control.ControlMarkup = GetControlMarkup(control, " Visible=\"false\"");
                    control.LableMarkup = control.TDLableMarkup = control.TDMarkup = "";
                    hidden.Append(control.ControlMarkup + "\n");
                    continue;
                }

                int span = Math.Min(Math.Max(control.ColumnSpan, 1), perRow);
                if (slot + span > perRow)
                {
                    markup.Append(CloseRow(slot, perRow));
                    slot = 0;
                }
                if (slot == 0)
                    markup.Append("\t<tr>\n");

                control.ControlMarkup = GetControlMarkup(control, "");
                control.LableMarkup = string.Format("<{0} ID=\"{1}\" runat=\"server\" Text=\"{2}\"{3} />",
                    control.LableType, control.LableName, control.LableText,
                    control.LableClass != "" ? " CssClass=\"" + control.LableClass + "\"" : "");
                control.TDLableMarkup = string.Format("<td width=\"{0}\">{1}</td>", widths[(slot * 2) % widths.Length], control.LableMarkup);
                control.TDMarkup = string.Format("<td width=\"{0}\"{1}>{2}</td>", widths[(slot * 2 + 1) % widths.Length],
                    span > 1 ? " colspan=\"" + (span * 2 - 1) + "\"" : "", control.ControlMarkup);
                markup.Append("\t\t" + control.TDLableMarkup + "\n\t\t" + control.TDMarkup + "\n");

                slot += span;
                if (slot == perRow)
                {
                    markup.Append("\t</tr>\n");
                    slot = 0;
                }
            }
            if (slot > 0)
                markup.Append(CloseRow(slot, perRow));

            markup.Append("</table>\n");
            return markup.ToString() + hidden.ToString();
        }

        /// <summary>
        /// Fills the rest of a row with one empty cell and closes it.
        /// </summary>
        private static string CloseRow(int slot, int perRow)
        {
            return string.Format("\t\t<td colspan=\"{0}\"></td>\n\t</tr>\n", (perRow - slot) * 2);
        }

        /// <summary>
        /// The server control with its extra properties (ControlMisc) as attributes. DataSource
        /// names the lookup table that the code-behind binds, so it is no attribute.
        /// </summary>
        private static string GetControlMarkup(ExControl control, string extra)
        {
            StringBuilder attributes = new StringBuilder();
            if (control.ControlMisc != null)
                foreach (ExControlMisc misc in control.ControlMisc)
                    if (misc.ProValue != null && misc.ProValue.ToString() != "" && misc.PropName != "DataSource")
                        attributes.AppendFormat(" {0}=\"{1}\"", misc.PropName, misc.ProValue);

            return string.Format("<{0} ID=\"{1}{2}\" runat=\"server\"{3}{4} />",
                control.ControlType, control.ControlPrefix, control.ControlName, attributes, extra);
        }
    }
}
