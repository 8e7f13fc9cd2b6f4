/*
 * Enumerations shared by the UI code. ImgList and both explorer-node enums set explicit values,
 * which fix each member's integer regardless of declaration order; for example, ProjectNode is 5
 * though declared first. CodeLanguage and TabsViews number from zero in declared order.
 */
namespace DotNetCodeGenerator.Shared
{
    internal enum ImgList
    {
        Checked = 0,
        UnChecked = 1,
        Page = 2,
        UserControl = 3,
        WebSite = 4
    }
    internal enum CodeLanguage
    {
        CSharp,
        VBNET
    }
    internal enum TabsViews
    {
        None,
        Database,
        Tables,
        TableColumns,
        UserControlProp,
        ASPXPageProp,
    }

    internal enum ProjExplorerNodes
    {
        ProjectNode = 5,
        PageRoot = 0,
        UserControlRoot = 1,
        Page = 2,
        Page_UserControl = 3,
        UserControl_UserControl = 4

    }
    internal enum DBExplorerNodes
    {
        DatabaseNode = 0,
        TablesRoot = 1,
        ViewesRoot = 2,
        Table = 3,
        View =4
    }
}
