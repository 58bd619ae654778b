// Entity for view VW_DownloadColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Serialization also requires the base class Entity to be serializable.
    /// </summary>
    [Serializable]
    public class VW_DownloadColumn : Entity
    {
        /// <summary>
        /// Duplicates _.TableName and must match it. As a const, its value is baked into calling
        /// assemblies at compile time.
        /// </summary>
        public const string Table = "VW_DownloadColumn";

        /// <summary>
        /// Every accessor goes through Get&lt;T&gt; and Set from Entity, using the column name as a
        /// string key. A spelling change in one place breaks the match with the view and with the
        /// Field of the same name.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Directory { get { return Get<string>("Directory"); } set { Set("Directory", value); } }
        public string ExpandURL { get { return Get<string>("ExpandURL"); } set { Set("ExpandURL", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// ParentID is a plain int, so a column with no parent still carries an int value here. Any
        /// null-versus-zero distinction must come from Entity's Get, not from this type.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public int PostSum { get { return Get<int>("PostSum"); } set { Set("PostSum", value); } }
        public string ReName { get { return Get<string>("ReName"); } set { Set("ReName", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowType is an int whose values are not named anywhere in this class. Code that branches
        /// on it must agree on their meaning elsewhere.
        /// </summary>
        public int ShowType { get { return Get<int>("ShowType"); } set { Set("ShowType", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// Enable and OrderID come last here, unlike in VW_AgentColumn, so the two classes share
        /// column names but not column order. Code that relies on position rather than name would
        /// not carry across.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }

        /// <summary>
        /// One Field per property, sixteen in all, each passing the view name as a literal second
        /// argument. These must change together with the properties.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_DownloadColumn";
            /// <summary>
            /// "*" makes this Field stand for every column rather than a single one.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_DownloadColumn");
            public static readonly Field ID = new Field("ID", "VW_DownloadColumn");
            public static readonly Field Directory = new Field("Directory", "VW_DownloadColumn");
            public static readonly Field ExpandURL = new Field("ExpandURL", "VW_DownloadColumn");
            public static readonly Field isBest = new Field("isBest", "VW_DownloadColumn");
            public static readonly Field isCommend = new Field("isCommend", "VW_DownloadColumn");
            public static readonly Field isTop = new Field("isTop", "VW_DownloadColumn");
            public static readonly Field ParentID = new Field("ParentID", "VW_DownloadColumn");
            public static readonly Field PostSum = new Field("PostSum", "VW_DownloadColumn");
            public static readonly Field ReName = new Field("ReName", "VW_DownloadColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_DownloadColumn");
            public static readonly Field ShowType = new Field("ShowType", "VW_DownloadColumn");
            public static readonly Field sid = new Field("sid", "VW_DownloadColumn");
            public static readonly Field Title = new Field("Title", "VW_DownloadColumn");
            public static readonly Field URL = new Field("URL", "VW_DownloadColumn");
            public static readonly Field Enable = new Field("Enable", "VW_DownloadColumn");
            public static readonly Field OrderID = new Field("OrderID", "VW_DownloadColumn");
        }
    }
}
