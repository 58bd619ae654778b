namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>The mobile list image size of product and project categories (app settings).</summary>
        public static string MProductListW { get { return GetConfig("MProductListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProductListW", value); } }
        public static string MProductListH { get { return GetConfig("MProductListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProductListH", value); } }
        public static string MProjectListW { get { return GetConfig("MProjectListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProjectListW", value); } }
        public static string MProjectListH { get { return GetConfig("MProjectListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MProjectListH", value); } }
    }
}
