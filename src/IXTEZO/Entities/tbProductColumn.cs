// Entity for table tbProductColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbProductColumn : Entity
    {
        /// <summary>
        /// Table is a compile-time constant, so code in other assemblies keeps the old text until
        /// it is rebuilt; it must equal _.TableName.
        /// </summary>
        public const string Table = "tbProductColumn";

        /// <summary>
        /// ID is read and written through the key "ID", the same text _.ID carries, and nothing in
        /// this class assigns it.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ADKeyword is plain text read and written as is; isShowAD is a separate flag, and neither
        /// is checked against the other here.
        /// </summary>
        public string ADKeyword { get { return Get<string>("ADKeyword"); } set { Set("ADKeyword", value); } }
        public string Attribute { get { return Get<string>("Attribute"); } set { Set("Attribute", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        /// <summary>
        /// The key "BrankName" must keep exactly this spelling to match _.BrankName and the table
        /// column; it is a different key from tbProduct's BrandKeyName, so the two are not linked
        /// by name.
        /// </summary>
        public string BrankName { get { return Get<string>("BrankName"); } set { Set("BrankName", value); } }
        public string DefaultTag { get { return Get<string>("DefaultTag"); } set { Set("DefaultTag", value); } }
        /// <summary>
        /// Directory, TempPath, ParsePage and MParsePage are stored strings only; this class does
        /// not check that a path exists or is well formed.
        /// </summary>
        public string Directory { get { return Get<string>("Directory"); } set { Set("Directory", value); } }
        /// <summary>
        /// Discount is a decimal with no range check here, so values such as 1.5 or -0.2 are stored
        /// as given; decimal keeps such base-10 fractions exact.
        /// </summary>
        public decimal Discount { get { return Get<decimal>("Discount"); } set { Set("Discount", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string ExpandURL { get { return Get<string>("ExpandURL"); } set { Set("ExpandURL", value); } }
        public string ExtendTag { get { return Get<string>("ExtendTag"); } set { Set("ExtendTag", value); } }
        /// <summary>
        /// Height and Width are ints with no lower bound here, so 0 or negative sizes pass through
        /// unchanged.
        /// </summary>
        public int Height { get { return Get<int>("Height"); } set { Set("Height", value); } }
        public string Icon { get { return Get<string>("Icon"); } set { Set("Icon", value); } }
        /// <summary>
        /// InputTime is a non-nullable DateTime and no constructor here sets it, so its value is
        /// whatever was assigned or loaded.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isFullScreen { get { return Get<bool>("isFullScreen"); } set { Set("isFullScreen", value); } }
        /// <summary>
        /// The isShow* flags are independent bool columns; this class applies no rule between them,
        /// isShowSubFolder included.
        /// </summary>
        public bool isShowAD { get { return Get<bool>("isShowAD"); } set { Set("isShowAD", value); } }
        public bool isShowCommend { get { return Get<bool>("isShowCommend"); } set { Set("isShowCommend", value); } }
        public bool isShowDesc { get { return Get<bool>("isShowDesc"); } set { Set("isShowDesc", value); } }
        public bool isShowMsg { get { return Get<bool>("isShowMsg"); } set { Set("isShowMsg", value); } }
        public bool isShowSubFolder { get { return Get<bool>("isShowSubFolder"); } set { Set("isShowSubFolder", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        /// <summary>
        /// MParsePage and ParsePage are separate columns; nothing here copies one into the other.
        /// </summary>
        public string MParsePage { get { return Get<string>("MParsePage"); } set { Set("MParsePage", value); } }
        /// <summary>
        /// MsgNewsIDs, MsgProductIDs and MsgTags are strings that this class does not parse, so any
        /// list format inside them is set by whoever writes them.
        /// </summary>
        public string MsgNewsIDs { get { return Get<string>("MsgNewsIDs"); } set { Set("MsgNewsIDs", value); } }
        public string MsgProductIDs { get { return Get<string>("MsgProductIDs"); } set { Set("MsgProductIDs", value); } }
        public string MsgTags { get { return Get<string>("MsgTags"); } set { Set("MsgTags", value); } }
        /// <summary>
        /// MShowDetail is an int with no fixed set of values here, so any int is stored, including
        /// ones callers do not handle.
        /// </summary>
        public int MShowDetail { get { return Get<int>("MShowDetail"); } set { Set("MShowDetail", value); } }
        /// <summary>
        /// OrderID is not checked for uniqueness, so sibling columns may share a value.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// PageSize accepts any int, including 0 and negatives, and nothing in this class clamps
        /// it; integer division by a PageSize of 0 throws DivideByZeroException.
        /// </summary>
        public int PageSize { get { return Get<int>("PageSize"); } set { Set("PageSize", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// ParentID is not checked against ID or other rows, so a row can name itself as parent and
        /// a chain of rows can loop back.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ParsePage { get { return Get<string>("ParsePage"); } set { Set("ParsePage", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string TempPath { get { return Get<string>("TempPath"); } set { Set("TempPath", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        public int Width { get { return Get<int>("Width"); } set { Set("Width", value); } }

        /// <summary>
        /// _ holds one Field per property above, built once on first use and shared; the strings
        /// here and the keys in Get/Set must change together.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductColumn";
            public static readonly Field All = new Field("*", "tbProductColumn");
            public static readonly Field ID = new Field("ID", "tbProductColumn");
            public static readonly Field ADKeyword = new Field("ADKeyword", "tbProductColumn");
            public static readonly Field Attribute = new Field("Attribute", "tbProductColumn");
            public static readonly Field Authority = new Field("Authority", "tbProductColumn");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbProductColumn");
            public static readonly Field BannerPath = new Field("BannerPath", "tbProductColumn");
            public static readonly Field BannerURL = new Field("BannerURL", "tbProductColumn");
            /// <summary>
            /// The Field text "BrankName" must match the property key exactly, or the two refer to
            /// different columns.
            /// </summary>
            public static readonly Field BrankName = new Field("BrankName", "tbProductColumn");
            public static readonly Field DefaultTag = new Field("DefaultTag", "tbProductColumn");
            public static readonly Field Directory = new Field("Directory", "tbProductColumn");
            /// <summary>
            /// Field is given only the column and table names, so the decimal type of Discount is
            /// known only to the property above.
            /// </summary>
            public static readonly Field Discount = new Field("Discount", "tbProductColumn");
            public static readonly Field Enable = new Field("Enable", "tbProductColumn");
            public static readonly Field ExpandURL = new Field("ExpandURL", "tbProductColumn");
            public static readonly Field ExtendTag = new Field("ExtendTag", "tbProductColumn");
            public static readonly Field Height = new Field("Height", "tbProductColumn");
            public static readonly Field Icon = new Field("Icon", "tbProductColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbProductColumn");
            public static readonly Field isBest = new Field("isBest", "tbProductColumn");
            public static readonly Field isCommend = new Field("isCommend", "tbProductColumn");
            public static readonly Field isFullScreen = new Field("isFullScreen", "tbProductColumn");
            public static readonly Field isShowAD = new Field("isShowAD", "tbProductColumn");
            public static readonly Field isShowCommend = new Field("isShowCommend", "tbProductColumn");
            public static readonly Field isShowDesc = new Field("isShowDesc", "tbProductColumn");
            public static readonly Field isShowMsg = new Field("isShowMsg", "tbProductColumn");
            public static readonly Field isShowSubFolder = new Field("isShowSubFolder", "tbProductColumn");
            public static readonly Field isTop = new Field("isTop", "tbProductColumn");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbProductColumn");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbProductColumn");
            public static readonly Field MParsePage = new Field("MParsePage", "tbProductColumn");
            public static readonly Field MsgNewsIDs = new Field("MsgNewsIDs", "tbProductColumn");
            public static readonly Field MsgProductIDs = new Field("MsgProductIDs", "tbProductColumn");
            public static readonly Field MsgTags = new Field("MsgTags", "tbProductColumn");
            public static readonly Field MShowDetail = new Field("MShowDetail", "tbProductColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbProductColumn");
            public static readonly Field PageSize = new Field("PageSize", "tbProductColumn");
            public static readonly Field PageTitle = new Field("PageTitle", "tbProductColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbProductColumn");
            public static readonly Field ParsePage = new Field("ParsePage", "tbProductColumn");
            public static readonly Field PhotoName = new Field("PhotoName", "tbProductColumn");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbProductColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProductColumn");
            public static readonly Field TempPath = new Field("TempPath", "tbProductColumn");
            public static readonly Field Title = new Field("Title", "tbProductColumn");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbProductColumn");
            public static readonly Field URL = new Field("URL", "tbProductColumn");
            /// <summary>
            /// Width is the last Field and matches the last property; new columns go into both
            /// lists.
            /// </summary>
            public static readonly Field Width = new Field("Width", "tbProductColumn");
        }
    }
}
