// Entity for table tbNewsColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of table tbNewsColumn. Every property holds no state of its own:
    /// it passes its column name as a string key to the base Entity's Get&lt;T&gt; or Set. The
    /// [Serializable] attribute lets instances go through standard .NET serialization. The nested
    /// class _ supplies a Field descriptor for each of the same columns.
    /// </summary>
    [Serializable]
    public class tbNewsColumn : Entity
    {
        /// <summary>
        /// Holds the same string as _.TableName and the second argument of every Field in _. None
        /// of these reads from the others, so renaming the table means changing all of them by
        /// hand.
        /// </summary>
        public const string Table = "tbNewsColumn";

        /// <summary>
        /// The key string in each accessor is the column name. A typo compiles but reads or writes
        /// a different key than the matching Field in _, so keep the getter, the setter and the
        /// Field literal identical.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        public string DefaultTag { get { return Get<string>("DefaultTag"); } set { Set("DefaultTag", value); } }
        public string Directory { get { return Get<string>("Directory"); } set { Set("Directory", value); } }
        /// <summary>
        /// Enable and the is* flags below are separate bool columns, so setting one never changes
        /// another.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string ExpandURL { get { return Get<string>("ExpandURL"); } set { Set("ExpandURL", value); } }
        /// <summary>
        /// Height and Width are independent int columns, and nothing here keeps them in any ratio.
        /// </summary>
        public int Height { get { return Get<int>("Height"); } set { Set("Height", value); } }
        public string Icon { get { return Get<string>("Icon"); } set { Set("Icon", value); } }
        /// <summary>
        /// This class never fills in InputTime; its value comes only from the caller or from the
        /// loaded row.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isFullScreen { get { return Get<bool>("isFullScreen"); } set { Set("isFullScreen", value); } }
        public bool isShowDesc { get { return Get<bool>("isShowDesc"); } set { Set("isShowDesc", value); } }
        public bool isShowIntroduction { get { return Get<bool>("isShowIntroduction"); } set { Set("isShowIntroduction", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        /// <summary>
        /// MParsePage and MShowDetail are their own columns, apart from ParsePage and ShowDetail.
        /// Writing one of a pair never updates the other.
        /// </summary>
        public string MParsePage { get { return Get<string>("MParsePage"); } set { Set("MParsePage", value); } }
        public int MShowDetail { get { return Get<int>("MShowDetail"); } set { Set("MShowDetail", value); } }
        /// <summary>
        /// OrderID and ParentID are plain ints. The class enforces no link between ParentID and the
        /// ID of another row, and no uniqueness of OrderID.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// PageSize has no range check here, so zero or negative values pass through unchanged to
        /// whatever reads them.
        /// </summary>
        public int PageSize { get { return Get<int>("PageSize"); } set { Set("PageSize", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ParsePage { get { return Get<string>("ParsePage"); } set { Set("ParsePage", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public int ShowDetail { get { return Get<int>("ShowDetail"); } set { Set("ShowDetail", value); } }
        /// <summary>
        /// ShowType is a bare int, and this class defines no meaning for its numbers.
        /// </summary>
        public int ShowType { get { return Get<int>("ShowType"); } set { Set("ShowType", value); } }
        public string TempPath { get { return Get<string>("TempPath"); } set { Set("TempPath", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        public int Width { get { return Get<int>("Width"); } set { Set("Width", value); } }

        /// <summary>
        /// The nested class named _ mirrors each property with a static readonly Field built from
        /// the column name and the table name. Code can then refer to tbNewsColumn._.Title instead
        /// of repeating literals. The fields are created once, during type initialization, before
        /// first use.
        /// </summary>
        public static class _
        {
            /// <summary>
            /// Duplicates the outer Table constant, so keep the two equal.
            /// </summary>
            public const string TableName = "tbNewsColumn";
            /// <summary>
            /// All passes "*" as the column name, which stands for every column of the table rather
            /// than a single one.
            /// </summary>
            public static readonly Field All = new Field("*", "tbNewsColumn");
            /// <summary>
            /// Each Field repeats the literal table name instead of using TableName, so a rename
            /// has to touch every line here.
            /// </summary>
            public static readonly Field ID = new Field("ID", "tbNewsColumn");
            public static readonly Field Authority = new Field("Authority", "tbNewsColumn");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbNewsColumn");
            public static readonly Field BannerPath = new Field("BannerPath", "tbNewsColumn");
            public static readonly Field BannerURL = new Field("BannerURL", "tbNewsColumn");
            public static readonly Field DefaultTag = new Field("DefaultTag", "tbNewsColumn");
            public static readonly Field Directory = new Field("Directory", "tbNewsColumn");
            public static readonly Field Enable = new Field("Enable", "tbNewsColumn");
            public static readonly Field ExpandURL = new Field("ExpandURL", "tbNewsColumn");
            public static readonly Field Height = new Field("Height", "tbNewsColumn");
            public static readonly Field Icon = new Field("Icon", "tbNewsColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbNewsColumn");
            public static readonly Field isBest = new Field("isBest", "tbNewsColumn");
            public static readonly Field isCommend = new Field("isCommend", "tbNewsColumn");
            public static readonly Field isFullScreen = new Field("isFullScreen", "tbNewsColumn");
            public static readonly Field isShowDesc = new Field("isShowDesc", "tbNewsColumn");
            public static readonly Field isShowIntroduction = new Field("isShowIntroduction", "tbNewsColumn");
            public static readonly Field isTop = new Field("isTop", "tbNewsColumn");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbNewsColumn");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbNewsColumn");
            public static readonly Field MParsePage = new Field("MParsePage", "tbNewsColumn");
            public static readonly Field MShowDetail = new Field("MShowDetail", "tbNewsColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbNewsColumn");
            public static readonly Field PageSize = new Field("PageSize", "tbNewsColumn");
            public static readonly Field PageTitle = new Field("PageTitle", "tbNewsColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbNewsColumn");
            public static readonly Field ParsePage = new Field("ParsePage", "tbNewsColumn");
            public static readonly Field PhotoName = new Field("PhotoName", "tbNewsColumn");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbNewsColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbNewsColumn");
            public static readonly Field ShowDetail = new Field("ShowDetail", "tbNewsColumn");
            public static readonly Field ShowType = new Field("ShowType", "tbNewsColumn");
            public static readonly Field TempPath = new Field("TempPath", "tbNewsColumn");
            public static readonly Field Title = new Field("Title", "tbNewsColumn");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbNewsColumn");
            public static readonly Field URL = new Field("URL", "tbNewsColumn");
            /// <summary>
            /// Any column added to the entity needs both a property above and a Field here with the
            /// same literal.
            /// </summary>
            public static readonly Field Width = new Field("Width", "tbNewsColumn");
        }
    }
}
