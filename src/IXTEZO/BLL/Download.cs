using System.Data;

namespace IXTEZO.BLL
{
    /// <summary>下载 (the members the public site uses).</summary>
    public static partial class Download
    {
        /// <summary>The enabled download categories under the sid (the sid's own subtree, itself excluded).</summary>
        public static DataRow[] GetSubColumnsBySID(string sid)
        {
            return OCache.DownloadColumnOrderIDTree.Select("sid LIKE '" + sid.Replace("'", "''") + ",%'");
        }
    }
}
