// Entity for table tbFriendLink.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbFriendLink : Entity
    {
        public const string Table = "tbFriendLink";

        /// <summary>
        /// Every property below reads and writes through the base class by a literal column name.
        /// The literal, not the property name, decides which column is touched, so renaming a
        /// property alone changes nothing in storage.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// DelR and DelS are two separate bool columns, each read and written independently of
        /// Enable and Flag.
        /// </summary>
        public bool DelR { get { return Get<bool>("DelR"); } set { Set("DelR", value); } }
        public bool DelS { get { return Get<bool>("DelS"); } set { Set("DelS", value); } }
        /// <summary>
        /// Email and the other contact strings below are plain text, and this class applies no
        /// format checks to them.
        /// </summary>
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public bool Flag { get { return Get<bool>("Flag"); } set { Set("Flag", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MSN { get { return Get<string>("MSN"); } set { Set("MSN", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// PhotoName and PhotoPath are stored as two separate strings; this class never joins them
        /// into one path.
        /// </summary>
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string QQ { get { return Get<string>("QQ"); } set { Set("QQ", value); } }
        public string Remark { get { return Get<string>("Remark"); } set { Set("Remark", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// URL is held as an unchecked string, and no validation or encoding is done here.
        /// </summary>
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// UserID is its own int column, distinct from ID and ColumnID; all three are read and set
        /// separately.
        /// </summary>
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }

        /// <summary>
        /// Field names match the string keys used by the properties one for one, so a query built
        /// from _ reads the same columns that the properties expose.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbFriendLink";
            /// <summary>
            /// '*' names no real column; used as a column reference, it covers all of
            /// tbFriendLink's columns.
            /// </summary>
            public static readonly Field All = new Field("*", "tbFriendLink");
            public static readonly Field ID = new Field("ID", "tbFriendLink");
            public static readonly Field ChnName = new Field("ChnName", "tbFriendLink");
            public static readonly Field ColumnID = new Field("ColumnID", "tbFriendLink");
            public static readonly Field DelR = new Field("DelR", "tbFriendLink");
            public static readonly Field DelS = new Field("DelS", "tbFriendLink");
            public static readonly Field Email = new Field("Email", "tbFriendLink");
            public static readonly Field Enable = new Field("Enable", "tbFriendLink");
            public static readonly Field Flag = new Field("Flag", "tbFriendLink");
            public static readonly Field InputTime = new Field("InputTime", "tbFriendLink");
            public static readonly Field MSN = new Field("MSN", "tbFriendLink");
            public static readonly Field OrderID = new Field("OrderID", "tbFriendLink");
            public static readonly Field PhotoName = new Field("PhotoName", "tbFriendLink");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbFriendLink");
            public static readonly Field QQ = new Field("QQ", "tbFriendLink");
            public static readonly Field Remark = new Field("Remark", "tbFriendLink");
            public static readonly Field Title = new Field("Title", "tbFriendLink");
            public static readonly Field URL = new Field("URL", "tbFriendLink");
            public static readonly Field UserID = new Field("UserID", "tbFriendLink");
        }
    }
}
