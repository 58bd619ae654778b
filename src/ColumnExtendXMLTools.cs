using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;
using IXTEZO.Entities;
using IXTEZO.Web.API;

/// <summary>栏目扩展设置文件 (~/App_Data/ColumnExtend.xml): the ColumnExtend entries of every category, keyed by ID and type.</summary>
public static class ColumnExtendXMLTools
{
    private static readonly object Lock = new object();
    private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<ColumnExtend>));

    private static string FilePath
    {
        get { return HostingEnvironment.MapPath("~/App_Data/ColumnExtend.xml"); }
    }

    /// <summary>All entries (none when the file is missing).</summary>
    public static List<ColumnExtend> Deserialize()
    {
        lock (Lock)
        {
            if (!File.Exists(FilePath)) return new List<ColumnExtend>();
            using (FileStream stream = File.OpenRead(FilePath))
            {
                return (List<ColumnExtend>)Serializer.Deserialize(stream);
            }
        }
    }

    /// <summary>Writes the whole list.</summary>
    public static void CreateInfo(List<ColumnExtend> list)
    {
        lock (Lock)
        {
            using (FileStream stream = File.Create(FilePath))
            {
                Serializer.Serialize(stream, list);
            }
        }
    }

    /// <summary>Replaces the entry of the same ID and type.</summary>
    public static void UpdateInfo(ColumnExtend entry)
    {
        List<ColumnExtend> list = Deserialize();
        int index = list.FindIndex(c => c.ID == entry.ID && c.UrlType == entry.UrlType);
        if (index < 0) return;
        list[index] = entry;
        CreateInfo(list);
    }

    /// <summary>The entry of a category, or null.</summary>
    public static ColumnExtend ReadInfo(int id, ColumnType type)
    {
        return Deserialize().Find(c => c.ID == id && c.UrlType == type);
    }

    /// <summary>The entries of one kind of category.</summary>
    public static List<ColumnExtend> FindColumnExtend(ColumnType type)
    {
        return Deserialize().FindAll(c => c.UrlType == type);
    }
}
