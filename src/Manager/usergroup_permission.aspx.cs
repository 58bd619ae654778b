/*
 * Lists member group permissions from the VW_UserPermission view, up to 200 per page, ordered by
 * SID. After any base link button action, the system admin's permissions are refreshed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class usergroup_permission : AdminPageSet
	{
		/// <summary>
		/// ReName is not one of the tbUserPermission columns. It comes from the view bound in
		/// BindBatch.
		/// </summary>
		protected string ShowedFields = string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[ReName]",
												tbUserPermission._.ID.Name,
												tbUserPermission._.Enable.Name,
												tbUserPermission._.InputTime.Name,
												tbUserPermission._.ShortDesc.Name,
												tbUserPermission._.ParentID.Name);
		protected override string ItemName {
			get { return "会员组权限"; }
		}

		protected override string TableName
		{
			get { return "tbUserPermission"; }
		}

		protected void Page_PreLoad(object sender, System.EventArgs e)
		{

		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (IsPostBack) return;

            BindBatch();
		}

		protected virtual void BindBatch()
		{
			// Order and page size are set before BindRepeatAndPager runs.
			SqlOrder = "[SID] ASC";

			PageSize = 200;
			BindRepeatAndPager("VW_UserPermission", ShowedFields);
		}

		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{
			ActionLinkButton_Click(sender, e, BindBatch);
			// Runs after the base action and rebind.
			IXTEZO.BLL.Admin.UpdatePermission4SystemAdmin();
		}
	}
}
