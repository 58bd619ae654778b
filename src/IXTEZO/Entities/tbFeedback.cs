// Entity for table tbFeedback.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbFeedback table onto typed properties. Each property reads and writes
    /// through the inherited Get&lt;T&gt; and Set under its column name. The nested class _ repeats
    /// every column as a Field tagged with "tbFeedback", plus a "*" Field, so query code uses the
    /// same names. A column rename must be made in the property key and its Field together.
    /// </summary>
    [Serializable]
    public class tbFeedback : Entity
    {
        public const string Table = "tbFeedback";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Answer and AnswerTime are separate columns. Setting Answer does not update AnswerTime.
        /// </summary>
        public string Answer { get { return Get<string>("Answer"); } set { Set("Answer", value); } }
        /// <summary>
        /// AnswerTime is a non-nullable DateTime, so it cannot hold null.
        /// </summary>
        public DateTime AnswerTime { get { return Get<DateTime>("AnswerTime"); } set { Set("AnswerTime", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// UserID is a plain int; this class does not check it against any other table.
        /// </summary>
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }

        /// <summary>
        /// One Field per property, each with the column name first and "tbFeedback" second.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbFeedback";
            public static readonly Field All = new Field("*", "tbFeedback");
            public static readonly Field ID = new Field("ID", "tbFeedback");
            public static readonly Field Answer = new Field("Answer", "tbFeedback");
            public static readonly Field AnswerTime = new Field("AnswerTime", "tbFeedback");
            public static readonly Field InputTime = new Field("InputTime", "tbFeedback");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbFeedback");
            public static readonly Field Title = new Field("Title", "tbFeedback");
            public static readonly Field UserID = new Field("UserID", "tbFeedback");
            public static readonly Field Enable = new Field("Enable", "tbFeedback");
        }
    }
}
