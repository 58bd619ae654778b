// Entity for view VW_SitePage.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to rows of the VW_SitePage view, which carries page metadata strings alongside
    /// a title and a column name. Every property maps to one column key through the inherited Get
    /// and Set. The nested class _ repeats those keys as Field objects tied to the view name, for
    /// use in queries.
    /// </summary>
    [Serializable]
    public class VW_SitePage : Entity
    {
        /// <summary>
        /// Kept equal to _.TableName; the two are separate literals.
        /// </summary>
        public const string Table = "VW_SitePage";

        /// <summary>
        /// ID is read as a non-nullable int, so it never comes back as null to callers.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string PageDescription { get { return Get<string>("PageDescription"); } set { Set("PageDescription", value); } }
        public string PageKeyword { get { return Get<string>("PageKeyword"); } set { Set("PageKeyword", value); } }
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        /// <summary>
        /// This view names its link column "PageURL", while VW_SiteMap uses "URL". Code that reads
        /// both views must use each type's own key.
        /// </summary>
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Each Field below repeats a property's key, so adding a column means adding both a
        /// property and a Field with the same string.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_SitePage";
            /// <summary>
            /// "*" stands for every column of VW_SitePage.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_SitePage");
            public static readonly Field ID = new Field("ID", "VW_SitePage");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_SitePage");
            public static readonly Field Enable = new Field("Enable", "VW_SitePage");
            public static readonly Field InputTime = new Field("InputTime", "VW_SitePage");
            public static readonly Field PageDescription = new Field("PageDescription", "VW_SitePage");
            public static readonly Field PageKeyword = new Field("PageKeyword", "VW_SitePage");
            public static readonly Field PageTitle = new Field("PageTitle", "VW_SitePage");
            public static readonly Field PageURL = new Field("PageURL", "VW_SitePage");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_SitePage");
            public static readonly Field Title = new Field("Title", "VW_SitePage");
        }
    }
}
