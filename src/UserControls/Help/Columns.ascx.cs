/*
 * Builds the help navigation HTML into _sbHtml, which OHtml exposes. BindObjects reads all enabled
 * help columns and picks one of three layouts. A single top-level column is listed with up to 8 of
 * its articles; without a sid, every top-level column is listed with its child columns through
 * GetInfo or, if it has none, its articles through GetHtml; with a sid, the columns sharing its
 * first nine characters are listed. Articles are matched by sid prefix, and each article link is
 * its URL or, when empty, the site domain plus its PageURL.
 */
using System;
using System.Text;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.UserControls.Help
{
    public partial class Columns : RichBaseUserControl
    {
        string _sid;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        /// <summary>
        /// Empty until Page_Load has run BindObjects.
        /// </summary>
        protected string OHtml
        {
            get
            {
                return _sbHtml.ToString();
            }
        }

        /// <summary>
        /// Read once through QS and cached in _sid.
        /// </summary>
        protected string SID
        {
            get
            {
                if (_sid == null)
                {
                    _sid = QS("sid");
                }
                return _sid;
            }
        }

        public static DataTable HelpColumnTreea
        {
            get {
                // Each read runs a new query for enabled help columns ordered by OrderID then ID;
                // the setter discards its value.
                return DbSession.Default.From<VW_HelpColumn>()
                    .Select(new Field[] { Field.All })
                    .Where(VW_HelpColumn._.Enable == true)
                    .OrderBy(VW_HelpColumn._.OrderID.Asc && VW_HelpColumn._.ID.Asc)
                    .ToDataTable();
            }
            set {
            }
        }

        private void BindObjects()
        {

            DT = HelpColumnTreea;
            // Top-level columns are the rows whose ParentID is 1; their count chooses the layout
            // below.
            DataRow[] rows1 = DT.Select(" [ParentID] = 1");
            if (rows1.Length == 1)
            {
                if (rows1.Length > 0)
                {
                    string title = rows1[0]["Title"].ToString();
                    string sid = rows1[0]["sid"].ToString();
                    string url = rows1[0]["url"].ToString();
                    string expandurl = rows1[0]["expandurl"].ToString();
                    _sbHtml.AppendFormat(Help_Head1, title);
                    // Takes up to 8 enabled articles whose sid starts with the column sid, by
                    // OrderID then newest InputTime; each li's sid attribute holds the article ID.
                    DataTable dt = DbSession.Default.From<VW_Help>()
                        .Where(VW_Help._.Enable == 1 && VW_Help._.sid.Like(sid + "%"))
                        .OrderBy(VW_Help._.OrderID.Asc && VW_Help._.InputTime.Desc)
                        .Select(new Field[] { VW_Help._.ID, VW_Help._.Title, VW_Help._.URL, VW_Help._.PageURL })
                        .ToDataTable(8);
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            title = dt.Rows[i]["title"].ToString();
                            sid = dt.Rows[i]["id"].ToString();
                            url = dt.Rows[i]["url"].ToString();
                            string pageUrl = dt.Rows[i]["PageURL"].ToString();
                            url = string.IsNullOrEmpty(url) ? IXTEZO.OConfig.Common.SiteDomain + pageUrl : url;
                      
                            _sbHtml.AppendFormat(Help_Body2, sid, url, title);
                        }
                    }

                   
                    _sbHtml.Append(Help_End1);
                    dt.Dispose();
                }
            }
            else if (string.IsNullOrEmpty(SID))
            {
                _sbHtml.Append(Help_Header1);
                foreach (DataRow info in rows1)
                {
                    string title = info["Title"].ToString();
                    string sid = info["sid"].ToString();
                    string id = info["id"].ToString();
                    string url = info["url"].ToString();
                    string expandurl = info["expandurl"].ToString();
                    string directory = info["directory"].ToString();
                    _sbHtml.AppendFormat(Help_Body1, sid, SysCommon.GetColumnURL(directory, url, sid, expandurl, ColumnType.Help), title);
                    DataRow[] rows = DT.Select(" [ParentID] = " + id + "");

                    // A column with child rows lists them as links; one without gets up to 8 of
                    // its articles instead.
                    if (rows.Length > 0)
                    {
                        string html = GetInfo(rows);
                        _sbHtml.Append(html);
                    }
                    else
                    {
                        _sbHtml.Append(GetHtml(sid, 8));
                    }
                }
                _sbHtml.Append(Help_Ender1);
            }
            else
            {
                // The first nine characters of the sid select every column whose sid starts with
                // them, e.g. "abcdefghijk" matches sids starting "abcdefghi"; no match leaves the
                // output empty.
                string timeSid = SID.Length > 9 ? SID.Substring(0, 9) : SID;

                rows1 = DT.Select(" [sid] like '" + timeSid.Replace("'", "''") + "%'");
                if (rows1.Length == 0)
                    return;


                // The first match supplies the heading; with several matches the rest are listed
                // as links, and with only one the articles under the full SID are listed instead.
                bool IsSubColumn = rows1.Length > 1;
                for (int i = 0; i < rows1.Length; i++)
                {
                    string title = rows1[i]["Title"].ToString();
                    string sid = rows1[i]["sid"].ToString();
                    string id = rows1[i]["id"].ToString();
                    string url = rows1[i]["url"].ToString();
                    string expandurl = rows1[i]["expandurl"].ToString();
                    string directory = rows1[i]["directory"].ToString();
                    if (i == 0)
                        _sbHtml.AppendFormat(Help_Head1, title);
                    else if (IsSubColumn)
                        _sbHtml.AppendFormat(Help_Body2, sid, SysCommon.GetColumnURL(directory, url, sid, expandurl, ColumnType.Help), title);
                }

                if (!IsSubColumn)
                {
                    _sbHtml.Append(GetHtml(SID, 8));
                }

                _sbHtml.Append(Help_End1);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }

        /// <summary>
        /// In these formats {0} is the heading title or sid attribute, {1} the link, and {2} the
        /// title used as both tooltip and link text.
        /// </summary>
        private static readonly string Help_Head1 = "<div class=\"tit\">{0}</div><ul class=\"nr\">";
        private static readonly string Help_End1 = "</ul><div class=\"leftbot\"></div>";

        private static readonly string Help_Body1 = "<h4 sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></h4>";

        private static readonly string Help_Head2 = "<ul>";
        private static readonly string Help_Body2 = "<li sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></li>";
        private static readonly string Help_End2 = "</ul>";

        private static readonly string Help_Header1 = "<div class=\"tit\">帮助中心</div><div class=\"nr\">";
        private static readonly string Help_Ender1 = "</div><div class=\"leftbot\"></div>";



        private const string TOP_COLUMN_HTML = "<div class=\"tit\"><a href='{page_url}'>{title}</a></div>\r\n<ul class=\"nr\">\r\n";
        private const string LI_HTML = "<li><a href='{page_url}'>{title}</a></li>\r\n";
        private const string HIDDEN_CONTAINER_HTML = "<div class='lnav_more'><a href='javascript:void(0)' onclick=\"$(this).parent().next().slideDown('fast');$(this).slideUp('fast').remove()\">更多&gt;&gt;</a></div><ul class='lnav_more'>\r\n";
        private const string HIDDEN_CONTAINER_ENDING_HTML = "</ul>\r\n";
        private const string ENDING_HTML = "</ul><div class=\"leftbot\"></div>\r\n";

        private StringBuilder _sbHtml = new StringBuilder();

        /// <summary>
        /// 根据子栏目行生成栏目链接列表
        /// </summary>
        /// <param name="rows">子栏目行</param>
        /// <returns></returns>
        private static string GetInfo(DataRow[] rows)
        {
            // Wraps the rows in one ul, each an li whose link comes from GetColumnURL with the
            // help column type.
            StringBuilder sb = new StringBuilder();
            sb.Append(Help_Head2);
            foreach (DataRow row in rows)
            {
                string title = row["Title"].ToString();
                string sid = row["sid"].ToString();
                string id = row["id"].ToString();
                string url = row["url"].ToString();
                string expandurl = row["expandurl"].ToString();
                string directory = row["directory"].ToString();
                sb.AppendFormat(Help_Body2, sid, SysCommon.GetColumnURL(directory, url, sid, expandurl, ColumnType.Help), title);
            }
            sb.Append(Help_End2);
            return sb.ToString();
        }

        /// <summary>
        /// 根据栏目的SID 获取 文章信息
        /// </summary>
        /// <param name="sid">栏目SID</param>
        /// <param name="selectcount">条数</param>
        /// <returns></returns>
        private static string GetHtml(string sid, int selectcount)
        {
            // Returns an empty string when no enabled article matches, so no empty ul is written;
            // otherwise up to selectcount articles by OrderID then newest InputTime.
            StringBuilder sb = new StringBuilder();
            DataTable dt = DbSession.Default.From<VW_Help>()
                .Where(VW_Help._.Enable == 1 && VW_Help._.sid.Like(sid + "%"))
                .OrderBy(VW_Help._.OrderID.Asc && VW_Help._.InputTime.Desc)
                .Select(new Field[] { VW_Help._.Title, VW_Help._.ID, VW_Help._.URL, VW_Help._.PageURL })
                .ToDataTable(selectcount);
            if (dt.Rows.Count > 0)
            {
                sb.Append(Help_Head2);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string title = dt.Rows[i]["Title"].ToString();
                    string url = dt.Rows[i]["url"].ToString();
                    string id = dt.Rows[i]["ID"].ToString();
                    string pageUrl = dt.Rows[i]["PageURL"].ToString();
                    // The article's URL is used when set; otherwise the site domain is prefixed to
                    // PageURL.
                    pageUrl = string.IsNullOrEmpty(url) ? IXTEZO.OConfig.Common.SiteDomain + pageUrl : url;
                  
                    
                    sb.AppendFormat(Help_Body2, id, pageUrl, title);
                }
                sb.Append(Help_End2);
            }
            return sb.ToString();
        }
    }
}
