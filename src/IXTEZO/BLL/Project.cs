using System.Data;

namespace IXTEZO.BLL
{
    /// <summary>方案 (the members the public site uses).</summary>
    public static partial class Project
    {
        /// <summary>The enabled solution categories under the sid (the sid's own subtree, itself excluded).</summary>
        public static DataRow[] GetSubColumnsBySID(string sid)
        {
            return OCache.ProjectColumnTree.Select("sid LIKE '" + sid.Replace("'", "''") + ",%'");
        }
    }
}
