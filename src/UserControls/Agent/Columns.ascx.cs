/*
 * Builds the HTML for an agent sidebar as a string. For each top column of the enabled agent
 * column list, it writes a linked header. Below the header come up to ten links to enabled agents
 * whose sid starts with that column's sid, and then the closing markup. OHtml exposes the finished
 * text, and SID caches the sid query-string value.
 */
using System;
using System.Data;
using System.Text;
using IXTEZO.Web.UI;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.BLL;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.UserControls.Agent {
    public class Columns : RichBaseUserControl {
        /// <summary>
        /// TOP_COLUMN_HTML opens a ul that ENDING_HTML closes after the column's entries;
        /// {page_url} and {title} are filled by plain string replacement, so values are inserted as
        /// they are.
        /// </summary>
        private const string TOP_COLUMN_HTML = "<div class=\"tit\"><a href='{page_url}'>{title}</a></div>\r\n<ul  class=\"nr\">\r\n";
        private const string LI_HTML = "<li><a href='{page_url}'>{title}</a></li>\r\n";
        private const string HIDDEN_CONTAINER_HTML = "<ul class='lnav_more'>\r\n";
        private const string HIDDEN_CONTAINER_ENDING_HTML = "</ul>\r\n";
        private const string ENDING_HTML = "</ul><div class=\"leftbot\"></div>\r\n";
        /// <summary>
        /// Caps the links written per top column, although up to 99 rows are fetched.
        /// </summary>
        private const int MAX_SHOWED_COLUMN_COUNT = 10;

        private string _sid;

        private StringBuilder _sbHtml = new StringBuilder();

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Read from the query string on first access and kept in _sid; if QS returns null, the
        /// lookup repeats on each access.
        /// </summary>
        protected string SID {
            get {
                if (_sid == null) {
                    _sid = QS("sid");
                }
                return _sid;
            }
        }
        protected string OHtml {
            get { return _sbHtml.ToString(); }
        }

        /// <summary>
        /// Runs a new query on every get, returning enabled agent columns ordered by OrderID then
        /// ID; the setter ignores its value.
        /// </summary>
        public static DataTable AgentColumnTreea {
            get {
                DataTable dt = DbSession.Default.From<VW_AgentColumn>()
                    .Select(Field.All)
                    .Where(VW_AgentColumn._.Enable == true)
                    .OrderBy(VW_AgentColumn._.OrderID.Asc & VW_AgentColumn._.ID.Asc)
                    .ToDataTable();
                return dt;
            }
            set { }
        }

        private void BindObjects() {
            // The top rows are taken from this first table before DT is reassigned inside the
            // loop, so the loop keeps walking the original column list.
            DT = AgentColumnTreea;
            DataRow[] rows = BLL.Site.GetTopColumns(DT);
            for (int i = 0; i < rows.Length; ++i) {
                string csid = (string)rows[i]["sid"];
                string title = (string)rows[i]["Title"];
                int page_id = (int)rows[i]["ID"];
                string url = (string)rows[i][VW_AgentColumn._.URL.Name];
                string expand_url = (string)rows[i][VW_AgentColumn._.ExpandURL.Name];
                url = SysCommon.GetColumnURL("", url, csid, expand_url, ColumnType.Agent);
                _sbHtml.Append(TOP_COLUMN_HTML.Replace("{page_url}", url).Replace("{title}", title));


                // Like(csid + "%") matches agents whose sid starts with the column's sid, so
                // agents in columns nested under it are included.
                this.NWhere = VW_Agent._.sid.Like(csid + "%"
                    ) & VW_Agent._.Enable == true;
                this.NOrder = VW_Agent._.OrderID.Asc & VW_Agent._.InputTime.Desc;
                this.NField = new Field[] { VW_Agent._.Title, VW_Agent._.PageURL };


                DT = this.GetDataTableByFull<VW_Agent>(99);

                int DTCount = DT.Rows.Count;

                // With 25 matching agents, m is 10 and only the first ten links are written; with
                // 4 agents, all four are written.
                for (int m = Math.Min(MAX_SHOWED_COLUMN_COUNT, DTCount), j = 0; j < m; j++) {
                    url = GlobalConfig.SiteDomain + (string)DT.Rows[j][VW_Agent._.PageURL.Name];
                    title = (string)DT.Rows[j]["Title"];
                    _sbHtml.Append(LI_HTML.Replace("{page_url}", url).Replace("{title}", title));
                }
                _sbHtml.Append(ENDING_HTML);
                // Replaces {url_ext} across the whole buffer after each column, covering every
                // token appended so far, including those from earlier columns.
                _sbHtml.Replace("{url_ext}", this.UrlExt);
            }
        }
        protected void Page_Load(object sender, EventArgs e) {
            // Runs on every request, including postbacks; the builder belongs to this control
            // instance, so its HTML does not carry over between requests.
            BindObjects();
        }
    }
}
