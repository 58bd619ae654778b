/*
 * Shows the ad categories from the VW_AdColumn view as a single admin list and discards the cached
 * AdColumnTree after any list action. Page_Load binds the list and sets the breadcrumb only on the
 * first request. Postbacks reach the data through LinkButton_Click, which hands BindBatch to the
 * base action handler as its rebind callback. The four permission ids reuse the keys of the
 * ads.aspx and ggs.aspx pages.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using BlueCrystal.Data;


namespace IXTEZO.Web.Manager
{
    public partial class ad_column : AdminPageSet
    {
 		/// <summary>
 		/// Each permission id is built from the same two page names plus a key; only the key
 		/// ("permission", "delpermission", "updatepermission", "insertpermission") differs.
 		/// </summary>
 		protected   override String PermissionId{get{return base.InItPermissionIDS("ads.aspx","ggs.aspx","permission");}}
		protected   override String DelPermissionId{get{return base.InItPermissionIDS("ads.aspx","ggs.aspx","delpermission");}}
		protected   override String UpdatePermissionId{get{return base.InItPermissionIDS("ads.aspx","ggs.aspx","updatepermission");}}
		protected   override String InsertPermissionId{get{return base.InItPermissionIDS("ads.aspx","ggs.aspx","insertpermission");}}
        
        protected override string ItemName
        {
            get { return "广告分类"; }
        }

        protected override string TableName
        {
            get { return "tbAdColumn"; }
        }

        /// <summary>
        /// Projection passed to BindRepeatAndPager; it names only these three view columns.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(VW_AdColumn._.ReName, VW_AdColumn._.ShortDesc, VW_AdColumn._.ParentID);
        protected void Page_PreLoad(object sender, System.EventArgs e)
        {

        }
        protected void Page_Load(Object sender, EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();
            // The page title shows the pager's current page index.
            Title = pagerMain.PageIndex.ToString();
            cur.Add("其他管理", "###");
            cur.Add("广告栏目管理", "ad_column.aspx");
        }
 
        protected virtual void BindBatch()
        {
            
            this.SqlOrder = "[SID] ASC";
            // With 500 rows per page, most category lists fit on one page, ordered by SID.
            this.PageSize = 500;
            base.BindRepeatAndPager("VW_AdColumn", ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            base.ActionLinkButton_Click(sender, e, this.BindBatch);
            // Cleared after the action and rebind have run, so the cached category tree is not
            // reused once categories change.
            IXTEZO.OCache.AdColumnTree = null;
        }
	}
}
