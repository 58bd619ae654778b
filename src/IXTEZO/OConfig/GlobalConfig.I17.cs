using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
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
