// Entity for view VW_Ad.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row of the VW_Ad view. Each property reads or writes the column named in its string through
    /// Entity's Get and Set, so the string must match the view's column, including the lower-case
    /// isShow and shortDesc.
    /// </summary>
    [Serializable]
    public class VW_Ad : Entity
    {
        /// <summary>
        /// Same name as _.TableName.
        /// </summary>
        public const string Table = "VW_Ad";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Alert { get { return Get<string>("Alert"); } set { Set("Alert", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public bool isShow { get { return Get<bool>("isShow"); } set { Set("isShow", value); } }
        public string KeyName { get { return Get<string>("KeyName"); } set { Set("KeyName", value); } }
        public int Photo { get { return Get<int>("Photo"); } set { Set("Photo", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string shortDesc { get { return Get<string>("shortDesc"); } set { Set("shortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field descriptors for queries on this view, used the way the payment pages compare
        /// tbOrder._.OrderNo with a value; All stands for every column ("*").
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Ad";
            public static readonly Field All = new Field("*", "VW_Ad");
            public static readonly Field ID = new Field("ID", "VW_Ad");
            public static readonly Field Alert = new Field("Alert", "VW_Ad");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Ad");
            public static readonly Field isShow = new Field("isShow", "VW_Ad");
            public static readonly Field KeyName = new Field("KeyName", "VW_Ad");
            public static readonly Field Photo = new Field("Photo", "VW_Ad");
            public static readonly Field PhotoPath = new Field("PhotoPath", "VW_Ad");
            public static readonly Field shortDesc = new Field("shortDesc", "VW_Ad");
            public static readonly Field Title = new Field("Title", "VW_Ad");
        }
    }
}
