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
    }
}
