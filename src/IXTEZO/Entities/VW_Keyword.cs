// Entity for view VW_Keyword.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_Keyword. Each property hands a literal key to the inherited
    /// Get&lt;T&gt; or Set, and that key text, not the C# property name, is what ties the property
    /// to a view column. Renaming a property alone leaves its key unchanged.
    /// </summary>
    [Serializable]
    public class VW_Keyword : Entity
    {
        /// <summary>
        /// Holds the same text as _.TableName below, but in a separate literal, so both must be
        /// edited together along with every Field in _.
        /// </summary>
        public const string Table = "VW_Keyword";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public int Mode { get { return Get<int>("Mode"); } set { Set("Mode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Each Field in _ is built from a column name and this view's name, and All uses "*" in
        /// place of a column name.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Keyword";
            public static readonly Field All = new Field("*", "VW_Keyword");
            public static readonly Field ID = new Field("ID", "VW_Keyword");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Keyword");
            public static readonly Field Mode = new Field("Mode", "VW_Keyword");
            public static readonly Field Title = new Field("Title", "VW_Keyword");
            public static readonly Field URL = new Field("URL", "VW_Keyword");
        }
    }
}
