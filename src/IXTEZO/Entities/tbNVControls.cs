// Entity for table tbNVControls.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbNVControls rows with eleven columns, all routed through the base Entity's Get
    /// and Set by column name. No column gets a default or a check here.
    /// </summary>
    [Serializable]
    public class tbNVControls : Entity
    {
        public const string Table = "tbNVControls";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// Mark is a string column stored as is.
        /// </summary>
        public string Mark { get { return Get<string>("Mark"); } set { Set("Mark", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// SQL holds text only. This class stores and returns it and never runs it, so whatever
        /// reads the value decides how it is used.
        /// </summary>
        public string SQL { get { return Get<string>("SQL"); } set { Set("SQL", value); } }
        /// <summary>
        /// TemplateType is an int stored as given, with no range check here.
        /// </summary>
        public int TemplateType { get { return Get<int>("TemplateType"); } set { Set("TemplateType", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static Field descriptors for the eleven columns plus All ("*"), each tied to
        /// "tbNVControls". Every name string here must equal the key the matching property passes
        /// to Get and Set, or the two would refer to different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbNVControls";
            public static readonly Field All = new Field("*", "tbNVControls");
            public static readonly Field ID = new Field("ID", "tbNVControls");
            public static readonly Field Content = new Field("Content", "tbNVControls");
            public static readonly Field Enable = new Field("Enable", "tbNVControls");
            public static readonly Field InputTime = new Field("InputTime", "tbNVControls");
            public static readonly Field Mark = new Field("Mark", "tbNVControls");
            public static readonly Field OrderID = new Field("OrderID", "tbNVControls");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbNVControls");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbNVControls");
            public static readonly Field SQL = new Field("SQL", "tbNVControls");
            public static readonly Field TemplateType = new Field("TemplateType", "tbNVControls");
            public static readonly Field Title = new Field("Title", "tbNVControls");
        }
    }
}
