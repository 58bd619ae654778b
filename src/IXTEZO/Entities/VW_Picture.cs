// Entity for view VW_Picture.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_Picture, holding only an ID, a Path string and sid. Each is
    /// stored in the inherited Entity storage under its literal name.
    /// </summary>
    [Serializable]
    public class VW_Picture : Entity
    {
        public const string Table = "VW_Picture";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Path { get { return Get<string>("Path"); } set { Set("Path", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// _.All is built with "*" instead of a column name, the same form used by every entity
        /// here to stand for all of the view's columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Picture";
            public static readonly Field All = new Field("*", "VW_Picture");
            public static readonly Field ID = new Field("ID", "VW_Picture");
            public static readonly Field Path = new Field("Path", "VW_Picture");
            public static readonly Field sid = new Field("sid", "VW_Picture");
        }
    }
}
