// Entity for table tbTemplateColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbTemplateColumn row. Every property reads with Get&lt;T&gt; and
    /// writes with Set under the same column-name literal.
    /// </summary>
    [Serializable]
    public class tbTemplateColumn : Entity
    {
        /// <summary>
        /// Table, _.TableName and thirteen Field constructors share this literal, so all must
        /// change together.
        /// </summary>
        public const string Table = "tbTemplateColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ColumnType is a free-form string. Nothing here limits it to a fixed set of values, so
        /// any text is passed to Set.
        /// </summary>
        public string ColumnType { get { return Get<string>("ColumnType"); } set { Set("ColumnType", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The key "isDynamicTemplate" starts in lower case, and its Field uses the same spelling.
        /// A capitalised key would not match it.
        /// </summary>
        public bool isDynamicTemplate { get { return Get<bool>("isDynamicTemplate"); } set { Set("isDynamicTemplate", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID is a plain int with no existence check in this class.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Column descriptors for tbTemplateColumn, created once on first use of the nested class.
        /// Their names must stay identical to the property keys above.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbTemplateColumn";
            public static readonly Field All = new Field("*", "tbTemplateColumn");
            public static readonly Field ID = new Field("ID", "tbTemplateColumn");
            public static readonly Field ColumnType = new Field("ColumnType", "tbTemplateColumn");
            public static readonly Field Enable = new Field("Enable", "tbTemplateColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbTemplateColumn");
            public static readonly Field isDynamicTemplate = new Field("isDynamicTemplate", "tbTemplateColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbTemplateColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbTemplateColumn");
            public static readonly Field PhotoName = new Field("PhotoName", "tbTemplateColumn");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbTemplateColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbTemplateColumn");
            public static readonly Field Title = new Field("Title", "tbTemplateColumn");
        }
    }
}
