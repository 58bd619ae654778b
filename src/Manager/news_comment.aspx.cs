/*
 * Lists the comments of one column that were not posted from mobile, with an optional keyword
 * search on a chosen field, and handles the list's batch buttons. After the base batch handler has
 * run, an "enable" command awards comment points to the authors of the checked comments that are
 * enabled and not yet credited. Two static helpers format a linked column title and a shortened
 * title for the list template.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 网站信息管理页面类
    /// </summary>
    public class news_comment : AdminPageSet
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

        #region 页面基类接口实现


		/// <summary>
		/// 当前页记录的条目名
		/// </summary>
		protected override string ItemName
		{
            get
            {
                return "文章评论";
            }
		}

		/// <summary>
		/// 当前页对应的表名
		/// </summary>
		protected override string TableName
		{
            get
            {
                return "tbComment";
            }
		}

        /// <summary>
        /// 栏目ID
        /// </summary>
        protected virtual int Columnid
        {
            // Virtual so that a derived page can list another column's comments.
            get
            {
                return 2;
            }
        }


        #endregion

        /// <summary>
        /// 列表显示的字段
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new BlueCrystal.Data.Field[] {
            IXTEZO.Entities.tbComment._.Content, IXTEZO.Entities.tbComment._.UserName,
            IXTEZO.Entities.tbComment._.SubjectID, IXTEZO.Entities.tbComment._.ColumnID,
            IXTEZO.Entities.tbComment._.LastIP, IXTEZO.Entities.tbComment._.Title,
            IXTEZO.Entities.tbComment._.FeedBack });


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 如果页面请求不是由Web窗体回发(Post)回服务器，执行如下代码
			if (IsPostBack)
			{
				return;
			}

			BindBatch();
		}

		

		/// <summary>
		/// 绑定批量管理数据
		/// </summary>
		protected virtual void BindBatch()
		{
            // The conditions are rebuilt on every bind: this page's column, and comments not from
            // mobile.
            SLSQLWhere.Clear();
            SLSQLWhere.Add("ColumnID,int,0,=", Columnid);
            SLSQLWhere.Add("IsMobile,int,0,=", 0);

            string field = QS("field", "");

            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            // The field name from the query string is used only if it has word characters alone
            // and a keyword is present. The keyword's quotes are doubled. Field UserName with
            // keyword ab'c appends " and UserName like'%ab''c%'".
            if (!string.IsNullOrEmpty(field) && !string.IsNullOrEmpty(SqlKeyword)
                && System.Text.RegularExpressions.Regex.IsMatch(field, @"^\w+$"))
            {
                SqlWhere += string.Format(" and {0} like'%{1}%'", field, SqlKeyword.Replace("'", "''"));
            }

            BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);
		}

		/// <summary>
		/// 列表上的按钮被按
		/// </summary>
		protected virtual void LinkButton_Click(object sender, System.EventArgs e)
		{
			// The base handler runs first for every button. Points are handled only afterwards,
			// and only for an "enable" command, compared case-insensitively.
			ActionLinkButton_Click(sender, e, new AdminPage.DeliBindBatch(this.BindBatch));
            LinkButton ln = sender as LinkButton;
            if (null == ln) { return; }
            string cn = ln.CommandName;
            if (0 != cn.ToLower().CompareTo("enable")) { return; }
            //批量Enable后更新评论文章积分
            SetPointPostedState();

		}

        /// <summary>
        /// 评论后添加积分
        /// </summary>
        private void SetPointPostedState()
        {
            // Reads the comments whose IDs are in the comma-separated checked list.
            NWhere = IXTEZO.Entities.tbComment._.ID.In(CheckedItemIDs.Split(new char[] { ',' }));
            NField = new BlueCrystal.Data.Field[4] {
                IXTEZO.Entities.tbComment._.ID, IXTEZO.Entities.tbComment._.UserName, 
                IXTEZO.Entities.tbComment._.PointPosted, IXTEZO.Entities.tbComment._.Enable };
            DataTable dt = GetDataTableByFull<IXTEZO.Entities.tbComment>(500);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
               DataRow dr = dt.Rows[i];
               int id = (int)dr["ID"];
               string user = (string)dr["UserName"];
               bool isposted = (bool)dr["PointPosted"];
               bool da = (bool)dr["Enable"];
               // Comments without a user name are skipped. Points go only to enabled comments
               // whose PointPosted flag is still false.
               if (0 == user.Length) { continue; }
               //前台评论并且
               //是否审核
               //没有添加过积分
               //给账户添加积分
               if (da && !isposted)
               {
                   IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(user,id);
               }
            }
        }
        
        /// <summary>
        /// 获取栏目标题
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        protected static string GetModelTitleInfo(string ID)
        {
            string s_format = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            int iid;
            // A non-numeric ID returns "" before any query. The parsed integer is what goes into
            // the where clause.
            if (!int.TryParse(ID, out iid))
            {
                return "";
            }
            System.Collections.Specialized.HybridDictionary hd = new System.Collections.Specialized.HybridDictionary();
            hd.Add("fields", "[ID],[TITLE],[PAGEURL]");
            hd.Add("cache", false);
            hd.Add("where", "[ID]=" + iid);
            DataTable dt = NVTools.Tools.GetDetailed(IXTEZO.Web.API.ColumnType.WebSite, hd);
            // The first matching row supplies the link target and the text used for both the title
            // attribute and the link; no row gives "".
            if (null != dt && 0 < dt.Rows.Count)
            {
                return string.Format(s_format, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
        }
        /// <summary>
        /// 获取新闻的简写标题
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static string GetTitles(object input)
        {
            // Anything that isn't a string becomes null and is replaced by the placeholder text.
            // GetSubstring then shortens it with a limit of 10 and the suffix "...".
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }
    }
}
