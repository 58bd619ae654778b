namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>The mobile list image size of product and project categories (app settings).</summary>
        public static string MProductListW { get { return GetConfig("MProductListW"); } }
        public static string MProductListH { get { return GetConfig("MProductListH"); } }
        public static string MProjectListW { get { return GetConfig("MProjectListW"); } }
        public static string MProjectListH { get { return GetConfig("MProjectListH"); } }
    }
}
