/*
 * Lists the comments for one column (Columnid, 6 here) that are not flagged as mobile, with an
 * optional keyword search on a chosen field, and awards posting points when comments are enabled.
 * BindBatch builds the filter and binds the list. LinkButton_Click lets the base action handler
 * run and rebind first; then, for the enable command only, it awards points to the checked
 * comments that are enabled but not yet marked as awarded.
 */
using System;
using System.Data;
using System.Web;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using System.Collections.Specialized;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 通用列表
    /// </summary>
    public partial class download_comment : AdminPageSet
    {

        #region override
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "下载评论"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbComment"; }
        }

        protected virtual int Columnid
        {
            get { return 6; }
        }

        #endregion

        protected string ShowedFields = ComUtls.GetFields(tbComment._.Content, tbComment._.UserName, tbComment._.SubjectID, tbComment._.ColumnID, tbComment._.LastIP, tbComment._.Title, tbComment._.FeedBack);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();
        }

        protected virtual void BindBatch()
        {

            SLSQLWhere.Clear();
            SLSQLWhere.Add("ColumnID,int,0,=", Columnid);
            SLSQLWhere.Add("IsMobile,int,0,=", 0);
            string field = QS("field", "");

            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            // The extra clause is added only when both the field query value and SqlKeyword are
            // non-empty and the field is a plain identifier. Single quotes in the keyword are
            // doubled so it stays inside the SQL string literal, e.g. O'Neil becomes O''Neil.
            if (!(string.IsNullOrEmpty(field) || string.IsNullOrEmpty(SqlKeyword))
                && Regex.IsMatch(field, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                SqlWhere += string.Format(" and {0} like'%{1}%'", field, SqlKeyword.Replace("'", "''"));
            }

            this.BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);

        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);

            LinkButton lnkbtn = sender as LinkButton;
            if (lnkbtn == null) return;
            string command = lnkbtn.CommandName;
            // The command name is compared in lower case, so Enable and ENABLE also trigger the
            // award.
            if (command.ToLower() != "enable") return;
            SetPointPostedState();

        }

        private void SetPointPostedState()
        {
            // CheckedItemIDs is split on commas to form the ID list for the query.
            NWhere = tbComment._.ID.In(CheckedItemIDs.Split(','));
            NField = new Field[] { tbComment._.ID, tbComment._.UserName, tbComment._.PointPosted, tbComment._.Enable };
            var DT = GetDataTableByFull<tbComment>(500);

            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DataRow row = DT.Rows[i];
                int id = (int)row["ID"];
                string username = (string)row["UserName"];
                bool pointposted = (bool)row["PointPosted"];
                bool enable = (bool)row["Enable"];
                // A row with an empty user name is skipped and gets no award.
                if (username.Length == 0)
                {
                    continue;
                }
                // Points are awarded only for rows that are enabled and whose PointPosted flag is
                // still false.
                if (enable == true && pointposted == false)
                {
                    IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(username, id);
                }
            }
        }


        protected static string GetModelTitleInfo(string ID)
        {

            string format = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            HybridDictionary hd = new HybridDictionary();
            hd.Add("fields", "[ID],[TITLE],[PAGEURL]");
            hd.Add("cache", false);
            // A non-numeric ID parses to 0, so the lookup then searches for ID 0.
            hd.Add("where", "[ID]=" + ComUtls.ParseInt(ID, 0));
            DataTable DT = NVTools.Tools.GetDetailed(ColumnType.Download, hd);

            // Title fills both the tooltip and the link text. With no matching row an empty string
            // is returned.
            if (DT != null && DT.Rows.Count > 0)
            {
                return string.Format(format, DT.Rows[0]["PageURL"], DT.Rows[0]["Title"]);
            }
            return "";
        }

        protected static string GetTitles(object input)
        {
            // Input that is null or not a string falls back to the placeholder text before
            // GetSubstring is applied with 10 and an ellipsis.
            return NVTools.Tools.GetSubstring(
                NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }
    }
}
