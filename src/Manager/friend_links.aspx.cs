/*
 * Two admin list pages share one file. friend_links lists friend-link rows from VW_FriendLink.
 * agent_columns lists agent categories from VW_AgentColumn, filtered by the isTop, isCommend and
 * isBest flags and ordered by sid. Each page binds its repeater and pager only on the first
 * request. Link-button clicks go to ActionLinkButton_Click with BindBatch as the delegate. After
 * that call, agent_columns also deletes the expanded URLs of the checked items and nulls the
 * cached AgentColumn data.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OConfig2;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.UI;
using NVTools;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
	///<summary>
	///friend_links。
	///</summary>
	public class friend_links : AdminPageSet
	{
		protected HtmlHead Head1;
		protected ManagerUserControl.SpanCurrentPosition cur;
		protected Repeater rptMain;
		protected HtmlTableRow noItemYet;
		protected LinkButton LinkButton1;
		protected Oran.WebControl.IndexNavigator pagerMain;
		protected ManagerUserControl.RightColumn RightColumn;
		protected HtmlForm Form1;

		#region properties
		/// <summary>
		/// Select list built by ComUtls.GetFields from the view's field descriptors and handed to
		/// BindRepeatAndPager together with SqlWhere and SqlOrder.
		/// </summary>
		protected string ShowedFields = ComUtls.GetFields(VW_FriendLink._.Title, VW_FriendLink._.ColumnName, VW_FriendLink._.PhotoPath, VW_FriendLink._.URL);

		protected override string DelPermissionId
		{
			// The delete permission is read from the editor page's settings
			// (friend_links_edit.aspx, key delpermission), so this list and its editor use the
			// same id.
			get { return InItPermissionIDS("friend_links_edit.aspx", "delpermission"); }
		}

		protected override string ItemName
		{
			get { return "友情链接"; }
		}

		protected override string TableName
		{
			get { return "tbFriendLink"; }
		}

		#endregion

		#region Init

		/// <summary>
		/// GetColumnID runs in PreLoad, before Page_Load calls BindBatch, so an override acts
		/// before SqlWhere and SqlOrder are read.
		/// </summary>
		protected void Page_PreLoad(object sender, EventArgs e)
		{
			GetColumnID();
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// Postbacks do not rebind here; LinkButton_Click passes BindBatch to
			// ActionLinkButton_Click instead.
			if (IsPostBack) { return; }
			BindBatch();
		}

		protected virtual void BindBatch()
		{
			BindRepeatAndPager("VW_FriendLink", ShowedFields, SqlWhere, SqlOrder);
		}

		#endregion

		#region BtnClick

		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{
            ActionLinkButton_Click(sender, e, BindBatch);
		}
		#endregion

		protected virtual void GetColumnID() { }
	}

    /// <summary>
    /// 招商加盟分类管理
    /// </summary>
    public class agent_columns : AdminPageSet
    {
        protected HtmlHead Head1;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton lnkBtnDel;
        protected Oran.WebControl.IndexNavigator pagerMain;

        #region properties
        protected string ShowedFields = ComUtls.GetFields(VW_AgentColumn._.ReName, VW_AgentColumn._.ShortDesc, VW_AgentColumn._.Directory, VW_AgentColumn._.URL, VW_AgentColumn._.sid, VW_AgentColumn._.Title, VW_AgentColumn._.ExpandURL, VW_AgentColumn._.ParentID, VW_AgentColumn._.isTop, VW_AgentColumn._.ShowType, VW_AgentColumn._.isBest, VW_AgentColumn._.PostSum, VW_AgentColumn._.isCommend);

        protected override string ItemName
        {
            get { return "招商加盟分类"; }
        }

        protected override string TableName
        {
            get { return "tbAgentColumn"; }
        }

        #endregion

        #region Init

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) { return; }
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // GetWhere<int> takes a key ("istop", "iscommend", "isbest") and a format, and its
            // result is appended to SqlWhere. With 1 for istop the format gives " and isTop=1".
            // The three results are concatenated in order.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");

            // The order is fixed to "sid asc" rather than taken from SqlOrder.
            BindRepeatAndPager("VW_AgentColumn", ShowedFields, SqlWhere, "sid asc");
        }
        #endregion

        #region BtnClick
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The shared action runs first. Only then are the expanded static URLs for the posted
            // chkItem IDs deleted and OCache.AgentColumn set to null.
            ActionLinkButton_Click(sender, e, BindBatch);
            //静态化URL处理
            OConfig2.PrivateSet.DeleteExpandURLLinkButton(sender, RF("chkItem"), ColumnType.招商加盟);
            //重新做缓存
            OCache.AgentColumn = null;
        }
        #endregion
    }
}
