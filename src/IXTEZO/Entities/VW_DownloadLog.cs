// Entity for view VW_DownloadLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// The base class Entity must also be serializable for an instance of this class to serialize.
    /// </summary>
    [Serializable]
    public class VW_DownloadLog : Entity
    {
        /// <summary>
        /// Must match _.TableName. Other assemblies keep the old const value until they are
        /// rebuilt.
        /// </summary>
        public const string Table = "VW_DownloadLog";

        /// <summary>
        /// Each property reads through Get&lt;T&gt; and writes through Set from Entity, keyed by
        /// its exact column name.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        /// <summary>
        /// Point and ReturnPoint are int. In C#'s default unchecked context, adding them past
        /// int.MaxValue (2147483647) wraps to a negative number instead of throwing.
        /// </summary>
        public int Point { get { return Get<int>("Point"); } set { Set("Point", value); } }
        public int ReturnPoint { get { return Get<int>("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }

        /// <summary>
        /// Lists the same seven columns as the properties. A change to one list needs the same
        /// change in the other.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_DownloadLog";
            /// <summary>
            /// The wildcard name makes this Field refer to all columns.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_DownloadLog");
            public static readonly Field ID = new Field("ID", "VW_DownloadLog");
            public static readonly Field InputTime = new Field("InputTime", "VW_DownloadLog");
            public static readonly Field PageURL = new Field("PageURL", "VW_DownloadLog");
            public static readonly Field Point = new Field("Point", "VW_DownloadLog");
            public static readonly Field ReturnPoint = new Field("ReturnPoint", "VW_DownloadLog");
            public static readonly Field Title = new Field("Title", "VW_DownloadLog");
            public static readonly Field UserID = new Field("UserID", "VW_DownloadLog");
        }
    }
}
