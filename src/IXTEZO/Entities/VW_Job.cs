// Entity for view VW_Job.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// For serialization to succeed, the base class Entity must be serializable too.
    /// </summary>
    [Serializable]
    public class VW_Job : Entity
    {
        /// <summary>
        /// Must equal _.TableName. As a const, it is copied into every calling assembly.
        /// </summary>
        public const string Table = "VW_Job";

        /// <summary>
        /// Each property stores its value through Get&lt;T&gt; and Set from Entity under the exact
        /// column name. The same string names its Field in _.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Area { get { return Get<string>("Area"); } set { Set("Area", value); } }
        /// <summary>
        /// ColumnEnable and Enable are separate bool columns. A job row carries both, and one does
        /// not set the other.
        /// </summary>
        public bool ColumnEnable { get { return Get<bool>("ColumnEnable"); } set { Set("ColumnEnable", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public string Educational { get { return Get<string>("Educational"); } set { Set("Educational", value); } }
        /// <summary>
        /// EndingTime is a non-nullable DateTime, so this property always returns a DateTime value
        /// and can never hold null.
        /// </summary>
        public DateTime EndingTime { get { return Get<DateTime>("EndingTime"); } set { Set("EndingTime", value); } }
        public string Gender { get { return Get<string>("Gender"); } set { Set("Gender", value); } }
        public string JobDescription { get { return Get<string>("JobDescription"); } set { Set("JobDescription", value); } }
        public string Needs { get { return Get<string>("Needs"); } set { Set("Needs", value); } }
        public string Requirements { get { return Get<string>("Requirements"); } set { Set("Requirements", value); } }
        /// <summary>
        /// Salary, Gender and Educational are strings, not numbers or enums. Sorting or comparing
        /// them is textual: "900" orders after "1000" under ordinal comparison.
        /// </summary>
        public string Salary { get { return Get<string>("Salary"); } set { Set("Salary", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }

        /// <summary>
        /// Sixteen column Fields matching the properties, plus All. Each repeats "VW_Job"
        /// literally, so a rename must touch every line.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Job";
            /// <summary>
            /// The wildcard name makes this Field stand for all columns rather than one.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_Job");
            public static readonly Field ID = new Field("ID", "VW_Job");
            public static readonly Field Area = new Field("Area", "VW_Job");
            public static readonly Field ColumnEnable = new Field("ColumnEnable", "VW_Job");
            public static readonly Field ColumnID = new Field("ColumnID", "VW_Job");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Job");
            public static readonly Field Educational = new Field("Educational", "VW_Job");
            public static readonly Field EndingTime = new Field("EndingTime", "VW_Job");
            public static readonly Field Gender = new Field("Gender", "VW_Job");
            public static readonly Field JobDescription = new Field("JobDescription", "VW_Job");
            public static readonly Field Needs = new Field("Needs", "VW_Job");
            public static readonly Field Requirements = new Field("Requirements", "VW_Job");
            public static readonly Field Salary = new Field("Salary", "VW_Job");
            public static readonly Field Title = new Field("Title", "VW_Job");
            public static readonly Field Enable = new Field("Enable", "VW_Job");
            public static readonly Field InputTime = new Field("InputTime", "VW_Job");
            public static readonly Field OrderID = new Field("OrderID", "VW_Job");
        }
    }
}
