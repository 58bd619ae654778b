namespace NVEngine
{
    public static partial class NVTempHelp
    {
        /// <summary>The virtual folder of the mobile site's detail-page templates.</summary>
        public static string MobileDetailedTempPath
        {
            get { return MobileTempPath + "/DetailedTemp"; }
        }
    }
}
