// Entity for table tbUserGroup.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbUserGroup row, stored entirely in the Entity base through keyed Get and
    /// Set calls.
    /// </summary>
    [Serializable]
    public class tbUserGroup : Entity
    {
        /// <summary>
        /// Same text as _.TableName and the table name passed to each Field below.
        /// </summary>
        public const string Table = "tbUserGroup";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Authority is held as a plain string, and this class does no parsing of its contents.
        /// </summary>
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        /// <summary>
        /// Discount is the only decimal property among these entities. Its getter asks the base for
        /// decimal, so the value is returned as Get&lt;decimal&gt; gives it, with no conversion in
        /// this class.
        /// </summary>
        public decimal Discount { get { return Get<decimal>("Discount"); } set { Set("Discount", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string KeyName { get { return Get<string>("KeyName"); } set { Set("KeyName", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field descriptors for tbUserGroup. All pairs "*" with the table name to mean every
        /// column, and each other entry uses the same name as the matching property key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserGroup";
            public static readonly Field All = new Field("*", "tbUserGroup");
            public static readonly Field ID = new Field("ID", "tbUserGroup");
            public static readonly Field Authority = new Field("Authority", "tbUserGroup");
            public static readonly Field Discount = new Field("Discount", "tbUserGroup");
            public static readonly Field Enable = new Field("Enable", "tbUserGroup");
            public static readonly Field InputTime = new Field("InputTime", "tbUserGroup");
            public static readonly Field KeyName = new Field("KeyName", "tbUserGroup");
            public static readonly Field OrderID = new Field("OrderID", "tbUserGroup");
            public static readonly Field PhotoName = new Field("PhotoName", "tbUserGroup");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbUserGroup");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbUserGroup");
            public static readonly Field Title = new Field("Title", "tbUserGroup");
        }
    }
}
