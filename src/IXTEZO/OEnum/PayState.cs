namespace IXTEZO.OEnum
{
    /// <summary>付款状态 (tbOrder.PayState, rows of tbPayState): 2 未付款.</summary>
    public enum PayState
    {
        UnPay = 2
    }
}
