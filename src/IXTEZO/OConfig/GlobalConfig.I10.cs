using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        // 全局设置 the settings pages write (tbGlobal by name).
        public static string AgencyApplicationForm { get { return NewTools.GetGlobal("AgencyApplicationForm"); } set { SaveGlobal("AgencyApplicationForm", value); } }
        public static string AgencyFax { get { return NewTools.GetGlobal("AgencyFax"); } set { SaveGlobal("AgencyFax", value); } }
        public static int AgentDefaultID { get { return ComUtls.ParseInt(NewTools.GetGlobal("AgentDefaultID"), -1); } set { SaveGlobal("AgentDefaultID", value.ToString()); } }
        public static bool CheckComment { get { return ComUtls.ParseBool(NewTools.GetGlobal("CheckComment"), false); } set { SaveGlobal("CheckComment", value ? "true" : "false"); } }
        public static bool Closed { get { return ComUtls.ParseBool(NewTools.GetGlobal("Closed"), false); } set { SaveGlobal("Closed", value ? "true" : "false"); } }
        public static string CollectingUserInfoDefaultSuccessMessage { get { return NewTools.GetGlobal("CollectingUserInfoDefaultSuccessMessage"); } set { SaveGlobal("CollectingUserInfoDefaultSuccessMessage", value); } }
        public static string CollectingUserInfoDefaultTitle { get { return NewTools.GetGlobal("CollectingUserInfoDefaultTitle"); } set { SaveGlobal("CollectingUserInfoDefaultTitle", value); } }
        public static string CollectingUserInfoInputTooltips { get { return NewTools.GetGlobal("CollectingUserInfoInputTooltips"); } set { SaveGlobal("CollectingUserInfoInputTooltips", value); } }
        public static int CommonMessageDefaultDelay { get { return ComUtls.ParseInt(NewTools.GetGlobal("CommonMessageDefaultDelay"), 3); } set { SaveGlobal("CommonMessageDefaultDelay", value.ToString()); } }
        public static int FavoriteCapacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("FavoriteCapacity"), 0); } set { SaveGlobal("FavoriteCapacity", value.ToString()); } }
        public static string FindPinServiceTel { get { return NewTools.GetGlobal("FindPinServiceTel"); } set { SaveGlobal("FindPinServiceTel", value); } }
        public static string HREmailAddress { get { return NewTools.GetGlobal("HREmailAddress"); } set { SaveGlobal("HREmailAddress", value); } }
        public static string HRPhoneNo { get { return NewTools.GetGlobal("HRPhoneNo"); } set { SaveGlobal("HRPhoneNo", value); } }
        public static int HelpDefaultID { get { return ComUtls.ParseInt(NewTools.GetGlobal("HelpDefaultID"), -1); } set { SaveGlobal("HelpDefaultID", value.ToString()); } }
        public static string InfoForClosing { get { return NewTools.GetGlobal("InfoForClosing"); } set { SaveGlobal("InfoForClosing", value); } }
        public static int LinkCount { get { return ComUtls.ParseInt(NewTools.GetGlobal("LinkCount"), 0); } set { SaveGlobal("LinkCount", value.ToString()); } }
        public static string Logo { get { return NewTools.GetGlobal("Logo"); } set { SaveGlobal("Logo", value); } }
        public static bool MembershipSignabled { get { return ComUtls.ParseBool(NewTools.GetGlobal("MembershipSignabled"), false); } set { SaveGlobal("MembershipSignabled", value ? "true" : "false"); } }
        public static int NewsPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("NewsPageSizeDefault"), 20); } set { SaveGlobal("NewsPageSizeDefault", value.ToString()); } }
        public static string ReceivingOrderBuiltMailAddress { get { return NewTools.GetGlobal("ReceivingOrderBuiltMailAddress"); } set { SaveGlobal("ReceivingOrderBuiltMailAddress", value); } }
        public static string ReceivingProjectOrderBuiltMailAddress { get { return NewTools.GetGlobal("ReceivingProjectOrderBuiltMailAddress"); } set { SaveGlobal("ReceivingProjectOrderBuiltMailAddress", value); } }
        public static string ReceivingReportsMailAddress { get { return NewTools.GetGlobal("ReceivingReportsMailAddress"); } set { SaveGlobal("ReceivingReportsMailAddress", value); } }
        public static string ReceivingReportsSMSMobileNo { get { return NewTools.GetGlobal("ReceivingReportsSMSMobileNo"); } set { SaveGlobal("ReceivingReportsSMSMobileNo", value); } }
        public static string ReportCategories { get { return NewTools.GetGlobal("ReportCategories"); } set { SaveGlobal("ReportCategories", value); } }
        public static bool SendingOrderBuiltMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingOrderBuiltMailNotifyToAdmin"), false); } set { SaveGlobal("SendingOrderBuiltMailNotifyToAdmin", value ? "true" : "false"); } }
        public static bool SendingProjectOrderBuiltMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingProjectOrderBuiltMailNotifyToAdmin"), false); } set { SaveGlobal("SendingProjectOrderBuiltMailNotifyToAdmin", value ? "true" : "false"); } }
        public static bool SendingReportsMailNotifyToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingReportsMailNotifyToAdmin"), false); } set { SaveGlobal("SendingReportsMailNotifyToAdmin", value ? "true" : "false"); } }
        public static bool SendingReportsSMSToAdmin { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingReportsSMSToAdmin"), false); } set { SaveGlobal("SendingReportsSMSToAdmin", value ? "true" : "false"); } }
        public static string ServiceQQ1 { get { return NewTools.GetGlobal("ServiceQQ1"); } set { SaveGlobal("ServiceQQ1", value); } }
        public static string ServiceQQ2 { get { return NewTools.GetGlobal("ServiceQQ2"); } set { SaveGlobal("ServiceQQ2", value); } }
        public static bool ShowIM { get { return ComUtls.ParseBool(NewTools.GetGlobal("ShowIM"), false); } set { SaveGlobal("ShowIM", value ? "true" : "false"); } }
        public static bool ShowIMDetail { get { return ComUtls.ParseBool(NewTools.GetGlobal("ShowIMDetail"), false); } set { SaveGlobal("ShowIMDetail", value ? "true" : "false"); } }
        public static string BlockToSubmitIPs { get { return NewTools.GetGlobal("BlockToSubmitIPs"); } }

        /// <summary>产品设置 (global settings "Product.{name}").</summary>
        public static partial class Product
        {
            public static string SalesHotLine { get { return NewTools.GetGlobal("Product.SalesHotLine"); } set { SaveGlobal("Product.SalesHotLine", value); } }
        }
    }
}
