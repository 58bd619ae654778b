// Entity for table tbUserAddress.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of tbUserAddress onto typed properties. Every property stores its value in the
    /// Entity base through Get and Set under a string key, so this class holds no fields of its
    /// own. Because of [Serializable], the runtime serializer also needs Entity to be serializable
    /// before this class can be serialized.
    /// </summary>
    [Serializable]
    public class tbUserAddress : Entity
    {
        /// <summary>
        /// Holds the same text as _.TableName and the table argument of every Field below, so a
        /// rename must update all of them together.
        /// </summary>
        public const string Table = "tbUserAddress";

        /// <summary>
        /// The key passed to Get and Set must match the name given to the corresponding Field in
        /// the nested class, such as "ID" here and in _.ID. Otherwise a value read from the entity
        /// and a query built from the Field name different columns.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Address { get { return Get<string>("Address"); } set { Set("Address", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string City { get { return Get<string>("City"); } set { Set("City", value); } }
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        public string Province { get { return Get<string>("Province"); } set { Set("Province", value); } }
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }
        public string ZipCode { get { return Get<string>("ZipCode"); } set { Set("ZipCode", value); } }
        public bool Flag { get { return Get<bool>("Flag"); } set { Set("Flag", value); } }

        /// <summary>
        /// Static Field descriptors for this table, each pairing a column name with the table name.
        /// All uses "*" as its column to stand for every column.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUserAddress";
            public static readonly Field All = new Field("*", "tbUserAddress");
            public static readonly Field ID = new Field("ID", "tbUserAddress");
            public static readonly Field Address = new Field("Address", "tbUserAddress");
            public static readonly Field ChnName = new Field("ChnName", "tbUserAddress");
            public static readonly Field City = new Field("City", "tbUserAddress");
            public static readonly Field Email = new Field("Email", "tbUserAddress");
            public static readonly Field InputTime = new Field("InputTime", "tbUserAddress");
            public static readonly Field MPhone = new Field("MPhone", "tbUserAddress");
            public static readonly Field OrderID = new Field("OrderID", "tbUserAddress");
            public static readonly Field Phone = new Field("Phone", "tbUserAddress");
            public static readonly Field Province = new Field("Province", "tbUserAddress");
            public static readonly Field UserID = new Field("UserID", "tbUserAddress");
            public static readonly Field ZipCode = new Field("ZipCode", "tbUserAddress");
            public static readonly Field Flag = new Field("Flag", "tbUserAddress");
        }
    }
}
