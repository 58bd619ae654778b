/*
 * Exposes the site's global settings as static properties over rows of table tbGlobal, each found
 * by its Name. Getters read the stored text through NewTools.GetGlobal and turn it into a bool,
 * int, decimal or float with ComUtls, passing a default for the typed ones. Setters go through the
 * private SaveGlobal, which updates the row with that name and inserts it when no row was updated,
 * so a setting need not exist before it is first saved. The nested classes MailNotify, Product,
 * Watermark and EC use the same table with keys prefixed "MailNotify.", "Product.", "Watermark."
 * and "EC.".
 */
using NVEngine.Tools;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.OConfig
{
    /// <summary>
    /// 全局设置: the site's global settings, kept in table tbGlobal.
    /// </summary>
    public static partial class GlobalConfig
    {
        /// <summary>
        /// Plain string settings return whatever GetGlobal gives, with no default applied, unlike
        /// the ones wrapped in NewTools.GetNotNullOrEmpty further down.
        /// </summary>
        public static string SiteName { get { return NewTools.GetGlobal("SiteName"); } set { SaveGlobal("SiteName", value); } }

        /// <summary>
        /// Read-only here, and the value comes back as stored. OConfig.Common.SiteDomain reads the
        /// same "SiteDomain" row but trims a trailing '/' and has a setter.
        /// </summary>
        public static string SiteDomain { get { return NewTools.GetGlobal("SiteDomain"); } }

        /// <summary>Whether a new guestbook message is mailed to ReceivingLeavewordMailAddress.</summary>
        public static bool SendingLeavewordMailNotify { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingLeavewordMailNotify"), false); } set { SaveGlobal("SendingLeavewordMailNotify", value ? "true" : "false"); } }

        /// <summary>
        /// The address is stored as typed; nothing in this class checks its form.
        /// </summary>
        public static string ReceivingLeavewordMailAddress { get { return NewTools.GetGlobal("ReceivingLeavewordMailAddress"); } set { SaveGlobal("ReceivingLeavewordMailAddress", value); } }

        /// <summary>
        /// Stored and returned as text, so any formatting of the number is kept.
        /// </summary>
        public static string AgencyHotLine { get { return NewTools.GetGlobal("AgencyHotLine"); } set { SaveGlobal("AgencyHotLine", value); } }

        /// <summary>Whether the job list shows each job's details when no category is chosen.</summary>
        public static bool ExtendJobInfo { get { return ComUtls.ParseBool(NewTools.GetGlobal("ExtendJobInfo"), false); } set { SaveGlobal("ExtendJobInfo", value ? "true" : "false"); } }

        /// <summary>
        /// ComUtls.ParseInt gets 0 as its default, so an unset value gives 0 here.
        /// SearchingPageSizeDefault below gets 20 instead.
        /// </summary>
        public static int JobPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("JobPageSizeDefault"), 0); } set { SaveGlobal("JobPageSizeDefault", value.ToString()); } }

        /// <summary>
        /// Int setters store value.ToString(), so 15 is saved as "15" and reads back as 15 through
        /// ParseInt.
        /// </summary>
        public static int SearchingPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("SearchingPageSizeDefault"), 20); } set { SaveGlobal("SearchingPageSizeDefault", value.ToString()); } }

        /// <summary>Words a posted form may not hold, separated by | or a line break.</summary>
        public static string ForbiddenWord { get { return NewTools.GetGlobal("ForbiddenWord"); } set { SaveGlobal("ForbiddenWord", value); } }

        /// <summary>Addresses that may not post, separated by , ; | or a line break.</summary>
        public static string ForbiddenIPs { get { return NewTools.GetGlobal("ForbiddenIPs"); } set { SaveGlobal("ForbiddenIPs", value); } }

        /// <summary>Seconds a visitor waits between two posts.</summary>
        public static int GlobalSubmitDataInterval { get { return ComUtls.ParseInt(NewTools.GetGlobal("GlobalSubmitDataInterval"), 0); } set { SaveGlobal("GlobalSubmitDataInterval", value.ToString()); } }

        /// <summary>邮件标题: the subjects of the mails the site sends.</summary>
        public static partial class MailNotify
        {
            /// <summary>
            /// Has no setter, so this subject changes only through the tbGlobal row
            /// "MailNotify.AgencyApplicationSubject". While that row is empty, the getter returns
            /// "代理申请通知".
            /// </summary>
            public static string AgencyApplicationSubject { get { return Subject("AgencyApplicationSubject", "代理申请通知"); } }
            /// <summary>
            /// The getter passes the bare name to Subject, which adds "MailNotify.", while the
            /// setter passes the full key to SaveGlobal. The two strings must stay in step, or a
            /// saved subject would never be read back.
            /// </summary>
            public static string LeavewordMailNotifySubject { get { return Subject("LeavewordMailNotifySubject", "新留言通知"); } set { SaveGlobal("MailNotify.LeavewordMailNotifySubject", value); } }
            public static string LeavewordMailNotifyToPosterSubject { get { return Subject("LeavewordMailNotifyToPosterSubject", "我们已收到您的留言"); } set { SaveGlobal("MailNotify.LeavewordMailNotifyToPosterSubject", value); } }

            /// <summary>
            /// Builds the key "MailNotify." + name and returns the stored text, or defaultValue
            /// when that text is null or empty. For example, Subject("OrderPaidSubject", "订单已付款")
            /// reads the row "MailNotify.OrderPaidSubject".
            /// </summary>
            private static string Subject(string name, string defaultValue)
            {
                // SaveGlobal, called by the setters of this nested class, is a private member of
                // the outer GlobalConfig; C# lets a nested class reach it.
                return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("MailNotify." + name), defaultValue);
            }

            public static string CancelMailSubscriptionSubject { get { return Subject("CancelMailSubscriptionSubject", "退订邮件确认"); } set { SaveGlobal("MailNotify.CancelMailSubscriptionSubject", value); } }

            public static string ConfirmCancelMailSubscriptionSubject { get { return Subject("ConfirmCancelMailSubscriptionSubject", "您已退订邮件"); } set { SaveGlobal("MailNotify.ConfirmCancelMailSubscriptionSubject", value); } }

            /// <summary>
            /// Like every subject here, the default is a fixed Chinese string. Saving an empty
            /// value brings that default back on the next read.
            /// </summary>
            public static string FindingPinNotifySubject { get { return Subject("FindingPinNotifySubject", "找回密码"); } set { SaveGlobal("MailNotify.FindingPinNotifySubject", value); } }

            /// <summary>
            /// Reads the row "MailNotify.InitationRegisterSubject". That is a different row from
            /// InvitationRegisterSubject at the end of this class, and each has its own default.
            /// </summary>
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

            /// <summary>
            /// The name lacks the "Subject" ending, but the key follows the same "MailNotify."
            /// pattern, here "MailNotify.OrderDeliveried".
            /// </summary>
            public static string OrderDeliveried { get { return Subject("OrderDeliveried", "订单已发货"); } set { SaveGlobal("MailNotify.OrderDeliveried", value); } }

            /// <summary>
            /// Read-only: the row "MailNotify.InvitationRegisterSubject" is never written by this
            /// class.
            /// </summary>
            public static string InvitationRegisterSubject { get { return Subject("InvitationRegisterSubject", "邀请您注册"); } }
        }

        /// <summary>Whether forms ask for the verification code (global setting EnableVerifyCode; on unless "false").</summary>
        public static bool EnableVerifyCode
        {
            // The test is an exact, case-sensitive comparison with "false". Any other stored text,
            // such as "False", "0" or an empty value, leaves verification on.
            get { return !NewTools.GetGlobal("EnableVerifyCode").Equals("false"); }
            // Writes lowercase "true" or "false", so a value saved here reads back through the
            // exact comparison above.
            set { SaveGlobal("EnableVerifyCode", value ? "true" : "false"); }
        }

        /// <summary>Writes a global setting into tbGlobal, adding its row when it is missing.</summary>
        private static void SaveGlobal(string name, string value)
        {
            // Update sets Value on every row whose Name equals name and returns how many rows
            // changed. If several rows share a name, all of them are updated.
            if (DbSession.Default.Update<tbGlobal>(tbGlobal._.Value, value, tbGlobal._.Name == name) == 0)
            {
                // Reached only when no row matched, so the first save of a setting creates its row
                // and later saves update it.
                DbSession.Default.Save(new tbGlobal { Name = name, Value = value });
            }
        }

        // 全局设置 the settings pages write (tbGlobal by name).
        public static string AgencyApplicationForm { get { return NewTools.GetGlobal("AgencyApplicationForm"); } set { SaveGlobal("AgencyApplicationForm", value); } }

        /// <summary>
        /// Text settings like this one have no default. An unset row gives whatever GetGlobal
        /// returns for a missing name.
        /// </summary>
        public static string AgencyFax { get { return NewTools.GetGlobal("AgencyFax"); } set { SaveGlobal("AgencyFax", value); } }

        /// <summary>
        /// Defaults to -1 when unset or not a number, as HelpDefaultID does below, while most other
        /// ints here default to 0.
        /// </summary>
        public static int AgentDefaultID { get { return ComUtls.ParseInt(NewTools.GetGlobal("AgentDefaultID"), -1); } set { SaveGlobal("AgentDefaultID", value.ToString()); } }

        public static bool CheckComment { get { return ComUtls.ParseBool(NewTools.GetGlobal("CheckComment"), false); } set { SaveGlobal("CheckComment", value ? "true" : "false"); } }

        /// <summary>
        /// Bool settings default to false, so a missing row leaves the feature off.
        /// EnableVerifyCode above is the exception and stays on.
        /// </summary>
        public static bool Closed { get { return ComUtls.ParseBool(NewTools.GetGlobal("Closed"), false); } set { SaveGlobal("Closed", value ? "true" : "false"); } }

        public static string CollectingUserInfoDefaultSuccessMessage { get { return NewTools.GetGlobal("CollectingUserInfoDefaultSuccessMessage"); } set { SaveGlobal("CollectingUserInfoDefaultSuccessMessage", value); } }

        public static string CollectingUserInfoDefaultTitle { get { return NewTools.GetGlobal("CollectingUserInfoDefaultTitle"); } set { SaveGlobal("CollectingUserInfoDefaultTitle", value); } }

        public static string CollectingUserInfoInputTooltips { get { return NewTools.GetGlobal("CollectingUserInfoInputTooltips"); } set { SaveGlobal("CollectingUserInfoInputTooltips", value); } }

        /// <summary>
        /// Defaults to 3 when the row is unset or not an integer.
        /// </summary>
        public static int CommonMessageDefaultDelay { get { return ComUtls.ParseInt(NewTools.GetGlobal("CommonMessageDefaultDelay"), 3); } set { SaveGlobal("CommonMessageDefaultDelay", value.ToString()); } }

        /// <summary>
        /// Defaults to 0 when unset. Like every int getter here, it parses on each read, so a
        /// change saved through the setter shows on the next read.
        /// </summary>
        public static int FavoriteCapacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("FavoriteCapacity"), 0); } set { SaveGlobal("FavoriteCapacity", value.ToString()); } }

        public static string FindPinServiceTel { get { return NewTools.GetGlobal("FindPinServiceTel"); } set { SaveGlobal("FindPinServiceTel", value); } }

        public static string HREmailAddress { get { return NewTools.GetGlobal("HREmailAddress"); } set { SaveGlobal("HREmailAddress", value); } }

        public static string HRPhoneNo { get { return NewTools.GetGlobal("HRPhoneNo"); } set { SaveGlobal("HRPhoneNo", value); } }

        /// <summary>
        /// Same -1 default as AgentDefaultID.
        /// </summary>
        public static int HelpDefaultID { get { return ComUtls.ParseInt(NewTools.GetGlobal("HelpDefaultID"), -1); } set { SaveGlobal("HelpDefaultID", value.ToString()); } }

        public static string InfoForClosing { get { return NewTools.GetGlobal("InfoForClosing"); } set { SaveGlobal("InfoForClosing", value); } }

        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        public static int LinkCount { get { return ComUtls.ParseInt(NewTools.GetGlobal("LinkCount"), 0); } set { SaveGlobal("LinkCount", value.ToString()); } }

        public static string Logo { get { return NewTools.GetGlobal("Logo"); } set { SaveGlobal("Logo", value); } }

        public static bool MembershipSignabled { get { return ComUtls.ParseBool(NewTools.GetGlobal("MembershipSignabled"), false); } set { SaveGlobal("MembershipSignabled", value ? "true" : "false"); } }

        /// <summary>
        /// Falls back to 20, like SearchingPageSizeDefault and ProductPageSizeDefault.
        /// </summary>
        public static int NewsPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("NewsPageSizeDefault"), 20); } set { SaveGlobal("NewsPageSizeDefault", value.ToString()); } }

        public static string ReceivingOrderBuiltMailAddress { get { return NewTools.GetGlobal("ReceivingOrderBuiltMailAddress"); } set { SaveGlobal("ReceivingOrderBuiltMailAddress", value); } }

        /// <summary>
        /// A separate address from ReceivingOrderBuiltMailAddress, each paired with its own
        /// Sending...MailNotifyToAdmin flag below.
        /// </summary>
        public static string ReceivingProjectOrderBuiltMailAddress { get { return NewTools.GetGlobal("ReceivingProjectOrderBuiltMailAddress"); } set { SaveGlobal("ReceivingProjectOrderBuiltMailAddress", value); } }

        public static string ReceivingReportsMailAddress { get { return NewTools.GetGlobal("ReceivingReportsMailAddress"); } set { SaveGlobal("ReceivingReportsMailAddress", value); } }

        /// <summary>
        /// Stored as text, so leading zeros or a "+" in the number are kept.
        /// </summary>
        public static string ReceivingReportsSMSMobileNo { get { return NewTools.GetGlobal("ReceivingReportsSMSMobileNo"); } set { SaveGlobal("ReceivingReportsSMSMobileNo", value); } }

        public static string ReportCategories { get { return NewTools.GetGlobal("ReportCategories"); } set { SaveGlobal("ReportCategories", value); } }

        /// <summary>
        /// Saved as lowercase "true"/"false", like every bool setter in this class.
        /// </summary>
        public static bool SendingOrderBuiltMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingOrderBuiltMailNotifyToAdmin"), false); } set { SaveGlobal("SendingOrderBuiltMailNotifyToAdmin", value ? "true" : "false"); } }

        public static bool SendingProjectOrderBuiltMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingProjectOrderBuiltMailNotifyToAdmin"), false); } set { SaveGlobal("SendingProjectOrderBuiltMailNotifyToAdmin", value ? "true" : "false"); } }

        public static bool SendingReportsMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingReportsMailNotifyToAdmin"), false); } set { SaveGlobal("SendingReportsMailNotifyToAdmin", value ? "true" : "false"); } }

        /// <summary>
        /// Turns on the SMS counterpart of SendingReportsMailNotifyToAdmin, reading its number from
        /// ReceivingReportsSMSMobileNo.
        /// </summary>
        public static bool SendingReportsSMSToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingReportsSMSToAdmin"), false); } set { SaveGlobal("SendingReportsSMSToAdmin", value ? "true" : "false"); } }

        public static string ServiceQQ1 { get { return NewTools.GetGlobal("ServiceQQ1"); } set { SaveGlobal("ServiceQQ1", value); } }

        public static string ServiceQQ2 { get { return NewTools.GetGlobal("ServiceQQ2"); } set { SaveGlobal("ServiceQQ2", value); } }

        public static bool ShowIM { get { return ComUtls.ParseBool(NewTools.GetGlobal("ShowIM"), false); } set { SaveGlobal("ShowIM", value ? "true" : "false"); } }

        public static bool ShowIMDetail { get { return ComUtls.ParseBool(NewTools.GetGlobal("ShowIMDetail"), false); } set { SaveGlobal("ShowIMDetail", value ? "true" : "false"); } }

        /// <summary>
        /// Stored in its own row, "BlockToSubmitIPs", separate from ForbiddenIPs above. Saving one
        /// does not change the other.
        /// </summary>
        public static string BlockToSubmitIPs { get { return NewTools.GetGlobal("BlockToSubmitIPs"); } set { SaveGlobal("BlockToSubmitIPs", value); } }

        /// <summary>产品设置 (global settings "Product.{name}").</summary>
        public static partial class Product
        {
            /// <summary>
            /// Keys of this nested class are prefixed "Product.". Only SalesHotLine has a setter,
            /// so the other two change only in tbGlobal itself.
            /// </summary>
            public static string SalesHotLine { get { return NewTools.GetGlobal("Product.SalesHotLine"); } set { SaveGlobal("Product.SalesHotLine", value); } }

            /// <summary>
            /// Gives 0 when unset or not an integer.
            /// </summary>
            public static int SalesPromotionProductColumnID { get { return ComUtls.ParseInt(NewTools.GetGlobal("Product.SalesPromotionProductColumnID"), 0); } }

            /// <summary>
            /// Parsed as a decimal with a default of 0m when the row is unset or not a number.
            /// </summary>
            public static decimal SalesPromotionLowerAmount { get { return ComUtls.ParseDecimal(NewTools.GetGlobal("Product.SalesPromotionLowerAmount"), 0m); } }
        }

        /// <summary>水印设置 (global settings "Watermark.{name}").</summary>
        public static partial class Watermark
        {
            /// <summary>
            /// Keys of this nested class are prefixed "Watermark.". The toggle defaults to false,
            /// so no watermark is set up until it is saved as "true".
            /// </summary>
            public static bool ToggleWatermark { get { return ComUtls.ParseBool(NewTools.GetGlobal("Watermark.ToggleWatermark"), false); } set { SaveGlobal("Watermark.ToggleWatermark", value ? "true" : "false"); } }
            /// <summary>1: text, 0: image.</summary>
            public static int WatermarkType { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.WatermarkType"), 1); } set { SaveGlobal("Watermark.WatermarkType", value.ToString()); } }
            /// <summary>The corner or edge of the picture the watermark goes to, 1-9 (default 6).</summary>
            public static int WatermarkPosition { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.WatermarkPosition"), 6); } set { SaveGlobal("Watermark.WatermarkPosition", value.ToString()); } }
            /// <summary>
            /// Text has no default, so an unset row gives whatever GetGlobal returns for a missing
            /// name.
            /// </summary>
            public static string TextWatermarkText { get { return NewTools.GetGlobal("Watermark.TextWatermarkText"); } set { SaveGlobal("Watermark.TextWatermarkText", value); } }
            public static string TextWatermarkFontFamily { get { return NewTools.GetGlobal("Watermark.TextWatermarkFontFamily"); } set { SaveGlobal("Watermark.TextWatermarkFontFamily", value); } }
            /// <summary>
            /// Stored as given, so the stored text decides whether it is a site path or some other
            /// form.
            /// </summary>
            public static string ImageWatermarkFilepath { get { return NewTools.GetGlobal("Watermark.ImageWatermarkFilepath"); } set { SaveGlobal("Watermark.ImageWatermarkFilepath", value); } }
            /// <summary>
            /// Falls back to "#FFFFFF" when the row is unset or empty. FontShadowColor below falls
            /// back to "#000000".
            /// </summary>
            public static string FontColor { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("Watermark.FontColor"), "#FFFFFF"); } set { SaveGlobal("Watermark.FontColor", value); } }
            public static string FontShadowColor { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("Watermark.FontShadowColor"), "#000000"); } set { SaveGlobal("Watermark.FontShadowColor", value); } }
            /// <summary>
            /// Defaults to false, so FontShadowColor is stored but has no effect until this is
            /// saved as true.
            /// </summary>
            public static bool DrawFontShadow { get { return ComUtls.ParseBool(NewTools.GetGlobal("Watermark.DrawFontShadow"), false); } set { SaveGlobal("Watermark.DrawFontShadow", value ? "true" : "false"); } }
            /// <summary>
            /// The setter formats with InvariantCulture, so 10.5f is stored as "10.5" whatever the
            /// server's culture. The default is 9.
            /// </summary>
            public static float FontSize { get { return ComUtls.ParseFloat(NewTools.GetGlobal("Watermark.FontSize"), 9f); } set { SaveGlobal("Watermark.FontSize", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }
            /// <summary>
            /// FontOpacity is an int defaulting to 50, while ImageWatermarkOpacity below is a float
            /// defaulting to 80.
            /// </summary>
            public static int FontOpacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.FontOpacity"), 50); } set { SaveGlobal("Watermark.FontOpacity", value.ToString()); } }
            /// <summary>
            /// Like FontSize, written with InvariantCulture so a fraction is stored with a dot.
            /// </summary>
            public static float ImageWatermarkOpacity { get { return ComUtls.ParseFloat(NewTools.GetGlobal("Watermark.ImageWatermarkOpacity"), 80f); } set { SaveGlobal("Watermark.ImageWatermarkOpacity", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }
        }

        /// <summary>产品列表每页条数 (tbGlobal ProductPageSizeDefault, 20 when unset).</summary>
        public static int ProductPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("ProductPageSizeDefault"), 20); } }

        /// <summary>是否允许评论 (global setting Commentabled).</summary>
        public static bool Commentabled
        {
            // Parsed on every read, with a default of false.
            get { return ComUtls.ParseBool(NewTools.GetGlobal("Commentabled"), false); }
            set { SaveGlobal("Commentabled", value ? "true" : "false"); }
        }

        /// <summary>是否开启邮件订阅 (global setting EnableEmailSubscription).</summary>
        public static bool EnableEmailSubscription
        {
            // Off (false) when the row is unset or not a bool.
            get { return ComUtls.ParseBool(NewTools.GetGlobal("EnableEmailSubscription"), false); }
            set { SaveGlobal("EnableEmailSubscription", value ? "true" : "false"); }
        }

        /// <summary>退订原因, separated by $$.</summary>
        public static string CancelSubscriptionReason
        {
            // Stored as one string; for example, "Too many mails$$Not interested" holds two
            // reasons.
            get { return NewTools.GetGlobal("CancelSubscriptionReason"); }
            set { SaveGlobal("CancelSubscriptionReason", value); }
        }

        /// <summary>推广产品所得积分.</summary>
        public static int PointProductPromotion { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointProductPromotion"), 0); } }

        /// <summary>下载推广所得积分.</summary>
        public static int PointDownloadPromotion { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointDownloadPromotion"), 0); } }

        /// <summary>New members must activate their account (by mail) before they can sign in.</summary>
        public static bool NeedActiveMembership { get { return ComUtls.ParseBool(NewTools.GetGlobal("NeedActiveMembership"), false); } set { SaveGlobal("NeedActiveMembership", value ? "true" : "false"); } }

        /// <summary>The largest avatar upload, in bytes.</summary>
        public static int AvatarFileSize { get { return ComUtls.ParseInt(NewTools.GetGlobal("AvatarFileSize"), 102400); } set { SaveGlobal("AvatarFileSize", value.ToString()); } }

        /// <summary>The avatar file types allowed, e.g. "jpg|gif|png".</summary>
        public static string AvatarFormattings { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("AvatarFormattings"), "jpg|jpeg|gif|png"); } }

        /// <summary>The points a member gets once for a complete profile (0: none).</summary>
        public static int PointUserProfile { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointUserProfile"), 0); } }

        /// <summary>How many addresses a member's address book holds.</summary>
        public static int MyAddressCapacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("MyAddressCapacity"), 10); } set { SaveGlobal("MyAddressCapacity", value.ToString()); } }

        /// <summary>短信 (EC): account and the message templates ({$SiteDomain$} {$OrderID$} {$UserName$} {$Price$} {$SiteUrl$}).</summary>
        public static partial class EC
        {
            /// <summary>
            /// Keys of this nested class are prefixed "EC.". Every member is read-only, so these
            /// values change only in tbGlobal itself.
            /// </summary>
            public static string EcUserName { get { return NewTools.GetGlobal("EC.EcUserName"); } }
            public static string EcPwd { get { return NewTools.GetGlobal("EC.EcPwd"); } }
            /// <summary>
            /// Defaults to false when unset.
            /// </summary>
            public static bool EcMD5 { get { return ComUtls.ParseBool(NewTools.GetGlobal("EC.EcMD5"), false); } }
            /// <summary>
            /// Defaults to false, so this feature is off until the row "EC.EcEnabled" holds true.
            /// </summary>
            public static bool EcEnabled { get { return ComUtls.ParseBool(NewTools.GetGlobal("EC.EcEnabled"), false); } }
            /// <summary>
            /// Returns the template text as stored. The placeholders listed in the class summary
            /// are not filled in here.
            /// </summary>
            public static string PayOrder { get { return NewTools.GetGlobal("EC.PayOrder"); } }
            public static string PayDirect { get { return NewTools.GetGlobal("EC.PayDirect"); } }
            public static string EndConfirm { get { return NewTools.GetGlobal("EC.EndConfirm"); } }
        }
    }
}
