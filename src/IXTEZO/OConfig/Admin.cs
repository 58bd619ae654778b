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
    }
}
