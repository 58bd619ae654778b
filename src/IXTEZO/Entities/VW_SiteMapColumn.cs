// Entity for view VW_SiteMapColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to rows of the VW_SiteMapColumn view. Properties read and write values by
    /// column-name key through the inherited Get and Set. The nested class _ exposes the same
    /// column names as Field objects for building queries.
    /// </summary>
    [Serializable]
    public class VW_SiteMapColumn : Entity
    {
        /// <summary>
        /// Same string as _.TableName below; a rename has to touch both.
        /// </summary>
        public const string Table = "VW_SiteMapColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID and ID are plain ints, so callers never receive null from them. Whatever a
        /// stored value is, it arrives as an int produced by Get&lt;int&gt;.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ReName { get { return Get<string>("ReName"); } set { Set("ReName", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// The lowercase key "sid" must stay spelled exactly as here and as in the sid Field below,
        /// because the string picks the column.
        /// </summary>
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Field objects carry the view name as a second argument, so each one names a column of
        /// VW_SiteMapColumn rather than a bare column name.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_SiteMapColumn";
            /// <summary>
            /// "*" in the column slot names all columns of the view at once.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_SiteMapColumn");
            public static readonly Field ID = new Field("ID", "VW_SiteMapColumn");
            public static readonly Field Enable = new Field("Enable", "VW_SiteMapColumn");
            public static readonly Field InputTime = new Field("InputTime", "VW_SiteMapColumn");
            public static readonly Field OrderID = new Field("OrderID", "VW_SiteMapColumn");
            public static readonly Field ParentID = new Field("ParentID", "VW_SiteMapColumn");
            public static readonly Field ReName = new Field("ReName", "VW_SiteMapColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_SiteMapColumn");
            public static readonly Field sid = new Field("sid", "VW_SiteMapColumn");
            public static readonly Field URL = new Field("URL", "VW_SiteMapColumn");
        }
    }
}
