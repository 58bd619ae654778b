using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>
    /// 全局设置: the site's global settings, kept in table tbGlobal.
    /// </summary>
    public static partial class GlobalConfig
    {
        public static string SiteName { get { return NewTools.GetGlobal("SiteName"); } set { SaveGlobal("SiteName", value); } }
    }
}
