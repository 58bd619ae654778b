// Entity for table tbDeliveryMethod.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbDeliveryMethod table onto typed properties. Each property reads and
    /// writes through the inherited Entity Get and Set, keyed by its column name as a string. The
    /// nested static class _ builds one Field per column, plus a "*" Field, each tagged with the
    /// table name, for code that names columns in queries. Four things must stay identical to the
    /// database column, letter for letter: the property name, its Get/Set key, the Field name and
    /// the column itself.
    /// </summary>
    [Serializable]
    public class tbDeliveryMethod : Entity
    {
        /// <summary>
        /// Same value as _.TableName, but the two constants are separate. Renaming the table means
        /// changing both of them and every Field literal below.
        /// </summary>
        public const string Table = "tbDeliveryMethod";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// Price is decimal, so amounts such as 9.90 are held exactly in base ten, with no binary
        /// rounding.
        /// </summary>
        public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Being static, _ has no instances. Its readonly Field objects are created once by the
        /// static initializer, in declaration order, and then shared by every caller.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbDeliveryMethod";
            public static readonly Field All = new Field("*", "tbDeliveryMethod");
            public static readonly Field ID = new Field("ID", "tbDeliveryMethod");
            public static readonly Field Enable = new Field("Enable", "tbDeliveryMethod");
            public static readonly Field InputTime = new Field("InputTime", "tbDeliveryMethod");
            public static readonly Field OrderID = new Field("OrderID", "tbDeliveryMethod");
            public static readonly Field PhotoName = new Field("PhotoName", "tbDeliveryMethod");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbDeliveryMethod");
            public static readonly Field Price = new Field("Price", "tbDeliveryMethod");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbDeliveryMethod");
            public static readonly Field Title = new Field("Title", "tbDeliveryMethod");
        }
    }
}
