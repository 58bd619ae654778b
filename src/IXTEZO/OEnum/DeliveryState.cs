namespace IXTEZO.OEnum
{
    /// <summary>发货状态 (tbOrder.DeliveryState, rows of tbDeliveryState): 1 未发货, 5 已确认收货.</summary>
    public enum DeliveryState
    {
        NotDeliveryGoods = 1,
        END_CONF = 5
    }
}
