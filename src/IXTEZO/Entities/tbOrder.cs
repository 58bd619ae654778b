// Entity for table tbOrder.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over a tbOrder row, built the same way: each property stores and fetches its
    /// value in the base Entity under its column-name key, and the nested class _ lists a Field for
    /// each column. Many columns come in pairs, such as DeliveryFee and ActDeliveryFee. Each member
    /// of a pair is its own key, so writing one never updates the other, and no totals are computed
    /// here.
    /// </summary>
    [Serializable]
    public class tbOrder : Entity
    {
        /// <summary>
        /// Must stay equal to _.TableName and to the table argument of every Field below.
        /// </summary>
        public const string Table = "tbOrder";

        /// <summary>
        /// ID is an int, while OrderNo further down is a string. They are separate columns, and
        /// nothing in this class derives one from the other.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Each Act* property is an independent column next to its plain counterpart, such as
        /// ConsumePoint or DeliveryFee. Setting an Act value leaves the other unchanged.
        /// </summary>
        public int ActConsumePoint { get { return Get<int>("ActConsumePoint"); } set { Set("ActConsumePoint", value); } }
        /// <summary>
        /// Money columns use decimal rather than double, so an amount like 0.10 is held exactly and
        /// sums of such amounts pick up no binary rounding error.
        /// </summary>
        public decimal ActDeliveryFee { get { return Get<decimal>("ActDeliveryFee"); } set { Set("ActDeliveryFee", value); } }
        public int ActDeliveryMethod { get { return Get<int>("ActDeliveryMethod"); } set { Set("ActDeliveryMethod", value); } }
        public decimal ActGoodsAccount { get { return Get<decimal>("ActGoodsAccount"); } set { Set("ActGoodsAccount", value); } }
        /// <summary>
        /// ActOrderAccount is stored exactly as given. This class neither checks nor computes any
        /// relation between it and the other Act* amounts.
        /// </summary>
        public decimal ActOrderAccount { get { return Get<decimal>("ActOrderAccount"); } set { Set("ActOrderAccount", value); } }
        public int ActPayMethod { get { return Get<int>("ActPayMethod"); } set { Set("ActPayMethod", value); } }
        public int ActReturnPoint { get { return Get<int>("ActReturnPoint"); } set { Set("ActReturnPoint", value); } }
        public decimal ActTaxAccount { get { return Get<decimal>("ActTaxAccount"); } set { Set("ActTaxAccount", value); } }
        public string Address { get { return Get<string>("Address"); } set { Set("Address", value); } }
        public string AdminRemark { get { return Get<string>("AdminRemark"); } set { Set("AdminRemark", value); } }
        /// <summary>
        /// CardNo is a plain string column, and this class applies no format check to it.
        /// </summary>
        public string CardNo { get { return Get<string>("CardNo"); } set { Set("CardNo", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string City { get { return Get<string>("City"); } set { Set("City", value); } }
        public int ConsumePoint { get { return Get<int>("ConsumePoint"); } set { Set("ConsumePoint", value); } }
        public decimal DeliveryFee { get { return Get<decimal>("DeliveryFee"); } set { Set("DeliveryFee", value); } }
        /// <summary>
        /// DeliveryState, OrderState and PayState are bare ints, and this class does not define the
        /// numbers they take.
        /// </summary>
        public int DeliveryState { get { return Get<int>("DeliveryState"); } set { Set("DeliveryState", value); } }
        public string DomainName { get { return Get<string>("DomainName"); } set { Set("DomainName", value); } }
        /// <summary>
        /// EKN, ESN and EUN are three separate string columns. Their key spelling must match the
        /// column names exactly.
        /// </summary>
        public string EKN { get { return Get<string>("EKN"); } set { Set("EKN", value); } }
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// EndingColumn is an int column kept apart from EndingRemark.
        /// </summary>
        public int EndingColumn { get { return Get<int>("EndingColumn"); } set { Set("EndingColumn", value); } }
        public string EndingRemark { get { return Get<string>("EndingRemark"); } set { Set("EndingRemark", value); } }
        public string ESN { get { return Get<string>("ESN"); } set { Set("ESN", value); } }
        public string EUN { get { return Get<string>("EUN"); } set { Set("EUN", value); } }
        public decimal GoodsAccount { get { return Get<decimal>("GoodsAccount"); } set { Set("GoodsAccount", value); } }
        /// <summary>
        /// This class never fills in InputTime; its value comes only from the caller or from the
        /// loaded row.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string InvoiceTitle { get { return Get<string>("InvoiceTitle"); } set { Set("InvoiceTitle", value); } }
        /// <summary>
        /// isLock is a plain bool column. This class does not stop other setters from running while
        /// it is true.
        /// </summary>
        public bool isLock { get { return Get<bool>("isLock"); } set { Set("isLock", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        /// <summary>
        /// NeedInvoice and InvoiceTitle are separate columns, so setting NeedInvoice to false does
        /// not clear InvoiceTitle.
        /// </summary>
        public bool NeedInvoice { get { return Get<bool>("NeedInvoice"); } set { Set("NeedInvoice", value); } }
        /// <summary>
        /// OrderAccount is not derived here from GoodsAccount, DeliveryFee or TaxAccount. Any
        /// agreement among them is up to the caller.
        /// </summary>
        public decimal OrderAccount { get { return Get<decimal>("OrderAccount"); } set { Set("OrderAccount", value); } }
        public string OrderNo { get { return Get<string>("OrderNo"); } set { Set("OrderNo", value); } }
        public int OrderState { get { return Get<int>("OrderState"); } set { Set("OrderState", value); } }
        /// <summary>
        /// PayMethod is an int, and tbPayMethod has an int ID, but this class enforces no link
        /// between them.
        /// </summary>
        public int PayMethod { get { return Get<int>("PayMethod"); } set { Set("PayMethod", value); } }
        public int PayState { get { return Get<int>("PayState"); } set { Set("PayState", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        public string Province { get { return Get<string>("Province"); } set { Set("Province", value); } }
        /// <summary>
        /// ConsumePoint and ReturnPoint are ints, and no check here keeps them non-negative.
        /// </summary>
        public int ReturnPoint { get { return Get<int>("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        public decimal TaxAccount { get { return Get<decimal>("TaxAccount"); } set { Set("TaxAccount", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        public string UserRemark { get { return Get<string>("UserRemark"); } set { Set("UserRemark", value); } }
        public string ZipCode { get { return Get<string>("ZipCode"); } set { Set("ZipCode", value); } }

        /// <summary>
        /// Static Field descriptors, one for each property, each built from the column literal and
        /// "tbOrder".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbOrder";
            /// <summary>
            /// "*" names every column of tbOrder at once.
            /// </summary>
            public static readonly Field All = new Field("*", "tbOrder");
            public static readonly Field ID = new Field("ID", "tbOrder");
            public static readonly Field ActConsumePoint = new Field("ActConsumePoint", "tbOrder");
            public static readonly Field ActDeliveryFee = new Field("ActDeliveryFee", "tbOrder");
            public static readonly Field ActDeliveryMethod = new Field("ActDeliveryMethod", "tbOrder");
            public static readonly Field ActGoodsAccount = new Field("ActGoodsAccount", "tbOrder");
            public static readonly Field ActOrderAccount = new Field("ActOrderAccount", "tbOrder");
            public static readonly Field ActPayMethod = new Field("ActPayMethod", "tbOrder");
            public static readonly Field ActReturnPoint = new Field("ActReturnPoint", "tbOrder");
            public static readonly Field ActTaxAccount = new Field("ActTaxAccount", "tbOrder");
            public static readonly Field Address = new Field("Address", "tbOrder");
            public static readonly Field AdminRemark = new Field("AdminRemark", "tbOrder");
            public static readonly Field CardNo = new Field("CardNo", "tbOrder");
            public static readonly Field ChnName = new Field("ChnName", "tbOrder");
            public static readonly Field City = new Field("City", "tbOrder");
            public static readonly Field ConsumePoint = new Field("ConsumePoint", "tbOrder");
            public static readonly Field DeliveryFee = new Field("DeliveryFee", "tbOrder");
            public static readonly Field DeliveryState = new Field("DeliveryState", "tbOrder");
            public static readonly Field DomainName = new Field("DomainName", "tbOrder");
            public static readonly Field EKN = new Field("EKN", "tbOrder");
            public static readonly Field Email = new Field("Email", "tbOrder");
            public static readonly Field Enable = new Field("Enable", "tbOrder");
            public static readonly Field EndingColumn = new Field("EndingColumn", "tbOrder");
            public static readonly Field EndingRemark = new Field("EndingRemark", "tbOrder");
            public static readonly Field ESN = new Field("ESN", "tbOrder");
            public static readonly Field EUN = new Field("EUN", "tbOrder");
            public static readonly Field GoodsAccount = new Field("GoodsAccount", "tbOrder");
            public static readonly Field InputTime = new Field("InputTime", "tbOrder");
            public static readonly Field InvoiceTitle = new Field("InvoiceTitle", "tbOrder");
            public static readonly Field isLock = new Field("isLock", "tbOrder");
            public static readonly Field MPhone = new Field("MPhone", "tbOrder");
            public static readonly Field NeedInvoice = new Field("NeedInvoice", "tbOrder");
            public static readonly Field OrderAccount = new Field("OrderAccount", "tbOrder");
            public static readonly Field OrderNo = new Field("OrderNo", "tbOrder");
            public static readonly Field OrderState = new Field("OrderState", "tbOrder");
            public static readonly Field PayMethod = new Field("PayMethod", "tbOrder");
            public static readonly Field PayState = new Field("PayState", "tbOrder");
            public static readonly Field Phone = new Field("Phone", "tbOrder");
            public static readonly Field Province = new Field("Province", "tbOrder");
            public static readonly Field ReturnPoint = new Field("ReturnPoint", "tbOrder");
            public static readonly Field TaxAccount = new Field("TaxAccount", "tbOrder");
            public static readonly Field UserName = new Field("UserName", "tbOrder");
            public static readonly Field UserRemark = new Field("UserRemark", "tbOrder");
            /// <summary>
            /// A new column needs a property above and a Field here, both with the same literal.
            /// </summary>
            public static readonly Field ZipCode = new Field("ZipCode", "tbOrder");
        }
    }
}
