using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>Where the editor's files are served from (app setting IsOut, default the site root).</summary>
        public static string IsOut
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IsOut"), "/"); }
        }
    }
}
