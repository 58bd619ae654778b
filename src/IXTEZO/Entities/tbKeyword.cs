// Entity for table tbKeyword.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbKeyword rows, with ten columns read and written by name through the base
    /// Entity.
    /// </summary>
    [Serializable]
    public class tbKeyword : Entity
    {
        public const string Table = "tbKeyword";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ColumnID is an int column, and this class does not check that it names an existing row
        /// anywhere.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// Len and Mode are ints stored as given, with no range check or link to any other property
        /// applied here.
        /// </summary>
        public int Len { get { return Get<int>("Len"); } set { Set("Len", value); } }
        public int Mode { get { return Get<int>("Mode"); } set { Set("Mode", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// URL and ShortDesc are plain strings stored without validation.
        /// </summary>
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Static Field descriptors for the same ten columns plus All ("*"), each tied to
        /// "tbKeyword". Keep each name string identical to the property's key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbKeyword";
            public static readonly Field All = new Field("*", "tbKeyword");
            public static readonly Field ID = new Field("ID", "tbKeyword");
            public static readonly Field ColumnID = new Field("ColumnID", "tbKeyword");
            public static readonly Field Enable = new Field("Enable", "tbKeyword");
            public static readonly Field InputTime = new Field("InputTime", "tbKeyword");
            public static readonly Field Len = new Field("Len", "tbKeyword");
            public static readonly Field Mode = new Field("Mode", "tbKeyword");
            public static readonly Field OrderID = new Field("OrderID", "tbKeyword");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbKeyword");
            public static readonly Field Title = new Field("Title", "tbKeyword");
            public static readonly Field URL = new Field("URL", "tbKeyword");
        }
    }
}
