/*
 * Holds six string settings describing one generated control: its type, its ID prefix, and its
 * text and label text in English and in a second language. The attributes group the properties
 * into categories with descriptions for a property grid, and DefaultProperty makes ControlType the
 * one selected first. Each field starts empty, and its property reads and writes it directly.
 */
using System;
using System.ComponentModel;

/// <summary>
/// Summary description for GetColumnControl
/// </summary>
[DefaultProperty("ControlType")]
public class GetColumnControl_ToRemove
{
    private string _controlType = "";
    [DescriptionAttribute("Type of Control to Create")]
    [CategoryAttribute("Control Type")]
    public string ControlType
    {
        get { return _controlType; }
        set { _controlType = value; }
    }

    private string _controlTextEn = "";
    /// <summary>
    /// DefaultValue only tells designers what counts as the default, while the field still starts
    /// empty, so a grid shows this value as changed until it is set to "ControlText".
    /// </summary>
    [CategoryAttribute("Control Text")]
    [DefaultValue("ControlText")]
    [DescriptionAttribute("Control Text in English")]
    public string ControlTextEn
    {
        get { return _controlTextEn; }
        set { _controlTextEn = value; }
    }

    private string _controlTextSecLang = "";
    [DescriptionAttribute("Control Text in Second Language(in case of using resource files")]
    [CategoryAttribute("Control Text")]
    
    public string ControlTextSecLang
    {
        get { return _controlTextSecLang; }
        set { _controlTextSecLang = value; }
    }

    /// <summary>
    /// Properties with the same category string, here and below, are shown together under one
    /// heading in a grid.
    /// </summary>
    private string _controlLableTextEn = "";
    [CategoryAttribute("Control Lable Text")]
    [DescriptionAttribute("Control Lable Text in English")]
    [DefaultValue("ControlText")]
    public string ControlLableTextEn
    {
        get { return _controlLableTextEn; }
        set { _controlLableTextEn = value; }
    }

    private string _controlLableTextSecLang = "";
    [CategoryAttribute("Control Lable Text")]
    [DescriptionAttribute("Control Lable Text in Second Language(in case of using resource files)")]
    
    public string ControlLableTextSecLang
    {
        get { return _controlLableTextSecLang; }
        set { _controlLableTextSecLang = value; }
    }

    private string _controlIDPrefix = "";
    [DescriptionAttribute("Control ID Prefix e.g : txt,ddl,...")]
    [CategoryAttribute("Control Type")]
    public string ControlIDPrefix
    {
        get { return _controlIDPrefix; }
        set { _controlIDPrefix = value; }
    }
    
    /// <summary>
    /// Every starting value comes from the field initializers, so the constructor has nothing to
    /// set.
    /// </summary>
    public GetColumnControl_ToRemove()
    {
    }
}
