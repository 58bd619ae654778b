// Entity for table tbAgentApply.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Each instance stands for one row of tbAgentApply and keeps no fields of its own: every
    /// property below reads and writes through the inherited Get and Set, keyed by a column-name
    /// string. [Serializable] marks only this class, so serializers that honour it also need Entity
    /// and the values it holds to be serializable.
    /// </summary>
    [Serializable]
    public class tbAgentApply : Entity
    {
        /// <summary>
        /// Same text as _.TableName, but the two are separate constants, so renaming the table
        /// means changing both.
        /// </summary>
        public const string Table = "tbAgentApply";

        /// <summary>
        /// Key strings are written out per property, so a property can be renamed freely, but its
        /// string must keep matching the column and the Field of the same name in _.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Address { get { return Get<string>("Address"); } set { Set("Address", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string City { get { return Get<string>("City"); } set { Set("City", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string CompName { get { return Get<string>("CompName"); } set { Set("CompName", value); } }
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string Fax { get { return Get<string>("Fax"); } set { Set("Fax", value); } }
        public string IMMsn { get { return Get<string>("IMMsn"); } set { Set("IMMsn", value); } }
        public string IMQQ { get { return Get<string>("IMQQ"); } set { Set("IMQQ", value); } }
        public int IndustryID { get { return Get<int>("IndustryID"); } set { Set("IndustryID", value); } }
        /// <summary>
        /// InputTime goes through the same Get&lt;DateTime&gt; and Set as the other columns;
        /// nothing in this class fills it in or checks it.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        public string Province { get { return Get<string>("Province"); } set { Set("Province", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string SubSite { get { return Get<string>("SubSite"); } set { Set("SubSite", value); } }
        /// <summary>
        /// The key string Survery is spelled the same way as the column and its Field; changing it
        /// alone would point the property at a different column name.
        /// </summary>
        public string Survery { get { return Get<string>("Survery"); } set { Set("Survery", value); } }
        public string UserIP { get { return Get<string>("UserIP"); } set { Set("UserIP", value); } }
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }
        /// <summary>
        /// UserSex is held as a plain int; the setter passes any value through without a range
        /// check.
        /// </summary>
        public int UserSex { get { return Get<int>("UserSex"); } set { Set("UserSex", value); } }

        /// <summary>
        /// One static readonly Field per property, each pairing a column name with the table name,
        /// in the same order as the properties; they are built once when _ is first used and cannot
        /// be reassigned.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAgentApply";
            /// <summary>
            /// All carries "*" in the column position instead of a real column name, so it has no
            /// matching property.
            /// </summary>
            public static readonly Field All = new Field("*", "tbAgentApply");
            public static readonly Field ID = new Field("ID", "tbAgentApply");
            public static readonly Field Address = new Field("Address", "tbAgentApply");
            public static readonly Field ChnName = new Field("ChnName", "tbAgentApply");
            public static readonly Field City = new Field("City", "tbAgentApply");
            public static readonly Field ColumnID = new Field("ColumnID", "tbAgentApply");
            public static readonly Field CompName = new Field("CompName", "tbAgentApply");
            public static readonly Field Email = new Field("Email", "tbAgentApply");
            public static readonly Field Enable = new Field("Enable", "tbAgentApply");
            public static readonly Field Fax = new Field("Fax", "tbAgentApply");
            public static readonly Field IMMsn = new Field("IMMsn", "tbAgentApply");
            public static readonly Field IMQQ = new Field("IMQQ", "tbAgentApply");
            public static readonly Field IndustryID = new Field("IndustryID", "tbAgentApply");
            public static readonly Field InputTime = new Field("InputTime", "tbAgentApply");
            public static readonly Field MPhone = new Field("MPhone", "tbAgentApply");
            public static readonly Field OrderID = new Field("OrderID", "tbAgentApply");
            public static readonly Field Phone = new Field("Phone", "tbAgentApply");
            public static readonly Field Province = new Field("Province", "tbAgentApply");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbAgentApply");
            public static readonly Field SubSite = new Field("SubSite", "tbAgentApply");
            public static readonly Field Survery = new Field("Survery", "tbAgentApply");
            public static readonly Field UserIP = new Field("UserIP", "tbAgentApply");
            public static readonly Field Username = new Field("Username", "tbAgentApply");
            public static readonly Field UserSex = new Field("UserSex", "tbAgentApply");
        }
    }
}
