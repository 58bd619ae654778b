// Entity for view VW_Product.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_Product. It carries content and mobile content, three
    /// decimal prices, two point counts, a tag, the column ID and name, and the same URL, path,
    /// flag and time keys found in the news and project views. Every value goes through
    /// Get&lt;T&gt; or Set with a literal key that must match the Field of the same name in _.
    /// </summary>
    [Serializable]
    public class VW_Product : Entity
    {
        public const string Table = "VW_Product";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// CustomerFields is held as one string. This class does not parse or split it, so any
        /// structure inside it is left as written.
        /// </summary>
        public string CustomerFields { get { return Get<string>("CustomerFields"); } set { Set("CustomerFields", value); } }
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        public string MContent { get { return Get<string>("MContent"); } set { Set("MContent", value); } }
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// Price, AgencyPrice and UserPrice are separate decimal keys with no relation kept between
        /// them, so setting Price leaves the other two unchanged. Being decimal, a value such as
        /// 19.90m plus 0.10m sums to exactly 20.00m, with no binary rounding.
        /// </summary>
        public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
        /// <summary>
        /// ShowTime is a DateTime read through Get&lt;DateTime&gt;. This class does not compare it
        /// with any other value.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public decimal AgencyPrice { get { return Get<decimal>("AgencyPrice"); } set { Set("AgencyPrice", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        /// <summary>
        /// Delay and Hits are plain ints with no range check, so a negative value is stored as
        /// given.
        /// </summary>
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        /// <summary>
        /// isBest, isCommend, isTop and Enable are independent flags, and no combination is
        /// rejected here.
        /// </summary>
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        public string MPageURL { get { return Get<string>("MPageURL"); } set { Set("MPageURL", value); } }
        /// <summary>
        /// Point and ReturnPoint are separate int keys. Nothing here computes one from the other or
        /// from any price.
        /// </summary>
        public int Point { get { return Get<int>("Point"); } set { Set("Point", value); } }
        public int ReturnPoint { get { return Get<int>("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        /// <summary>
        /// Tag is a single string, not a list, and this class does not split it.
        /// </summary>
        public string Tag { get { return Get<string>("Tag"); } set { Set("Tag", value); } }
        public decimal UserPrice { get { return Get<decimal>("UserPrice"); } set { Set("UserPrice", value); } }
        /// <summary>
        /// sid keeps its lowercase spelling in the property, the key and the Field below.
        /// </summary>
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }
        /// <summary>
        /// URL is its own key, distinct from PageURL, DetaiPageURL and MPageURL, and none of them
        /// is derived from another.
        /// </summary>
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// _ has one Field per property plus All. Each Field is built with VW_Product as the view
        /// name, so it cannot stand in for a same-named Field of another entity.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Product";
            public static readonly Field All = new Field("*", "VW_Product");
            public static readonly Field ID = new Field("ID", "VW_Product");
            public static readonly Field Content = new Field("Content", "VW_Product");
            public static readonly Field CustomerFields = new Field("CustomerFields", "VW_Product");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "VW_Product");
            public static readonly Field MContent = new Field("MContent", "VW_Product");
            public static readonly Field PageURL = new Field("PageURL", "VW_Product");
            public static readonly Field PhotoPath = new Field("PhotoPath", "VW_Product");
            public static readonly Field Price = new Field("Price", "VW_Product");
            public static readonly Field ShowTime = new Field("ShowTime", "VW_Product");
            public static readonly Field Title = new Field("Title", "VW_Product");
            public static readonly Field AgencyPrice = new Field("AgencyPrice", "VW_Product");
            public static readonly Field ColumnID = new Field("ColumnID", "VW_Product");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Product");
            public static readonly Field Delay = new Field("Delay", "VW_Product");
            public static readonly Field Enable = new Field("Enable", "VW_Product");
            public static readonly Field Hits = new Field("Hits", "VW_Product");
            public static readonly Field isBest = new Field("isBest", "VW_Product");
            public static readonly Field isCommend = new Field("isCommend", "VW_Product");
            public static readonly Field isTop = new Field("isTop", "VW_Product");
            public static readonly Field MobilePath = new Field("MobilePath", "VW_Product");
            public static readonly Field MPageURL = new Field("MPageURL", "VW_Product");
            public static readonly Field Point = new Field("Point", "VW_Product");
            public static readonly Field ReturnPoint = new Field("ReturnPoint", "VW_Product");
            public static readonly Field Tag = new Field("Tag", "VW_Product");
            public static readonly Field UserPrice = new Field("UserPrice", "VW_Product");
            public static readonly Field sid = new Field("sid", "VW_Product");
            public static readonly Field URL = new Field("URL", "VW_Product");
        }
    }
}
