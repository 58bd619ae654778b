// Entity for table tbOrderDirect.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over a tbOrderDirect row. It reuses several of tbOrder's column names, such as
    /// OrderNo, PayState and ActOrderAccount, but it is its own class with its own keys, so values
    /// set here never reach a tbOrder instance. Properties are declared in a different order from
    /// tbOrder; every accessor names its column, so the order has no effect.
    /// </summary>
    [Serializable]
    public class tbOrderDirect : Entity
    {
        public const string Table = "tbOrderDirect";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isLock { get { return Get<bool>("isLock"); } set { Set("isLock", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        /// <summary>
        /// OrderAccount and ActOrderAccount are separate decimal columns, and neither is derived
        /// from the other.
        /// </summary>
        public decimal OrderAccount { get { return Get<decimal>("OrderAccount"); } set { Set("OrderAccount", value); } }
        public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
        /// <summary>
        /// PayState and OrderState are bare ints, and this class does not define their numbers.
        /// </summary>
        public int PayState { get { return Get<int>("PayState"); } set { Set("PayState", value); } }
        public decimal ActOrderAccount { get { return Get<decimal>("ActOrderAccount"); } set { Set("ActOrderAccount", value); } }
        public int ActPayMethod { get { return Get<int>("ActPayMethod"); } set { Set("ActPayMethod", value); } }
        /// <summary>
        /// This entity has an ActTaxAccount column but no plain TaxAccount column.
        /// </summary>
        public decimal ActTaxAccount { get { return Get<decimal>("ActTaxAccount"); } set { Set("ActTaxAccount", value); } }
        public int OrderState { get { return Get<int>("OrderState"); } set { Set("OrderState", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        public string UserRemark { get { return Get<string>("UserRemark"); } set { Set("UserRemark", value); } }
        public string AdminRemark { get { return Get<string>("AdminRemark"); } set { Set("AdminRemark", value); } }
        /// <summary>
        /// EKN, ESN and EUN are separate string columns, spelled the same as in tbOrder.
        /// </summary>
        public string EKN { get { return Get<string>("EKN"); } set { Set("EKN", value); } }
        public string ESN { get { return Get<string>("ESN"); } set { Set("ESN", value); } }
        public string EUN { get { return Get<string>("EUN"); } set { Set("EUN", value); } }
        /// <summary>
        /// Enable is declared last here. Its position does not matter, because its accessor passes
        /// the column name explicitly.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }

        /// <summary>
        /// Field descriptors for tbOrderDirect, listed in the same order as the properties above.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbOrderDirect";
            /// <summary>
            /// "*" names every column of tbOrderDirect at once.
            /// </summary>
            public static readonly Field All = new Field("*", "tbOrderDirect");
            public static readonly Field ID = new Field("ID", "tbOrderDirect");
            public static readonly Field ChnName = new Field("ChnName", "tbOrderDirect");
            public static readonly Field Email = new Field("Email", "tbOrderDirect");
            public static readonly Field InputTime = new Field("InputTime", "tbOrderDirect");
            public static readonly Field isLock = new Field("isLock", "tbOrderDirect");
            public static readonly Field MPhone = new Field("MPhone", "tbOrderDirect");
            public static readonly Field OrderAccount = new Field("OrderAccount", "tbOrderDirect");
            public static readonly Field OrderNo = new Field("OrderNo", "tbOrderDirect");
            public static readonly Field PayState = new Field("PayState", "tbOrderDirect");
            public static readonly Field ActOrderAccount = new Field("ActOrderAccount", "tbOrderDirect");
            public static readonly Field ActPayMethod = new Field("ActPayMethod", "tbOrderDirect");
            public static readonly Field ActTaxAccount = new Field("ActTaxAccount", "tbOrderDirect");
            public static readonly Field OrderState = new Field("OrderState", "tbOrderDirect");
            public static readonly Field UserName = new Field("UserName", "tbOrderDirect");
            public static readonly Field Phone = new Field("Phone", "tbOrderDirect");
            public static readonly Field UserRemark = new Field("UserRemark", "tbOrderDirect");
            public static readonly Field AdminRemark = new Field("AdminRemark", "tbOrderDirect");
            public static readonly Field EKN = new Field("EKN", "tbOrderDirect");
            public static readonly Field ESN = new Field("ESN", "tbOrderDirect");
            public static readonly Field EUN = new Field("EUN", "tbOrderDirect");
            public static readonly Field Enable = new Field("Enable", "tbOrderDirect");
        }
    }
}
