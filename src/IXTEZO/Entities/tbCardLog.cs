// Entity for table tbCardLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbCardLog, with ten columns all held through the inherited Get and Set by key
    /// string.
    /// </summary>
    [Serializable]
    public class tbCardLog : Entity
    {
        /// <summary>
        /// Same text as _.TableName; keep both in step.
        /// </summary>
        public const string Table = "tbCardLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string AdminRemark { get { return Get<string>("AdminRemark"); } set { Set("AdminRemark", value); } }
        /// <summary>
        /// CardNo is a plain string; this class does not tie it to a tbCard row.
        /// </summary>
        public string CardNo { get { return Get<string>("CardNo"); } set { Set("CardNo", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Enable and Flag are separate bool columns with no rule between them here.
        /// </summary>
        public bool Flag { get { return Get<bool>("Flag"); } set { Set("Flag", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The key here is Mphone, whose casing differs from MPhone in tbCard; each key must keep
        /// its own table's spelling.
        /// </summary>
        public string Mphone { get { return Get<string>("Mphone"); } set { Set("Mphone", value); } }
        /// <summary>
        /// OrderID is an int and OrderNo is a string, stored as two independent columns.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }

        /// <summary>
        /// One Field per column plus All with "*", in property order and with the same Mphone
        /// spelling.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbCardLog";
            public static readonly Field All = new Field("*", "tbCardLog");
            public static readonly Field ID = new Field("ID", "tbCardLog");
            public static readonly Field AdminRemark = new Field("AdminRemark", "tbCardLog");
            public static readonly Field CardNo = new Field("CardNo", "tbCardLog");
            public static readonly Field Enable = new Field("Enable", "tbCardLog");
            public static readonly Field Flag = new Field("Flag", "tbCardLog");
            public static readonly Field InputTime = new Field("InputTime", "tbCardLog");
            public static readonly Field Mphone = new Field("Mphone", "tbCardLog");
            public static readonly Field OrderID = new Field("OrderID", "tbCardLog");
            public static readonly Field OrderNo = new Field("OrderNo", "tbCardLog");
            public static readonly Field UserName = new Field("UserName", "tbCardLog");
        }
    }
}
