using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    /// <summary>站点信息 (the members the public site reads), kept in table tbGlobal by name.</summary>
    public static partial class SMTP
    {
        /// <summary>The short name of the company put before section names (e.g. "XX帮助中心").</summary>
        public static string ReName { get { return NewTools.GetGlobal("ReName"); } set { NewTools.SaveGlobal("ReName", value); } }
    }
}
