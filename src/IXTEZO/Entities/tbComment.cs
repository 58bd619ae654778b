// Entity for table tbComment.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbComment, with sixteen columns all stored through the inherited Get and Set by
    /// key string; the setters do no validation.
    /// </summary>
    [Serializable]
    public class tbComment : Entity
    {
        /// <summary>
        /// Repeats _.TableName; both must change together.
        /// </summary>
        public const string Table = "tbComment";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ColumnID, SubjectID and UserID are ints with no check here that they point at existing
        /// rows.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// FeedBack is a separate string column from Content; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string FeedBack { get { return Get<string>("FeedBack"); } set { Set("FeedBack", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// Integral is a plain int and PointPosted is a separate bool; nothing in this class keeps
        /// them consistent with each other.
        /// </summary>
        public int Integral { get { return Get<int>("Integral"); } set { Set("Integral", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        /// <summary>
        /// LastIP is stored as a string with no format check.
        /// </summary>
        public string LastIP { get { return Get<string>("LastIP"); } set { Set("LastIP", value); } }
        /// <summary>
        /// OrderID is stored as given; no ordering or uniqueness is enforced here.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public bool PointPosted { get { return Get<bool>("PointPosted"); } set { Set("PointPosted", value); } }
        public int SubjectID { get { return Get<int>("SubjectID"); } set { Set("SubjectID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        /// <summary>
        /// IsMobile sits after UserName rather than in sorted order, and its key keeps the capital
        /// I, unlike isCommend.
        /// </summary>
        public bool IsMobile { get { return Get<bool>("IsMobile"); } set { Set("IsMobile", value); } }

        /// <summary>
        /// One Field per property in the same order, plus All, whose column part is "*"; each name
        /// string must match the property's key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbComment";
            public static readonly Field All = new Field("*", "tbComment");
            public static readonly Field ID = new Field("ID", "tbComment");
            public static readonly Field ColumnID = new Field("ColumnID", "tbComment");
            public static readonly Field Content = new Field("Content", "tbComment");
            public static readonly Field Enable = new Field("Enable", "tbComment");
            public static readonly Field FeedBack = new Field("FeedBack", "tbComment");
            public static readonly Field InputTime = new Field("InputTime", "tbComment");
            public static readonly Field Integral = new Field("Integral", "tbComment");
            public static readonly Field isCommend = new Field("isCommend", "tbComment");
            public static readonly Field LastIP = new Field("LastIP", "tbComment");
            public static readonly Field OrderID = new Field("OrderID", "tbComment");
            public static readonly Field PointPosted = new Field("PointPosted", "tbComment");
            public static readonly Field SubjectID = new Field("SubjectID", "tbComment");
            public static readonly Field Title = new Field("Title", "tbComment");
            public static readonly Field UserID = new Field("UserID", "tbComment");
            public static readonly Field UserName = new Field("UserName", "tbComment");
            /// <summary>
            /// IsMobile comes last here too; a new column needs both a property and a Field spelled
            /// the same way.
            /// </summary>
            public static readonly Field IsMobile = new Field("IsMobile", "tbComment");
        }
    }
}
