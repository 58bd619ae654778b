/*
 * Lists comments with ColumnID 4 and IsMobile 0 in a paged repeater, and awards posting points
 * when comments are enabled. BindBatch rebuilds the filter in SLSQLWhere and SqlWhere on each call
 * and hands the table, field list, filter and order to BindRepeatAndPager. LinkButton_Click first
 * lets ActionLinkButton_Click apply the batch action to the checked rows and re-bind through
 * BindBatch. Only for the enable command does it then run SetPointPostedState over the same
 * CheckedItemIDs. GetModelTitleInfo and GetTitles are static helpers for the markup.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using NVelocity.Runtime;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 产品评论
    /// </summary>
    public class agent_comment : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDisable;
        protected System.Web.UI.WebControls.LinkButton lnkBtnEnable;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #region 对象

        /// <summary>
        /// 对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 获取 HttpApplication 对象全局实例
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion

        #region 构造

        /// <summary>
        /// 对象名称
        /// </summary>
        protected override string ItemName
        {
            get { return "加盟评论"; }
        }

        /// <summary>
        /// 数据库表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbComment"; }
        }

        /// <summary>
        /// Virtual so a derived page can list another column's comments; BindBatch filters ColumnID
        /// by this value, which is 4 here.
        /// </summary>
        protected virtual int Columnid
        {
            get { return 4; }
        }
        #endregion

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip binding here; the link-button handler re-binds after its action.
            if (IsPostBack)
                return;
            BindBatch();
        }

        #endregion

        #region 数据绑定
        protected virtual void BindBatch()
        {
            // Cleared first so that conditions from any earlier call do not carry over into this
            // filter.
            this.SLSQLWhere.Clear();
            this.SLSQLWhere.Add("ColumnID,int,0,=", this.Columnid);
            this.SLSQLWhere.Add("IsMobile,int,0,=", 0);
            string fields = QS("field", "");
            this.SqlWhere = ComUtls.GetSQLWhere(this.SLSQLWhere);
            // The field name goes into the SQL unquoted, so it must match an identifier pattern:
            // "UserName" or "_x1" pass, while "Title;drop" or "1a" fail and the keyword filter is
            // skipped. Single quotes in the keyword are doubled, so O'Neil becomes
            // like'%O''Neil%'.
            if (!string.IsNullOrEmpty(fields) && !string.IsNullOrEmpty(this.SqlKeyword) && System.Text.RegularExpressions.Regex.IsMatch(fields, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                this.SqlWhere += string.Format(" and {0} like'%{1}%'", fields, this.SqlKeyword.Replace("'", "''"));
            }
            this.BindRepeatAndPager(this.TableName, this.ShowedFields, this.SqlWhere, this.SqlOrder);
        }
        #endregion

        #region
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base action runs first and re-binds through BindBatch; the point award below
            // then reads the rows as that action left them.
            this.ActionLinkButton_Click(sender, e, new IXTEZO.Web.UI.AdminPage.DeliBindBatch(this.BindBatch));
            #region 自动发积分

            LinkButton lnkBtn = sender as LinkButton;
            if (lnkBtn == null)
            {
                return;
            }
            string commandName = lnkBtn.CommandName;
            // The comparison ignores case, so Enable and ENABLE both lead to the award; any other
            // command stops here.
            if (commandName.ToLower() != "enable")
            {
                return;
            }
            this.SetPointPostedState();
            #endregion
        }

        private void SetPointPostedState()
        {
            // CheckedItemIDs is a comma-separated ID list; splitting it feeds an IN filter, and
            // NField limits the query to the four columns read below.
            this.NWhere = tbComment._.ID.In(this.CheckedItemIDs.Split(','));
            this.NField = new Field[] { 
                tbComment._.ID, 
                tbComment._.UserName,
                tbComment._.PointPosted,
                tbComment._.Enable
            };
            DataTable dt = this.GetDataTableByFull<tbComment>(500);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                int userID = (int)dr["ID"];
                string userName = (string)dr["UserName"];
                bool pointPosted = (bool)dr["PointPosted"];
                bool enable = (bool)dr["Enable"];
                // Rows with an empty UserName are passed over, so no points are awarded for them.
                if (userName.Length == 0)
                {
                    continue;
                }
                // Points go only to rows that are enabled and have PointPosted false; the award
                // call receives the user name and the row's ID column.
                if (enable && !pointPosted)
                {
                    Mem.AwardPostingProductCommentPoint(userName, userID);
                }
            }
        }

        /// <summary>
        /// Builds an anchor whose href is PageURL and whose text and title are both Title, for the
        /// row found by ID through NVTools with caching off. A non-numeric ID parses to 0, and when
        /// no row is found the result is an empty string.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            string link = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            HybridDictionary ht2 = new HybridDictionary();
            ht2.Add("fields", "[ID],[TITLE],[PAGEURL]");
            ht2.Add("cache", false);
            ht2.Add("where", "[ID]=" + ComUtls.ParseInt(ID, 0));
            DataTable dt = NVTools.Tools.GetDetailed(API.ColumnType.server_s, ht2);
            if (dt != null && dt.Rows.Count > 0)
                return string.Format(link, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            else
                return "";
        }

        protected static string GetTitles(object input)
        {
            // `input as string` gives null for any non-string value, DBNull included. That value
            // and the fallback text go to GetNotNull, and the result is shortened by GetSubstring
            // with length 10 and an ellipsis suffix.
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }

        /// <summary>
        /// Column list passed to BindRepeatAndPager, built once per page instance from the
        /// tbComment field descriptors.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(tbComment._.Content,
               tbComment._.UserName,
               tbComment._.SubjectID,
               tbComment._.ColumnID,
               tbComment._.LastIP,
               tbComment._.Title,
               tbComment._.FeedBack
               );
        #endregion
    }
}
