// Entity for table tbImports.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one tbImports row onto a BlueCrystal Entity. The class declares no storage of its own,
    /// so every property reads and writes through the base class's Get and Set by column name.
    /// [Serializable] marks instances for the runtime serializer.
    /// </summary>
    [Serializable]
    public class tbImports : Entity
    {
        /// <summary>
        /// The same table literal is repeated in _.TableName and as the second argument of every
        /// Field below, so renaming the table means changing all of them together.
        /// </summary>
        public const string Table = "tbImports";

        /// <summary>
        /// Each accessor passes a hard-coded column name to Get&lt;T&gt; and Set, so the property
        /// name and the key are independent. Renaming a property leaves its column unchanged, while
        /// editing the string points it at a different column.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ContentSize { get { return Get<int>("ContentSize"); } set { Set("ContentSize", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string FileName { get { return Get<string>("FileName"); } set { Set("FileName", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The key "Josn" is matched literally, so it must keep exactly this spelling.
        /// </summary>
        public string Josn { get { return Get<string>("Josn"); } set { Set("Josn", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string SrcFilename { get { return Get<string>("SrcFilename"); } set { Set("SrcFilename", value); } }
        public string TbName { get { return Get<string>("TbName"); } set { Set("TbName", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public DateTime UpdateTime { get { return Get<DateTime>("UpdateTime"); } set { Set("UpdateTime", value); } }
        public int Revision { get { return Get<int>("Revision"); } set { Set("Revision", value); } }

        /// <summary>
        /// Static column descriptors, one Field per property plus All, each pairing a column name
        /// with "tbImports". They are initialised once for the type, no later than first use.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbImports";
            /// <summary>
            /// All carries "*" instead of a single column name, so it stands for the whole row.
            /// </summary>
            public static readonly Field All = new Field("*", "tbImports");
            public static readonly Field ID = new Field("ID", "tbImports");
            public static readonly Field ContentSize = new Field("ContentSize", "tbImports");
            public static readonly Field Description = new Field("Description", "tbImports");
            public static readonly Field Enable = new Field("Enable", "tbImports");
            public static readonly Field FileName = new Field("FileName", "tbImports");
            public static readonly Field InputTime = new Field("InputTime", "tbImports");
            public static readonly Field Josn = new Field("Josn", "tbImports");
            public static readonly Field OrderID = new Field("OrderID", "tbImports");
            public static readonly Field SrcFilename = new Field("SrcFilename", "tbImports");
            public static readonly Field TbName = new Field("TbName", "tbImports");
            public static readonly Field Title = new Field("Title", "tbImports");
            public static readonly Field UpdateTime = new Field("UpdateTime", "tbImports");
            public static readonly Field Revision = new Field("Revision", "tbImports");
        }
    }
}
