using System.Data;
using BlueCrystal.Data;

namespace IXTEZO
{
    /// <summary>
    /// 缓存 (members and orders): user groups, positions, order/payment/delivery states and methods.
    /// </summary>
    public static partial class OCache
    {
        private static DataTable Table(string sql)
        {
            return DbSession.Default.FromSql(sql).ToDataTable();
        }

        /// <summary>职位.</summary>
        public static DataTable PositionColumn
        {
            get { return Get("PositionColumn", () => Table("SELECT * FROM tbPosition ORDER BY ID ASC")); }
            set { Set("PositionColumn", value); }
        }

        /// <summary>退订原因: the reasons subscribers gave (tbUserEmail.DisOrderReason), each once.</summary>
        public static DataTable UserEmailUnBookColumn
        {
            get { return Get("UserEmailUnBookColumn", () => Table("SELECT DISTINCT DisOrderReason AS Title FROM tbUserEmail WHERE DisOrderReason <> ''")); }
            set { Set("UserEmailUnBookColumn", value); }
        }

        /// <summary>订单状态.</summary>
        public static DataTable OrderStates
        {
            get { return Get("OrderStates", () => Table("SELECT * FROM tbOrderState ORDER BY ID ASC")); }
            set { Set("OrderStates", value); }
        }

        /// <summary>付款状态.</summary>
        public static DataTable PaymentStates
        {
            get { return Get("PaymentStates", () => Table("SELECT * FROM tbPayState ORDER BY ID ASC")); }
            set { Set("PaymentStates", value); }
        }

        /// <summary>配送状态.</summary>
        public static DataTable DeliveryStates
        {
            get { return Get("DeliveryStates", () => Table("SELECT * FROM tbDeliveryState ORDER BY ID ASC")); }
            set { Set("DeliveryStates", value); }
        }

        /// <summary>付款方式.</summary>
        public static DataTable PaymentMethods
        {
            get { return Get("PaymentMethods", () => Table("SELECT * FROM tbPayMethod ORDER BY OrderID ASC, ID ASC")); }
            set { Set("PaymentMethods", value); }
        }

        /// <summary>配送方式.</summary>
        public static DataTable DeliveryMethods
        {
            get { return Get("DeliveryMethods", () => Table("SELECT * FROM tbDeliveryMethod ORDER BY OrderID ASC, ID ASC")); }
            set { Set("DeliveryMethods", value); }
        }
    }
}
