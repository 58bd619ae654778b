// Entity for table tbUserEmail.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbUserEmail row. Every property reads and writes through the Entity base
    /// with a key equal to its name and keeps no backing field here.
    /// </summary>
    [Serializable]
    public class tbUserEmail : Entity
    {
        /// <summary>
        /// Matches _.TableName and the table argument of every Field below, so a rename must update
        /// all of them.
        /// </summary>
        public const string Table = "tbUserEmail";

        /// <summary>
        /// The type argument of each Get must agree with the property type, as with
        /// Get&lt;DateTime&gt; for ActiveTime. The value comes back only through that generic call,
        /// because this class has no field of its own to hold it.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string DisOrderReason { get { return Get<string>("DisOrderReason"); } set { Set("DisOrderReason", value); } }
        public DateTime DisOrderTime { get { return Get<DateTime>("DisOrderTime"); } set { Set("DisOrderTime", value); } }
        public string DomainName { get { return Get<string>("DomainName"); } set { Set("DomainName", value); } }
        public string EKN { get { return Get<string>("EKN"); } set { Set("EKN", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string ESN { get { return Get<string>("ESN"); } set { Set("ESN", value); } }
        public string EUN { get { return Get<string>("EUN"); } set { Set("EUN", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// isActive and isClose keep a lowercase first letter in the property, the key and the
        /// Field below. Keep all three spelled alike if any of them is renamed.
        /// </summary>
        public bool isActive { get { return Get<bool>("isActive"); } set { Set("isActive", value); } }
        public bool isClose { get { return Get<bool>("isClose"); } set { Set("isClose", value); } }
        public string UserEmail { get { return Get<string>("UserEmail"); } set { Set("UserEmail", value); } }
        public string UserIP { get { return Get<string>("UserIP"); } set { Set("UserIP", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }

        /// <summary>
        /// Field descriptors for this table: one per property, plus All, which uses "*" for every
        /// column. Each is created once, when the nested class is first used, and being static
        /// readonly it is shared by all callers.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserEmail";
            public static readonly Field All = new Field("*", "tbUserEmail");
            public static readonly Field ID = new Field("ID", "tbUserEmail");
            public static readonly Field ActiveTime = new Field("ActiveTime", "tbUserEmail");
            public static readonly Field ColumnID = new Field("ColumnID", "tbUserEmail");
            public static readonly Field DisOrderReason = new Field("DisOrderReason", "tbUserEmail");
            public static readonly Field DisOrderTime = new Field("DisOrderTime", "tbUserEmail");
            public static readonly Field DomainName = new Field("DomainName", "tbUserEmail");
            public static readonly Field EKN = new Field("EKN", "tbUserEmail");
            public static readonly Field Enable = new Field("Enable", "tbUserEmail");
            public static readonly Field ESN = new Field("ESN", "tbUserEmail");
            public static readonly Field EUN = new Field("EUN", "tbUserEmail");
            public static readonly Field InputTime = new Field("InputTime", "tbUserEmail");
            public static readonly Field isActive = new Field("isActive", "tbUserEmail");
            public static readonly Field isClose = new Field("isClose", "tbUserEmail");
            public static readonly Field UserEmail = new Field("UserEmail", "tbUserEmail");
            public static readonly Field UserIP = new Field("UserIP", "tbUserEmail");
            public static readonly Field UserName = new Field("UserName", "tbUserEmail");
            /// <summary>
            /// The Field entries mirror the property list above. A column added as a property also
            /// needs a Field here if it is to be referenced through _.
            /// </summary>
            public static readonly Field UserID = new Field("UserID", "tbUserEmail");
        }
    }
}
