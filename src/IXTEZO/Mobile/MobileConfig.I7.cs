namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>Width of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListW { get { return GetConfig("MAgentListW"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MAgentListW", value); } }

        /// <summary>Height of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListH { get { return GetConfig("MAgentListH"); } set { NVEngine.Tools.NewTools.SetAppWebConfig("MAgentListH", value); } }
    }
}
