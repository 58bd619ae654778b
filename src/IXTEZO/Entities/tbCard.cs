// Entity for table tbCard.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbCard; every property stores through the inherited Get and Set by column key, so
    /// the class holds no state of its own.
    /// </summary>
    [Serializable]
    public class tbCard : Entity
    {
        /// <summary>
        /// Kept equal to _.TableName, which repeats the same text.
        /// </summary>
        public const string Table = "tbCard";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ActiveTime and InputTime are separate DateTime columns with no ordering rule between
        /// them here.
        /// </summary>
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Enable and Lock are independent bool columns; nothing here stops both from being true.
        /// </summary>
        public bool Lock { get { return Get<bool>("Lock"); } set { Set("Lock", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
        public string SN { get { return Get<string>("SN"); } set { Set("SN", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        /// <summary>
        /// Password, UserName and InputTime come after SN rather than in the sorted order of the
        /// rest, and the Fields below follow the same order.
        /// </summary>
        public string Password { get { return Get<string>("Password"); } set { Set("Password", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }

        /// <summary>
        /// One Field per column in property order, plus All with "*"; each name must match its
        /// property's key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbCard";
            public static readonly Field All = new Field("*", "tbCard");
            public static readonly Field ID = new Field("ID", "tbCard");
            public static readonly Field ActiveTime = new Field("ActiveTime", "tbCard");
            public static readonly Field Enable = new Field("Enable", "tbCard");
            public static readonly Field Lock = new Field("Lock", "tbCard");
            public static readonly Field MPhone = new Field("MPhone", "tbCard");
            public static readonly Field OrderNo = new Field("OrderNo", "tbCard");
            public static readonly Field SN = new Field("SN", "tbCard");
            public static readonly Field UserName = new Field("UserName", "tbCard");
            public static readonly Field Password = new Field("Password", "tbCard");
            public static readonly Field InputTime = new Field("InputTime", "tbCard");
        }
    }
}
