/*
 * Lists product comments in a paged repeater and runs the shared enable, disable and delete
 * link-button actions on the checked rows. BindBatch builds the WHERE clause from the fixed
 * product column and non-mobile rows, plus an optional field and keyword search. After an "enable"
 * action, SetPointPostedState awards comment points to the authors whose points are still
 * unposted. Two static helpers format the product link and a shortened title for the markup.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web.SessionState;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class product_comment : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        #region "系统代码专用区"
        #region "属性"

        protected override string ItemName
        { get { return "产品评论"; } }
        protected override string TableName
        { get { return "tbComment"; } }

        #endregion
        #endregion

        #region "页面的属性及方法"
        #region "属性"
        /// <summary>
        /// Column whose comments are listed; it is fixed at 1 here and can be overridden.
        /// </summary>
        protected virtual int Columnid { get { return 1; } }//产品

        /// <summary>
        /// Column list that BindRepeatAndPager selects for each row.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(new BlueCrystal.Data.Field[] { tbComment._.Content, tbComment._.UserName, tbComment._.SubjectID, tbComment._.ColumnID, tbComment._.LastIP, tbComment._.Title, tbComment._.FeedBack });

        #endregion
        #region "方法"
        /// <summary>
        /// Rebuilds the filter from scratch on every call, so the conditions do not build up across
        /// rebinds.
        /// </summary>
        protected virtual void BindBatch()
        {
            SLSQLWhere.Clear();
            SLSQLWhere.Add("ColumnID,int,0,=", Columnid);
            SLSQLWhere.Add("IsMobile,int,0,=", 0);
        
            string vfield = QS("field", "");
            // The field name from the query string is kept only if it is a plain identifier,
            // optionally in brackets such as "[Title]"; anything else drops the keyword search.
            if (!string.IsNullOrEmpty(vfield) && !System.Text.RegularExpressions.Regex.IsMatch(vfield, @"^\[?[A-Za-z_][A-Za-z0-9_]*\]?$")) { vfield = string.Empty; }
            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);
            // Single quotes in the keyword are doubled before it is placed inside the LIKE
            // literal.
            if (!string.IsNullOrEmpty(vfield) && !string.IsNullOrEmpty(SqlKeyword)) { SqlWhere += string.Format(" and {0} like'%{1}%'", vfield, SqlKeyword.Replace("'", "''")); }
            BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);
        }

        
        #endregion
        #region "事件功能实现"
        protected void Page_PreLoad(object sender, EventArgs e)
        { }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack) { return; }
            BindBatch();
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The shared action runs and rebinds first; points are awarded only when the clicked
            // button's command is "enable".
            ActionLinkButton_Click(sender, e, BindBatch);
            System.Web.UI.WebControls.LinkButton lbutton = sender as System.Web.UI.WebControls.LinkButton;
            if (lbutton == null) { return; }
            string cmdName = lbutton.CommandName;
            if (cmdName.ToLower() != "enable") { return; }
            SetPointPostedState();
        }

        private void SetPointPostedState()
        {
            // Reads the checked IDs with their user name, enable state and posted flag.
            NWhere = tbComment._.ID.In(CheckedItemIDs.Split(','));
            NField = new BlueCrystal.Data.Field[] { tbComment._.ID, tbComment._.UserName, tbComment._.PointPosted, tbComment._.Enable };
            DataTable tempdt = GetDataTableByFull<tbComment>(500);
            for (int i = 0; i < tempdt.Rows.Count; i++)
            {
                DataRow dr = tempdt.Rows[i];
                int id = (int)dr["ID"];
                string UserName = (string)dr["UserName"];
                bool postedOk = (bool)dr["PointPosted"];
                bool enableOk = (bool)dr["Enable"];

                // Anonymous comments are skipped.
                if (UserName.Length == 0) { continue; }
                // Points go only to comments that are enabled and not yet marked as posted.
                if (enableOk && postedOk == false)
                {
                    IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(UserName, id);
                }
            }
        }
        /// <summary>
        /// Looks up the product by its ID, which becomes 0 if it does not parse, and returns a link
        /// that uses the title as both text and tooltip; it returns an empty string when no product
        /// is found.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            string htmlStr = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            HybridDictionary hd;
            hd = new HybridDictionary();
            hd.Add("fields", "[ID],[TITLE],[PAGEURL]");
            hd.Add("cache", false);
            hd.Add("where", "[ID]=" + IXTEZO.ComUtls.ParseInt(ID, 0));
            DataTable dt = NVTools.Tools.GetDetailed(IXTEZO.Web.API.ColumnType.product, hd);
            if (dt != null && dt.Rows.Count > 0)
            {
                return string.Format(htmlStr, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
        }

        protected static string GetTitles(object input)
        {
            // A missing title is shown as the no-content placeholder, and the text is then cut to
            // 10 characters with "..." appended.
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }
        #endregion
        #endregion
    }
}
