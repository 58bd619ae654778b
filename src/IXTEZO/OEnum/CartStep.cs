namespace IXTEZO.OEnum
{
    /// <summary>
    /// 购物车步骤: the checkout step kept in the cart cookie. The pages name the same steps in several
    /// ways; each name below stands for one of the five steps (cart, address, methods, confirm, done).
    /// </summary>
    public enum CartStep
    {
        Default = 0, CartShow = 0, ShowCart = 0, CARTINFO = 0,
        ShippingAddress = 1, OrderProcessed = 1, AddrInfo = 1,
        PaymentMethod = 2, SelectPaymethod = 2, SHIPINFO = 2, GetPaymentAndShippingType = 2,
        PaymentTransport = 3, SubmitOrder = 3, Valid = 3, ORDER_CONFIRM = 3,
        OrderConfirmOK = 4, ConfirmOrder = 4,
        User_Paydirect = 5
    }
}
