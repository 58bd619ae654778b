// Entity for table tbUserPermission.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbUserPermission row. Each property reads and writes the Entity base under
    /// a key equal to its name.
    /// </summary>
    [Serializable]
    public class tbUserPermission : Entity
    {
        /// <summary>
        /// Same text as _.TableName, so keep the two equal.
        /// </summary>
        public const string Table = "tbUserPermission";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// ParentID is held only as an int. This class offers no link to the row it names, so
        /// callers must resolve it themselves.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field descriptors pairing each column name with "tbUserPermission". All uses "*" for
        /// every column.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserPermission";
            public static readonly Field All = new Field("*", "tbUserPermission");
            public static readonly Field ID = new Field("ID", "tbUserPermission");
            public static readonly Field Enable = new Field("Enable", "tbUserPermission");
            public static readonly Field InputTime = new Field("InputTime", "tbUserPermission");
            public static readonly Field ParentID = new Field("ParentID", "tbUserPermission");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbUserPermission");
            public static readonly Field Title = new Field("Title", "tbUserPermission");
        }
    }
}
