/*
 * Lists delivery-method records in a paged repeater that shows a fixed set of columns. Link-button
 * actions go through the base page's handler, which is given BindBatch as the callback for
 * redrawing the list.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class delivery_method : AdminPageSet
	{
		/// <summary>
		/// Column list built once for each page instance and passed to BindRepeatAndPager as the
		/// fields to fetch for each row.
		/// </summary>
		protected String ShowedFields = ComUtls.GetFields(
			tbDeliveryMethod._.Title,
			tbDeliveryMethod._.PhotoPath,
			tbDeliveryMethod._.Price,
			tbDeliveryMethod._.ShortDesc,
			tbDeliveryMethod._.PhotoName);



		protected System.Web.Profile.DefaultProfile Profile { get { return this.Context.Profile as System.Web.Profile.DefaultProfile; } }
		protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }


		/// <summary>
		/// All four permission ids are read from the "orders.aspx" entry, so access to this page
		/// follows the order page's permission settings.
		/// </summary>
		protected override string PermissionId { get { return base.InItPermissionIDS("orders.aspx", "permission"); } }
		protected override string DelPermissionId { get { return base.InItPermissionIDS("orders.aspx", "delpermission"); } }
		protected override string UpdatePermissionId { get { return base.InItPermissionIDS("orders.aspx", "updatepermission"); } }
		protected override string InsertPermissionId { get { return base.InItPermissionIDS("orders.aspx", "insertpermission"); } }
		protected override string ItemName { get { return "送货方式"; } }
		protected override string TableName { get { return "tbDeliveryMethod"; } }



		protected void Page_PreLoad(object sender, EventArgs e)
		{
		}


		protected void Page_Load(object sender, EventArgs e)
		{
			// The list is bound only on the first request; on a postback, rebinding happens only
			// through the BindBatch callback that LinkButton_Click passes on.
			if (IsPostBack) return;
			this.BindBatch();
		}


		protected virtual void BindBatch()
		{
			this.BindRepeatAndPager(this.ShowedFields);
		}

		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{
			// BindBatch is passed as a delegate so the base handler can refresh the list after it
			// has carried out the clicked action.
			this.ActionLinkButton_Click(sender, e, BindBatch);
		}
	}
}
