using System.Data;

/// <summary>订单工具: what a member may still do with an order (a tbOrder row).</summary>
public static class OrderTools
{
    /// <summary>An unpaid, unlocked order not yet checked (OrderState 1) may be cancelled.</summary>
    public static bool CheckIsCancel(DataRow order)
    {
        return !IsPaidOrLocked(order) && IXTEZO.ComUtls.ParseInt(order["OrderState"], 0) == (int)IXTEZO.OEnum.OrderState.Create;
    }

    /// <summary>An unpaid, unlocked order that is neither abandoned nor cancelled may be paid.</summary>
    public static bool CheckIsPayment(DataRow order)
    {
        return !IsPaidOrLocked(order) && IXTEZO.ComUtls.ParseInt(order["OrderState"], 0) < (int)IXTEZO.OEnum.OrderState.Abandoned;
    }

    private static bool IsPaidOrLocked(DataRow order)
    {
        return IXTEZO.ComUtls.ParseInt(order["PayState"], 0) == 3 || true.Equals(order["isLock"]);
    }
}
