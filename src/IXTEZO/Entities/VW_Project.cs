// Entity for view VW_Project.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_Project. It is close to VW_Product but adds the OtherPhotos
    /// and OtherColumns strings and lacks Content, CustomerFields, Tag and the point counts. Every
    /// property passes one literal key to the inherited Get&lt;T&gt; or Set, and the matching Field
    /// in _ uses the same literal.
    /// </summary>
    [Serializable]
    public class VW_Project : Entity
    {
        public const string Table = "VW_Project";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// The property, its key and its Field are all spelled DetaiPageURL, and all three must
        /// stay the same.
        /// </summary>
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        /// <summary>
        /// OtherPhotos is one string, separate from PhotoPath and MobilePath. This class does not
        /// split it into individual paths.
        /// </summary>
        public string OtherPhotos { get { return Get<string>("OtherPhotos"); } set { Set("OtherPhotos", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// AgencyPrice, Price and UserPrice are independent decimal keys, and none of them is
        /// computed from the others.
        /// </summary>
        public decimal AgencyPrice { get { return Get<decimal>("AgencyPrice"); } set { Set("AgencyPrice", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// Enable and the three is-flags are separate bools, so any combination can be stored.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Hits, Delay and OrderID are plain ints stored without a range check.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// MContent is the only content key in this view. There is no desktop Content key alongside
        /// it here.
        /// </summary>
        public string MContent { get { return Get<string>("MContent"); } set { Set("MContent", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        public string MPageURL { get { return Get<string>("MPageURL"); } set { Set("MPageURL", value); } }
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
        public decimal UserPrice { get { return Get<decimal>("UserPrice"); } set { Set("UserPrice", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// OtherColumns is one string kept beside the int ColumnID. The class neither parses it nor
        /// checks it against ColumnID.
        /// </summary>
        public string OtherColumns { get { return Get<string>("OtherColumns"); } set { Set("OtherColumns", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }
        /// <summary>
        /// ShowTime is declared last, but values are looked up by key, so declaration order has no
        /// effect on which value any property returns.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }

        /// <summary>
        /// _ follows the property order, including ShowTime last, and builds each Field with the
        /// view name VW_Project.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Project";
            public static readonly Field All = new Field("*", "VW_Project");
            public static readonly Field ID = new Field("ID", "VW_Project");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "VW_Project");
            public static readonly Field OtherPhotos = new Field("OtherPhotos", "VW_Project");
            public static readonly Field Title = new Field("Title", "VW_Project");
            public static readonly Field AgencyPrice = new Field("AgencyPrice", "VW_Project");
            public static readonly Field ColumnID = new Field("ColumnID", "VW_Project");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Project");
            public static readonly Field Delay = new Field("Delay", "VW_Project");
            public static readonly Field Enable = new Field("Enable", "VW_Project");
            public static readonly Field Hits = new Field("Hits", "VW_Project");
            public static readonly Field isBest = new Field("isBest", "VW_Project");
            public static readonly Field isCommend = new Field("isCommend", "VW_Project");
            public static readonly Field isTop = new Field("isTop", "VW_Project");
            public static readonly Field MContent = new Field("MContent", "VW_Project");
            public static readonly Field MobilePath = new Field("MobilePath", "VW_Project");
            public static readonly Field MPageURL = new Field("MPageURL", "VW_Project");
            public static readonly Field PageURL = new Field("PageURL", "VW_Project");
            public static readonly Field PhotoPath = new Field("PhotoPath", "VW_Project");
            public static readonly Field Price = new Field("Price", "VW_Project");
            public static readonly Field UserPrice = new Field("UserPrice", "VW_Project");
            public static readonly Field OrderID = new Field("OrderID", "VW_Project");
            public static readonly Field OtherColumns = new Field("OtherColumns", "VW_Project");
            public static readonly Field sid = new Field("sid", "VW_Project");
            public static readonly Field ShowTime = new Field("ShowTime", "VW_Project");
        }
    }
}
