using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>订单提交后是否给管理员发邮件.</summary>
        public static bool SendingOrderBuiltMailNotifyToAdmin
        {
            get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingOrderBuiltMailNotifyToAdmin"), false); }
            set { SaveGlobal("SendingOrderBuiltMailNotifyToAdmin", value ? "true" : "false"); }
        }

        /// <summary>接收新订单通知的邮箱.</summary>
        public static string ReceivingOrderBuiltMailAddress
        {
            get { return NewTools.GetGlobal("ReceivingOrderBuiltMailAddress"); }
            set { SaveGlobal("ReceivingOrderBuiltMailAddress", value); }
        }

        /// <summary>客服电话.</summary>
        public static string FindPinServiceTel
        {
            get { return NewTools.GetGlobal("FindPinServiceTel"); }
            set { SaveGlobal("FindPinServiceTel", value); }
        }

        /// <summary>产品: the sale promotion (one product of the column, for orders of at least the lower amount).</summary>
        public static partial class Product
        {
            public static int SalesPromotionProductColumnID { get { return ComUtls.ParseInt(NewTools.GetGlobal("Product.SalesPromotionProductColumnID"), 0); } }
            public static decimal SalesPromotionLowerAmount { get { return ComUtls.ParseDecimal(NewTools.GetGlobal("Product.SalesPromotionLowerAmount"), 0m); } }
        }

        /// <summary>短信 (EC): account and the message templates ({$SiteDomain$} {$OrderID$} {$UserName$} {$Price$} {$SiteUrl$}).</summary>
        public static partial class EC
        {
            public static string EcUserName { get { return NewTools.GetGlobal("EC.EcUserName"); } }
            public static string EcPwd { get { return NewTools.GetGlobal("EC.EcPwd"); } }
            public static bool EcMD5 { get { return ComUtls.ParseBool(NewTools.GetGlobal("EC.EcMD5"), false); } }
            public static bool EcEnabled { get { return ComUtls.ParseBool(NewTools.GetGlobal("EC.EcEnabled"), false); } }
            public static string PayOrder { get { return NewTools.GetGlobal("EC.PayOrder"); } }
            public static string PayDirect { get { return NewTools.GetGlobal("EC.PayDirect"); } }
            public static string EndConfirm { get { return NewTools.GetGlobal("EC.EndConfirm"); } }
        }
    }
}
