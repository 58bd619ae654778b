// Entity for table tbProductSpreadLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProductSpreadLog. It holds two timestamps, two flags, two int columns and
    /// two text columns, all stored in the inherited Entity store under their column names.
    /// </summary>
    [Serializable]
    public class tbProductSpreadLog : Entity
    {
        /// <summary>
        /// Callers get this constant baked in at compile time, so a change needs them rebuilt. It
        /// has to match _.TableName and every Field's table argument.
        /// </summary>
        public const string Table = "tbProductSpreadLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ActiveTime and InputTime are DateTime, and Enable, isActive, OrderID and ProductID are
        /// bool or int. These are value types, so the properties can never return null; how an
        /// empty column becomes a value is left to Entity.Get.
        /// </summary>
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The key "isActive" keeps its lower-case first letter. The Field of the same name in _
        /// uses the identical string, and both must change together.
        /// </summary>
        public bool isActive { get { return Get<bool>("isActive"); } set { Set("isActive", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public int ProductID { get { return Get<int>("ProductID"); } set { Set("ProductID", value); } }
        /// <summary>
        /// UserEmail and Username are strings, so unlike the value-typed properties above they can
        /// carry null. This class stores them without checking their format or length.
        /// </summary>
        public string UserEmail { get { return Get<string>("UserEmail"); } set { Set("UserEmail", value); } }
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }

        /// <summary>
        /// Each readonly Field is created once per process and shared. The table name is repeated
        /// as a literal in each one, so a rename must touch every line here as well as Table and
        /// TableName.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductSpreadLog";
            public static readonly Field All = new Field("*", "tbProductSpreadLog");
            public static readonly Field ID = new Field("ID", "tbProductSpreadLog");
            public static readonly Field ActiveTime = new Field("ActiveTime", "tbProductSpreadLog");
            public static readonly Field Enable = new Field("Enable", "tbProductSpreadLog");
            public static readonly Field InputTime = new Field("InputTime", "tbProductSpreadLog");
            public static readonly Field isActive = new Field("isActive", "tbProductSpreadLog");
            public static readonly Field OrderID = new Field("OrderID", "tbProductSpreadLog");
            public static readonly Field ProductID = new Field("ProductID", "tbProductSpreadLog");
            public static readonly Field UserEmail = new Field("UserEmail", "tbProductSpreadLog");
            public static readonly Field Username = new Field("Username", "tbProductSpreadLog");
        }
    }
}
