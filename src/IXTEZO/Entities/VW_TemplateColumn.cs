// Entity for view VW_TemplateColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to rows of the VW_TemplateColumn view. Properties go through Get and Set under
    /// their column keys, and the nested class _ repeats those keys as Field objects bound to the
    /// view name.
    /// </summary>
    [Serializable]
    public class VW_TemplateColumn : Entity
    {
        public const string Table = "VW_TemplateColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ColumnType is read as a string; this class gives it no fixed set of values.
        /// </summary>
        public string ColumnType { get { return Get<string>("ColumnType"); } set { Set("ColumnType", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// Keys here match the properties above, including the lowercase "sid".
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_TemplateColumn";
            public static readonly Field All = new Field("*", "VW_TemplateColumn");
            public static readonly Field ID = new Field("ID", "VW_TemplateColumn");
            public static readonly Field ColumnType = new Field("ColumnType", "VW_TemplateColumn");
            public static readonly Field Title = new Field("Title", "VW_TemplateColumn");
            public static readonly Field Enable = new Field("Enable", "VW_TemplateColumn");
            public static readonly Field sid = new Field("sid", "VW_TemplateColumn");
        }
    }
}
