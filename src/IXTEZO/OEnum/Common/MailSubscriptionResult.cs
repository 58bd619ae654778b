namespace IXTEZO.OEnum.Common
{
    /// <summary>邮件订阅的结果 (BLL.Site.MailSubscription).</summary>
    public enum MailSubscriptionResult { Error, Success, Extant, NotVerified, NotConfirm }

    /// <summary>确认订阅的结果 (BLL.Site.ConfirmMailSubscription).</summary>
    public enum ConfirmMailSubscriptionResult { Error, Success, InvalidData, NotExtant, NotVerified, AlreadyConfirm }

    /// <summary>退订的结果 (BLL.Site.CancelMailSubscription).</summary>
    public enum CancelMailSubscriptionResult { Error, Success, NotVerified, NotExtant }
}
