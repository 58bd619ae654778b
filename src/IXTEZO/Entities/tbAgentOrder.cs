// Entity for table tbAgentOrder.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbAgentOrder, with all nine columns kept through the inherited Get and Set by key
    /// string.
    /// </summary>
    [Serializable]
    public class tbAgentOrder : Entity
    {
        /// <summary>
        /// Same text as _.TableName; change both together.
        /// </summary>
        public const string Table = "tbAgentOrder";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// EndDate and InputTime are separate DateTime columns; nothing here requires EndDate to
        /// fall after InputTime.
        /// </summary>
        public DateTime EndDate { get { return Get<DateTime>("EndDate"); } set { Set("EndDate", value); } }
        public string FeedBack { get { return Get<string>("FeedBack"); } set { Set("FeedBack", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// PostState and ReceiveState are raw ints: this class defines no allowed values and passes
        /// any number through.
        /// </summary>
        public int PostState { get { return Get<int>("PostState"); } set { Set("PostState", value); } }
        /// <summary>
        /// ProductList is a single string column, and any structure inside it is not parsed here.
        /// </summary>
        public string ProductList { get { return Get<string>("ProductList"); } set { Set("ProductList", value); } }
        public int ReceiveState { get { return Get<int>("ReceiveState"); } set { Set("ReceiveState", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// UserID is an int with no check that it matches a user row.
        /// </summary>
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }

        /// <summary>
        /// One Field per column plus All with "*", each name matching its property's key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAgentOrder";
            public static readonly Field All = new Field("*", "tbAgentOrder");
            public static readonly Field ID = new Field("ID", "tbAgentOrder");
            public static readonly Field EndDate = new Field("EndDate", "tbAgentOrder");
            public static readonly Field FeedBack = new Field("FeedBack", "tbAgentOrder");
            public static readonly Field InputTime = new Field("InputTime", "tbAgentOrder");
            public static readonly Field PostState = new Field("PostState", "tbAgentOrder");
            public static readonly Field ProductList = new Field("ProductList", "tbAgentOrder");
            public static readonly Field ReceiveState = new Field("ReceiveState", "tbAgentOrder");
            public static readonly Field Title = new Field("Title", "tbAgentOrder");
            public static readonly Field UserID = new Field("UserID", "tbAgentOrder");
        }
    }
}
