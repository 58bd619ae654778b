// Entity for table tbPayMethod.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over a tbPayMethod row. Each property goes through the base Entity's
    /// Get&lt;T&gt; or Set by column name, and the nested class _ holds a Field for each column.
    /// </summary>
    [Serializable]
    public class tbPayMethod : Entity
    {
        public const string Table = "tbPayMethod";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Account, PayID and PayKey are plain string columns. This class applies no transformation
        /// or format check, so a value comes back exactly as it was stored.
        /// </summary>
        public string Account { get { return Get<string>("Account"); } set { Set("Account", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Flag is a string, not a bool, and this class defines no set of allowed values for it.
        /// </summary>
        public string Flag { get { return Get<string>("Flag"); } set { Set("Flag", value); } }
        public string PayID { get { return Get<string>("PayID"); } set { Set("PayID", value); } }
        public string PayKey { get { return Get<string>("PayKey"); } set { Set("PayKey", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// OrderID is declared last and is an int, and this class gives no meaning to its values.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }

        /// <summary>
        /// Field descriptors in the same order as the properties, ending with OrderID.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbPayMethod";
            public static readonly Field All = new Field("*", "tbPayMethod");
            public static readonly Field ID = new Field("ID", "tbPayMethod");
            public static readonly Field Account = new Field("Account", "tbPayMethod");
            public static readonly Field Enable = new Field("Enable", "tbPayMethod");
            public static readonly Field Flag = new Field("Flag", "tbPayMethod");
            public static readonly Field PayID = new Field("PayID", "tbPayMethod");
            public static readonly Field PayKey = new Field("PayKey", "tbPayMethod");
            public static readonly Field PhotoName = new Field("PhotoName", "tbPayMethod");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbPayMethod");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbPayMethod");
            public static readonly Field Title = new Field("Title", "tbPayMethod");
            public static readonly Field OrderID = new Field("OrderID", "tbPayMethod");
        }
    }
}
