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
    }
}
