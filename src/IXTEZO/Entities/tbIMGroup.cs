// Entity for table tbIMGroup.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Marked Serializable on its own because the attribute is not inherited from Entity.
    /// </summary>
    [Serializable]
    public class tbIMGroup : Entity
    {
        public const string Table = "tbIMGroup";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// Name and Site are plain strings with no checks here.
        /// </summary>
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        /// <summary>
        /// OrderID is an int; any sorting has to be asked for in a query through _.OrderID, since
        /// this class applies none.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Site { get { return Get<string>("Site"); } set { Set("Site", value); } }

        /// <summary>
        /// Holds one Field descriptor per property, each naming its column and 'tbIMGroup'. All
        /// uses '*' to stand for every column.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbIMGroup";
            public static readonly Field All = new Field("*", "tbIMGroup");
            public static readonly Field ID = new Field("ID", "tbIMGroup");
            public static readonly Field Enable = new Field("Enable", "tbIMGroup");
            public static readonly Field InputTime = new Field("InputTime", "tbIMGroup");
            public static readonly Field Name = new Field("Name", "tbIMGroup");
            public static readonly Field OrderID = new Field("OrderID", "tbIMGroup");
            public static readonly Field Site = new Field("Site", "tbIMGroup");
        }
    }
}
