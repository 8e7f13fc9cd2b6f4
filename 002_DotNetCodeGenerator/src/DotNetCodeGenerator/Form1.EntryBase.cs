/*
 * Writes, line by line, the C# source of a Windows Forms base class for data-entry screens into
 * frmEntryBase.cs under GUIBasePath. The class goes in a namespace built from the project name
 * typed into txtprojectname. The emitted class supplies OK and Cancel buttons, an Inactive check
 * box, a group box and an ErrorProvider. OK runs validateRecord and then SaveRecord, which calls
 * the overridable OnAdd or OnUpdate hook, while Load calls an overridable LoadData.
 * GenerateEntryBase needs GUIBasePath to name an existing folder, and it reports completion by
 * appending a line to txtprogress.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
namespace DotNetCodeGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		public void GenerateEntryBase()
		{ 
			// FileMode.Create replaces any existing frmEntryBase.cs, so hand edits made to a
			// previously generated copy are lost on each run.
			FileStream aFile = new FileStream(GUIBasePath + "\\frmEntryBase.cs", FileMode.Create);
			// The writer buffers its output until the Flush near the end and uses StreamWriter's
			// default UTF-8 encoding.
			StreamWriter aw = new StreamWriter(aFile);
			aw.WriteLine("using System;");
			aw.WriteLine("using System.Drawing;");
			aw.WriteLine("using System.Collections;");
			aw.WriteLine("using System.ComponentModel;");
			aw.WriteLine("using System.Windows.Forms;");
			// The emitted code compiles only against a library exposing this namespace, since
			// ValidateForm below uses its RegExTextBox type.
			aw.WriteLine("using Validate.Validation_Controls;");
			// With a project name of Sales, the class lands in Sales.GUI.GUIBase; the text is
			// inserted as typed, so spaces or symbols in the box produce an invalid namespace.
			aw.WriteLine("namespace "+ txtprojectname.Text + ".GUI.GUIBase");
			aw.WriteLine("{");
			aw.WriteLine("\t/// <summary>");
			aw.WriteLine("\t/// Summary description for frmEntryBase.");
			aw.WriteLine("\t/// </summary>");
			aw.WriteLine("\tpublic class frmEntryBase : System.Windows.Forms.Form");
			aw.WriteLine("\t{");
			// Buttons, check box and group box are emitted as protected so derived entry forms can
			// reach them, while error and lblerror are public.
			aw.WriteLine("\t\tprotected System.Windows.Forms.Button btnok;");
			aw.WriteLine("\t\tprotected System.Windows.Forms.Button btncancel;");
			// mEditMode starts false, which sends OK down the add path; a derived form must set it
			// to true for OK to take the update path.
			aw.WriteLine("\t\tprotected bool mEditMode = false;");
			aw.WriteLine("\t\tprotected System.Windows.Forms.CheckBox chkinactive;");
			aw.WriteLine("\t\tprivate System.Windows.Forms.ImageList imageList1;");
			aw.WriteLine("\t\tpublic System.Windows.Forms.ErrorProvider error;");
			aw.WriteLine("\t\tpublic System.Windows.Forms.Label lblerror;");
			aw.WriteLine("\t\tprotected System.Windows.Forms.GroupBox groupBox1;");
			aw.WriteLine("\t\tprivate System.ComponentModel.IContainer components;");
			aw.WriteLine("\t\tpublic frmEntryBase()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\t//");
			aw.WriteLine("\t\t\t// Required for Windows Form Designer support");
			aw.WriteLine("\t\t\t//");
			aw.WriteLine("\t\t\tInitializeComponent();");
			aw.WriteLine("\t\t\t//");
			aw.WriteLine("\t\t\t// TODO: Add any constructor code after InitializeComponent call");
			aw.WriteLine("\t\t\t//");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\t/// <summary>");
			aw.WriteLine("\t\t/// Clean up any resources being used.");
			aw.WriteLine("\t\t/// </summary>");
			aw.WriteLine("\t\tprotected override void Dispose( bool disposing )");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\tif( disposing )");
			aw.WriteLine("\t\t\t{");
			aw.WriteLine("\t\t\t\tif(components != null)");
			aw.WriteLine("\t\t\t\t{");
			aw.WriteLine("\t\t\t\t\tcomponents.Dispose();");
			aw.WriteLine("\t\t\t\t}");
			aw.WriteLine("\t\t\t}");
			aw.WriteLine("\t\t\tbase.Dispose( disposing );");
			// WriteLine adds its own line break after the embedded \n, so a blank line follows
			// Dispose; the same happens after each #endregion.
			aw.WriteLine("\t\t}\n");
			aw.WriteLine("\t\t#region Windows Form Designer generated code");
			aw.WriteLine("\t\t/// <summary>");
			aw.WriteLine("\t\t/// Required method for Designer support - do not modify");
			aw.WriteLine("\t\t/// the contents of this method with the code editor.");
			aw.WriteLine("\t\t/// </summary>");
			aw.WriteLine("\t\tprivate void InitializeComponent()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\tthis.components = new System.ComponentModel.Container();");
			aw.WriteLine("\t\t\tSystem.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEntryBase));");
			aw.WriteLine("\t\t\tthis.btnok = new System.Windows.Forms.Button();");
			aw.WriteLine("\t\t\tthis.imageList1 = new System.Windows.Forms.ImageList(this.components);");
			aw.WriteLine("\t\t\tthis.chkinactive = new System.Windows.Forms.CheckBox();");
			aw.WriteLine("\t\t\tthis.btncancel = new System.Windows.Forms.Button();");
			aw.WriteLine("\t\t\tthis.error = new System.Windows.Forms.ErrorProvider();");
			aw.WriteLine("\t\t\tthis.lblerror = new System.Windows.Forms.Label();");
			aw.WriteLine("\t\t\tthis.groupBox1 = new System.Windows.Forms.GroupBox();");
			// Layout is suspended on the group box and the form before their children are
			// configured and resumed at the end, so each property change does not trigger a
			// relayout.
			aw.WriteLine("\t\t\tthis.groupBox1.SuspendLayout();");
			aw.WriteLine("\t\t\tthis.SuspendLayout();");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// btnok");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\tthis.btnok.FlatStyle = System.Windows.Forms.FlatStyle.System;");
			aw.WriteLine("\t\t\tthis.btnok.Location = new System.Drawing.Point(20, 64);");
			aw.WriteLine("\t\t\tthis.btnok.Name = \"btnok\";");
			aw.WriteLine("\t\t\tthis.btnok.TabIndex = 70;");
			aw.WriteLine("\t\t\tthis.btnok.Text = \"&OK\";");
			// This wiring and the one for btncancel refer to handlers emitted further down, so the
			// names must keep matching or the generated file will not compile.
			aw.WriteLine("\t\t\tthis.btnok.Click += new System.EventHandler(this.btnok_Click);");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// chkinactive");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\tthis.chkinactive.FlatStyle = System.Windows.Forms.FlatStyle.System;");
			aw.WriteLine("\t\t\tthis.chkinactive.Location = new System.Drawing.Point(248, 24);");
			aw.WriteLine("\t\t\tthis.chkinactive.Name = \"chkinactive\";");
			aw.WriteLine("\t\t\tthis.chkinactive.Size = new System.Drawing.Size(64, 24);");
			aw.WriteLine("\t\t\tthis.chkinactive.TabIndex = 69;");
			aw.WriteLine("\t\t\tthis.chkinactive.Text = \"Inactive\";");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// btncancel");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\tthis.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.System;");
			aw.WriteLine("\t\t\tthis.btncancel.Location = new System.Drawing.Point(100, 64);");
			aw.WriteLine("\t\t\tthis.btncancel.Name = \"btncancel\";");
			aw.WriteLine("\t\t\tthis.btncancel.TabIndex = 68;");
			aw.WriteLine("\t\t\tthis.btncancel.Text = \"&Cancel\";");
			aw.WriteLine("\t\t\tthis.btncancel.Click += new System.EventHandler(this.btncancel_Click);");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// error");
			aw.WriteLine("\t\t\t// ");
			// Binding the ErrorProvider to the form lets ValidateForm attach its message to
			// lblerror.
			aw.WriteLine("\t\t\tthis.error.ContainerControl = this;");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// lblerror");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\tthis.lblerror.Location = new System.Drawing.Point(0, 10);");
			aw.WriteLine("\t\t\tthis.lblerror.Name = \"lblerror\";");
			// lblerror is given zero width; ValidateForm uses it only as the control that the
			// ErrorProvider message is attached to.
			aw.WriteLine("\t\t\tthis.lblerror.Size = new System.Drawing.Size(0, 8);");
			aw.WriteLine("\t\t\tthis.lblerror.TabIndex = 71;");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// groupBox1");
			aw.WriteLine("\t\t\t// ");
			// Only chkinactive and lblerror start inside groupBox1, and ValidateForm scans this
			// collection, so fields added by a derived form are validated only if placed here.
			aw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.chkinactive);");
			aw.WriteLine("\t\t\tthis.groupBox1.Controls.Add(this.lblerror);");
			aw.WriteLine("\t\t\tthis.groupBox1.Location = new System.Drawing.Point(16, 0);");
			aw.WriteLine("\t\t\tthis.groupBox1.Name = \"groupBox1\";");
			aw.WriteLine("\t\t\tthis.groupBox1.Size = new System.Drawing.Size(328, 56);");
			aw.WriteLine("\t\t\tthis.groupBox1.TabIndex = 72;");
			aw.WriteLine("\t\t\tthis.groupBox1.TabStop = false;");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\t// frmEntryBase\t");
			aw.WriteLine("\t\t\t// ");
			aw.WriteLine("\t\t\tthis.AutoScaleBaseSize = new System.Drawing.Size(5, 13);");
			aw.WriteLine("\t\t\tthis.ClientSize = new System.Drawing.Size(354, 96);");
			aw.WriteLine("\t\t\tthis.Controls.Add(this.groupBox1);");
			aw.WriteLine("\t\t\tthis.Controls.Add(this.btnok);");
			aw.WriteLine("\t\t\tthis.Controls.Add(this.btncancel);");
			aw.WriteLine("\t\t\tthis.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;");
			aw.WriteLine("\t\t\tthis.MaximizeBox = false;");
			aw.WriteLine("\t\t\tthis.Name = \"frmEntryBase\";");
			aw.WriteLine("\t\t\tthis.ShowInTaskbar = false;");
			aw.WriteLine("\t\t\tthis.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;");
			aw.WriteLine("\t\t\tthis.Text = \"frmEntryBase\";");
			// Load is wired to frmEntryBase_Load, which only calls LoadData, so overriding
			// LoadData is how a derived form runs code at load time.
			aw.WriteLine("\t\t\tthis.Load += new System.EventHandler(this.frmEntryBase_Load);");
			aw.WriteLine("\t\t\tthis.groupBox1.ResumeLayout(false);");
			aw.WriteLine("\t\t\tthis.ResumeLayout(false);");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\t\t#endregion\n");
			aw.WriteLine("\t\t#region Virtual Methodd To be Overriden");
			// OnAdd and OnUpdate are emitted empty and do nothing until a derived form overrides
			// them; SaveRecord calls exactly one of them.
			aw.WriteLine("\t\t\tprotected virtual void  OnAdd()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\tprotected virtual void OnUpdate()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t}");
			// SaveRecord receives mEditMode from btnok_Click: true runs OnUpdate, false runs
			// OnAdd, and the form is disposed afterwards in both branches.
			aw.WriteLine("\t\tpublic virtual void SaveRecord(bool mode)");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\tif(mode == true)");
			aw.WriteLine("\t\t\t{");
			aw.WriteLine("\t\t\t\tOnUpdate();");
			// The emitted if has no braces, so only Close depends on mEditMode; the Dispose on the
			// next line runs regardless.
			aw.WriteLine("\t\t\tif(mEditMode == false)");
			aw.WriteLine("\t\t\t\t\tthis.Close();");
			aw.WriteLine("\t\t\t\tthis.Dispose();");
			aw.WriteLine("\t\t\t}");
			aw.WriteLine("\t\t\telse");
			aw.WriteLine("\t\t\t{");
			aw.WriteLine("\t\t\t\tOnAdd();");
			aw.WriteLine("\t\t\t\tthis.Dispose();");
			aw.WriteLine("\t\t\t}");
			aw.WriteLine("\t\t}");
			// validateRecord simply delegates to ValidateForm, giving derived forms a second hook
			// to add checks before or instead of the RegExTextBox scan.
			aw.WriteLine("\t\tprotected virtual bool validateRecord()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\treturn ValidateForm();");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\tprotected virtual void LoadData()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\tprotected virtual bool ValidateForm()");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\t// Holds the message that will be displayed to the user indicating whether");
			aw.WriteLine("\t\t\t// all the controls contain valid input.");
			aw.WriteLine("\t\t\tstring validationMessage = string.Empty;");
			aw.WriteLine("\t\t\t// Loop through all the controls on the form.");
			// Only direct children of groupBox1 are visited; a RegExTextBox nested in another
			// container inside it is not checked.
			aw.WriteLine("\t\t\tforeach(Control genericControl in this.groupBox1.Controls)");
			aw.WriteLine("\t\t\t{");
			// The as cast yields null for any control that is not a RegExTextBox, so check boxes,
			// labels and plain text boxes are skipped.
			aw.WriteLine("\t\t\t\tControl ctrl = genericControl as RegExTextBox;");
			aw.WriteLine("\t\t\t\t// if the current control is a RegExTextBox, or inherits RegExTextbox");
			aw.WriteLine("\t\t\t\tif (ctrl != null)");
			aw.WriteLine("\t\t\t\t{");
			aw.WriteLine("\t\t\t\t\t// Cast it from a ctrl type to a RegExTextBox type.  This");
			aw.WriteLine("\t\t\t\t\t// will allow you to access the IsValid property");
			aw.WriteLine("\t\t\t\t\tRegExTextBox regExControl = (RegExTextBox) ctrl;");
			aw.WriteLine("\t\t\t\t\t// if the text in the control isn't correct, then add this control");
			aw.WriteLine("\t\t\t\t\t// to the list of invalid controls.");
			aw.WriteLine("\t\t\t\t\tif (!regExControl.IsValid)");
			aw.WriteLine("\t\t\t\t\t{");
			aw.WriteLine("\t\t\t\t\t\tif(regExControl.Name!= \"\")");
			// The first three characters of the control name are dropped and the rest uppercased,
			// so an invalid box named txtCustomer with error message Required contributes the line
			// CUSTOMER:Required.
			aw.WriteLine("\t\t\t\t\t\t\tvalidationMessage += regExControl.Name.Substring(3,regExControl.Name.Length-3).ToUpper() + \":\" + regExControl.ErrorMessage + Environment.NewLine;");
			aw.WriteLine("\t\t\t\t\t\telse");
			// An unnamed invalid control still adds a line, with a generic prompt where the field
			// name would be.
			aw.WriteLine("\t\t\t\t\t\t\tvalidationMessage += \"Please Arr ange Your Form ,Then Build Your Project\" + regExControl.Name + \":\" + regExControl.ErrorMessage + Environment.NewLine;");
			aw.WriteLine("\t\t\t\t\t}");
			aw.WriteLine("\t\t\t\t}");
			aw.WriteLine("\t\t\t}");
			aw.WriteLine("\t\t\t// Are there any controls that contain invalid text?");
			// Any invalid field makes the message non-empty, so one bad entry is enough to block
			// saving.
			aw.WriteLine("\t\t\tif (validationMessage != string.Empty)");
			aw.WriteLine("\t\t\t{");
			aw.WriteLine("\t\t\t\t// Output those controls in the textbox.");
			// All collected lines go into a single ErrorProvider message on lblerror, and
			// returning false stops btnok_Click from calling SaveRecord.
			aw.WriteLine("\t\t\t\terror.SetError(lblerror, \"The following fields have invalid/empty values  : \" + Environment.NewLine + validationMessage);");
			aw.WriteLine("\t\t\t\treturn false;");
			aw.WriteLine("\t\t\t}");
			aw.WriteLine("\t\t\treturn true;");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\t#endregion\n");
			aw.WriteLine("\t\t#region Event Handelers");
			// Cancel disposes the form without saving and without asking for confirmation.
			aw.WriteLine("\t\tprivate void btncancel_Click(object sender, System.EventArgs e)");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\tthis.Dispose();");
			aw.WriteLine("\t\t}");
			// OK saves only when validateRecord returns true, passing mEditMode so SaveRecord can
			// choose between update and add.
			aw.WriteLine("\t\tprivate void btnok_Click(object sender, System.EventArgs e)");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\tif(validateRecord() == true)");
			aw.WriteLine("\t\t\t\tSaveRecord(mEditMode);");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\tprivate void frmEntryBase_Load(object sender, System.EventArgs e)");
			aw.WriteLine("\t\t{");
			aw.WriteLine("\t\t\tLoadData();");
			aw.WriteLine("\t\t}");
			aw.WriteLine("\t\t#endregion\n");
			aw.WriteLine("\t}");
			aw.WriteLine("}");
			// Flush pushes the writer's buffered text into the FileStream before the stream is
			// closed; the writer itself is never closed, so without this the file could be left
			// empty or truncated.
			aw.Flush();
			aFile.Close();
			// The progress line is appended only after the file has been written and closed, so an
			// exception earlier in the method produces no message.
			txtprogress.AppendText("frmEntryBase Created \n");
		}
	}
}
