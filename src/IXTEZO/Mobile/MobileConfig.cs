using NVEngine.Tools;

namespace IXTEZO.Mobile
{
    /// <summary>
    /// 手机版设置: whether the mobile site is on and where it lives.
    /// </summary>
    public static partial class MobileConfig
    {
        /// <summary>"true" when phones are sent to the mobile site.</summary>
        public static string MEnableMobile { get { return GetConfig("MEnableMobile"); } }

        /// <summary>The mobile site's own address, when it has one.</summary>
        public static string MSiteDomain { get { return GetConfig("MSiteDomain"); } }

        public static string GetConfig(string key)
        {
            return NewTools.GetAppWebConfig(key);
        }

        /// <summary>手机版资讯/帮助列表图片的宽和高 (settings MNewsListW, MNewsListH, MHelpListW, MHelpListH).</summary>
        public static string MNewsListW { get { return GetConfig("MNewsListW"); } set { NewTools.SetAppWebConfig("MNewsListW", value); } }

        public static string MNewsListH { get { return GetConfig("MNewsListH"); } set { NewTools.SetAppWebConfig("MNewsListH", value); } }

        public static string MHelpListW { get { return GetConfig("MHelpListW"); } set { NewTools.SetAppWebConfig("MHelpListW", value); } }

        public static string MHelpListH { get { return GetConfig("MHelpListH"); } set { NewTools.SetAppWebConfig("MHelpListH", value); } }

        /// <summary>The mobile list image size of product and project categories (app settings).</summary>
        public static string MProductListW { get { return GetConfig("MProductListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProductListW", value); } }

        public static string MProductListH { get { return GetConfig("MProductListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProductListH", value); } }

        public static string MProjectListW { get { return GetConfig("MProjectListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProjectListW", value); } }

        public static string MProjectListH { get { return GetConfig("MProjectListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProjectListH", value); } }

        /// <summary>Width of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListW { get { return GetConfig("MAgentListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MAgentListW", value); } }

        /// <summary>Height of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListH { get { return GetConfig("MAgentListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MAgentListH", value); } }

        /// <summary>手机版产品/方案详细页图片的宽和高 (app settings MProductDetailW, MProductDetailH, MProjectDetailW, MProjectDetailH).</summary>
        public static string MProductDetailW { get { return GetConfig("MProductDetailW"); } set { NewTools.SetAppWebConfig("MProductDetailW", value); } }

        public static string MProductDetailH { get { return GetConfig("MProductDetailH"); } set { NewTools.SetAppWebConfig("MProductDetailH", value); } }

        public static string MProjectDetailW { get { return GetConfig("MProjectDetailW"); } set { NewTools.SetAppWebConfig("MProjectDetailW", value); } }

        public static string MProjectDetailH { get { return GetConfig("MProjectDetailH"); } set { NewTools.SetAppWebConfig("MProjectDetailH", value); } }
    }
}
