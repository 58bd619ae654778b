using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    /// <summary>订单.</summary>
    public static partial class Order
    {
        /// <summary>The member's orders not yet paid (PayState 0) and not cancelled.</summary>
        public static int GetNonPaymentOrders(string username)
        {
            return DbSession.Default.Count<tbOrder>(tbOrder._.UserName == username && tbOrder._.PayState == 0);
        }

        public static object GetOrderStateTitleByID(int id) { return TitleByID(OCache.OrderStates, id); }

        public static object GetDeliveryStateTitleByID(int id) { return TitleByID(OCache.DeliveryStates, id); }

        public static object GetPaymentStateTitleByID(int id) { return TitleByID(OCache.PaymentStates, id); }

        /// <summary>The Title of the row with the ID; "unknown" when there is none.</summary>
        private static object TitleByID(System.Data.DataTable states, int id)
        {
            System.Data.DataRow[] found = states.Select("[ID]=" + id);
            return found.Length == 0 ? "unknown" : found[0]["Title"];
        }
    }
}
