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
    
        /// <summary>水印设置 (global settings "Watermark.{name}").</summary>
        public static partial class Watermark
        {
            public static bool ToggleWatermark { get { return ComUtls.ParseBool(NewTools.GetGlobal("Watermark.ToggleWatermark"), false); } set { SaveGlobal("Watermark.ToggleWatermark", value ? "true" : "false"); } }
            /// <summary>1: text, 0: image.</summary>
            public static int WatermarkType { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.WatermarkType"), 1); } set { SaveGlobal("Watermark.WatermarkType", value.ToString()); } }
            /// <summary>The corner or edge of the picture the watermark goes to, 1-9 (default 6).</summary>
            public static int WatermarkPosition { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.WatermarkPosition"), 6); } set { SaveGlobal("Watermark.WatermarkPosition", value.ToString()); } }
            public static string TextWatermarkText { get { return NewTools.GetGlobal("Watermark.TextWatermarkText"); } set { SaveGlobal("Watermark.TextWatermarkText", value); } }
            public static string TextWatermarkFontFamily { get { return NewTools.GetGlobal("Watermark.TextWatermarkFontFamily"); } set { SaveGlobal("Watermark.TextWatermarkFontFamily", value); } }
            public static string ImageWatermarkFilepath { get { return NewTools.GetGlobal("Watermark.ImageWatermarkFilepath"); } set { SaveGlobal("Watermark.ImageWatermarkFilepath", value); } }
            public static string FontColor { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("Watermark.FontColor"), "#FFFFFF"); } set { SaveGlobal("Watermark.FontColor", value); } }
            public static string FontShadowColor { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("Watermark.FontShadowColor"), "#000000"); } set { SaveGlobal("Watermark.FontShadowColor", value); } }
            public static bool DrawFontShadow { get { return ComUtls.ParseBool(NewTools.GetGlobal("Watermark.DrawFontShadow"), false); } set { SaveGlobal("Watermark.DrawFontShadow", value ? "true" : "false"); } }
            public static float FontSize { get { return ComUtls.ParseFloat(NewTools.GetGlobal("Watermark.FontSize"), 9f); } set { SaveGlobal("Watermark.FontSize", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }
            public static int FontOpacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("Watermark.FontOpacity"), 50); } set { SaveGlobal("Watermark.FontOpacity", value.ToString()); } }
            public static float ImageWatermarkOpacity { get { return ComUtls.ParseFloat(NewTools.GetGlobal("Watermark.ImageWatermarkOpacity"), 80f); } set { SaveGlobal("Watermark.ImageWatermarkOpacity", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }
        }
}
}
