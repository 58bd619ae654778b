// Entity for table tbJobColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbJobColumn rows with thirteen columns, reached by column-name keys through the
    /// base Entity's Get and Set.
    /// </summary>
    [Serializable]
    public class tbJobColumn : Entity
    {
        /// <summary>
        /// Kept equal to _.TableName and to the table string in every Field below, so all copies
        /// change together.
        /// </summary>
        public const string Table = "tbJobColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// MetaDescription, MetaKeyword and PageTitle are free-text columns, and nothing in this
        /// class limits their length or content.
        /// </summary>
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// PhotoName and PhotoPath are two independent strings. This class never combines them and
        /// never checks that a file exists.
        /// </summary>
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowDetail is a bool column separate from Enable, and each flag is set on its own.
        /// </summary>
        public bool ShowDetail { get { return Get<bool>("ShowDetail"); } set { Set("ShowDetail", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// URL is kept as raw text with no format check.
        /// </summary>
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Field descriptors for each column plus All ("*"). The column strings must track the
        /// property keys above, or a Field and its property would name different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbJobColumn";
            public static readonly Field All = new Field("*", "tbJobColumn");
            public static readonly Field ID = new Field("ID", "tbJobColumn");
            public static readonly Field Enable = new Field("Enable", "tbJobColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbJobColumn");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbJobColumn");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbJobColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbJobColumn");
            public static readonly Field PageTitle = new Field("PageTitle", "tbJobColumn");
            public static readonly Field PhotoName = new Field("PhotoName", "tbJobColumn");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbJobColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbJobColumn");
            public static readonly Field ShowDetail = new Field("ShowDetail", "tbJobColumn");
            public static readonly Field Title = new Field("Title", "tbJobColumn");
            public static readonly Field URL = new Field("URL", "tbJobColumn");
        }
    }
}
