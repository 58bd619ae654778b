// Entity for table tbExpandURL.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbExpandURL table onto four typed properties through the inherited
    /// Get&lt;T&gt; and Set keyed by column name. The nested class _ gives the matching Field for
    /// each column, plus "*".
    /// </summary>
    [Serializable]
    public class tbExpandURL : Entity
    {
        public const string Table = "tbExpandURL";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// This property is named ExpandURL like its column, and its Field in _ uses the same
        /// string.
        /// </summary>
        public string ExpandURL { get { return Get<string>("ExpandURL"); } set { Set("ExpandURL", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// UrlType is a free string rather than an enum, so any value can be stored.
        /// </summary>
        public string UrlType { get { return Get<string>("UrlType"); } set { Set("UrlType", value); } }

        public static class _
        {
            public const string TableName = "tbExpandURL";
            public static readonly Field All = new Field("*", "tbExpandURL");
            public static readonly Field ID = new Field("ID", "tbExpandURL");
            public static readonly Field ExpandURL = new Field("ExpandURL", "tbExpandURL");
            public static readonly Field ColumnID = new Field("ColumnID", "tbExpandURL");
            public static readonly Field UrlType = new Field("UrlType", "tbExpandURL");
        }
    }
}
