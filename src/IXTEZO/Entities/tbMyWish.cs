// Entity for table tbMyWish.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbMyWish rows, with seven columns accessed by name through Get&lt;T&gt; and Set
    /// on the base Entity.
    /// </summary>
    [Serializable]
    public class tbMyWish : Entity
    {
        public const string Table = "tbMyWish";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Attr is kept as one string, and this class neither splits nor parses it.
        /// </summary>
        public string Attr { get { return Get<string>("Attr"); } set { Set("Attr", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// ProductID and UserID are ints stored as given, with no existence check here.
        /// </summary>
        public int ProductID { get { return Get<int>("ProductID"); } set { Set("ProductID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string Url { get { return Get<string>("Url"); } set { Set("Url", value); } }
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }

        /// <summary>
        /// Field descriptors for every column plus All ("*"), each tied to "tbMyWish". Keep them in
        /// step with the property keys above.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbMyWish";
            public static readonly Field All = new Field("*", "tbMyWish");
            public static readonly Field ID = new Field("ID", "tbMyWish");
            public static readonly Field Attr = new Field("Attr", "tbMyWish");
            public static readonly Field InputTime = new Field("InputTime", "tbMyWish");
            public static readonly Field ProductID = new Field("ProductID", "tbMyWish");
            public static readonly Field Title = new Field("Title", "tbMyWish");
            public static readonly Field Url = new Field("Url", "tbMyWish");
            public static readonly Field UserID = new Field("UserID", "tbMyWish");
        }
    }
}
