namespace NVEngine
{
    public static partial class NVTempHelp
    {
        /// <summary>The virtual folder of the mobile site's detail-page templates ({MobileTempPath}/DetailedTemp, as the mobile detail pages are written from).</summary>
        public static string MobileDetailedTempPath
        {
            get { return MobileTempPath + "/DetailedTemp"; }
        }
    }
}
