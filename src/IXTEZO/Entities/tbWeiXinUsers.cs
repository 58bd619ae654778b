// Entity for table tbWeiXinUsers.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Each property maps by name to one column of tbWeiXinUsers through the Entity base's Get and
    /// Set. Everything is read as string except ID (int), Enable (bool) and InputTime (DateTime).
    /// </summary>
    [Serializable]
    public class tbWeiXinUsers : Entity
    {
        public const string Table = "tbWeiXinUsers";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Appid and AppSecret are kept as two plain string columns.
        /// </summary>
        public string Appid { get { return Get<string>("Appid"); } set { Set("Appid", value); } }
        public string AppSecret { get { return Get<string>("AppSecret"); } set { Set("AppSecret", value); } }
        public string BaseID { get { return Get<string>("BaseID"); } set { Set("BaseID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// Enable is a bool column, read with Get&lt;bool&gt;.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// GUID is kept as a string column, not as System.Guid.
        /// </summary>
        public string GUID { get { return Get<string>("GUID"); } set { Set("GUID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string Token { get { return Get<string>("Token"); } set { Set("Token", value); } }
        /// <summary>
        /// Token, TPToken and TPURL are separate string columns; the class sets no link between
        /// them.
        /// </summary>
        public string TPToken { get { return Get<string>("TPToken"); } set { Set("TPToken", value); } }
        public string TPURL { get { return Get<string>("TPURL"); } set { Set("TPURL", value); } }

        /// <summary>
        /// Query descriptors, one per column plus All for "*", each tied to the name tbWeiXinUsers.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinUsers";
            public static readonly Field All = new Field("*", "tbWeiXinUsers");
            public static readonly Field ID = new Field("ID", "tbWeiXinUsers");
            public static readonly Field Appid = new Field("Appid", "tbWeiXinUsers");
            public static readonly Field AppSecret = new Field("AppSecret", "tbWeiXinUsers");
            public static readonly Field BaseID = new Field("BaseID", "tbWeiXinUsers");
            public static readonly Field Content = new Field("Content", "tbWeiXinUsers");
            public static readonly Field Enable = new Field("Enable", "tbWeiXinUsers");
            public static readonly Field GUID = new Field("GUID", "tbWeiXinUsers");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinUsers");
            public static readonly Field Name = new Field("Name", "tbWeiXinUsers");
            public static readonly Field Token = new Field("Token", "tbWeiXinUsers");
            public static readonly Field TPToken = new Field("TPToken", "tbWeiXinUsers");
            public static readonly Field TPURL = new Field("TPURL", "tbWeiXinUsers");
        }
    }
}
