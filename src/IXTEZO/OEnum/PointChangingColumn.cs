namespace IXTEZO.OEnum
{
    /// <summary>
    /// 积分变动来源: the ColumnID of a tbUserWealthLog row (7 = 积分支付, as the order page writes it).
    /// </summary>
    public enum PointChangingColumn
    {
        OrderReturn = 1,
        推广产品 = 2,
        下载推广 = 3,
        cScorePay = 7
    }
}
