using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>导航菜单文件: reads and writes /Config/Mune.xml (a serialized list of MuneXML).</summary>
public static class XMLTool
{
    private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<MuneXML>));

    /// <summary>The menu entries of the file (none when it is missing).</summary>
    public static List<MuneXML> ReadMune(string path)
    {
        if (!File.Exists(path)) return new List<MuneXML>();
        using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
        {
            return (List<MuneXML>)Serializer.Deserialize(reader);
        }
    }

    /// <summary>The menu entries as a table: OID, ParentID, Order, Enable, MenuType and IsRel as numbers.</summary>
    public static DataTable GetXML(string path)
    {
        DataTable dt = new DataTable("Mune");
        foreach (string name in new[] { "OID", "ParentID", "Order", "Enable", "MenuType", "IsRel" }) dt.Columns.Add(name, typeof(int));
        foreach (string name in new[] { "Title", "ReTitle", "URL", "CssName", "Target" }) dt.Columns.Add(name, typeof(string));
        foreach (MuneXML m in ReadMune(path))
        {
            dt.Rows.Add(ToInt(m.OID), ToInt(m.ParentID), m.Order, m.Enable, m.MenuType, m.IsRel, m.Title, m.ReTitle, m.URL, m.CssName, m.Target);
        }
        return dt;
    }

    /// <summary>Replaces the entry with the same OID in the file; false when the file has none.</summary>
    public static bool UpdateMune(string path, MuneXML item)
    {
        List<MuneXML> list = ReadMune(path);
        int i = list.FindIndex(m => m.OID == item.OID);
        if (i < 0) return false;
        list[i] = item;
        SerObject(path, list);
        return true;
    }

    /// <summary>Writes the menu list to the file.</summary>
    public static void SerObject(string path, object list)
    {
        using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(false)))
        {
            Serializer.Serialize(writer, list);
        }
    }

    private static int ToInt(string s)
    {
        int i;
        return int.TryParse(s, out i) ? i : 0;
    }
}
