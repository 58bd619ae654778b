// Entity for table tbFile.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbFile : Entity
    {
        public const string Table = "tbFile";

        /// <summary>
        /// The only mapped column; the literal "ID" passed to Get and Set must stay identical to
        /// the name in _.ID so both address the same column.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }

        public static class _
        {
            public const string TableName = "tbFile";
            public static readonly Field All = new Field("*", "tbFile");
            public static readonly Field ID = new Field("ID", "tbFile");
        }
    }
}
