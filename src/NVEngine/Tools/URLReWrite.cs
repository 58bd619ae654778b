using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace NVEngine.Tools
{
    /// <summary>
    /// 伪静态规则: the friendly URLs the site builds (/News/news-{sid}-{page}{ext},
    /// /job/job-{id}{ext}, /help/leaveword-{page}{ext}, a category's /{ExpandURL}{ext}, section
    /// folders such as /news/) and the pages that answer them. {ext} is OConfig.Common.ReWriteUrlExt.
    /// </summary>
    public static partial class URLReWrite
    {
        /// <summary>The page suffix of a friendly URL: "-2.html" in /about-2.html (group 1: the page).</summary>
        public static readonly Regex PageRegex = new Regex(@"-(\d+)(\.[A-Za-z0-9]+)?$", RegexOptions.Compiled);

        private const string Sid = @"(\d+(?:,\d+)*)";

        // Pattern (EXT stands for the extension) and the page with its query ($n: the groups).
        private static readonly string[,] Rules =
        {
            { "^/news/news-" + Sid + "(?:-(\\d+))?EXT$", "/News/News_List.aspx?sid=$1&page=$2" },
            { "^/agent/agents-" + Sid + "(?:-(\\d+))?EXT$", "/Agent/Agent_List.aspx?sid=$1&page=$2" },
            { "^/help/helps-" + Sid + "(?:-(\\d+))?EXT$", "/Help/Help_List.aspx?sid=$1&page=$2" },
            { "^/download/(?:download|list)-" + Sid + "(?:-(\\d+))?EXT$", "/Download/Download_List.aspx?sid=$1&page=$2" },
            { "^/project/project-" + Sid + "(?:-(\\d+))?EXT$", "/Project/Project_List.aspx?sid=$1&page=$2" },
            { "^/job/job-(\\d+)(?:-(\\d+))?EXT$", "/Job/Job_Index.aspx?oid=$1&page=$2" },
            { "^/job/(\\d+)EXT$", "/Job/Job_Index.aspx?page=$1" },
            { "^/help/leaveword(?:-(\\d+))?EXT$", "/Help/Help_Leaveword.aspx?page=$1" },
            { "^/help/leaveword\\.aspx$", "/Help/Help_Leaveword.aspx?" },
            { "^/news/(\\d+)EXT$", "/News/News_List.aspx?page=$1" },
            { "^/agent/(\\d+)EXT$", "/Agent/Agent_List.aspx?page=$1" },
            { "^/help/(\\d+)EXT$", "/Help/Help_List.aspx?page=$1" },
            { "^/download/(\\d+)EXT$", "/Download/Download_List.aspx?page=$1" },
            { "^/project/(\\d+)EXT$", "/Project/Project_List.aspx?page=$1" },
            { "^/news/(?:index\\.aspx)?$", "/News/News_Index.aspx?" },
            { "^/news/list\\.aspx$", "/News/News_List.aspx?" },
            { "^/help/(?:index\\.aspx)?$", "/Help/Help_Index.aspx?" },
            { "^/help/list\\.aspx$", "/Help/Help_List.aspx?" },
            { "^/download/(?:index\\.aspx)?$", "/Download/Download_Index.aspx?" },
            { "^/download/list\\.aspx$", "/Download/Download_List.aspx?" },
            { "^/agent/?$", "/Agent/Index.aspx?" },
            { "^/agent/list\\.aspx$", "/Agent/Agent_List.aspx?" },
            { "^/project/$", "/Project/index.aspx?" },
            { "^/project/list\\.aspx$", "/Project/Project_List.aspx?" },
            { "^/job/$", "/Job/Job_Index.aspx?" },
            { "^/job/index\\.aspx$", "/Job/Job_Index_Temp.aspx?" },
            { "^/search/$", "/Search/Index.aspx?" },
            { "^/friendlink/(?:index\\.aspx)?$", "/News/News.aspx?" }
        };

        /// <summary>The sections whose category lists the site has pages for.</summary>
        private static readonly ColumnType[] ListSections = { ColumnType.News, ColumnType.Agent, ColumnType.Help, ColumnType.Download, ColumnType.Project };

        private static string rulesExt;
        private static List<KeyValuePair<Regex, string>> rules;

        private static List<KeyValuePair<Regex, string>> GetRules(string ext)
        {
            List<KeyValuePair<Regex, string>> current = rules;
            if (current == null || rulesExt != ext)
            {
                current = new List<KeyValuePair<Regex, string>>();
                for (int i = 0; i < Rules.GetLength(0); i++)
                {
                    current.Add(new KeyValuePair<Regex, string>(new Regex(Rules[i, 0].Replace("EXT", Regex.Escape(ext)), RegexOptions.IgnoreCase), Rules[i, 1]));
                }
                rules = current;
                rulesExt = ext;
            }
            return current;
        }

        /// <summary>
        /// The page (with its query, without the request's own) that answers a friendly path, or
        /// null when the path is none of the site's friendly URLs.
        /// </summary>
        public static string GetRewritePath(string path)
        {
            string ext = IXTEZO.OConfig.Common.ReWriteUrlExt;
            foreach (KeyValuePair<Regex, string> rule in GetRules(ext))
            {
                Match match = rule.Key.Match(path);
                if (match.Success)
                {
                    return match.Result(rule.Value);
                }
            }
            return GetExpandURLPath(path, ext);
        }

        /// <summary>
        /// The page (with both queries) that answers a URL the site has only as a rule, for
        /// Server.Transfer, which passes no rewriting; the URL itself when no rule names it.
        /// </summary>
        public static string GetTransferPath(string url)
        {
            int q = url.IndexOf('?');
            string page = GetRewritePath(q < 0 ? url : url.Substring(0, q));
            return page == null ? url : q < 0 ? page : page + (page.EndsWith("?") ? string.Empty : "&") + url.Substring(q + 1);
        }

        /// <summary>A category's friendly name (tbExpandURL): /{ExpandURL}[-{page}]{ext} answers as its list.</summary>
        private static string GetExpandURLPath(string path, string ext)
        {
            if (!path.EndsWith(ext, StringComparison.OrdinalIgnoreCase) || path.IndexOf('/', 1) > 0)
            {
                return null;
            }
            string name = path.Substring(1, path.Length - 1 - ext.Length);
            string page = string.Empty;
            Match match = PageRegex.Match(name);
            if (match.Success)
            {
                page = match.Groups[1].Value;
                name = name.Substring(0, match.Index);
            }
            if (name.Length == 0)
            {
                return null;
            }
            tbExpandURL expand = DbSession.Default.From<tbExpandURL>().ToList()
                .Find(e => string.Equals(e.ExpandURL, name, StringComparison.OrdinalIgnoreCase));
            ColumnType type;
            if (expand == null || !Enum.TryParse(expand.UrlType, true, out type) || Array.IndexOf(ListSections, NVTools.Tools.GetSection(type)) < 0)
            {
                return null;
            }
            DataRow column = NVTools.Tools.GetColumn(type, expand.ColumnID);
            if (column == null)
            {
                return null;
            }
            string section = NVTools.Tools.GetSection(type).ToString();
            return "/" + section + "/" + section + "_List.aspx?sid=" + column["sid"] + "&page=" + page;
        }
    }
}
