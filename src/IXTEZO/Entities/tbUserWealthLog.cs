// Entity for table tbUserWealthLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbUserWealthLog row. The properties carry no logic beyond passing their
    /// name as the key to the Entity base's Get and Set.
    /// </summary>
    [Serializable]
    public class tbUserWealthLog : Entity
    {
        /// <summary>
        /// Same text as _.TableName and the table argument of each Field below.
        /// </summary>
        public const string Table = "tbUserWealthLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// Point, UserWealthForm and UserWealthTo are independent int values. Nothing here checks
        /// how they relate to one another, so any such rule rests with the code that fills them.
        /// </summary>
        public int Point { get { return Get<int>("Point"); } set { Set("Point", value); } }
        public string Remark { get { return Get<string>("Remark"); } set { Set("Remark", value); } }
        /// <summary>
        /// Username here is spelled with a lowercase n, unlike UserName in tbUserEmail. The key and
        /// _.Username must follow this table's own spelling.
        /// </summary>
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }
        public int UserWealthForm { get { return Get<int>("UserWealthForm"); } set { Set("UserWealthForm", value); } }
        public int UserWealthTo { get { return Get<int>("UserWealthTo"); } set { Set("UserWealthTo", value); } }

        /// <summary>
        /// Field descriptors pairing each column with "tbUserWealthLog", plus All, whose "*"
        /// selects every column.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserWealthLog";
            public static readonly Field All = new Field("*", "tbUserWealthLog");
            public static readonly Field ID = new Field("ID", "tbUserWealthLog");
            public static readonly Field ColumnID = new Field("ColumnID", "tbUserWealthLog");
            public static readonly Field Enable = new Field("Enable", "tbUserWealthLog");
            public static readonly Field InputTime = new Field("InputTime", "tbUserWealthLog");
            public static readonly Field OrderID = new Field("OrderID", "tbUserWealthLog");
            public static readonly Field Point = new Field("Point", "tbUserWealthLog");
            public static readonly Field Remark = new Field("Remark", "tbUserWealthLog");
            public static readonly Field Username = new Field("Username", "tbUserWealthLog");
            public static readonly Field UserWealthForm = new Field("UserWealthForm", "tbUserWealthLog");
            public static readonly Field UserWealthTo = new Field("UserWealthTo", "tbUserWealthLog");
        }
    }
}
