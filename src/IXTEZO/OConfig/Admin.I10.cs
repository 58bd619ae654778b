using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Admin
    {
        // 后台设置 (app settings).
        public static bool FindPin { get { return ComUtls.ParseBool(NewTools.GetAppWebConfig("FindPin"), false); } set { NewTools.SetAppWebConfig("FindPin", value ? "true" : "false"); } }
        public static int MaxPageSize { get { return ComUtls.ParseInt(NewTools.GetAppWebConfig("MaxPageSize"), 100); } set { NewTools.SetAppWebConfig("MaxPageSize", value.ToString()); } }
        public static bool TakeLog { get { return ComUtls.ParseBool(NewTools.GetAppWebConfig("TakeLog"), true); } set { NewTools.SetAppWebConfig("TakeLog", value ? "true" : "false"); } }
    }
}
