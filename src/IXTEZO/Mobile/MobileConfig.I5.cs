using NVEngine.Tools;

namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>手机版资讯/帮助列表图片的宽和高 (settings MNewsListW, MNewsListH, MHelpListW, MHelpListH).</summary>
        public static string MNewsListW { get { return GetConfig("MNewsListW"); } set { NewTools.SetAppWebConfig("MNewsListW", value); } }
        public static string MNewsListH { get { return GetConfig("MNewsListH"); } set { NewTools.SetAppWebConfig("MNewsListH", value); } }
        public static string MHelpListW { get { return GetConfig("MHelpListW"); } set { NewTools.SetAppWebConfig("MHelpListW", value); } }
        public static string MHelpListH { get { return GetConfig("MHelpListH"); } set { NewTools.SetAppWebConfig("MHelpListH", value); } }
    }
}
