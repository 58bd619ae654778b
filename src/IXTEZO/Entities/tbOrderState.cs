// Entity for table tbOrderState.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Two-column entity holding an ID and a Title. This class does not tie it to
    /// tbOrder.OrderState or tbOrderDirect.OrderState, which are plain ints.
    /// </summary>
    [Serializable]
    public class tbOrderState : Entity
    {
        public const string Table = "tbOrderState";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        public static class _
        {
            public const string TableName = "tbOrderState";
            /// <summary>
            /// All uses "*", so it covers both ID and Title.
            /// </summary>
            public static readonly Field All = new Field("*", "tbOrderState");
            public static readonly Field ID = new Field("ID", "tbOrderState");
            public static readonly Field Title = new Field("Title", "tbOrderState");
        }
    }
}
