/*
 * Outcomes of confirming a mail unsubscription; 未知 (0) is the default value.
 */
namespace IXTEZO.Data
{
    /// <summary>
    /// 确认退订邮件的结果
    /// </summary>
    public enum ConfirmCancelMailSubscriptionResult
    {
        未知 = 0,
        成功 = 1,
        验证串不正确 = 2,
        未被订阅 = 3,
        已被退订 = 4
    }
}
