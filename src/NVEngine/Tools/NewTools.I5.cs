namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>手机版设置: a setting of the mobile site (as IXTEZO.Mobile.MobileConfig reads them).</summary>
        public static string GetMobileGlobal(string key)
        {
            return IXTEZO.Mobile.MobileConfig.GetConfig(key);
        }
    }
}
