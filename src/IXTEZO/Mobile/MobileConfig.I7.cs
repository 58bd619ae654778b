namespace IXTEZO.Mobile
{
    public static partial class MobileConfig
    {
        /// <summary>Width of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListW { get { return GetConfig("MAgentListW"); } }

        /// <summary>Height of the pictures in the mobile franchise lists.</summary>
        public static string MAgentListH { get { return GetConfig("MAgentListH"); } }
    }
}
