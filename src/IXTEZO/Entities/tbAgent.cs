// Entity for table tbAgent.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps rows of the tbAgent table onto typed properties. Every property reads and writes one
    /// column through the inherited Get and Set, using a string key that matches the property name.
    /// The nested class _ repeats each key as a Field bound to "tbAgent", so query code and
    /// property access refer to the same columns. The type mixes content text, SEO strings, mobile
    /// variants, display flags and ordering numbers. Nothing in it enforces relationships between
    /// those columns; each value is stored and returned on its own. Adding or renaming a column
    /// means editing both the property and its Field.
    /// </summary>
    [Serializable]
    public class tbAgent : Entity
    {
        /// <summary>
        /// Same literal as _.TableName; both need to change together.
        /// </summary>
        public const string Table = "tbAgent";

        /// <summary>
        /// ID is a non-nullable int, so callers always receive a number.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// The key is spelled "Authord", and the Field below uses the same spelling. Keep that
        /// spelling, since the string selects the column.
        /// </summary>
        public string Authord { get { return Get<string>("Authord"); } set { Set("Authord", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string AuthorURL { get { return Get<string>("AuthorURL"); } set { Set("AuthorURL", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        /// <summary>
        /// ColumnID is only an int held on this row; this class loads nothing from it.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// Delay is an int with no unit or range checked here.
        /// </summary>
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// DeleteTime and isDelete are separate columns. Setting one does not change the other, so
        /// code that marks a row deleted must write both if it wants them to agree.
        /// </summary>
        public DateTime DeleteTime { get { return Get<DateTime>("DeleteTime"); } set { Set("DeleteTime", value); } }
        /// <summary>
        /// "DetaiPageType" and "DetaiPageURL" are the exact keys; the properties and Fields must
        /// keep this spelling.
        /// </summary>
        public int DetaiPageType { get { return Get<int>("DetaiPageType"); } set { Set("DetaiPageType", value); } }
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        public string Editor { get { return Get<string>("Editor"); } set { Set("Editor", value); } }
        public string EditorURL { get { return Get<string>("EditorURL"); } set { Set("EditorURL", value); } }
        /// <summary>
        /// Enable and the is* flags are non-nullable bools, so callers always get true or false
        /// from them.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string FirstPage { get { return Get<string>("FirstPage"); } set { Set("FirstPage", value); } }
        /// <summary>
        /// Hits is a plain int; this class never increments it, and any change comes through Set.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isDelete { get { return Get<bool>("isDelete"); } set { Set("isDelete", value); } }
        public bool isFullScreen { get { return Get<bool>("isFullScreen"); } set { Set("isFullScreen", value); } }
        public bool isToMobile { get { return Get<bool>("isToMobile"); } set { Set("isToMobile", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// KeywordContain is a bool, while KeywordMax and KeywordRepeat are ints. They are read and
        /// written independently, with no range checks in this class.
        /// </summary>
        public bool KeywordContain { get { return Get<bool>("KeywordContain"); } set { Set("KeywordContain", value); } }
        public int KeywordMax { get { return Get<int>("KeywordMax"); } set { Set("KeywordMax", value); } }
        public int KeywordRepeat { get { return Get<int>("KeywordRepeat"); } set { Set("KeywordRepeat", value); } }
        /// <summary>
        /// MContent and MTitle are separate columns from Content and Title, each with its own key,
        /// so writing one never updates the other.
        /// </summary>
        public string MContent { get { return Get<string>("MContent"); } set { Set("MContent", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        /// <summary>
        /// MobilePage and MobilePath are independent strings stored as given.
        /// </summary>
        public string MobilePage { get { return Get<string>("MobilePage"); } set { Set("MobilePage", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        /// <summary>
        /// MsgNewsIDs and MsgProductIDs are single strings; this class does no splitting or parsing
        /// of their contents.
        /// </summary>
        public string MsgNewsIDs { get { return Get<string>("MsgNewsIDs"); } set { Set("MsgNewsIDs", value); } }
        public string MsgProductIDs { get { return Get<string>("MsgProductIDs"); } set { Set("MsgProductIDs", value); } }
        public string MTitle { get { return Get<string>("MTitle"); } set { Set("MTitle", value); } }
        /// <summary>
        /// OrderID is a non-nullable int, so callers always get a number from it.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PageModel { get { return Get<string>("PageModel"); } set { Set("PageModel", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// PhotoName and PhotoPath are separate strings; nothing here checks that one matches the
        /// other.
        /// </summary>
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// The keys "Reffer" and "RefferURL" keep this exact spelling, in the properties and in the
        /// Fields below.
        /// </summary>
        public string Reffer { get { return Get<string>("Reffer"); } set { Set("Reffer", value); } }
        public string RefferURL { get { return Get<string>("RefferURL"); } set { Set("RefferURL", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string ShortTitle { get { return Get<string>("ShortTitle"); } set { Set("ShortTitle", value); } }
        /// <summary>
        /// ShowTime is a separate DateTime from InputTime and DeleteTime, and this class never
        /// derives one from another.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        /// <summary>
        /// Stars is an int with no range enforced here.
        /// </summary>
        public int Stars { get { return Get<int>("Stars"); } set { Set("Stars", value); } }
        /// <summary>
        /// Tag is held as one string column; this class does not split it.
        /// </summary>
        public string Tag { get { return Get<string>("Tag"); } set { Set("Tag", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// TitleKeyword is a string column of its own, separate from MetaKeyword.
        /// </summary>
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// One Field per property, each paired with "tbAgent"; the keys must match the property
        /// keys exactly.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAgent";
            /// <summary>
            /// "*" in the column slot names every column of tbAgent.
            /// </summary>
            public static readonly Field All = new Field("*", "tbAgent");
            public static readonly Field ID = new Field("ID", "tbAgent");
            public static readonly Field Authord = new Field("Authord", "tbAgent");
            public static readonly Field Authority = new Field("Authority", "tbAgent");
            public static readonly Field AuthorURL = new Field("AuthorURL", "tbAgent");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbAgent");
            public static readonly Field BannerPath = new Field("BannerPath", "tbAgent");
            public static readonly Field BannerURL = new Field("BannerURL", "tbAgent");
            public static readonly Field ColumnID = new Field("ColumnID", "tbAgent");
            public static readonly Field Content = new Field("Content", "tbAgent");
            public static readonly Field Delay = new Field("Delay", "tbAgent");
            public static readonly Field DeleteTime = new Field("DeleteTime", "tbAgent");
            /// <summary>
            /// The Field keys repeat the "DetaiPage" spelling used by the properties above.
            /// </summary>
            public static readonly Field DetaiPageType = new Field("DetaiPageType", "tbAgent");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "tbAgent");
            public static readonly Field Editor = new Field("Editor", "tbAgent");
            public static readonly Field EditorURL = new Field("EditorURL", "tbAgent");
            public static readonly Field Enable = new Field("Enable", "tbAgent");
            public static readonly Field FirstPage = new Field("FirstPage", "tbAgent");
            public static readonly Field Hits = new Field("Hits", "tbAgent");
            public static readonly Field InputTime = new Field("InputTime", "tbAgent");
            public static readonly Field isBest = new Field("isBest", "tbAgent");
            public static readonly Field isCommend = new Field("isCommend", "tbAgent");
            public static readonly Field isDelete = new Field("isDelete", "tbAgent");
            public static readonly Field isFullScreen = new Field("isFullScreen", "tbAgent");
            public static readonly Field isToMobile = new Field("isToMobile", "tbAgent");
            public static readonly Field isTop = new Field("isTop", "tbAgent");
            public static readonly Field KeywordContain = new Field("KeywordContain", "tbAgent");
            public static readonly Field KeywordMax = new Field("KeywordMax", "tbAgent");
            public static readonly Field KeywordRepeat = new Field("KeywordRepeat", "tbAgent");
            public static readonly Field MContent = new Field("MContent", "tbAgent");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbAgent");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbAgent");
            public static readonly Field MobilePage = new Field("MobilePage", "tbAgent");
            public static readonly Field MobilePath = new Field("MobilePath", "tbAgent");
            public static readonly Field MsgNewsIDs = new Field("MsgNewsIDs", "tbAgent");
            public static readonly Field MsgProductIDs = new Field("MsgProductIDs", "tbAgent");
            public static readonly Field MTitle = new Field("MTitle", "tbAgent");
            public static readonly Field OrderID = new Field("OrderID", "tbAgent");
            public static readonly Field PageModel = new Field("PageModel", "tbAgent");
            public static readonly Field PageTitle = new Field("PageTitle", "tbAgent");
            public static readonly Field PhotoName = new Field("PhotoName", "tbAgent");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbAgent");
            /// <summary>
            /// "Reffer" here must stay identical to the property key, or queries and property
            /// access will point at different columns.
            /// </summary>
            public static readonly Field Reffer = new Field("Reffer", "tbAgent");
            public static readonly Field RefferURL = new Field("RefferURL", "tbAgent");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbAgent");
            public static readonly Field ShortTitle = new Field("ShortTitle", "tbAgent");
            public static readonly Field ShowTime = new Field("ShowTime", "tbAgent");
            public static readonly Field Stars = new Field("Stars", "tbAgent");
            public static readonly Field Tag = new Field("Tag", "tbAgent");
            public static readonly Field Title = new Field("Title", "tbAgent");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbAgent");
            public static readonly Field URL = new Field("URL", "tbAgent");
        }
    }
}
