using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>邮件标题: the other subjects, stored as tbGlobal "MailNotify.{name}" (the default while empty).</summary>
        public static partial class MailNotify
        {
            public static string CancelMailSubscriptionSubject { get { return Subject("CancelMailSubscriptionSubject", "退订邮件确认"); } set { SaveGlobal("MailNotify.CancelMailSubscriptionSubject", value); } }
            public static string ConfirmCancelMailSubscriptionSubject { get { return Subject("ConfirmCancelMailSubscriptionSubject", "您已退订邮件"); } set { SaveGlobal("MailNotify.ConfirmCancelMailSubscriptionSubject", value); } }
            public static string FindingPinNotifySubject { get { return Subject("FindingPinNotifySubject", "找回密码"); } set { SaveGlobal("MailNotify.FindingPinNotifySubject", value); } }
            public static string InitationRegisterSubject { get { return Subject("InitationRegisterSubject", "邀请注册"); } set { SaveGlobal("MailNotify.InitationRegisterSubject", value); } }
            public static string MailingNewsSubject { get { return Subject("MailingNewsSubject", "推荐新闻"); } set { SaveGlobal("MailNotify.MailingNewsSubject", value); } }
            public static string MailingProductSubject { get { return Subject("MailingProductSubject", "推荐产品"); } set { SaveGlobal("MailNotify.MailingProductSubject", value); } }
            public static string MailSubscriptionSubject { get { return Subject("MailSubscriptionSubject", "邮件订阅确认"); } set { SaveGlobal("MailNotify.MailSubscriptionSubject", value); } }
            public static string OrderBuiltSubject { get { return Subject("OrderBuiltSubject", "订单已提交"); } set { SaveGlobal("MailNotify.OrderBuiltSubject", value); } }
            public static string RegisterNotifySubject { get { return Subject("RegisterNotifySubject", "注册成功"); } set { SaveGlobal("MailNotify.RegisterNotifySubject", value); } }
            public static string ResetPasswordByMailSubject { get { return Subject("ResetPasswordByMailSubject", "重设密码"); } set { SaveGlobal("MailNotify.ResetPasswordByMailSubject", value); } }
            public static string ReturnInitationRegisterSubject { get { return Subject("ReturnInitationRegisterSubject", "邀请注册回执"); } set { SaveGlobal("MailNotify.ReturnInitationRegisterSubject", value); } }
            public static string OrderBuiltMailSubjectToAdmin { get { return Subject("OrderBuiltMailSubjectToAdmin", "新订单通知"); } set { SaveGlobal("MailNotify.OrderBuiltMailSubjectToAdmin", value); } }
            public static string ReportsSubject { get { return Subject("ReportsSubject", "举报通知"); } set { SaveGlobal("MailNotify.ReportsSubject", value); } }
            public static string OrderPaidSubject { get { return Subject("OrderPaidSubject", "订单已付款"); } set { SaveGlobal("MailNotify.OrderPaidSubject", value); } }
            public static string OrderDeliveried { get { return Subject("OrderDeliveried", "订单已发货"); } set { SaveGlobal("MailNotify.OrderDeliveried", value); } }
        }
    }
}
