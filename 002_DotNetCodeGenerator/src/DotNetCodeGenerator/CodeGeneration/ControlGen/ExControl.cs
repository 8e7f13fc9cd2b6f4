/*
 * Holds the design-time settings for one generated control: its label, its name, type, ID prefix
 * and column span, the table and column it maps to, extra name/value pairs, and the markup strings
 * shown as a preview. Every property only reads or writes its backing field, so the class has no
 * validation or derived state. The System.ComponentModel attributes decide how a property grid
 * groups, captions, hides or locks each property. The Serializable attribute lets the whole
 * object, including its ExControlMisc array, be serialized field by field.
 */
using System;
using System.ComponentModel;

namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable]
    class ExControl
    {

        /// <summary>
        /// The label and basic control strings start as empty strings, so their getters return ""
        /// rather than null before any assignment.
        /// </summary>
        private string _lableName="";
        private string _lableType="";
        private string _lableText="";
        private string _lableClass="";

        private string _controlName="";
        private string _controlType="";
        private string _contolPrefix="";
        /// <summary>
        /// A control spans one column unless ColumnSpan is changed, and the setter stores any int
        /// unchanged, including zero or negative values.
        /// </summary>
        private int _columnSpan=1;
        private bool _hiddenField = false;

        /// <summary>
        /// Unlike the label fields, the misc array, the table and column names and all markup
        /// strings start as null.
        /// </summary>
        private ExControlMisc[] _controlMisc;
        private string _controlTableName;
        private string _controlColumnName;
        private bool _controlSelected = false;
        private int _controlindex=0;

        private string _controlMarkup;
        private string _lableMarkup;
        private string _tdMarkup;

        private string _tdLableMarkup;

        #region Control Lable Properties

        /// <summary>
        /// Category puts this property under a heading in a property grid and Description supplies
        /// its help text; neither changes the stored value.
        /// </summary>
        [CategoryAttribute("Control Lable Properties"), DescriptionAttribute("Control Lable Name.")]
        public string LableName
        {
            get { return _lableName; }
            set { _lableName = value; }
        }

        [CategoryAttribute("Control Lable Properties"), DescriptionAttribute("Control Lable Type.")]
        public string LableType
        {
            get { return _lableType; }
            set { _lableType = value; }
        }

        [CategoryAttribute("Control Lable Properties"), DescriptionAttribute("Control Lable Text.")]
        public string LableText
        {
            get { return _lableText; }
            set { _lableText = value; }
        }

        [CategoryAttribute("Control Lable Properties"), DescriptionAttribute("Control Lable CSS Class.")]
        public string LableClass
        {
            get { return _lableClass; }
            set { _lableClass = value; }
        }

        #endregion

        #region Control Basic Properties

        [CategoryAttribute("Control Basic Properties"), DescriptionAttribute("Name of Control.")]
        public string ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }

        [CategoryAttribute("Control Basic Properties"), DescriptionAttribute("Type of Control.")]
        public string ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }

        [CategoryAttribute("Control Basic Properties"), DescriptionAttribute("Control ID Prefix e.g : txt,ddl,...")]
        public string ControlPrefix
        {
            // Both accessors use _contolPrefix, the backing field for ControlPrefix.
            get { return _contolPrefix; }
            set { _contolPrefix = value; }
        }

        [CategoryAttribute("Control Basic Properties"), DescriptionAttribute("Number of coulmn to span control in.")]
        public int ColumnSpan
        {
            get { return _columnSpan; }
            set { _columnSpan = value; }
        }

        [CategoryAttribute("Control Basic Properties"), DescriptionAttribute("Set control as hidden field.")]
        public bool HiddenField
        {
            get { return _hiddenField; }
            set { _hiddenField = value; }
        }

        #endregion

        #region Preview Section

        /// <summary>
        /// Browsable(false) keeps this property out of the property grid, but code can still read
        /// and set it, and its field is still serialized.
        /// </summary>
        [Browsable(false)]
        public ExControlMisc[] ControlMisc
        {
           get { return _controlMisc; }
           set { _controlMisc = value; }
        }

        [Browsable(false)]
        public string ControlTableName
        {
            get { return _controlTableName; }
            set { _controlTableName = value; }
        }

        [Browsable(false)]
        public string ControlColumnName
        {
            get { return _controlColumnName; }
            set { _controlColumnName = value; }
        }
    
        /// <summary>
        /// ReadOnly(true) lets a property grid show the value without allowing edits there; the
        /// public setter still works from code.
        /// </summary>
        [DescriptionAttribute("Control Generation State")]
        [ReadOnly(true)]
        [CategoryAttribute("Control Markup Preview")]
        public bool ControlSelected
        {
            get { return _controlSelected; }
            set { _controlSelected = value; }
        }

        [DescriptionAttribute("Control Order in Table")]
        [ReadOnly(true)]
        [CategoryAttribute("Control Markup Preview")]
        public int ControlIndex
        {
            get { return _controlindex; }
            set { _controlindex = value; }
        }

        /// <summary>
        /// Stores whatever markup string is assigned, since nothing in this class builds or checks
        /// it.
        /// </summary>
        [DescriptionAttribute("Control Markup Code")]
        [CategoryAttribute("Control Markup Preview")]
        [ReadOnly(true)]
        public string ControlMarkup
        {
            get { return _controlMarkup; }
            set { _controlMarkup = value; }
        }

        [DescriptionAttribute("Control Lable Markup Code")]
        [CategoryAttribute("Control Markup Preview")]
        [ReadOnly(true)]
        public string LableMarkup
        {
            get { return _lableMarkup; }
            set { _lableMarkup = value; }
        }

        [DescriptionAttribute("Control TD Markup Code")]
        [CategoryAttribute("Control Markup Preview")]
        [ReadOnly(true)]
        public string TDMarkup
        {
            get { return _tdMarkup; }
            set { _tdMarkup = value; }
        }

        /// <summary>
        /// Uses the same Description text as TDMarkup, so a property grid shows identical help for
        /// both.
        /// </summary>
        [DescriptionAttribute("Control TD Markup Code")]
        [CategoryAttribute("Control Markup Preview")]
        [ReadOnly(true)]
        public string TDLableMarkup
        {
            get { return _tdLableMarkup; }
            set { _tdLableMarkup = value; }
        }

        #endregion

    }
}
