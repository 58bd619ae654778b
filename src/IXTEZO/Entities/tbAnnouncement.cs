// Entity for table tbAnnouncement.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbAnnouncement; its six properties store through the inherited Get and Set keyed
    /// by column name, with no logic of their own.
    /// </summary>
    [Serializable]
    public class tbAnnouncement : Entity
    {
        /// <summary>
        /// Repeats _.TableName; keep the two equal.
        /// </summary>
        public const string Table = "tbAnnouncement";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Authority { get { return Get<string>("Authority"); } set { Set("Authority", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// ShowTime is a DateTime column stored as given; this class does not compare it with the
        /// current time.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// The key is Url with this casing, unlike URL in tbAgentColumn; each key follows its own
        /// table's column.
        /// </summary>
        public string Url { get { return Get<string>("Url"); } set { Set("Url", value); } }

        /// <summary>
        /// Field descriptors in property order, plus All carrying "*".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAnnouncement";
            public static readonly Field All = new Field("*", "tbAnnouncement");
            public static readonly Field ID = new Field("ID", "tbAnnouncement");
            public static readonly Field Authority = new Field("Authority", "tbAnnouncement");
            public static readonly Field Content = new Field("Content", "tbAnnouncement");
            public static readonly Field ShowTime = new Field("ShowTime", "tbAnnouncement");
            public static readonly Field Title = new Field("Title", "tbAnnouncement");
            public static readonly Field Url = new Field("Url", "tbAnnouncement");
        }
    }
}
