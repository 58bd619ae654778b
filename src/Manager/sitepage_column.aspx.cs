/*
 * Admin page that lists custom-page SEO columns from the VW_SitePageColumn view, in SID order,
 * with up to 500 rows on a page. All its permission IDs are read from the sitepage.aspx entry, so
 * access follows that page's settings. Link-button actions run through the base class, after which
 * the cached column data is reset.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.OEnum.Common;
using IXTEZO.Admin.Tools;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web;
using IXTEZO.Web.Tools;


namespace IXTEZO.Web.Manager
{
    public class sitepage_column : AdminPageSet
    {
        protected string ShowedFields = ComUtls.GetFields(VW_SitePageColumn._.ReName, VW_SitePageColumn._.ShortDesc, VW_SitePageColumn._.ParentID);

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        #region Field Members
        protected override string PermissionId
        {
            get { return InItPermissionIDS("sitepage.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("sitepage.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("sitepage.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("sitepage.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "自定义网页SEO分类"; }
        }


        /// <summary>
        /// TableName names the tbSitePageColumns table, while BindBatch reads the listing from the
        /// VW_SitePageColumn view.
        /// </summary>
        protected override string TableName
        {
            get { return "tbSitePageColumns"; }
        }

        #endregion


        #region Override Methods

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        #endregion

        #region Default Function
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request. After a postback action, the list is
            // rebound through the callback passed in LinkButton_Click.
            if (IsPostBack)
                return;
            this.BindBatch();
        }
        #endregion
        #region Supper Method
        protected virtual void BindBatch()
        {
            this.SqlOrder = "[SID] ASC";
            // A page size of 500 lets up to 500 columns appear on one page in SID order.
            this.PageSize = 500;
            this.BindRepeatAndPager("VW_SitePageColumn", ShowedFields, this.SqlWhere, this.SqlOrder);

        }
        #endregion
        #region  Events
        //Button Event
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.ActionLinkButton_Click(sender, e, BindBatch);
            // OCache.SitePageColumn is set to null only after the action and the rebind have run.
            OCache.SitePageColumn = null;
        }
        #endregion
    }
}
