// Entity for table tbOrderDetail.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over a tbOrderDetail row. Every property goes through the base Entity's
    /// Get&lt;T&gt; or Set under its column name, and the nested class _ holds the matching Field
    /// descriptors.
    /// </summary>
    [Serializable]
    public class tbOrderDetail : Entity
    {
        public const string Table = "tbOrderDetail";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int Num { get { return Get<int>("Num"); } set { Set("Num", value); } }
        /// <summary>
        /// OrderID is typed string here, unlike the int ID columns, so a caller comparing it with
        /// an int has to convert first.
        /// </summary>
        public string OrderID { get { return Get<string>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// PackageIDs and PackagePrices are each a single string column. This class never splits or
        /// parses them, so any list format lives in the code that writes and reads them.
        /// </summary>
        public string PackageIDs { get { return Get<string>("PackageIDs"); } set { Set("PackageIDs", value); } }
        public string PackagePrices { get { return Get<string>("PackagePrices"); } set { Set("PackagePrices", value); } }
        /// <summary>
        /// PriceSum is stored as set and is not computed here from Num, ProductPrice or UserPrice.
        /// Those values can differ unless the caller keeps them in line.
        /// </summary>
        public decimal PriceSum { get { return Get<decimal>("PriceSum"); } set { Set("PriceSum", value); } }
        public int ProductID { get { return Get<int>("ProductID"); } set { Set("ProductID", value); } }
        /// <summary>
        /// ProductName and ShortDesc are held on this row, so changing them here touches no other
        /// table.
        /// </summary>
        public string ProductName { get { return Get<string>("ProductName"); } set { Set("ProductName", value); } }
        public decimal ProductPrice { get { return Get<decimal>("ProductPrice"); } set { Set("ProductPrice", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public decimal UserPrice { get { return Get<decimal>("UserPrice"); } set { Set("UserPrice", value); } }

        /// <summary>
        /// One Field for each column, all tagged with "tbOrderDetail" and listed in property order.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbOrderDetail";
            public static readonly Field All = new Field("*", "tbOrderDetail");
            public static readonly Field ID = new Field("ID", "tbOrderDetail");
            public static readonly Field Enable = new Field("Enable", "tbOrderDetail");
            public static readonly Field InputTime = new Field("InputTime", "tbOrderDetail");
            public static readonly Field Num = new Field("Num", "tbOrderDetail");
            public static readonly Field OrderID = new Field("OrderID", "tbOrderDetail");
            public static readonly Field PackageIDs = new Field("PackageIDs", "tbOrderDetail");
            public static readonly Field PackagePrices = new Field("PackagePrices", "tbOrderDetail");
            public static readonly Field PriceSum = new Field("PriceSum", "tbOrderDetail");
            public static readonly Field ProductID = new Field("ProductID", "tbOrderDetail");
            public static readonly Field ProductName = new Field("ProductName", "tbOrderDetail");
            public static readonly Field ProductPrice = new Field("ProductPrice", "tbOrderDetail");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbOrderDetail");
            public static readonly Field UserPrice = new Field("UserPrice", "tbOrderDetail");
        }
    }
}
