/*
 * Lists product columns from the VW_ProductColumn view in a paged repeater, ordered by sid.
 * Query-string values for isTop, isCommend and isBest can narrow the list. After a link-button
 * action, the checked items are also passed on for expand-URL cleanup, and the cached product
 * column tree is set to null.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class product_columns : AdminPageSet
	{
		#region Property


		protected String ShowedFields = ComUtls.GetFields(
			VW_ProductColumn._.ReName,
			VW_ProductColumn._.ShortDesc,
			VW_ProductColumn._.Directory,
			VW_ProductColumn._.URL,
			VW_ProductColumn._.sid,
			VW_ProductColumn._.Title,
			VW_ProductColumn._.ExpandURL,
			VW_ProductColumn._.ParentID,
			VW_ProductColumn._.isTop,
			VW_ProductColumn._.isBest,
			VW_ProductColumn._.PostSum,
			VW_ProductColumn._.isCommend);

		protected System.Web.Profile.DefaultProfile Profile { get { return this.Context.Profile as System.Web.Profile.DefaultProfile; } }
		protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }

		protected override string ItemName { get { return "产品分类"; } }
		protected override string TableName { get { return "tbProductColumn"; } }

		#endregion 

		#region Page & Tools

		protected void Page_PreLoad(object sender, EventArgs e)
		{
		}
		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack) return;
			this.BindBatch();
		}

		protected virtual void BindBatch()
		{
			// Each filter pairs a query-string key with a format for its SQL clause; the clauses
			// are appended to SqlWhere in this order.
			this.SqlWhere += GetWhere<int>("istop", " and isTop={0}");
			this.SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
			this.SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
			this.BindRepeatAndPager("VW_ProductColumn", this.ShowedFields,this.SqlWhere,"sid asc");
		}

		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{
			this.ActionLinkButton_Click(sender, e, BindBatch);
			// The ids of the checked rows, read from the "chkItem" form field, are passed along
			// with the sender, tagged as product columns.
			OConfig2.PrivateSet.DeleteExpandURLLinkButton(sender, RF("chkItem"), ColumnType.ProductColumn);
			// Setting the cached tree to null keeps it from holding the state from before the
			// action.
			OCache.ProductColumnTree = null;
		}
		#endregion

	}
}
