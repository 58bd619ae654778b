// Entity for table tbHelp.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Serializable is not inherited from the base type, so this class is marked on its own.
    /// Instances declare no fields of their own, since every value goes through the base class.
    /// </summary>
    [Serializable]
    public class tbHelp : Entity
    {
        /// <summary>
        /// A compile-time constant that is copied into calling assemblies, and kept identical to
        /// _.TableName.
        /// </summary>
        public const string Table = "tbHelp";

        /// <summary>
        /// Each property maps one column by the literal string passed to Get and Set, spelled
        /// exactly as written here (for example 'Authord', 'DetaiPageType', 'Reffer'). Changing a
        /// literal points the property at a different column name, so any such edit must be
        /// mirrored in the matching Field under _.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Authord { get { return Get<string>("Authord"); } set { Set("Authord", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string AuthorURL { get { return Get<string>("AuthorURL"); } set { Set("AuthorURL", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        /// <summary>
        /// ColumnID is an int column; this entity stores only the number and loads no related row.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// Delay is an int whose unit is not fixed by this class.
        /// </summary>
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// DeleteTime is a non-nullable DateTime, so Get&lt;DateTime&gt; always yields a value. It
        /// is a separate column from the isDelete flag, and this class does not keep the two
        /// consistent.
        /// </summary>
        public DateTime DeleteTime { get { return Get<DateTime>("DeleteTime"); } set { Set("DeleteTime", value); } }
        /// <summary>
        /// DetaiPageType is an int and DetaiPageURL a string; this class sets no rule tying one to
        /// the other.
        /// </summary>
        public int DetaiPageType { get { return Get<int>("DetaiPageType"); } set { Set("DetaiPageType", value); } }
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        /// <summary>
        /// Editor and EditorURL are stored as independent strings, as are Authord with AuthorURL
        /// and Reffer with RefferURL. This class does not check that a URL accompanies a name.
        /// </summary>
        public string Editor { get { return Get<string>("Editor"); } set { Set("Editor", value); } }
        public string EditorURL { get { return Get<string>("EditorURL"); } set { Set("EditorURL", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string FirstPage { get { return Get<string>("FirstPage"); } set { Set("FirstPage", value); } }
        /// <summary>
        /// Hits is a 32-bit int, so its range ends at 2147483647.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The is-prefixed flags keep the lower-case 'is' in both the property and the column key.
        /// Queries must use that same casing wherever the store treats names as case-sensitive.
        /// </summary>
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isDelete { get { return Get<bool>("isDelete"); } set { Set("isDelete", value); } }
        public bool isFullScreen { get { return Get<bool>("isFullScreen"); } set { Set("isFullScreen", value); } }
        public bool isToMobile { get { return Get<bool>("isToMobile"); } set { Set("isToMobile", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// KeywordContain is a bool, while KeywordMax and KeywordRepeat are ints. Nothing here
        /// bounds the ints or relates them to TitleKeyword or MetaKeyword.
        /// </summary>
        public bool KeywordContain { get { return Get<bool>("KeywordContain"); } set { Set("KeywordContain", value); } }
        public int KeywordMax { get { return Get<int>("KeywordMax"); } set { Set("KeywordMax", value); } }
        public int KeywordRepeat { get { return Get<int>("KeywordRepeat"); } set { Set("KeywordRepeat", value); } }
        /// <summary>
        /// MContent is a separate string column from Content; setting one never updates the other.
        /// </summary>
        public string MContent { get { return Get<string>("MContent"); } set { Set("MContent", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        /// <summary>
        /// MobilePage and MobilePath are strings read apart from isToMobile, and setting the flag
        /// does not fill them.
        /// </summary>
        public string MobilePage { get { return Get<string>("MobilePage"); } set { Set("MobilePage", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        /// <summary>
        /// MsgNewsIDs and MsgProductIDs are single strings, not collections. Any list of IDs they
        /// hold is packed into and parsed out of text outside this class.
        /// </summary>
        public string MsgNewsIDs { get { return Get<string>("MsgNewsIDs"); } set { Set("MsgNewsIDs", value); } }
        public string MsgProductIDs { get { return Get<string>("MsgProductIDs"); } set { Set("MsgProductIDs", value); } }
        public string MTitle { get { return Get<string>("MTitle"); } set { Set("MTitle", value); } }
        /// <summary>
        /// OpenMethod is free text rather than an enum, so this class accepts any string for it.
        /// </summary>
        public string OpenMethod { get { return Get<string>("OpenMethod"); } set { Set("OpenMethod", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PageModel { get { return Get<string>("PageModel"); } set { Set("PageModel", value); } }
        /// <summary>
        /// PageTitle, Title, ShortTitle and MTitle are four separate string columns; in this class
        /// none of them falls back to another.
        /// </summary>
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// PhotoName and PhotoPath are separate strings, as are BannerPath and BannerURL, and this
        /// class never combines them.
        /// </summary>
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string Reffer { get { return Get<string>("Reffer"); } set { Set("Reffer", value); } }
        public string RefferURL { get { return Get<string>("RefferURL"); } set { Set("RefferURL", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string ShortTitle { get { return Get<string>("ShortTitle"); } set { Set("ShortTitle", value); } }
        /// <summary>
        /// ShowTime is its own DateTime column, separate from InputTime and DeleteTime.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        /// <summary>
        /// Stars is an int with no range enforced here.
        /// </summary>
        public int Stars { get { return Get<int>("Stars"); } set { Set("Stars", value); } }
        /// <summary>
        /// Tag is one string column; if several tags are kept there, this class does not split
        /// them.
        /// </summary>
        public string Tag { get { return Get<string>("Tag"); } set { Set("Tag", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// These static Field descriptors mirror the properties one for one, all bound to 'tbHelp'.
        /// They are built once, when _ is first used, and are shared by every caller.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbHelp";
            /// <summary>
            /// All uses '*', so as a column reference it means every column of tbHelp. Selecting it
            /// pulls this whole wide row rather than chosen fields.
            /// </summary>
            public static readonly Field All = new Field("*", "tbHelp");
            public static readonly Field ID = new Field("ID", "tbHelp");
            public static readonly Field Authord = new Field("Authord", "tbHelp");
            public static readonly Field Authority = new Field("Authority", "tbHelp");
            public static readonly Field AuthorURL = new Field("AuthorURL", "tbHelp");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbHelp");
            public static readonly Field BannerPath = new Field("BannerPath", "tbHelp");
            public static readonly Field BannerURL = new Field("BannerURL", "tbHelp");
            public static readonly Field ColumnID = new Field("ColumnID", "tbHelp");
            public static readonly Field Content = new Field("Content", "tbHelp");
            public static readonly Field Delay = new Field("Delay", "tbHelp");
            public static readonly Field DeleteTime = new Field("DeleteTime", "tbHelp");
            public static readonly Field DetaiPageType = new Field("DetaiPageType", "tbHelp");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "tbHelp");
            public static readonly Field Editor = new Field("Editor", "tbHelp");
            public static readonly Field EditorURL = new Field("EditorURL", "tbHelp");
            public static readonly Field Enable = new Field("Enable", "tbHelp");
            public static readonly Field FirstPage = new Field("FirstPage", "tbHelp");
            public static readonly Field Hits = new Field("Hits", "tbHelp");
            public static readonly Field InputTime = new Field("InputTime", "tbHelp");
            public static readonly Field isBest = new Field("isBest", "tbHelp");
            public static readonly Field isCommend = new Field("isCommend", "tbHelp");
            public static readonly Field isDelete = new Field("isDelete", "tbHelp");
            public static readonly Field isFullScreen = new Field("isFullScreen", "tbHelp");
            public static readonly Field isToMobile = new Field("isToMobile", "tbHelp");
            public static readonly Field isTop = new Field("isTop", "tbHelp");
            public static readonly Field KeywordContain = new Field("KeywordContain", "tbHelp");
            public static readonly Field KeywordMax = new Field("KeywordMax", "tbHelp");
            public static readonly Field KeywordRepeat = new Field("KeywordRepeat", "tbHelp");
            public static readonly Field MContent = new Field("MContent", "tbHelp");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbHelp");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbHelp");
            public static readonly Field MobilePage = new Field("MobilePage", "tbHelp");
            public static readonly Field MobilePath = new Field("MobilePath", "tbHelp");
            public static readonly Field MsgNewsIDs = new Field("MsgNewsIDs", "tbHelp");
            public static readonly Field MsgProductIDs = new Field("MsgProductIDs", "tbHelp");
            public static readonly Field MTitle = new Field("MTitle", "tbHelp");
            public static readonly Field OpenMethod = new Field("OpenMethod", "tbHelp");
            public static readonly Field OrderID = new Field("OrderID", "tbHelp");
            public static readonly Field PageModel = new Field("PageModel", "tbHelp");
            public static readonly Field PageTitle = new Field("PageTitle", "tbHelp");
            public static readonly Field PhotoName = new Field("PhotoName", "tbHelp");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbHelp");
            public static readonly Field Reffer = new Field("Reffer", "tbHelp");
            public static readonly Field RefferURL = new Field("RefferURL", "tbHelp");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbHelp");
            public static readonly Field ShortTitle = new Field("ShortTitle", "tbHelp");
            public static readonly Field ShowTime = new Field("ShowTime", "tbHelp");
            public static readonly Field Stars = new Field("Stars", "tbHelp");
            public static readonly Field Tag = new Field("Tag", "tbHelp");
            public static readonly Field Title = new Field("Title", "tbHelp");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbHelp");
            public static readonly Field URL = new Field("URL", "tbHelp");
        }
    }
}
