using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

namespace NVTools
{
    /// <summary>
    /// 模板工具: the styles and scripts a page asks for, kept for the request and written into its
    /// template; the section (ColumnType) helpers the pages and templates use.
    /// </summary>
    public static partial class Tools
    {
        private class Resource
        {
            public string Name;
            public string Path;
            public Position Position;
        }

        private static List<Resource> Resources(string kind)
        {
            HttpContext context = HttpContext.Current;
            string key = "NVTools." + kind;
            List<Resource> list = context.Items[key] as List<Resource>;
            if (list == null)
            {
                context.Items[key] = list = new List<Resource>();
            }
            return list;
        }

        internal static void Add(string kind, string name, string path, Position position)
        {
            List<Resource> list = Resources(kind);
            list.RemoveAll(r => r.Name == name);
            list.Add(new Resource { Name = name, Path = path, Position = position });
        }

        private static string Get(string kind, string format, bool clear)
        {
            List<Resource> list = Resources(kind);
            StringBuilder html = new StringBuilder();
            // Resources placed at the top, then the head come first, those for the footer or bottom after them.
            foreach (Position position in new[] { Position.Top, Position.Header, Position.Footer, Position.Bottom })
            {
                foreach (Resource r in list)
                {
                    if (r.Position == position)
                    {
                        html.AppendFormat(format, HttpUtility.HtmlAttributeEncode(r.Path)).AppendLine();
                    }
                }
            }
            if (clear)
            {
                list.Clear();
            }
            return html.ToString();
        }

        /// <summary>The script tags asked for so far; clear empties the list.</summary>
        public static string GetScripts(bool clear)
        {
            return Get("Scripts", "<script type=\"text/javascript\" src=\"{0}\"></script>", clear);
        }

        /// <summary>The stylesheet links asked for so far; clear empties the list.</summary>
        public static string GetStyles(bool clear)
        {
            return Get("Styles", "<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" />", clear);
        }

        /// <summary>Adds a script the page's template writes (named after its file).</summary>
        public static void AddScript(string path)
        {
            Add("Scripts", System.IO.Path.GetFileNameWithoutExtension(path), path, Position.Header);
        }

        public static string GetNotNullOrEmpty(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The same as GetNotNullOrEmpty: the value, or the default when it is null or empty.</summary>
        public static string GetNotNull(this string value, string defaultValue)
        {
            return GetNotNullOrEmpty(value, defaultValue);
        }

        /// <summary>The first length characters, with tail added when the text was cut.</summary>
        public static string GetSubstring(this string text, int length, string tail)
        {
            return IXTEZO.Utls.StringUtls.SubString(text, length, tail);
        }

        public static string GetSubstring(object text, int length)
        {
            return GetSubstring(text == null ? string.Empty : text.ToString(), length, string.Empty);
        }

        /// <summary>
        /// The section a name stands for: the pages name each section in several ways (News, news,
        /// 资讯; Product, products, 产品, ProductColumn; Agent, 代理商, ...); this gives the one
        /// whose name is the section's folder and view (VW_News, VW_NewsColumn).
        /// </summary>
        public static ColumnType GetSection(ColumnType type)
        {
            switch (type)
            {
                case ColumnType.news: case ColumnType.资讯: case ColumnType.Articles: case ColumnType.WebSite:
                    return ColumnType.News;
                case ColumnType.product: case ColumnType.PRODUCT: case ColumnType.Products: case ColumnType.products:
                case ColumnType.ProductColumn: case ColumnType.产品: case ColumnType.商家产品: case ColumnType.cp:
                    return ColumnType.Product;
                case ColumnType.project: case ColumnType.ProjectColumn: case ColumnType.方案: case ColumnType.项目:
                case ColumnType.方案服务中心: case ColumnType.products_project:
                    return ColumnType.Project;
                case ColumnType.help: case ColumnType.HelpColumn: case ColumnType.Helps: case ColumnType.helpsys:
                    return ColumnType.Help;
                case ColumnType.agent: case ColumnType.AgentComment: case ColumnType.代理商: case ColumnType.招商加盟: case ColumnType.server_s: case ColumnType.手机版:
                    return ColumnType.Agent;
                case ColumnType.download: case ColumnType.Mdownload:
                    return ColumnType.Download;
                default:
                    return type;
            }
        }

        /// <summary>The section named (any case, or any of its other names); an unknown name throws.</summary>
        public static ColumnType GetColumnType(string name)
        {
            return GetSection((ColumnType)Enum.Parse(typeof(ColumnType), (name ?? string.Empty).Trim(), true));
        }

        /// <summary>The folder URL of a section's pages, e.g. /News/.</summary>
        public static string GetColumnTypeURL(ColumnType type)
        {
            return "/" + GetSection(type) + "/";
        }

        /// <summary>The start of a category list's friendly URL, up to the sid: /News/news-, /Agent/agents-, ...</summary>
        internal static string GetColumnListPrefix(ColumnType type)
        {
            switch (GetSection(type))
            {
                case ColumnType.News: return "/News/news-";
                case ColumnType.Agent: return "/Agent/agents-";
                case ColumnType.Help: return "/Help/helps-";
                case ColumnType.Download: return "/Download/Download-";
                case ColumnType.Project: return "/Project/Project-";
                case ColumnType.Product: return "/Product/product-";
                default: return "/" + type + "/" + type.ToString().ToLower() + "-";
            }
        }

        /// <summary>A section's category (VW_{Section}Column) by sid, or null.</summary>
        public static DataRow GetColumn(ColumnType type, string sid)
        {
            return First(DbSession.Default.FromSql(string.Format("SELECT * FROM [VW_{0}Column] WHERE [sid] = '{1}'", GetSection(type), (sid ?? string.Empty).Replace("'", "''"))).ToDataTable());
        }

        /// <summary>A section's category (VW_{Section}Column) by ID, or null.</summary>
        public static DataRow GetColumn(ColumnType type, int id)
        {
            return First(DbSession.Default.FromSql(string.Format("SELECT * FROM [VW_{0}Column] WHERE [ID] = {1}", GetSection(type), id)).ToDataTable());
        }

        private static DataRow First(DataTable table)
        {
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// Items of a section (VW_{Section}): options fields (select list, default *), where, order
        /// and top (a number of rows).
        /// </summary>
        public static DataTable GetDetailed(this ColumnType type, HybridDictionary options)
        {
            string fields = options["fields"] as string;
            string where = options["where"] as string;
            string order = options["order"] as string;
            int top = IXTEZO.ComUtls.ParseInt(Convert.ToString(options["top"]), 0);
            string sql = string.Format("SELECT {0}{1} FROM [VW_{2}]{3}{4}", top > 0 ? "TOP " + top + " " : string.Empty,
                GetNotNullOrEmpty(fields, "*"), GetSection(type),
                string.IsNullOrEmpty(where) ? string.Empty : " WHERE " + where,
                string.IsNullOrEmpty(order) ? string.Empty : " ORDER BY " + order);
            return DbSession.Default.FromSql(sql).ToDataTable();
        }
    }
}
