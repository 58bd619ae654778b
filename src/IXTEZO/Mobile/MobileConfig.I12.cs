using NVEngine.Tools;

namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>手机版产品/方案详细页图片的宽和高 (app settings MProductDetailW, MProductDetailH, MProjectDetailW, MProjectDetailH).</summary>
        public static string MProductDetailW { get { return GetConfig("MProductDetailW"); } set { NewTools.SetAppWebConfig("MProductDetailW", value); } }
        public static string MProductDetailH { get { return GetConfig("MProductDetailH"); } set { NewTools.SetAppWebConfig("MProductDetailH", value); } }
        public static string MProjectDetailW { get { return GetConfig("MProjectDetailW"); } set { NewTools.SetAppWebConfig("MProjectDetailW", value); } }
        public static string MProjectDetailH { get { return GetConfig("MProjectDetailH"); } set { NewTools.SetAppWebConfig("MProjectDetailH", value); } }
    }
}
