using System.Data;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>
        /// Adds to tree the menu rows (of /Config/Mune.xml) of the type under the parent, each followed by
        /// its own subtree; rows below the top level get the mark and their level's spaces before the title.
        /// </summary>
        public static void GetSubClasses(DataTable tree, DataTable dt, int tid, int parentid, int leve, string fh)
        {
            leve += 1;
            foreach (DataRow dr in dt.Copy().Select(string.Format("MenuType = {0} and ParentID={1}", tid, parentid), "Order ASC"))
            {
                if (leve > 1) dr["Title"] = "".PadLeft(leve * 2, '~').Replace("~", "&nbsp;") + fh + dr["Title"];
                tree.ImportRow(dr);
                GetSubClasses(tree, dt, tid, (int)dr["OID"], leve, fh);
            }
        }
    }
}
