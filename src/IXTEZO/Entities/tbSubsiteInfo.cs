// Entity for table tbSubsiteInfo.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbSubsiteInfo row. Each property's accessor pair calls
    /// Get&lt;T&gt; and Set with the same column-name key, and the property's C# type fixes the T
    /// requested on read. For example, FormTime asks Get&lt;DateTime&gt;("FormTime").
    /// </summary>
    [Serializable]
    public class tbSubsiteInfo : Entity
    {
        /// <summary>
        /// Table, _.TableName and the eighteen Field constructors all spell this name identically.
        /// A rename that misses one leaves that descriptor pointing at the old name.
        /// </summary>
        public const string Table = "tbSubsiteInfo";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Address { get { return Get<string>("Address"); } set { Set("Address", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string CompName { get { return Get<string>("CompName"); } set { Set("CompName", value); } }
        public string ContactInfo { get { return Get<string>("ContactInfo"); } set { Set("ContactInfo", value); } }
        /// <summary>
        /// Domain, Email, Phone, MPhone and Fax are plain strings. Nothing here validates or
        /// normalises them, so whatever is assigned is handed to Set as is.
        /// </summary>
        public string Domain { get { return Get<string>("Domain"); } set { Set("Domain", value); } }
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        /// <summary>
        /// Enable is a bool column read with Get&lt;bool&gt;. It is distinct from the DateTime
        /// range below, and setting it does not touch FormTime or ToTime.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string Fax { get { return Get<string>("Fax"); } set { Set("Fax", value); } }
        /// <summary>
        /// FormTime and ToTime are independent DateTime columns. No check in this class requires
        /// FormTime to come before ToTime, so assigning ToTime earlier than FormTime is accepted.
        /// </summary>
        public DateTime FormTime { get { return Get<DateTime>("FormTime"); } set { Set("FormTime", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public DateTime ToTime { get { return Get<DateTime>("ToTime"); } set { Set("ToTime", value); } }

        /// <summary>
        /// Static descriptors for each tbSubsiteInfo column plus All for "*". The order here
        /// follows the property order, which has no effect on lookups because each Field is reached
        /// by name.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbSubsiteInfo";
            public static readonly Field All = new Field("*", "tbSubsiteInfo");
            public static readonly Field ID = new Field("ID", "tbSubsiteInfo");
            public static readonly Field Address = new Field("Address", "tbSubsiteInfo");
            public static readonly Field ChnName = new Field("ChnName", "tbSubsiteInfo");
            public static readonly Field CompName = new Field("CompName", "tbSubsiteInfo");
            public static readonly Field ContactInfo = new Field("ContactInfo", "tbSubsiteInfo");
            public static readonly Field Domain = new Field("Domain", "tbSubsiteInfo");
            public static readonly Field Email = new Field("Email", "tbSubsiteInfo");
            public static readonly Field Enable = new Field("Enable", "tbSubsiteInfo");
            public static readonly Field Fax = new Field("Fax", "tbSubsiteInfo");
            public static readonly Field FormTime = new Field("FormTime", "tbSubsiteInfo");
            public static readonly Field InputTime = new Field("InputTime", "tbSubsiteInfo");
            public static readonly Field MPhone = new Field("MPhone", "tbSubsiteInfo");
            public static readonly Field OrderID = new Field("OrderID", "tbSubsiteInfo");
            public static readonly Field Phone = new Field("Phone", "tbSubsiteInfo");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbSubsiteInfo");
            public static readonly Field Title = new Field("Title", "tbSubsiteInfo");
            public static readonly Field ToTime = new Field("ToTime", "tbSubsiteInfo");
        }
    }
}
