// Entity for table tbPayState.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Binary serialization needs this mark and the same mark on every base type, Entity included,
    /// or it throws.
    /// </summary>
    [Serializable]
    public class tbPayState : Entity
    {
        public const string Table = "tbPayState";

        /// <summary>
        /// The key "ID" links this property to _.ID only by its text, so the two must change
        /// together.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        public static class _
        {
            public const string TableName = "tbPayState";
            public static readonly Field All = new Field("*", "tbPayState");
            public static readonly Field ID = new Field("ID", "tbPayState");
            public static readonly Field Title = new Field("Title", "tbPayState");
        }
    }
}
