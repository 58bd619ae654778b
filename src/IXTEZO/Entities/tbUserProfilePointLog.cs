// Entity for table tbUserProfilePointLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbUserProfilePointLog row with only an ID, an InputTime and a Username,
    /// all kept in the Entity base through keyed Get and Set.
    /// </summary>
    [Serializable]
    public class tbUserProfilePointLog : Entity
    {
        public const string Table = "tbUserProfilePointLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }

        /// <summary>
        /// Field descriptors for the three columns, plus All, whose "*" stands for every column of
        /// tbUserProfilePointLog.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserProfilePointLog";
            public static readonly Field All = new Field("*", "tbUserProfilePointLog");
            public static readonly Field ID = new Field("ID", "tbUserProfilePointLog");
            public static readonly Field InputTime = new Field("InputTime", "tbUserProfilePointLog");
            public static readonly Field Username = new Field("Username", "tbUserProfilePointLog");
        }
    }
}
