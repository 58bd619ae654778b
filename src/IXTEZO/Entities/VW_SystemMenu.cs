// Entity for view VW_SystemMenu.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to the three columns of the VW_SystemMenu view: ID, ReName and sid. Values go
    /// through the inherited Get and Set by key, and the nested class _ provides the same columns
    /// as Field objects.
    /// </summary>
    [Serializable]
    public class VW_SystemMenu : Entity
    {
        public const string Table = "VW_SystemMenu";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ReName { get { return Get<string>("ReName"); } set { Set("ReName", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// Each Field pairs a key with "VW_SystemMenu", so it refers to that view's column.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_SystemMenu";
            public static readonly Field All = new Field("*", "VW_SystemMenu");
            public static readonly Field ID = new Field("ID", "VW_SystemMenu");
            public static readonly Field ReName = new Field("ReName", "VW_SystemMenu");
            public static readonly Field sid = new Field("sid", "VW_SystemMenu");
        }
    }
}
