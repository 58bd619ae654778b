// Entity for table tbDownload.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbDownload table onto typed properties. Each getter calls the inherited
    /// Get&lt;T&gt; and each setter calls Set, both under the property's own name as the key, so a
    /// property and its column share one slot. Value types here (int, bool, decimal, double,
    /// DateTime) can never be null through these properties. The nested class _ mirrors every
    /// property with a Field carrying the column name and "tbDownload". It also adds a "*" Field,
    /// so queries can name columns without retyping string literals.
    /// </summary>
    [Serializable]
    public class tbDownload : Entity
    {
        /// <summary>
        /// Duplicates _.TableName; nothing ties the two together, so a table rename must update
        /// both and every Field literal.
        /// </summary>
        public const string Table = "tbDownload";

        /// <summary>
        /// The getter and setter pass the same literal. A typo in only one of them would make them
        /// read and write different keys, and the property would silently lose what was set.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// AgencyPrice, Price and UserPrice are all decimal, so they can be added or compared
        /// directly without conversion.
        /// </summary>
        public decimal AgencyPrice { get { return Get<decimal>("AgencyPrice"); } set { Set("AgencyPrice", value); } }
        public string Attribute { get { return Get<string>("Attribute"); } set { Set("Attribute", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        /// <summary>
        /// BannerHeight is an int; this class accepts zero or negative values unchanged.
        /// </summary>
        public int BannerHeight { get { return Get<int>("BannerHeight"); } set { Set("BannerHeight", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        /// <summary>
        /// CmdNum is a plain int column; any meaning for its values lies outside this class.
        /// </summary>
        public int CmdNum { get { return Get<int>("CmdNum"); } set { Set("CmdNum", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// CustomerFields, CustomFields01 and CustomFields02 have three distinct keys. Setting one
        /// leaves the others untouched.
        /// </summary>
        public string CustomerFields { get { return Get<string>("CustomerFields"); } set { Set("CustomerFields", value); } }
        public string CustomFields01 { get { return Get<string>("CustomFields01"); } set { Set("CustomFields01", value); } }
        public string CustomFields02 { get { return Get<string>("CustomFields02"); } set { Set("CustomFields02", value); } }
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// DeleteTime is a non-nullable DateTime, so it cannot express "no time" as null. The
        /// isDelete flag below is a separate column, and nothing here keeps the two in step.
        /// </summary>
        public DateTime DeleteTime { get { return Get<DateTime>("DeleteTime"); } set { Set("DeleteTime", value); } }
        /// <summary>
        /// The key, the property name and the Field in _ all use the spelling DetaiPageType.
        /// Changing any one of them alone breaks the match with the column.
        /// </summary>
        public int DetaiPageType { get { return Get<int>("DetaiPageType"); } set { Set("DetaiPageType", value); } }
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        /// <summary>
        /// Discount is double while the price columns are decimal. C# will not mix them implicitly,
        /// so Price * Discount does not compile, whereas Price * (decimal)Discount does. For
        /// example, 100m * (decimal)0.8 gives 80.0.
        /// </summary>
        public double Discount { get { return Get<double>("Discount"); } set { Set("Discount", value); } }
        public string DownloadURL { get { return Get<string>("DownloadURL"); } set { Set("DownloadURL", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string FirstPage { get { return Get<string>("FirstPage"); } set { Set("FirstPage", value); } }
        /// <summary>
        /// Hits is a 32-bit int with a maximum of 2,147,483,647. In the default unchecked context,
        /// adding past that wraps to a negative number.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// isBest, isCommend, isDelete, isHot and isTop are independent bool columns. Nothing here
        /// stops several of them being true at once.
        /// </summary>
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isDelete { get { return Get<bool>("isDelete"); } set { Set("isDelete", value); } }
        public bool isHot { get { return Get<bool>("isHot"); } set { Set("isHot", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// KeywordContain, KeywordMax and KeywordRepeat are three separate columns, one bool and
        /// two ints, with no checks between them.
        /// </summary>
        public bool KeywordContain { get { return Get<bool>("KeywordContain"); } set { Set("KeywordContain", value); } }
        public int KeywordMax { get { return Get<int>("KeywordMax"); } set { Set("KeywordMax", value); } }
        public int KeywordRepeat { get { return Get<int>("KeywordRepeat"); } set { Set("KeywordRepeat", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        /// <summary>
        /// OrderID is stored as a plain int; this class enforces no uniqueness or range on it.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string OtherColumns { get { return Get<string>("OtherColumns"); } set { Set("OtherColumns", value); } }
        public string OtherPhotos { get { return Get<string>("OtherPhotos"); } set { Set("OtherPhotos", value); } }
        /// <summary>
        /// OtherPrice is a string, unlike the decimal price columns. Any amounts inside it must be
        /// parsed by the caller before arithmetic.
        /// </summary>
        public string OtherPrice { get { return Get<string>("OtherPrice"); } set { Set("OtherPrice", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// Point and ReturnPoint are separate int columns with no relation enforced between them.
        /// </summary>
        public int Point { get { return Get<int>("Point"); } set { Set("Point", value); } }
        public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
        public int RankTimes { get { return Get<int>("RankTimes"); } set { Set("RankTimes", value); } }
        public int ReturnPoint { get { return Get<int>("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowTime and InputTime are distinct DateTime columns; setting one never changes the
        /// other.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        public int Stars { get { return Get<int>("Stars"); } set { Set("Stars", value); } }
        public string Tag { get { return Get<string>("Tag"); } set { Set("Tag", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        public decimal UserPrice { get { return Get<decimal>("UserPrice"); } set { Set("UserPrice", value); } }
        /// <summary>
        /// VideoKey is the last column property; each property here has exactly one matching Field
        /// in _.
        /// </summary>
        public string VideoKey { get { return Get<string>("VideoKey"); } set { Set("VideoKey", value); } }

        /// <summary>
        /// Every Field in _ is built with the column name first and the table name second. Adding a
        /// property means adding a Field with the same string here too.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbDownload";
            /// <summary>
            /// All pairs the "*" wildcard with the table name, standing for every column at once
            /// rather than a single one.
            /// </summary>
            public static readonly Field All = new Field("*", "tbDownload");
            /// <summary>
            /// The ID Field carries the same "ID" string that the ID property passes to Get and
            /// Set.
            /// </summary>
            public static readonly Field ID = new Field("ID", "tbDownload");
            public static readonly Field AgencyPrice = new Field("AgencyPrice", "tbDownload");
            public static readonly Field Attribute = new Field("Attribute", "tbDownload");
            public static readonly Field Authority = new Field("Authority", "tbDownload");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbDownload");
            public static readonly Field BannerHeight = new Field("BannerHeight", "tbDownload");
            public static readonly Field BannerPath = new Field("BannerPath", "tbDownload");
            public static readonly Field BannerURL = new Field("BannerURL", "tbDownload");
            public static readonly Field CmdNum = new Field("CmdNum", "tbDownload");
            public static readonly Field ColumnID = new Field("ColumnID", "tbDownload");
            public static readonly Field Content = new Field("Content", "tbDownload");
            public static readonly Field CustomerFields = new Field("CustomerFields", "tbDownload");
            public static readonly Field CustomFields01 = new Field("CustomFields01", "tbDownload");
            public static readonly Field CustomFields02 = new Field("CustomFields02", "tbDownload");
            public static readonly Field Delay = new Field("Delay", "tbDownload");
            public static readonly Field DeleteTime = new Field("DeleteTime", "tbDownload");
            /// <summary>
            /// Uses the same DetaiPageType spelling as the property key, so both address one
            /// column.
            /// </summary>
            public static readonly Field DetaiPageType = new Field("DetaiPageType", "tbDownload");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "tbDownload");
            /// <summary>
            /// The Field only names the column; the double type of Discount lives in the property,
            /// not in this Field.
            /// </summary>
            public static readonly Field Discount = new Field("Discount", "tbDownload");
            public static readonly Field DownloadURL = new Field("DownloadURL", "tbDownload");
            public static readonly Field Enable = new Field("Enable", "tbDownload");
            public static readonly Field FirstPage = new Field("FirstPage", "tbDownload");
            public static readonly Field Hits = new Field("Hits", "tbDownload");
            public static readonly Field InputTime = new Field("InputTime", "tbDownload");
            public static readonly Field isBest = new Field("isBest", "tbDownload");
            public static readonly Field isCommend = new Field("isCommend", "tbDownload");
            /// <summary>
            /// The isDelete Field is independent of the DeleteTime Field, just as the two
            /// properties are.
            /// </summary>
            public static readonly Field isDelete = new Field("isDelete", "tbDownload");
            public static readonly Field isHot = new Field("isHot", "tbDownload");
            public static readonly Field isTop = new Field("isTop", "tbDownload");
            public static readonly Field KeywordContain = new Field("KeywordContain", "tbDownload");
            public static readonly Field KeywordMax = new Field("KeywordMax", "tbDownload");
            public static readonly Field KeywordRepeat = new Field("KeywordRepeat", "tbDownload");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbDownload");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbDownload");
            public static readonly Field OrderID = new Field("OrderID", "tbDownload");
            public static readonly Field OtherColumns = new Field("OtherColumns", "tbDownload");
            public static readonly Field OtherPhotos = new Field("OtherPhotos", "tbDownload");
            /// <summary>
            /// OtherPrice is named here like any other column, even though its property is a string
            /// rather than a decimal.
            /// </summary>
            public static readonly Field OtherPrice = new Field("OtherPrice", "tbDownload");
            public static readonly Field PageTitle = new Field("PageTitle", "tbDownload");
            public static readonly Field PhotoName = new Field("PhotoName", "tbDownload");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbDownload");
            public static readonly Field Point = new Field("Point", "tbDownload");
            public static readonly Field Price = new Field("Price", "tbDownload");
            public static readonly Field RankTimes = new Field("RankTimes", "tbDownload");
            public static readonly Field ReturnPoint = new Field("ReturnPoint", "tbDownload");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbDownload");
            public static readonly Field ShowTime = new Field("ShowTime", "tbDownload");
            public static readonly Field Stars = new Field("Stars", "tbDownload");
            public static readonly Field Tag = new Field("Tag", "tbDownload");
            public static readonly Field Title = new Field("Title", "tbDownload");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbDownload");
            public static readonly Field URL = new Field("URL", "tbDownload");
            public static readonly Field UserPrice = new Field("UserPrice", "tbDownload");
            /// <summary>
            /// The last Field, closing the one-to-one list that mirrors the properties above.
            /// </summary>
            public static readonly Field VideoKey = new Field("VideoKey", "tbDownload");
        }
    }
}
