// Entity for table tbSitePage.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbSitePage row. Reads go through Get&lt;T&gt; and writes through
    /// Set, each keyed by the column name written in the accessor, so a property round-trips only
    /// if both of its literals match.
    /// </summary>
    [Serializable]
    public class tbSitePage : Entity
    {
        /// <summary>
        /// This literal is repeated in _.TableName and in each of the eleven Field constructors
        /// below. A table rename must touch all of them together.
        /// </summary>
        public const string Table = "tbSitePage";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// PageDescription, PageKeyword and PageTitle are separate string columns from ShortDesc
        /// and Title further down. Setting one does not change the others, because each uses its
        /// own key.
        /// </summary>
        public string PageDescription { get { return Get<string>("PageDescription"); } set { Set("PageDescription", value); } }
        public string PageKeyword { get { return Get<string>("PageKeyword"); } set { Set("PageKeyword", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// PageURL is held as a plain string. The class does not parse or check its format, so any
        /// text assigned is passed to Set unchanged.
        /// </summary>
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static Field descriptors for tbSitePage, created once on first use of the nested class.
        /// All carries "*", and the rest carry the column names used as property keys.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbSitePage";
            public static readonly Field All = new Field("*", "tbSitePage");
            public static readonly Field ID = new Field("ID", "tbSitePage");
            public static readonly Field ColumnID = new Field("ColumnID", "tbSitePage");
            public static readonly Field Enable = new Field("Enable", "tbSitePage");
            public static readonly Field InputTime = new Field("InputTime", "tbSitePage");
            public static readonly Field PageDescription = new Field("PageDescription", "tbSitePage");
            public static readonly Field PageKeyword = new Field("PageKeyword", "tbSitePage");
            public static readonly Field PageTitle = new Field("PageTitle", "tbSitePage");
            public static readonly Field PageURL = new Field("PageURL", "tbSitePage");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbSitePage");
            public static readonly Field Title = new Field("Title", "tbSitePage");
        }
    }
}
