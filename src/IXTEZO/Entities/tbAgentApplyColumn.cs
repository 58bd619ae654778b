// Entity for table tbAgentApplyColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbAgentApplyColumn, with its six columns stored through the inherited Get and Set
    /// by key string rather than in fields of this class.
    /// </summary>
    [Serializable]
    public class tbAgentApplyColumn : Entity
    {
        /// <summary>
        /// Must stay equal to _.TableName, which repeats the same text.
        /// </summary>
        public const string Table = "tbAgentApplyColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// Title and ShortDesc are plain strings with no length or null check in this class.
        /// </summary>
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field descriptors for the same six columns plus All, whose column part is "*"; each name
        /// string must match the key used by the property of the same name.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAgentApplyColumn";
            public static readonly Field All = new Field("*", "tbAgentApplyColumn");
            public static readonly Field ID = new Field("ID", "tbAgentApplyColumn");
            public static readonly Field Enable = new Field("Enable", "tbAgentApplyColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbAgentApplyColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbAgentApplyColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbAgentApplyColumn");
            public static readonly Field Title = new Field("Title", "tbAgentApplyColumn");
        }
    }
}
