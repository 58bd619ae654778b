/*
 * Lists tbComment rows of the help column that were not posted from mobile, with an optional
 * keyword search on one named field, and runs the base class's batch actions on checked rows.
 * After an enable command, SetPointPostedState calls Mem.AwardPostingProductCommentPoint for each
 * checked comment that is enabled, has a user name and has PointPosted still false.
 * GetModelTitleInfo renders a link to the commented help item, and GetTitles shortens text for
 * display.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;
using System.Data;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using System.Collections.Specialized;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.BLL;

namespace IXTEZO.Web.Manager
{
    public partial class help_comment : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton lnkBtnDel;
        protected LinkButton lnkBtnDisable;
        protected LinkButton lnkBtnEnable;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected HtmlForm form1;

        protected override string ItemName
        {
            get { return "帮助评论"; }
        }

        protected override string TableName
        {
            get { return "tbComment"; }
        }
        /// <summary>
        /// Fixed here to ColumnType.Help; BindBatch filters ColumnID by this value.
        /// </summary>
        protected virtual int Columnid
        {
            get { return (int)ColumnType.Help; }
        }

        protected string ShowedFields = ComUtls.GetFields(
            tbComment._.Content,
            tbComment._.UserName,
            tbComment._.SubjectID,
            tbComment._.ColumnID,
            tbComment._.LastIP,
            tbComment._.Title,
            tbComment._.FeedBack);

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            BindBatch();
        }                   

        /// <summary>
        /// The field value is appended as a column name only when it matches the identifier pattern
        /// and SqlKeyword is not empty. Single quotes in the keyword are doubled: field Title with
        /// keyword O'Neil adds " and Title like'%O''Neil%'".
        /// </summary>
        protected virtual void BindBatch()
        {
            SLSQLWhere.Clear();
            SLSQLWhere.Add("ColumnID,int,0,=", Columnid);
            SLSQLWhere.Add("IsMobile,int,0,=", 0);
            var searchKey = QS("field", "");
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            if (!string.IsNullOrEmpty(searchKey) && Regex.IsMatch(searchKey, "^[A-Za-z_][A-Za-z0-9_]*$") && !string.IsNullOrEmpty(SqlKeyword))
            {
                SqlWhere += string.Format(" and {0} like'%{1}%'", searchKey, SqlKeyword.Replace("'","''"));
            }
            BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);
        }

        /// <summary>
        /// The base class runs the command and rebinds first. Points are handled only afterwards,
        /// and only when the sender is a LinkButton whose CommandName lowercases to "enable".
        /// </summary>
        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e,
                new DeliBindBatch(BindBatch));
            LinkButton lnk = sender as LinkButton;
            if (lnk == null)
                return;

            string command = lnk.CommandName;
            if (command.ToLower() != "enable")
                return;
            SetPointPostedState();
        }

        private void SetPointPostedState()
        {
            // NWhere and NField are set on the base class before GetDataTableByFull is called with
            // 500. The casts below expect non-null ID, UserName, PointPosted and Enable values.
            this.NWhere = tbComment._.ID.In(base.CheckedItemIDs.Split(','));
            base.NField = new BlueCrystal.Data.Field[] { tbComment._.ID, tbComment._.UserName, tbComment._.PointPosted, tbComment._.Enable };
            DataTable dt = base.GetDataTableByFull<tbComment>(500);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                int id = (int)dr["ID"];
                string username = (string)dr["UserName"];
                bool pointposted = (bool)dr["PointPosted"];
                bool enable = (bool)dr["Enable"];
                // A comment with an empty user name is skipped, and the checked comments after it
                // are still processed.
                if (username.Length == 0)
                    continue;
                if (enable == true && pointposted == false)
                {
                    Mem.AwardPostingProductCommentPoint(username, id);
                }
            }
        }

        /// <summary>
        /// ID is parsed to an int with 0 as the fallback before it goes into the where option, and
        /// caching is turned off. The result is an anchor that opens in a new window, with the
        /// title as both text and tooltip, or an empty string when no row is found.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            string HtmlA = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            HybridDictionary options = new HybridDictionary();
            options.Add("fields", "[ID],[TITLE],[PAGEURL]");
            options.Add("cache", false);
            options.Add("where", "[ID]=" + ComUtls.ParseInt(ID, 0));
            DataTable dt = NVTools.Tools.GetDetailed(ColumnType.Help, options);
            if (dt != null && dt.Rows.Count > 0)
                return string.Format(HtmlA, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            return "";
        }
        /// <summary>
        /// Input that is not a string becomes null through the as cast before GetNotNull supplies
        /// the placeholder. GetSubstring is then given 10 and "...".
        /// </summary>
        protected static string GetTitles(object input)
        {
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }
    }
}
