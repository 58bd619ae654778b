// Entity for table tbIndustry.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Two-column entity for tbIndustry. ID and Title are read and written through the base
    /// Entity's Get and Set by column name.
    /// </summary>
    [Serializable]
    public class tbIndustry : Entity
    {
        public const string Table = "tbIndustry";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field descriptors for the same two columns plus All ("*"), each tied to "tbIndustry".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbIndustry";
            public static readonly Field All = new Field("*", "tbIndustry");
            public static readonly Field ID = new Field("ID", "tbIndustry");
            public static readonly Field Title = new Field("Title", "tbIndustry");
        }
    }
}
