/*
 * Lists ad records from the VW_Ad view in a repeater with a pager for the admin area. The first
 * request binds the list, and postbacks leave rebinding to the link-button handler, which runs the
 * base-class action and then calls BindBatch again. The permission ids, the item name and the
 * table name are supplied as overrides for the base page to use.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class ads : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;

        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected ManagerUserControl.RightColumn RightColumn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Each permission id is requested from InItPermissionIDS with the same two page names and
        /// a different key, so the view, delete, update and insert checks each get their own id.
        /// </summary>
        protected override string PermissionId { get {return InItPermissionIDS("ads.aspx", "ggs.aspx", "permission"); } }

        protected override string DelPermissionId { get { return InItPermissionIDS("ads.aspx", "ggs.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return InItPermissionIDS("ads.aspx", "ggs.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return InItPermissionIDS("ads.aspx", "ggs.aspx", "insertpermission"); } }

        /// <summary>
        /// Field list built from eight VW_Ad columns through ComUtls.GetFields.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(IXTEZO.Entities.VW_Ad._.Title, IXTEZO.Entities.VW_Ad._.KeyName, IXTEZO.Entities.VW_Ad._.isShow, IXTEZO.Entities.VW_Ad._.Photo, IXTEZO.Entities.VW_Ad._.shortDesc,
            IXTEZO.Entities.VW_Ad._.ColumnName,IXTEZO.Entities.VW_Ad._.Alert,IXTEZO.Entities.VW_Ad._.PhotoPath);

        protected override string ItemName
        {
            get
            {
                return "广告";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbAd";
            }
        }

        #region 页面事件

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
           
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks return early because the link-button handler rebinds after its action, so
            // binding here as well would run the query twice.
            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Passes the VW_Ad view, all columns, and the base page's SqlWhere filter and SqlOrder
            // sort to BindRepeatAndPager.
            BindRepeatAndPager("VW_Ad", "*", SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            // BindBatch is handed to the base handler as the rebind step that follows the action.
            ActionLinkButton_Click(sender, e, BindBatch);
        }
        protected virtual void GetColumnID()
        {

        }
        #endregion
    }
}
