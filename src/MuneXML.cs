using System;

/// <summary>导航菜单项: one entry of the header (MenuType 1) or footer (MenuType 2) menu, kept in /Config/Mune.xml.</summary>
[Serializable]
public class MuneXML
{
    public string OID { get; set; }
    public string Title { get; set; }
    public string ReTitle { get; set; }
    public string ParentID { get; set; }
    public string URL { get; set; }
    public string CssName { get; set; }
    public string Target { get; set; }
    public int Order { get; set; }
    public int Enable { get; set; }
    public int MenuType { get; set; }
    public int IsRel { get; set; }
}
