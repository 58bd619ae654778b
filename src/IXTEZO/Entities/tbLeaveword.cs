// Entity for table tbLeaveword.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbLeaveword rows with twelve columns, read and written through the base Entity by
    /// column-name keys. No validation is applied to any of them.
    /// </summary>
    [Serializable]
    public class tbLeaveword : Entity
    {
        /// <summary>
        /// Repeated in _.TableName and in every Field, so all copies must change together.
        /// </summary>
        public const string Table = "tbLeaveword";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Category is a string column rather than an int like the ColumnID on other entities, so
        /// any matching on it is by text.
        /// </summary>
        public string Category { get { return Get<string>("Category"); } set { Set("Category", value); } }
        public string Contact { get { return Get<string>("Contact"); } set { Set("Contact", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// Email, MobileNo and TelNo are plain strings, and this class checks none of their
        /// formats.
        /// </summary>
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// IP is stored as a string and never parsed here.
        /// </summary>
        public string IP { get { return Get<string>("IP"); } set { Set("IP", value); } }
        public string MobileNo { get { return Get<string>("MobileNo"); } set { Set("MobileNo", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string TelNo { get { return Get<string>("TelNo"); } set { Set("TelNo", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static Field descriptors for each property plus All ("*"), each tied to "tbLeaveword".
        /// They are initialised once for the type and shared by all callers.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbLeaveword";
            public static readonly Field All = new Field("*", "tbLeaveword");
            public static readonly Field ID = new Field("ID", "tbLeaveword");
            public static readonly Field Category = new Field("Category", "tbLeaveword");
            public static readonly Field Contact = new Field("Contact", "tbLeaveword");
            public static readonly Field Content = new Field("Content", "tbLeaveword");
            public static readonly Field Email = new Field("Email", "tbLeaveword");
            public static readonly Field Enable = new Field("Enable", "tbLeaveword");
            public static readonly Field InputTime = new Field("InputTime", "tbLeaveword");
            public static readonly Field IP = new Field("IP", "tbLeaveword");
            public static readonly Field MobileNo = new Field("MobileNo", "tbLeaveword");
            public static readonly Field OrderID = new Field("OrderID", "tbLeaveword");
            public static readonly Field TelNo = new Field("TelNo", "tbLeaveword");
            public static readonly Field Title = new Field("Title", "tbLeaveword");
        }
    }
}
