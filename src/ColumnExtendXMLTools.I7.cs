using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;
using IXTEZO.Entities;
using IXTEZO.Web.API;

/// <summary>
/// 栏目扩展配置: the categories' extensions (ColumnExtend) in one XML file, ~/App_Data/ColumnExtend.xml.
/// </summary>
public static partial class ColumnExtendXMLTools
{
    private static readonly object Sync = new object();

    private static string FilePath
    {
        get { return HostingEnvironment.MapPath("~/App_Data/ColumnExtend.xml"); }
    }

    /// <summary>All entries (none when the file does not exist yet).</summary>
    public static List<ColumnExtend> Deserialize()
    {
        lock (Sync)
        {
            if (!File.Exists(FilePath)) return new List<ColumnExtend>();
            using (FileStream stream = File.OpenRead(FilePath))
                return (List<ColumnExtend>)new XmlSerializer(typeof(List<ColumnExtend>)).Deserialize(stream);
        }
    }

    /// <summary>Writes the entries as the whole file.</summary>
    public static void CreateInfo(List<ColumnExtend> list)
    {
        lock (Sync)
        {
            using (FileStream stream = File.Create(FilePath))
                new XmlSerializer(typeof(List<ColumnExtend>)).Serialize(stream, list);
        }
    }

    /// <summary>Replaces the entry of the same category and kind.</summary>
    public static void UpdateInfo(ColumnExtend info)
    {
        List<ColumnExtend> list = Deserialize();
        int i = list.FindIndex(c => c.ID == info.ID && c.UrlType == info.UrlType);
        if (i < 0) list.Add(info); else list[i] = info;
        CreateInfo(list);
    }

    /// <summary>The entry of the category, or null.</summary>
    public static ColumnExtend ReadInfo(int id, ColumnType type)
    {
        return Deserialize().Find(c => c.ID == id && NVTools.Tools.GetSection(c.UrlType) == NVTools.Tools.GetSection(type));
    }

    /// <summary>The entries of a kind of content (any of its names), or null when there are none.</summary>
    public static List<ColumnExtend> FindColumnExtend(ColumnType type)
    {
        List<ColumnExtend> list = Deserialize().FindAll(c => NVTools.Tools.GetSection(c.UrlType) == NVTools.Tools.GetSection(type));
        return list.Count == 0 ? null : list;
    }
}
