using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    /// <summary>
    /// 私有设置: where the site's templates live.
    /// </summary>
    public static partial class PrivateSet
    {
        /// <summary>The virtual folder of the PC templates (app setting temppath, default /Template).</summary>
        public static string temppath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("temppath"), "/Template").TrimEnd('/'); }
        }
    }
}
