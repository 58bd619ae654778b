using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>是否允许评论 (global setting Commentabled).</summary>
        public static bool Commentabled
        {
            get { return ComUtls.ParseBool(NewTools.GetGlobal("Commentabled"), false); }
            set { SaveGlobal("Commentabled", value ? "true" : "false"); }
        }

        /// <summary>是否开启邮件订阅 (global setting EnableEmailSubscription).</summary>
        public static bool EnableEmailSubscription
        {
            get { return ComUtls.ParseBool(NewTools.GetGlobal("EnableEmailSubscription"), false); }
            set { SaveGlobal("EnableEmailSubscription", value ? "true" : "false"); }
        }

        /// <summary>退订原因, separated by $$.</summary>
        public static string CancelSubscriptionReason
        {
            get { return NewTools.GetGlobal("CancelSubscriptionReason"); }
            set { SaveGlobal("CancelSubscriptionReason", value); }
        }

        /// <summary>推广产品所得积分.</summary>
        public static int PointProductPromotion { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointProductPromotion"), 0); } }

        /// <summary>下载推广所得积分.</summary>
        public static int PointDownloadPromotion { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointDownloadPromotion"), 0); } }
    }
}
