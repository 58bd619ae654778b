// Entity for table tbTemplate.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbTemplate row. Getters call Get&lt;T&gt; with the property's own
    /// type, so ShowMode is read as Get&lt;int&gt;("ShowMode") and FullPage as
    /// Get&lt;bool&gt;("FullPage").
    /// </summary>
    [Serializable]
    public class tbTemplate : Entity
    {
        /// <summary>
        /// This name is repeated in _.TableName and in fourteen Field constructors. A rename that
        /// skips any of them makes that descriptor disagree with Table.
        /// </summary>
        public const string Table = "tbTemplate";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// Content is a string column with no length limit or transformation in this class. The
        /// assigned text goes to Set unchanged.
        /// </summary>
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Enable, Flag and FullPage are three separate bool columns. Setting one has no effect on
        /// the other two.
        /// </summary>
        public bool Flag { get { return Get<bool>("Flag"); } set { Set("Flag", value); } }
        public bool FullPage { get { return Get<bool>("FullPage"); } set { Set("FullPage", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowMode is an int, and this class does not restrict its range.
        /// </summary>
        public int ShowMode { get { return Get<int>("ShowMode"); } set { Set("ShowMode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static Field descriptors for tbTemplate, one per property plus All for "*". Adding a
        /// column needs both a property and a Field with the identical name.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbTemplate";
            public static readonly Field All = new Field("*", "tbTemplate");
            public static readonly Field ID = new Field("ID", "tbTemplate");
            public static readonly Field ColumnID = new Field("ColumnID", "tbTemplate");
            public static readonly Field Content = new Field("Content", "tbTemplate");
            public static readonly Field Enable = new Field("Enable", "tbTemplate");
            public static readonly Field Flag = new Field("Flag", "tbTemplate");
            public static readonly Field FullPage = new Field("FullPage", "tbTemplate");
            public static readonly Field InputTime = new Field("InputTime", "tbTemplate");
            public static readonly Field PageURL = new Field("PageURL", "tbTemplate");
            public static readonly Field PhotoName = new Field("PhotoName", "tbTemplate");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbTemplate");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbTemplate");
            public static readonly Field ShowMode = new Field("ShowMode", "tbTemplate");
            public static readonly Field Title = new Field("Title", "tbTemplate");
        }
    }
}
