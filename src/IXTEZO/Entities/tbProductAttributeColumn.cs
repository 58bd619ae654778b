// Entity for table tbProductAttributeColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbProductAttributeColumn : Entity
    {
        public const string Table = "tbProductAttributeColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ControlType is free text; this class maps no values to it, so any string is accepted and
        /// only code that reads it gives it meaning.
        /// </summary>
        public string ControlType { get { return Get<string>("ControlType"); } set { Set("ControlType", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// InputTime cannot be null as a DateTime, and this class has no constructor that fills it,
        /// so its value is whatever is assigned or loaded.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// isCommend and isTop share names with flags on tbProduct but are separate columns on this
        /// table, set independently.
        /// </summary>
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID is not compared with ID or with other rows, so a row can name itself or a
        /// missing row as parent.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public bool ShowHelp { get { return Get<bool>("ShowHelp"); } set { Set("ShowHelp", value); } }
        /// <summary>
        /// ShowMode is an int with no enum behind it here, so any value is stored, including ones
        /// no caller handles.
        /// </summary>
        public int ShowMode { get { return Get<int>("ShowMode"); } set { Set("ShowMode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// TxtValues and ValueList are both plain strings; this class neither splits nor compares
        /// them, so keeping them consistent is up to whoever writes them.
        /// </summary>
        public string TxtValues { get { return Get<string>("TxtValues"); } set { Set("TxtValues", value); } }
        public string ValueList { get { return Get<string>("ValueList"); } set { Set("ValueList", value); } }

        /// <summary>
        /// The Fields here follow the property order; adding a column means a matching property key
        /// and Field text, or the two name different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductAttributeColumn";
            public static readonly Field All = new Field("*", "tbProductAttributeColumn");
            public static readonly Field ID = new Field("ID", "tbProductAttributeColumn");
            public static readonly Field ControlType = new Field("ControlType", "tbProductAttributeColumn");
            public static readonly Field Enable = new Field("Enable", "tbProductAttributeColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbProductAttributeColumn");
            public static readonly Field isCommend = new Field("isCommend", "tbProductAttributeColumn");
            public static readonly Field isTop = new Field("isTop", "tbProductAttributeColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbProductAttributeColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbProductAttributeColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProductAttributeColumn");
            public static readonly Field ShowHelp = new Field("ShowHelp", "tbProductAttributeColumn");
            public static readonly Field ShowMode = new Field("ShowMode", "tbProductAttributeColumn");
            public static readonly Field Title = new Field("Title", "tbProductAttributeColumn");
            public static readonly Field TxtValues = new Field("TxtValues", "tbProductAttributeColumn");
            public static readonly Field ValueList = new Field("ValueList", "tbProductAttributeColumn");
        }
    }
}
