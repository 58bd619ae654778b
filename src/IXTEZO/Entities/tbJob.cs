// Entity for table tbJob.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbJob rows, exposing fifteen columns through Get&lt;T&gt; and Set on the base
    /// Entity. No validation or defaulting happens here, so every value is stored as given.
    /// </summary>
    [Serializable]
    public class tbJob : Entity
    {
        /// <summary>
        /// Must match _.TableName and the table argument of each Field in _.
        /// </summary>
        public const string Table = "tbJob";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Area { get { return Get<string>("Area"); } set { Set("Area", value); } }
        /// <summary>
        /// ColumnID is a plain int, and this class does not check it against any other entity's ID.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// The key "CustomeFields" is matched literally against the column name, so its spelling
        /// has to be kept.
        /// </summary>
        public string CustomeFields { get { return Get<string>("CustomeFields"); } set { Set("CustomeFields", value); } }
        public string Educational { get { return Get<string>("Educational"); } set { Set("Educational", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// EndingTime and InputTime are both DateTime, and nothing here requires one to come before
        /// the other.
        /// </summary>
        public DateTime EndingTime { get { return Get<DateTime>("EndingTime"); } set { Set("EndingTime", value); } }
        public string Gender { get { return Get<string>("Gender"); } set { Set("Gender", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string JobDescription { get { return Get<string>("JobDescription"); } set { Set("JobDescription", value); } }
        public string Needs { get { return Get<string>("Needs"); } set { Set("Needs", value); } }
        /// <summary>
        /// OrderID is only stored by this class; nothing here sorts by it or keeps it unique.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Requirements { get { return Get<string>("Requirements"); } set { Set("Requirements", value); } }
        /// <summary>
        /// Salary is stored as a string, not a number, so any arithmetic on it needs the caller to
        /// parse it first.
        /// </summary>
        public string Salary { get { return Get<string>("Salary"); } set { Set("Salary", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static Field descriptors, initialised once for the type. All uses "*", and every other
        /// Field repeats a property's column key paired with "tbJob".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbJob";
            public static readonly Field All = new Field("*", "tbJob");
            public static readonly Field ID = new Field("ID", "tbJob");
            public static readonly Field Area = new Field("Area", "tbJob");
            public static readonly Field ColumnID = new Field("ColumnID", "tbJob");
            public static readonly Field CustomeFields = new Field("CustomeFields", "tbJob");
            public static readonly Field Educational = new Field("Educational", "tbJob");
            public static readonly Field Enable = new Field("Enable", "tbJob");
            public static readonly Field EndingTime = new Field("EndingTime", "tbJob");
            public static readonly Field Gender = new Field("Gender", "tbJob");
            public static readonly Field InputTime = new Field("InputTime", "tbJob");
            public static readonly Field JobDescription = new Field("JobDescription", "tbJob");
            public static readonly Field Needs = new Field("Needs", "tbJob");
            public static readonly Field OrderID = new Field("OrderID", "tbJob");
            public static readonly Field Requirements = new Field("Requirements", "tbJob");
            public static readonly Field Salary = new Field("Salary", "tbJob");
            public static readonly Field Title = new Field("Title", "tbJob");
        }
    }
}
