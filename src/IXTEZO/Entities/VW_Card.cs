// Entity for view VW_Card.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Serializing an instance needs the base class Entity to be serializable too, since the
    /// attribute is not inherited upward.
    /// </summary>
    [Serializable]
    public class VW_Card : Entity
    {
        /// <summary>
        /// Must hold the same string as _.TableName. Being const, a change reaches other assemblies
        /// only when they are recompiled.
        /// </summary>
        public const string Table = "VW_Card";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ActiveTime and InputTime are plain DateTime, while FromDate and ToDate are DateTime?.
        /// Only those two can carry a missing date. Callers should test HasValue first, because
        /// reading Value on a null DateTime? throws InvalidOperationException.
        /// </summary>
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        public DateTime? FromDate { get { return Get<DateTime?>("FromDate"); } set { Set("FromDate", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool Lock { get { return Get<bool>("Lock"); } set { Set("Lock", value); } }
        public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
        public string Password { get { return Get<string>("Password"); } set { Set("Password", value); } }
        public string SN { get { return Get<string>("SN"); } set { Set("SN", value); } }
        public DateTime? ToDate { get { return Get<DateTime?>("ToDate"); } set { Set("ToDate", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Unlike Enable above, CEnable is bool? and has three states: true, false and null. A null
        /// must be handled on its own, not treated as false by accident.
        /// </summary>
        public bool? CEnable { get { return Get<bool?>("CEnable"); } set { Set("CEnable", value); } }
        public string Owner { get { return Get<string>("Owner"); } set { Set("Owner", value); } }

        /// <summary>
        /// Lists the same twelve columns as the properties, in the same order. Adding a property
        /// without its Field here, or the reverse, leaves the two out of step.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Card";
            /// <summary>
            /// The "*" name makes this Field stand for all columns of the view.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_Card");
            public static readonly Field ID = new Field("ID", "VW_Card");
            public static readonly Field ActiveTime = new Field("ActiveTime", "VW_Card");
            public static readonly Field FromDate = new Field("FromDate", "VW_Card");
            public static readonly Field InputTime = new Field("InputTime", "VW_Card");
            public static readonly Field Lock = new Field("Lock", "VW_Card");
            public static readonly Field OrderNo = new Field("OrderNo", "VW_Card");
            public static readonly Field Password = new Field("Password", "VW_Card");
            public static readonly Field SN = new Field("SN", "VW_Card");
            public static readonly Field ToDate = new Field("ToDate", "VW_Card");
            public static readonly Field Enable = new Field("Enable", "VW_Card");
            public static readonly Field CEnable = new Field("CEnable", "VW_Card");
            public static readonly Field Owner = new Field("Owner", "VW_Card");
        }
    }
}
