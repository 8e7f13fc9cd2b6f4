/*
 * Holds the settings for one generated user control, which a property grid displays and edits. The
 * Description and Category attributes label the visible properties and group them under "User
 * Control Properties". TableName and PageName are shown but cannot be edited in the grid.
 * ControlName, ControlPageIndex, ControlSelected and Table are hidden from it with
 * Browsable(false). The class is marked Serializable, so any ExTable held in Table must be
 * serializable too when the object is serialized.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable()]
    internal class ExUserControl
    {
        #region Private Declarations
		private string							_tableName		= "";
		private string							_controlName	= "";
		/// <summary>
		/// Starts at -1 and keeps that value until a caller assigns a page index.
		/// </summary>
		private int								_controlPageIndex = -1;
		private bool							_controlSelected = false;
		private string							_pageName = "";

		/// <summary>
		/// Only the one-argument constructor or the Table setter sets this; with the parameterless
		/// constructor it stays null.
		/// </summary>
		private ExTable							_exTable;
		private DotNetCodeGenerator.Shared.CodeLanguage				_language;
		private string							_codeFile = "";
		private string							_inherits = "";
		/// <summary>
		/// Defaults to true, so a new control reports AutoEventWireup enabled unless it is changed.
		/// </summary>
		private bool							_autoEventWireup = true;
		private string							_src = "";
		private string							_tagName = "";
		/// <summary>
		/// Non-empty by default, unlike the other string settings, which all start as empty
		/// strings.
		/// </summary>
		private string							_tagPrefix = "UC";
        #endregion

        #region Properties
		[DescriptionAttribute("Control Database Table Name")]
		[CategoryAttribute("User Control Properties")]
		[ReadOnly(true)]
		public string TableName
		{
			get
			{
				return _tableName;
			}
			set
			{
				_tableName = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid, so it can only be changed in code.
		/// </summary>
		[Browsable(false)]
		public string ControlName
		{
			get
			{
				return _controlName;
			}
			set
			{
				_controlName = value;
			}
		}

		[Browsable(false)]
		public int ControlPageIndex
		{
			get
			{
				return _controlPageIndex;
			}
			set
			{
				_controlPageIndex = value;
			}
		}

		[Browsable(false)]
		public bool ControlSelected
		{
			get
			{
				return _controlSelected;
			}
			set
			{
				_controlSelected = value;
			}
		}
        
		[DescriptionAttribute("Control Page Name")]
		[CategoryAttribute("User Control Properties")]
		[ReadOnly(true)]
		public string PageName
		{
			get
			{
				return _pageName;
			}
			set
			{
				_pageName = value;
			}
		}

		/// <summary>
		/// Hidden from the grid; it exposes the same reference that the table constructor stores.
		/// </summary>
		[Browsable(false)]
		public ExTable Table
		{
			get
			{
				return  _exTable;
			}
			set
			{
				_exTable = value;
			}

		}

		[DescriptionAttribute("Control Language")]
		[CategoryAttribute("User Control Properties")]
		public DotNetCodeGenerator.Shared.CodeLanguage Language
		{
			get
			{
				return  _language;
			}
			set
			{
				_language = value;
			}
		}
        
		[DescriptionAttribute("Control Code File")]
		[CategoryAttribute("User Control Properties")]
		public string CodeFile
		{
			get
			{
				return _codeFile;
			}
			set
			{
				_codeFile = value;
			}

		}

		[DescriptionAttribute("Control Inherits From")]
		[CategoryAttribute("User Control Properties")]
		public string Inherits
		{
			get
			{
				return _inherits;
			}
			set
			{
				_inherits = value;
			}
		}

		[DescriptionAttribute("Control AutoEventWireup")]
		[CategoryAttribute("User Control Properties")]
		public bool AutoEventWireup
		{
			get
			{
				return _autoEventWireup;
			}
			set
			{
				_autoEventWireup = value;
			}
		}

		[DescriptionAttribute("Control Src File")]
		[CategoryAttribute("User Control Properties")]
		public string Src
		{
			get
			{
				return _src;
			}
			set
			{
				_src = value;
			}
		}

		[DescriptionAttribute("Control Tag Name")]
		[CategoryAttribute("User Control Properties")]
		public string TagName
		{
			get
			{
				return _tagName;
			}
			set
			{
				_tagName = value;
			}
		}

		[DescriptionAttribute("Control Tag Prefix")]
		[CategoryAttribute("User Control Properties")]
		public string TagPrefix
		{
			get
			{
				return _tagPrefix;
			}
			set
			{
				_tagPrefix = value;
			}
		}
        #endregion
		#region Constructor
		/// <summary>
		/// Keeps the given table reference as it is, without copying it; every other field keeps
		/// its declared default.
		/// </summary>
		public ExUserControl(ExTable Table)
		{
			_exTable = Table;
		}

        /// <summary>
        /// Leaves Table null, so callers must assign it before any code reads it.
        /// </summary>
        public ExUserControl()
        {
        }
        #endregion
    }
}
