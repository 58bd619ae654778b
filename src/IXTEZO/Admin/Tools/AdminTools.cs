using System.Collections.Generic;
using System.Data;
using System.Web;
using BlueCrystal.Data;
using System;
using System.Linq;
using IXTEZO.Entities;
using NVEngine.Tools;
using IXTEZO.Web.UI;
using System.Reflection;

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
            { "project", "VW_ProjectColumn" }, { "projectcolumn", "VW_ProjectColumn" }, { "方案", "VW_ProjectColumn" }, { "项目", "VW_ProjectColumn" }, { "方案服务中心", "VW_ProjectColumn" }, { "products_project", "VW_ProjectColumn" }, { "cp", "VW_ProjectColumn" },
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

        /// <summary>The separator of the parts of a value the back end joins (e.g. a template name and its mobile one).</summary>
        public static string Separate
        {
            get { return "$$$"; }
        }

        /// <summary>The visitor's address.</summary>
        public static string IP
        {
            get { return HttpContext.Current.Request.UserHostAddress ?? string.Empty; }
        }

        /// <summary>The addresses allowed the back end's tools (app setting IPS, separated by , or ;), default this machine.</summary>
        public static string IPS
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IPS"), "127.0.0.1"); }
        }

        /// <summary>Whether ip is one of ips; "*" allows every address, and a part may end in * (192.168.*).</summary>
        public static bool ContainsIP(string ip, string ips)
        {
            return (ips ?? string.Empty).Split(new[] { ',', ';', '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Any(s => s == "*" || s == ip || (s.EndsWith("*") && ip.StartsWith(s.TrimEnd('*'))));
        }

        /// <summary>Drops a cached value (of type T) by its key.</summary>
        public static void RemoveCache<T>(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>Whether the table already holds a row of this title.</summary>
        public static bool CheckTitle(string table, string title)
        {
            object id = DbSession.Default.Max(new Field("ID", table), new Field("Title", table) == title.Trim());
            return id != null && !(id is DBNull);
        }

        /// <summary>
        /// 受保护的数据录入: whether the signed-in administrator's entries of this kind wait for
        /// approval (then enable is set to false). No setting of the site puts entries under
        /// approval, so entries keep the Enable the editor chose.
        /// </summary>
        public static bool CheckManagerUsersDataInput(int oid, string action, string columnType, ref bool enable)
        {
            return false;
        }

        /// <summary>The category ID at the end of a SID ("0001,0002" gives 2; a plain ID gives itself; else -1).</summary>
        public static int GetColumnIDBySID(string sid)
        {
            string[] parts = (sid ?? string.Empty).Split(',');
            return ComUtls.ParseInt(parts[parts.Length - 1].Trim(), -1);
        }

        /// <summary>The job category editor asks for its categories by their table name.</summary>
        static AdminTools()
        {
            ColumnViews["tbjobcolumn"] = "VW_JobColumn";
        }

        /// <summary>Logs an action of the signed-in administrator on a record: "删除“name”" (with the row count when showCount), and the record's id.</summary>
        public static void InsertLog(string columnName, string name, bool showCount, int count, BasePage.RequestActions action, int id)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username,
                BasePage.ActionText(action) + "“" + name + "”" + (showCount ? "，影响" + count + "条记录" : string.Empty) + "(ID:" + id + ")");
        }

        public static T GetCache<T>(string key) where T : class
        {
            return ComUtls.GetCache(key) as T;
        }

        public static void AddCache(string key, object value)
        {
            ComUtls.AddCache(key, value);
        }

        /// <summary>The rows of the table that pass the row filter, in the table's order.</summary>
        public static DataView GetColumnDataView(DataTable dt, string rowFilter)
        {
            return new DataView(dt, rowFilter, string.Empty, DataViewRowState.CurrentRows);
        }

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
