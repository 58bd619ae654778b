// Entity for table tbWeiXinLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Every property maps to the column with the same name through the Entity base's Get and Set.
    /// The generic argument decides the type a read returns.
    /// </summary>
    [Serializable]
    public class tbWeiXinLog : Entity
    {
        public const string Table = "tbWeiXinLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Form is a bool column read with Get&lt;bool&gt;, separate from the string FormUser
        /// below.
        /// </summary>
        public bool Form { get { return Get<bool>("Form"); } set { Set("Form", value); } }
        public string FormUser { get { return Get<string>("FormUser"); } set { Set("FormUser", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MsgType { get { return Get<string>("MsgType"); } set { Set("MsgType", value); } }
        public string RMessage { get { return Get<string>("RMessage"); } set { Set("RMessage", value); } }
        public string RMsgType { get { return Get<string>("RMsgType"); } set { Set("RMsgType", value); } }
        public int UID { get { return Get<int>("UID"); } set { Set("UID", value); } }
        /// <summary>
        /// UserName is typed int here through Get&lt;int&gt; and Set, unlike the string FormUser,
        /// so code that fills it assigns a number.
        /// </summary>
        public int UserName { get { return Get<int>("UserName"); } set { Set("UserName", value); } }

        /// <summary>
        /// Field descriptors for building queries on this table; All names every column with "*".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinLog";
            public static readonly Field All = new Field("*", "tbWeiXinLog");
            public static readonly Field ID = new Field("ID", "tbWeiXinLog");
            public static readonly Field Form = new Field("Form", "tbWeiXinLog");
            public static readonly Field FormUser = new Field("FormUser", "tbWeiXinLog");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinLog");
            public static readonly Field MsgType = new Field("MsgType", "tbWeiXinLog");
            public static readonly Field RMessage = new Field("RMessage", "tbWeiXinLog");
            public static readonly Field RMsgType = new Field("RMsgType", "tbWeiXinLog");
            public static readonly Field UID = new Field("UID", "tbWeiXinLog");
            public static readonly Field UserName = new Field("UserName", "tbWeiXinLog");
        }
    }
}
