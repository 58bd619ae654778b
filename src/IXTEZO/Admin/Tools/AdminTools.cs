using System.Collections.Generic;
using System.Data;
using System.Web;
using BlueCrystal.Data;

namespace IXTEZO.Admin.Tools
{
    /// <summary>
    /// 后台工具: the categories of a kind of content, ordered as their tree, and whether the
    /// signed-in administrator is a system administrator.
    /// </summary>
    public static partial class AdminTools
    {
        /// <summary>Whether the signed-in administrator is a system administrator.</summary>
        public static bool IsSystem
        {
            get { return OSession.Admin.IsSuperAdmin; }
        }

        private static readonly Dictionary<string, string> ColumnViews = new Dictionary<string, string>
        {
            { "agent", "VW_AgentColumn" }, { "store", "VW_AgentColumn" }, { "server_s", "VW_AgentColumn" }, { "代理商", "VW_AgentColumn" }, { "招商加盟", "VW_AgentColumn" },
            { "help", "VW_HelpColumn" }, { "helps", "VW_HelpColumn" }, { "helpsys", "VW_HelpColumn" }, { "helpcolumn", "VW_HelpColumn" },
            { "news", "VW_NewsColumn" }, { "articles", "VW_NewsColumn" }, { "资讯", "VW_NewsColumn" },
            { "product", "VW_ProductColumn" }, { "products", "VW_ProductColumn" }, { "productcolumn", "VW_ProductColumn" }, { "产品", "VW_ProductColumn" }, { "showcase", "VW_ProductColumn" }, { "list", "VW_ProductColumn" },
            { "project", "VW_ProjectColumn" }, { "projectcolumn", "VW_ProjectColumn" }, { "方案", "VW_ProjectColumn" }, { "项目", "VW_ProjectColumn" }, { "方案服务中心", "VW_ProjectColumn" }, { "products_project", "VW_ProjectColumn" },
            { "download", "VW_DownloadColumn" }, { "mdownload", "VW_DownloadColumn" }, { "files", "VW_FilesColumn" }
        };

        /// <summary>
        /// The categories (all columns of their view, with SID and ReName) of a kind of content,
        /// given by its name ("Product", "agent", "files", …) or by its view ("VW_NewsColumn"),
        /// ordered by SID. Read once per request.
        /// </summary>
        public static DataTable GetColumsByCacheByOrderBySID(string type)
        {
            string view;
            if (type.StartsWith("VW_", System.StringComparison.OrdinalIgnoreCase))
                view = type;
            else if (!ColumnViews.TryGetValue(type.ToLower(), out view))
                view = "VW_" + type + "Column";
            string key = "AdminTools.Columns." + view.ToLower();
            HttpContext context = HttpContext.Current;
            DataTable dt = context == null ? null : context.Items[key] as DataTable;
            if (dt == null)
            {
                dt = DbSession.Default.FromSql("SELECT * FROM " + view + " ORDER BY [SID] ASC").ToDataTable();
                if (context != null) context.Items[key] = dt;
            }
            return dt.Copy();
        }
    }
}
