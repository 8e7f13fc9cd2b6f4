/*
 * Holds the settings of one generated ASP.NET page and turns them into .aspx markup. User controls
 * are stored in a table keyed by their TableName. GetPageMarkup reads them back through
 * GetExUserControlsList, which sorts them by ControlPageIndex with CExUserControlSort, so the
 * Register directives and control tags come out in page-index order. Fields that are never set
 * keep their defaults in the directive: empty strings, and true for AutoEventWireup and
 * EnableEventValidation. An empty MasterPageFile produces a full standalone HTML page, and any
 * other value produces a content page with only the directives and control tags.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using DotNetCodeGenerator.Shared;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable]
    internal class AspxPage
    {
        private string _pageName = "";
        private string _title = "";
        private string _codeFile = "";
        private string _inherits = "";
        private string _masterPageFile = "";
        private bool _autoEventWireup = true;
        private bool _enableEventValidation = true;
        private bool _pageSelected;
        /// <summary>
        /// Maps each control's TableName to the control, so adding a second control with the same
        /// TableName replaces the first.
        /// </summary>
        [Browsable(false)] private Hashtable _userControls;
		
        
        private CodeLanguage _language;
        //=====================================Design Properties
        [Browsable(false)]
        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }

        [Browsable(false)]
        public bool PageSelected
        {
            get { return _pageSelected; }
            set { _pageSelected = value; }
        }

        //============================================ Properties
        public AspxPage()
        {
            _userControls = new Hashtable();
        }


        [Description("Page Language")]
        [Category("ASPX Page Properties")]
        public CodeLanguage Language
        {
            get { return _language; }
            set { _language = value; }
        }

        [Category("ASPX Page Properties")]
        [Description("Page Titile")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [Category("ASPX Page Properties")]
        [Description("Page Code File")]
        public string CodeFile
        {
            get { return _codeFile; }
            set { _codeFile = value; }
        }

        [Description("Page Inherits File")]
        [Category("ASPX Page Properties")]
        public string Inherits
        {
            get { return _inherits; }
            set { _inherits = value; }
        }

        [Category("ASPX Page Properties")]
        [Description("Mastre Page File")]
        public string MasterPageFile
        {
            get { return _masterPageFile; }
            set { _masterPageFile = value; }
        }

        [Description("AutoEventWireup")]
        [Category("ASPX Page Properties")]
        public bool AutoEventWireup
        {
            get { return _autoEventWireup; }
            set { _autoEventWireup = value; }
        }

        [Category("ASPX Page Properties")]
        [Description("EnableEventValidation")]
        public bool EnableEventValidation
        {
            get { return _enableEventValidation; }
            set { _enableEventValidation = value; }
        }
        //=====================================

        public void AddUserControl(ExUserControl Control)
        {
            // The Hashtable indexer throws on a null key, so Control.TableName must be set before
            // the control is added; an existing entry under that name is overwritten.
            _userControls[Control.TableName] = Control;
        }

        public ExUserControl GetExControl(string ControlTableName)
        {
            // A missing key reads as null from the Hashtable, so an unknown name returns null
            // rather than throwing.
            if (_userControls[ControlTableName] == null) return null;
            return (ExUserControl)_userControls[ControlTableName];
        }

        //order by page index
        public ExUserControl[] GetExUserControlsList()
        {
			// Hashtable values have no defined order, so they are copied to a list and sorted.
			// ArrayList.Sort is not stable, so controls that share a ControlPageIndex may come out
			// in any order among themselves.
			ArrayList AList = new ArrayList(_userControls.Values);
			AList.Sort(new CExUserControlSort());
			return
                (ExUserControl[]) AList.ToArray(typeof (ExUserControl));
        }

		public string GetPageMarkup()
		{

            string Registers = "";
            string Content = "";
            // Each control adds one Register directive and one tag whose ID is its ControlName,
            // and both strings grow in the same sorted order. For example, controls with indexes 2
            // and 1 are registered and placed with index 1 first.
            foreach (ExUserControl control in GetExUserControlsList())
            {
                Registers +=
                string.Format("\n<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>",
                control.Src, control.TagName, control.TagPrefix);

                Content += 
                string.Format("\n<{0}:{1} ID=\"{2}\" runat=\"server\"/>\n",
                control.TagPrefix, control.TagName, control.ControlName);
            }

            // Only VBNET switches the directive to VB; every other CodeLanguage value is emitted
            // as C#. For example, CodeFile "Default.aspx.cs" becomes "Default.aspx.vb" here, while
            // "Default.aspx" stays unchanged.
            string Language = "C#";
            string CodeFile = this.CodeFile;
            if (this.Language == CodeLanguage.VBNET) 
            {
                Language = "VB";
            	// The .vb name is for this markup only; just a ".cs" extension is replaced.
            	if (CodeFile.EndsWith(".cs"))
            		CodeFile = CodeFile.Substring(0, CodeFile.Length - 3) + ".vb";
            }
            string Markup = "";
            // The check is against the empty string only, so a null MasterPageFile goes to the
            // content-page branch.
            if (MasterPageFile == "")
            {
                // In a standalone page, Title fills both the directive and the title element, and
                // the bool values print as True or False through ToString.
                Markup =  string.Format(
            @"<%@ Page Language=""{0}"" AutoEventWireup=""{1}""
    CodeFile=""{2}"" Inherits=""{3}"" Title=""{4}""
    EnableEventValidation=""{5}"" %>

    {6}

<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"" >
<head runat=""server"">
    <title>{4}</title>
</head>
<body>
    <form id=""form1"" runat=""server"">
    <div>
         {7}
    </div>
    </form>
</body>
</html>
",
            Language,
            AutoEventWireup.ToString(),
            CodeFile,
            Inherits,
            Title,
            EnableEventValidation.ToString(),
            Registers,
            Content);
            return Markup;
            } else {
                // A content page gets no html, head or form wrapper, so the control tags follow
                // the directives directly.
                Markup =  string.Format(@"<%@ Page Language=""{0}"" MasterPageFile=""{1}"" AutoEventWireup=""{2}""
    CodeFile=""{3}"" Inherits=""{4}"" Title=""{5}""
    EnableEventValidation=""{6}"" %>

{7}

{8}
",
Language,
            MasterPageFile,
            AutoEventWireup.ToString(),
            CodeFile,
            Inherits,
            Title,
            EnableEventValidation.ToString(),
            Registers,
            Content);
            
            }
            return Markup;
		}



    }


	/// <summary>
	/// Orders ExUserControl objects by ascending ControlPageIndex for GetExUserControlsList.
	/// </summary>
	internal class CExUserControlSort : IComparer
	{
		public CExUserControlSort()
		{
		
		}


		public int Compare(Object x, Object y)
		{
			// Both arguments are cast without a check, so a list holding anything other than
			// ExUserControl throws during Sort.
			return ((ExUserControl)x).ControlPageIndex.CompareTo(((ExUserControl)y).ControlPageIndex);
		}
	}
}
