/*
 * Admin list page for project comments in tbComment. It shows the non-mobile (IsMobile = 0)
 * comments of one column in a paged repeater, with an optional keyword filter on a single field.
 * It also handles the delete, enable and disable link buttons. After an enable action, each newly
 * enabled comment whose author has not yet received posting points gets them. The static helpers
 * render a linked project title and a shortened comment text for the repeater.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class project_comment : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected LinkButton lnkBtnDel;
        protected LinkButton lnkBtnDisable;
        protected LinkButton lnkBtnEnable;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected override string ItemName
        {
            get { return "方案评论"; }
        }

        protected override string TableName
        {
            get { return "tbComment"; }
        }

        /// <summary>
        /// Column whose comments are listed; it is virtual so a subclass can point the page at
        /// another column.
        /// </summary>
        protected virtual int Columnid
        {
            get { return (int)ColumnType.Project; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The first request binds here; on a postback the link-button handler rebinds through
            // BindBatch.
            if (IsPostBack) return;
            BindBatch();
        }
        protected virtual void BindBatch()
        {
            // The shared criteria list is cleared first so repeated binds in one request do not
            // pile up conditions.
            SLSQLWhere.Clear();            
            SLSQLWhere.Add("ColumnID,int,0,=", Columnid);
            SLSQLWhere.Add("IsMobile,int,0,=", 0);
            string field = QS("field", string.Empty);

            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            // The keyword filter is added only when both the field query parameter and SqlKeyword
            // are present and the field is a bare identifier, optionally in square brackets.
            // "Title" and "[UserName]" pass, while "Title;x" is rejected. Single quotes in the
            // keyword are doubled, so "O'Neil" becomes "O''Neil".
            if (!string.IsNullOrEmpty(field) && !string.IsNullOrEmpty(SqlKeyword)
                && Regex.IsMatch(field, @"^\[?[A-Za-z_][A-Za-z0-9_]*\]?$"))
            {
                SqlWhere += string.Format(" and {0} like'%{1}%'", field, SqlKeyword.Replace("'", "''"));
            }

            BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);
        }
        /// <summary>
        /// The base handler performs the chosen action and rebinds the list first. Only the enable
        /// command, compared case-insensitively, continues on to award points.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);

            LinkButton LinkButton1 = sender as LinkButton;
            if (LinkButton1 == null) return;

            string commandName = LinkButton1.CommandName;
            if (commandName.ToLower() != "enable") return;

            SetPointPostedState();
        }

        /// <summary>
        /// Reads ID, UserName, PointPosted and Enable for the comma-separated checked IDs (for
        /// example "3,7"), up to 500 rows. Each enabled comment whose points are still unposted is
        /// passed to Mem.AwardPostingProductCommentPoint.
        /// </summary>
        private void SetPointPostedState()
        {
            NWhere = tbComment._.ID.In(CheckedItemIDs.Split(','));
            NField = new[] { tbComment._.ID, tbComment._.UserName, tbComment._.PointPosted, tbComment._.Enable };
            DataTable dt = GetDataTableByFull<tbComment>(500);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                var num = (Int32)row["ID"];
                var username = (String)row["UserName"];
                var pointPosted = (Boolean)row["PointPosted"];
                var enable = (Boolean)row["Enable"];

                // A comment with no user name is skipped; comments listed after it are still
                // checked for points.
                if (username.Length == 0) continue;

                // These flags are read after the enable action ran, so Enable reflects the new
                // state.
                if (enable && !pointPosted)//开启状态、积分未发送
                {
                    Mem.AwardPostingProductCommentPoint(username, num);
                }
            }
        }

        /// <summary>
        /// Returns "" for an ID that is not an integer or not found. Otherwise it looks up the
        /// project uncached and builds an anchor whose href is PageURL and whose title attribute
        /// and text are both the project Title.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            const string result = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";

            int id;
            if (!int.TryParse(ID, out id)) return "";

            HybridDictionary hd = new HybridDictionary();
            hd.Add("fields", "[ID],[TITLE],[PAGEURL]");
            hd.Add("cache", false);
            hd.Add("where", "[ID]=" + id);
            DataTable dt = NVTools.Tools.GetDetailed(ColumnType.Project, hd);
            if (dt != null && dt.Rows.Count > 0)
            {
                return string.Format(
                result,
                dt.Rows[0]["PageURL"],
                dt.Rows[0]["Title"]);
            }
            return "";
        }

        /// <summary>
        /// A null or non-string input shows the placeholder "暂无内容" ("no content yet"). The text is
        /// then shortened by GetSubstring with length 10 and a "..." suffix.
        /// </summary>
        protected static string GetTitles(object input)
        {
            return
                NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"),
                                           10, "...");
        }

        /// <summary>
        /// Columns requested by BindRepeatAndPager for the repeater rows.
        /// </summary>
        protected String ShowedFields = ComUtls.GetFields(
                                            tbComment._.Content
                                            , tbComment._.UserName
                                            , tbComment._.SubjectID
                                            , tbComment._.ColumnID
                                            , tbComment._.LastIP
                                            , tbComment._.Title
                                            , tbComment._.FeedBack
                                            );
    }
}
