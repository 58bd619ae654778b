using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    /// <summary>
    /// 应用设置: the app settings of Web.config, read and written through NewTools.
    /// </summary>
    public static partial class AppWebConfigSet
    {
        public static string GetAppWebConfig(string key)
        {
            return NewTools.GetAppWebConfig(key);
        }

        public static void SetAppWebConfig(string key, string value)
        {
            NewTools.SetAppWebConfig(key, value);
        }
    }
}
