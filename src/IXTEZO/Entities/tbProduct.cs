// Entity for table tbProduct.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Serializing a product works only if Entity is marked serializable as well; the property
    /// types used here (int, bool, decimal, DateTime and string) all are.
    /// </summary>
    [Serializable]
    public class tbProduct : Entity
    {
        /// <summary>
        /// Table is a const and is copied into callers at compile time, so a renamed table needs
        /// them rebuilt as well as _.TableName changed to the same text.
        /// </summary>
        public const string Table = "tbProduct";

        /// <summary>
        /// The string passed to Get and Set is the only link between a property and its column, and
        /// the compiler cannot check it against the schema or against _.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Attribute { get { return Get<string>("Attribute"); } set { Set("Attribute", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string BannerAlt { get { return Get<string>("BannerAlt"); } set { Set("BannerAlt", value); } }
        public string BannerPath { get { return Get<string>("BannerPath"); } set { Set("BannerPath", value); } }
        public string BannerURL { get { return Get<string>("BannerURL"); } set { Set("BannerURL", value); } }
        public string BrandKeyName { get { return Get<string>("BrandKeyName"); } set { Set("BrandKeyName", value); } }
        /// <summary>
        /// ColumnID is a bare int; nothing here checks it against any other table, and 0 is stored
        /// like any other value.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// DeleteTime is a non-nullable DateTime, so this property can never return null; it and
        /// isDelete are separate columns, and setting one leaves the other as it was.
        /// </summary>
        public DateTime DeleteTime { get { return Get<DateTime>("DeleteTime"); } set { Set("DeleteTime", value); } }
        /// <summary>
        /// The key "DetaiPageType" is matched by text, so it must keep exactly this spelling in the
        /// property, in _.DetaiPageType and in the table; the same holds for DetaiPageURL.
        /// </summary>
        public int DetaiPageType { get { return Get<int>("DetaiPageType"); } set { Set("DetaiPageType", value); } }
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string ExtendName { get { return Get<string>("ExtendName"); } set { Set("ExtendName", value); } }
        public string FirstPage { get { return Get<string>("FirstPage"); } set { Set("FirstPage", value); } }
        /// <summary>
        /// Hits is an int; adding 1 to 2,147,483,647 in C#'s default unchecked context wraps to
        /// -2,147,483,648 rather than failing.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The is* flags are independent bool columns; this class sets no rule between them, so
        /// isTop, isBest and isCommend can all be true at once.
        /// </summary>
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        /// <summary>
        /// Setting isDelete only changes this stored value; nothing in this class deletes rows or
        /// filters them by it.
        /// </summary>
        public bool isDelete { get { return Get<bool>("isDelete"); } set { Set("isDelete", value); } }
        public bool isFullScreen { get { return Get<bool>("isFullScreen"); } set { Set("isFullScreen", value); } }
        public bool isToMobile { get { return Get<bool>("isToMobile"); } set { Set("isToMobile", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public bool KeywordContain { get { return Get<bool>("KeywordContain"); } set { Set("KeywordContain", value); } }
        /// <summary>
        /// KeywordMax and KeywordRepeat are plain ints with no range check here, so 0 or negative
        /// values pass through unchanged.
        /// </summary>
        public int KeywordMax { get { return Get<int>("KeywordMax"); } set { Set("KeywordMax", value); } }
        public int KeywordRepeat { get { return Get<int>("KeywordRepeat"); } set { Set("KeywordRepeat", value); } }
        /// <summary>
        /// MContent, MTitle, MobilePage and MobilePath are columns of their own; nothing here
        /// copies Content, Title or the desktop pages into them.
        /// </summary>
        public string MContent { get { return Get<string>("MContent"); } set { Set("MContent", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        public string MobilePage { get { return Get<string>("MobilePage"); } set { Set("MobilePage", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        /// <summary>
        /// MsgNewsIDs and MsgProductIDs are single strings, not lists; this class neither splits
        /// nor validates them, so their inner format is set by whoever writes them.
        /// </summary>
        public string MsgNewsIDs { get { return Get<string>("MsgNewsIDs"); } set { Set("MsgNewsIDs", value); } }
        public string MsgProductIDs { get { return Get<string>("MsgProductIDs"); } set { Set("MsgProductIDs", value); } }
        public string MTitle { get { return Get<string>("MTitle"); } set { Set("MTitle", value); } }
        /// <summary>
        /// OrderID has no uniqueness check here, so two products may share a value, and any tie is
        /// ordered however the query decides.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string OtherColumns { get { return Get<string>("OtherColumns"); } set { Set("OtherColumns", value); } }
        public string OtherPhotos { get { return Get<string>("OtherPhotos"); } set { Set("OtherPhotos", value); } }
        public string PageModel { get { return Get<string>("PageModel"); } set { Set("PageModel", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShopUrl { get { return Get<string>("ShopUrl"); } set { Set("ShopUrl", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string ShortTitle { get { return Get<string>("ShortTitle"); } set { Set("ShortTitle", value); } }
        /// <summary>
        /// ShowTime, like InputTime, is a non-nullable DateTime, so an empty column cannot come
        /// back through this property as null.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        /// <summary>
        /// Stars is an int with no range applied here; any value assigned is stored.
        /// </summary>
        public int Stars { get { return Get<int>("Stars"); } set { Set("Stars", value); } }
        public string Tag { get { return Get<string>("Tag"); } set { Set("Tag", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string TitleKeyword { get { return Get<string>("TitleKeyword"); } set { Set("TitleKeyword", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// Price, UserPrice and AgencyPrice use decimal, which keeps base-10 amounts exact: 0.10m +
        /// 0.20m is exactly 0.30m, where the same sum in double is 0.30000000000000004.
        /// </summary>
        public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
        public decimal UserPrice { get { return Get<decimal>("UserPrice"); } set { Set("UserPrice", value); } }
        /// <summary>
        /// The three prices are separate columns; this class does not relate them, so AgencyPrice
        /// may be set above Price without complaint.
        /// </summary>
        public decimal AgencyPrice { get { return Get<decimal>("AgencyPrice"); } set { Set("AgencyPrice", value); } }
        /// <summary>
        /// Point and ReturnPoint are ints with no sign check, so a negative value is stored as
        /// given.
        /// </summary>
        public int Point { get { return Get<int>("Point"); } set { Set("Point", value); } }
        public int ReturnPoint { get { return Get<int>("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        /// <summary>
        /// CustomerFields is a single string, and any structure inside it is left to callers.
        /// </summary>
        public string CustomerFields { get { return Get<string>("CustomerFields"); } set { Set("CustomerFields", value); } }

        /// <summary>
        /// _ mirrors the properties with one Field per column, in the same order, and both sides
        /// name the column only by string, so an added or renamed column must be changed in both
        /// places.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProduct";
            /// <summary>
            /// All carries "*" and the table name to stand for every column in one Field; it has no
            /// property.
            /// </summary>
            public static readonly Field All = new Field("*", "tbProduct");
            public static readonly Field ID = new Field("ID", "tbProduct");
            public static readonly Field Attribute = new Field("Attribute", "tbProduct");
            public static readonly Field Authority = new Field("Authority", "tbProduct");
            public static readonly Field BannerAlt = new Field("BannerAlt", "tbProduct");
            public static readonly Field BannerPath = new Field("BannerPath", "tbProduct");
            public static readonly Field BannerURL = new Field("BannerURL", "tbProduct");
            public static readonly Field BrandKeyName = new Field("BrandKeyName", "tbProduct");
            public static readonly Field ColumnID = new Field("ColumnID", "tbProduct");
            public static readonly Field Content = new Field("Content", "tbProduct");
            public static readonly Field Delay = new Field("Delay", "tbProduct");
            public static readonly Field DeleteTime = new Field("DeleteTime", "tbProduct");
            /// <summary>
            /// This Field's text must stay "DetaiPageType" to match the property key above;
            /// changing the text in one place only splits them.
            /// </summary>
            public static readonly Field DetaiPageType = new Field("DetaiPageType", "tbProduct");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "tbProduct");
            public static readonly Field Enable = new Field("Enable", "tbProduct");
            public static readonly Field ExtendName = new Field("ExtendName", "tbProduct");
            public static readonly Field FirstPage = new Field("FirstPage", "tbProduct");
            public static readonly Field Hits = new Field("Hits", "tbProduct");
            public static readonly Field InputTime = new Field("InputTime", "tbProduct");
            public static readonly Field isBest = new Field("isBest", "tbProduct");
            public static readonly Field isCommend = new Field("isCommend", "tbProduct");
            public static readonly Field isDelete = new Field("isDelete", "tbProduct");
            public static readonly Field isFullScreen = new Field("isFullScreen", "tbProduct");
            public static readonly Field isToMobile = new Field("isToMobile", "tbProduct");
            public static readonly Field isTop = new Field("isTop", "tbProduct");
            public static readonly Field KeywordContain = new Field("KeywordContain", "tbProduct");
            public static readonly Field KeywordMax = new Field("KeywordMax", "tbProduct");
            public static readonly Field KeywordRepeat = new Field("KeywordRepeat", "tbProduct");
            public static readonly Field MContent = new Field("MContent", "tbProduct");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbProduct");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbProduct");
            public static readonly Field MobilePage = new Field("MobilePage", "tbProduct");
            public static readonly Field MobilePath = new Field("MobilePath", "tbProduct");
            public static readonly Field MsgNewsIDs = new Field("MsgNewsIDs", "tbProduct");
            public static readonly Field MsgProductIDs = new Field("MsgProductIDs", "tbProduct");
            public static readonly Field MTitle = new Field("MTitle", "tbProduct");
            public static readonly Field OrderID = new Field("OrderID", "tbProduct");
            public static readonly Field OtherColumns = new Field("OtherColumns", "tbProduct");
            public static readonly Field OtherPhotos = new Field("OtherPhotos", "tbProduct");
            public static readonly Field PageModel = new Field("PageModel", "tbProduct");
            public static readonly Field PageTitle = new Field("PageTitle", "tbProduct");
            public static readonly Field PhotoName = new Field("PhotoName", "tbProduct");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbProduct");
            public static readonly Field ShopUrl = new Field("ShopUrl", "tbProduct");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProduct");
            public static readonly Field ShortTitle = new Field("ShortTitle", "tbProduct");
            public static readonly Field ShowTime = new Field("ShowTime", "tbProduct");
            public static readonly Field Stars = new Field("Stars", "tbProduct");
            public static readonly Field Tag = new Field("Tag", "tbProduct");
            public static readonly Field Title = new Field("Title", "tbProduct");
            public static readonly Field TitleKeyword = new Field("TitleKeyword", "tbProduct");
            public static readonly Field URL = new Field("URL", "tbProduct");
            public static readonly Field Price = new Field("Price", "tbProduct");
            public static readonly Field UserPrice = new Field("UserPrice", "tbProduct");
            public static readonly Field AgencyPrice = new Field("AgencyPrice", "tbProduct");
            public static readonly Field Point = new Field("Point", "tbProduct");
            public static readonly Field ReturnPoint = new Field("ReturnPoint", "tbProduct");
            /// <summary>
            /// The last Field matches the last property, CustomerFields; a new column is added to
            /// both lists.
            /// </summary>
            public static readonly Field CustomerFields = new Field("CustomerFields", "tbProduct");
        }
    }
}
