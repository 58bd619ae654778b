namespace IXTEZO.OEnum
{
    /// <summary>
    /// 订单状态 (tbOrder.OrderState, rows of tbOrderState). The pages name the same states in several
    /// ways: 1 待审核, 2 正在配货, 3 已发货, 4 订单结束, 5 废弃订单, 6 已取消.
    /// </summary>
    public enum OrderState
    {
        Create = 1, NotAuthenticated = 1, New = 1, NOT_CHECKED = 1, FOrdered = 1,
        Checked = 2, Pending = 2, PREPARING = 2,
        ShippingFinished = 3, Delivered = 3, SHIPING = 3,
        OrderEnd = 4, Successed = 4, Done = 4, END = 4,
        Abandoned = 5, Deprecated = 5, Discard = 5, ABOLISHMENT = 5,
        Cancel = 6, Canceled = 6, Cancelled = 6, CANCEL = 6
    }
}
