// Entity for table tbPosition.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbPosition : Entity
    {
        /// <summary>
        /// Table and _.TableName hold the same text separately; editing one alone leaves the entity
        /// and its Field objects naming different tables.
        /// </summary>
        public const string Table = "tbPosition";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        public static class _
        {
            public const string TableName = "tbPosition";
            public static readonly Field All = new Field("*", "tbPosition");
            public static readonly Field ID = new Field("ID", "tbPosition");
            /// <summary>
            /// Column and table names are kept as two separate strings, and both must match the
            /// database as spelled.
            /// </summary>
            public static readonly Field Title = new Field("Title", "tbPosition");
        }
    }
}
