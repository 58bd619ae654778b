/*
 * Reads and writes back-end list settings in the application's web configuration through NewTools.
 * Each value is parsed with a fallback: 20 and 100 for the page sizes, false for FindPin and true
 * for TakeLog.
 */
using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>
    /// 后台设置: how many rows the back end's lists show (app settings DefaultPageSize, MaxPageSize).
    /// </summary>
    public static partial class Admin
    {
        public static int DefaultPageSize
        {
            get { return ComUtls.ParseInt(NewTools.GetAppWebConfig("DefaultPageSize"), 20); }
            set { NewTools.SetAppWebConfig("DefaultPageSize", value.ToString()); }
        }

        // 后台设置 (app settings).
        public static bool FindPin { get { return ComUtls.ParseBool(NewTools.GetAppWebConfig("FindPin"), false); } set { NewTools.SetAppWebConfig("FindPin", value ? "true" : "false"); } }

        public static int MaxPageSize { get { return ComUtls.ParseInt(NewTools.GetAppWebConfig("MaxPageSize"), 100); } set { NewTools.SetAppWebConfig("MaxPageSize", value.ToString()); } }

        /// <summary>
        /// Booleans are written as lower-case "true" or "false".
        /// </summary>
        public static bool TakeLog { get { return ComUtls.ParseBool(NewTools.GetAppWebConfig("TakeLog"), true); } set { NewTools.SetAppWebConfig("TakeLog", value ? "true" : "false"); } }
    }
}
