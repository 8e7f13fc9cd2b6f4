/*
 * Tests for the Studio's page model: markup for user controls and pages built from ExControl and
 * ExTable settings, a Project saved with BinaryFormatter and loaded back, and the data files read
 * at start-up. Control and Misc build the settings objects, and OrdersProject follows the Studio's
 * steps to place the Orders table on Default.aspx. Tests that need DBControlTypeMap.xml or
 * ServerControls.xsd run through InStudioDomain. That method runs them in a separate AppDomain
 * whose configuration gives those files' paths relative to Application.StartupPath.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DotNetCodeGenerator;
using DotNetCodeGenerator.CodeGeneration.ControlGen;
using DotNetCodeGenerator.DynamicClasses;
using DotNetCodeGenerator.RuntimeMgr;
using DotNetCodeGenerator.Shared;
using Xunit;

namespace Tests.Studio
{
    public class GuiModelTests
    {
        /// <summary>
        /// Every control built here belongs to Orders, is selected, and gets a label named after
        /// its column, for example lblName with the text "Name :".
        /// </summary>
        private static ExControl Control(string column, string type, string prefix, int index)
        {
            ExControl control = new ExControl();
            control.ControlTableName = "Orders";
            control.ControlColumnName = control.ControlName = column;
            control.ControlType = type;
            control.ControlPrefix = prefix;
            control.LableType = "asp:Label";
            control.LableName = "lbl" + column;
            control.LableText = column + " :";
            control.LableClass = "Label";
            control.ControlIndex = index;
            control.ControlSelected = true;
            return control;
        }

        /// <summary>
        /// Pairs names[i] with values[i], so values must be at least as long as names.
        /// </summary>
        private static ExControlMisc[] Misc(string[] names, object[] values)
        {
            ExControlMisc[] misc = new ExControlMisc[names.Length];
            for (int i = 0; i < misc.Length; i++)
            {
                misc[i] = new ExControlMisc();
                misc[i].PropName = names[i];
                misc[i].ProValue = values[i];
            }
            return misc;
        }

        /// <summary>
        /// The Studio finds its data files under Application.StartupPath, which under the test
        /// runner is the runner's folder: the test runs in a domain whose settings lead from there
        /// to the files in this folder.
        /// </summary>
        private static void InStudioDomain(CrossAppDomainDelegate test)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Both paths get a trailing slash so MakeRelativeUri treats them as folders. The
            // result is unescaped so that characters such as spaces are not left as %20 in the
            // settings.
            string up = Uri.UnescapeDataString(new Uri(Application.StartupPath + "/").MakeRelativeUri(new Uri(folder.TrimEnd('/', '\\') + "/")).ToString());
            // Written to a fixed name in the temp folder, so each call overwrites the previous
            // file.
            string config = Path.Combine(Path.GetTempPath(), "GuiModelTests.config");
            File.WriteAllText(config, "<configuration><appSettings>" +
                "<add key=\"DB_ControlType_Map\" value=\"" + up + "DBControlTypeMap.xml\" />" +
                "<add key=\"SchemaFilePath\" value=\"" + up + "ServerControls.xsd\" />" +
                "</appSettings></configuration>");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = folder;
            setup.ConfigurationFile = config;
            AppDomain domain = AppDomain.CreateDomain("Studio", null, setup);
            try
            {
                domain.DoCallBack(test);
            }
            finally
            {
                // The domain is unloaded even when the test inside it throws.
                AppDomain.Unload(domain);
            }
        }

        // The Studio's steps: column settings, table settings, drop the table on a page.
        private static Project OrdersProject()
        {
            Project project = new Project();
            // Controls are added out of order; the order in the markup comes from the index table
            // set below.
            project.ExTableGen.AddExControl(Control("Notes", "asp:TextBox", "txt", 2));
            project.ExTableGen.AddExControl(Control("Name", "asp:TextBox", "txt", 1));
            ExControl id = Control("ID", "asp:TextBox", "txt", 0);
            // A hidden field is placed after the table as an invisible control, with no label and
            // no cell.
            id.HiddenField = true;
            project.ExTableGen.AddExControl(id);
            ExControl customer = Control("CustomerID", "asp:DropDownList", "ddl", 3);
            // In the markup below, only DataValueField appears on the drop-down; neither
            // DataSource nor the null DataTextField is written.
            customer.ControlMisc = Misc(new[] { "DataSource", "DataValueField", "DataTextField" }, new object[] { "Customers", "ID", null });
            project.ExTableGen.AddExControl(customer);
            project.ExTableGen.AddExControl(Control("Unused", "asp:TextBox", "txt", 4));
            // The grid's rows are column name, index and selected flag. Unused is marked False, so
            // it is left out of the markup.
            project.ExTableGen.SetTableControlsIndex("Orders", new string[,] {
                { "ID", "Name", "Notes", "CustomerID", "Unused" },
                { "0", "1", "2", "3", "4" },
                { "True", "True", "True", "True", "False" } });

            ExTable table = new ExTable();
            table.TableName = "Orders";
            table.TableHeader = "Orders";
            // Two controls per row makes four cells, whose widths come in turn from the four parts
            // of LayoutPercentage: label 15%, control 30%, twice.
            table.ControlsPerRow = 2;
            table.LayoutPercentage = "15%:30%:15%:30%";
            project.ExTableGen.SetTable(table);

            ExUserControl uc = project.AspxPageMgr.GetExUserControl("Default.aspx", "Orders");
            uc.PageName = "Default.aspx";
            uc.TableName = uc.ControlName = "Orders";
            uc.Table = project.ExTableGen.GetTableProp("Orders");
            uc.CodeFile = "Orders.ascx.cs";
            uc.Inherits = "_Orders";
            project.AspxPageMgr.SetUserControl(uc);
            return project;
        }

        [Fact]
        public void UserControlMarkupLaysOutTwoPairsARowWithHiddenFieldAndLookup()
        {
            string markup = OrdersProject().AspxPageMgr.GetUserControlMarkup("Default.aspx", "Orders");

            Assert.StartsWith("<%@ Control Language=\"C#\" AutoEventWireup=\"True\" CodeFile=\"Orders.ascx.cs\" Inherits=\"_Orders\" %>", markup);
            // Name (index 1) and Notes (2) share the first row, since ID (0) is hidden and takes
            // no cell.
            Assert.Contains("<table width=\"97%\">\n\t<tr>\n\t\t<th colspan=\"4\">Orders</th>\n\t</tr>\n" +
                "\t<tr>\n\t\t<td width=\"15%\"><asp:Label ID=\"lblName\" runat=\"server\" Text=\"Name :\" CssClass=\"Label\" /></td>\n" +
                "\t\t<td width=\"30%\"><asp:TextBox ID=\"txtName\" runat=\"server\" /></td>\n" +
                "\t\t<td width=\"15%\"><asp:Label ID=\"lblNotes\"", markup);
            Assert.Contains("\t</tr>\n\t<tr>\n\t\t<td width=\"15%\"><asp:Label ID=\"lblCustomerID\"", markup);
            // CustomerID is alone in the second row, so the empty half is one cell spanning two
            // columns; the hidden ID field follows the closing table tag.
            Assert.Contains("<td width=\"30%\"><asp:DropDownList ID=\"ddlCustomerID\" runat=\"server\" DataValueField=\"ID\" /></td>\n" +
                "\t\t<td colspan=\"2\"></td>\n\t</tr>\n</table>\n<asp:TextBox ID=\"txtID\" runat=\"server\" Visible=\"false\" />\n", markup);
            Assert.Contains("OnClick=\"btnSave_Click\"", markup);
            Assert.DoesNotContain("Unused", markup);
            Assert.DoesNotContain("lblID", markup);
        }

        [Fact]
        public void SavedProjectLoadsWithTheLookupSettingsOfItsServerControlClass()
        {
            InStudioDomain(SaveAndLoad);
        }

        // What SetCurrTableRowProp keeps of the control properties grid's object, then save and open.
        private static void SaveAndLoad()
        {
            Project project = OrdersProject();
            // LoadSchema builds an object whose properties come from the schema file, which is why
            // this runs inside InStudioDomain.
            object misc = new DynamicClassMgr().LoadSchema("aspDropDownList");
            misc.GetType().GetProperty("DataSource").SetValue(misc, "Customers", null);
            PropertyInfo[] props = misc.GetType().GetProperties();
            // Every property value of that object becomes a ControlMisc name and value pair, as
            // the Studio keeps them.
            object[] values = Array.ConvertAll(props, p => p.GetValue(misc, null));
            project.ExTableGen.GetExControl("Orders", "CustomerID").ControlMisc = Misc(Array.ConvertAll(props, p => p.Name), values);

            MemoryStream stream = new MemoryStream();
            // An in-memory round trip through BinaryFormatter mirrors saving a project file and
            // opening it again.
            new BinaryFormatter().Serialize(stream, project);
            stream.Position = 0;
            Project loaded = (Project)new BinaryFormatter().Deserialize(stream);

            // The loaded project must give the same markup and keep the selected controls in index
            // order, without Unused. DataSource must still be carried on the drop-down.
            Assert.Equal(project.AspxPageMgr.GetUserControlMarkup("Default.aspx", "Orders"),
                loaded.AspxPageMgr.GetUserControlMarkup("Default.aspx", "Orders"));
            ExControl[] selected = loaded.ExTableGen.GetSelectedExControlList("Orders");
            Assert.Equal(new[] { "ID", "Name", "Notes", "CustomerID" }, Array.ConvertAll(selected, c => c.ControlColumnName));
            Assert.Contains(selected[3].ControlMisc, m => m.PropName == "DataSource" && (string)m.ProValue == "Customers");
        }

        [Fact]
        public void PageMarkupRegistersItsUserControlsInPageOrder()
        {
            AspxPagesMgr pages = new AspxPagesMgr();
            foreach (string name in new[] { "Orders", "Customers" })
            {
                ExUserControl uc = new ExUserControl();
                uc.PageName = "Default.aspx";
                uc.TableName = uc.ControlName = uc.TagName = name;
                uc.TagPrefix = "UC_" + name;
                uc.Src = name + ".ascx";
                // Orders is added first but gets page index 1 and Customers 0, so the markup must
                // follow the index rather than the order of adding.
                uc.ControlPageIndex = name == "Orders" ? 1 : 0;
                pages.SetUserControl(uc);
            }

            string markup = pages.GetAspxPageMarkup("Default.aspx");

            Assert.Contains("<%@ Register Src=\"Customers.ascx\" TagName=\"Customers\" TagPrefix=\"UC_Customers\" %>\n" +
                "<%@ Register Src=\"Orders.ascx\" TagName=\"Orders\" TagPrefix=\"UC_Orders\" %>", markup);
            // Placed controls are separated by a blank line.
            Assert.Contains("<UC_Customers:Customers ID=\"Customers\" runat=\"server\"/>\n\n<UC_Orders:Orders ID=\"Orders\" runat=\"server\"/>", markup);
        }

        [Fact]
        public void PageMarkupNamesTheCodeFileOfTheLanguageChosenLast()
        {
            AspxPage page = new AspxPage();
            page.CodeFile = "Default.aspx.cs";
            // CodeFile was given with .cs, but the markup's extension follows whichever Language
            // was set last.
            page.Language = CodeLanguage.VBNET;
            Assert.Contains("CodeFile=\"Default.aspx.vb\"", page.GetPageMarkup());

            page.Language = CodeLanguage.CSharp;
            Assert.Contains("CodeFile=\"Default.aspx.cs\"", page.GetPageMarkup());
        }

        [Fact]
        public void TypeMapGivesTheTypesControlAndTheLabelAndLookupDefaults()
        {
            InStudioDomain(TypeMap);
        }

        private static void TypeMap()
        {
            // nvarchar is found in the type map, which gives a text box, a label and a drop-down
            // for lookups.
            ControlsDefaults known = XmlMgr.GetDBTypeControlProp(new ControlsDefaults("nvarchar"));
            Assert.Equal("asp:TextBox", known.ControlType);
            Assert.Equal("txt", known.ControlPrefix);
            Assert.Equal("asp:Label", known.LableType);
            Assert.Equal("asp:DropDownList", known.LookupControlType);

            // An unknown type gets an empty control type, but still the lbl label prefix and
            // foreign-key detection switched on.
            ControlsDefaults unknown = XmlMgr.GetDBTypeControlProp(new ControlsDefaults("nosuchtype"));
            Assert.Equal("", unknown.ControlType);
            Assert.Equal("lbl", unknown.LablePrefix);
            Assert.True(unknown.AutoDetectFromForignKey);
        }

        [Fact]
        public void DynamicClassHasTheSchemasPropertiesAndNoneForAnUnknownControl()
        {
            InStudioDomain(DynamicClass);
        }

        private static void DynamicClass()
        {
            // The aspTextBox schema gives MaxLength as an int that can be set and read back, and
            // TextMode a value of SingleLine.
            object textBox = new DynamicClassMgr().LoadSchema("aspTextBox");
            PropertyInfo maxLength = textBox.GetType().GetProperty("MaxLength");
            Assert.Equal(typeof(int), maxLength.PropertyType);
            maxLength.SetValue(textBox, 50, null);
            Assert.Equal(50, maxLength.GetValue(textBox, null));
            Assert.Equal("SingleLine", textBox.GetType().GetProperty("TextMode").GetValue(textBox, null));

            // A control class with no schema gives null rather than an exception.
            Assert.Null(new DynamicClassMgr().LoadSchema("aspCalendar"));
        }
    }
}
