// Entity for table tbAdmin.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps rows of the tbAdmin table onto typed properties. Each value goes through the inherited
    /// Get and Set under its column key. The nested class _ repeats those keys as Field objects
    /// tied to "tbAdmin" for use in queries. A property and its Field must use the same string, or
    /// reads and queries will refer to different columns.
    /// </summary>
    [Serializable]
    public class tbAdmin : Entity
    {
        /// <summary>
        /// Equal to _.TableName; change both together when the table name changes.
        /// </summary>
        public const string Table = "tbAdmin";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Answer and Question are separate string columns. This class stores and returns each one
        /// exactly as given to Set.
        /// </summary>
        public string Answer { get { return Get<string>("Answer"); } set { Set("Answer", value); } }
        /// <summary>
        /// Authority is a single string column; this class does not split or parse it.
        /// </summary>
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string Department { get { return Get<string>("Department"); } set { Set("Department", value); } }
        public string LastIP { get { return Get<string>("LastIP"); } set { Set("LastIP", value); } }
        /// <summary>
        /// LastLogin is a non-nullable DateTime, and LastIP a string. They are independent
        /// properties, and nothing here updates one when the other changes.
        /// </summary>
        public DateTime LastLogin { get { return Get<DateTime>("LastLogin"); } set { Set("LastLogin", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public string Question { get { return Get<string>("Question"); } set { Set("Question", value); } }
        public string UserEmail { get { return Get<string>("UserEmail"); } set { Set("UserEmail", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        public string UserPassword { get { return Get<string>("UserPassword"); } set { Set("UserPassword", value); } }
        /// <summary>
        /// Enable and isSystem are non-nullable bools, so callers always get true or false.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isSystem { get { return Get<bool>("isSystem"); } set { Set("isSystem", value); } }
        /// <summary>
        /// UserLogins is an int that this class only reads and writes; it never increments it by
        /// itself.
        /// </summary>
        public int UserLogins { get { return Get<int>("UserLogins"); } set { Set("UserLogins", value); } }

        /// <summary>
        /// One Field per property, each paired with "tbAdmin".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAdmin";
            /// <summary>
            /// "*" stands for every column of tbAdmin.
            /// </summary>
            public static readonly Field All = new Field("*", "tbAdmin");
            public static readonly Field ID = new Field("ID", "tbAdmin");
            public static readonly Field Answer = new Field("Answer", "tbAdmin");
            public static readonly Field Authority = new Field("Authority", "tbAdmin");
            public static readonly Field ChnName = new Field("ChnName", "tbAdmin");
            public static readonly Field Department = new Field("Department", "tbAdmin");
            public static readonly Field LastIP = new Field("LastIP", "tbAdmin");
            public static readonly Field LastLogin = new Field("LastLogin", "tbAdmin");
            public static readonly Field MPhone = new Field("MPhone", "tbAdmin");
            public static readonly Field Question = new Field("Question", "tbAdmin");
            public static readonly Field UserEmail = new Field("UserEmail", "tbAdmin");
            public static readonly Field UserName = new Field("UserName", "tbAdmin");
            public static readonly Field UserPassword = new Field("UserPassword", "tbAdmin");
            public static readonly Field Enable = new Field("Enable", "tbAdmin");
            public static readonly Field InputTime = new Field("InputTime", "tbAdmin");
            public static readonly Field isSystem = new Field("isSystem", "tbAdmin");
            public static readonly Field UserLogins = new Field("UserLogins", "tbAdmin");
        }
    }
}
