// Entity for table tbSiteMap.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbSiteMap row through base Entity Get&lt;T&gt;/Set calls keyed by
    /// column name. Each getter and setter must use the same literal. Changing a key in one
    /// accessor and not the other makes the property return a value other than the one just
    /// assigned.
    /// </summary>
    [Serializable]
    public class tbSiteMap : Entity
    {
        /// <summary>
        /// Table, _.TableName and all thirteen Field constructors below repeat this literal.
        /// Renaming the table means editing all fifteen places, or the descriptors will name a
        /// different table from Table.
        /// </summary>
        public const string Table = "tbSiteMap";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        public string ChangeFreq { get { return Get<string>("ChangeFreq"); } set { Set("ChangeFreq", value); } }
        /// <summary>
        /// Priority is read and written as a string. Ordering entries by it compares text, so "10"
        /// sorts before "9" unless the value is parsed as a number first.
        /// </summary>
        public string Priority { get { return Get<string>("Priority"); } set { Set("Priority", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// MURL keeps its key exactly as written, upper case included. The matching Field at the
        /// end of _ uses the identical string, and both must change together.
        /// </summary>
        public string MURL { get { return Get<string>("MURL"); } set { Set("MURL", value); } }

        /// <summary>
        /// These static readonly descriptors are created once, when the nested class is first used,
        /// and every caller shares them. Being readonly, the references cannot be reassigned after
        /// that.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbSiteMap";
            public static readonly Field All = new Field("*", "tbSiteMap");
            public static readonly Field ID = new Field("ID", "tbSiteMap");
            public static readonly Field ColumnID = new Field("ColumnID", "tbSiteMap");
            public static readonly Field Title = new Field("Title", "tbSiteMap");
            public static readonly Field PhotoName = new Field("PhotoName", "tbSiteMap");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbSiteMap");
            public static readonly Field URL = new Field("URL", "tbSiteMap");
            public static readonly Field ChangeFreq = new Field("ChangeFreq", "tbSiteMap");
            public static readonly Field Priority = new Field("Priority", "tbSiteMap");
            public static readonly Field OrderID = new Field("OrderID", "tbSiteMap");
            public static readonly Field Enable = new Field("Enable", "tbSiteMap");
            public static readonly Field InputTime = new Field("InputTime", "tbSiteMap");
            public static readonly Field MURL = new Field("MURL", "tbSiteMap");
        }
    }
}
