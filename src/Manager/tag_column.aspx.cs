/*
 * List page for tag columns read from the VW_TagColumn view, with permissions taken from the
 * "tags.aspx" entries. On the first request, BindBatch sorts by SID ascending, uses a page size of
 * 500, and binds the repeater and pager with ShowedFields. Link-button actions go through the
 * inherited ActionLinkButton_Click, which is given BindBatch to rebind the list. After that,
 * OCache.TagColumn is cleared.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    public class tag_column : AdminPageSet
    {
        #region 权限标识
        protected override string PermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "insertpermission"); }
        }
        #endregion

        protected override string TableName
        {
            get { return "tbTagColumn"; }
        }

        protected override string ItemName
        {
            get { return "标签分类"; }
        }

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
           
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (IsPostBack)
            {
                return;
            }

            BindBatch();

        }

        /// <summary>
        /// Built once per page instance from ReName, ShortDesc and ParentID, in that order.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(
            // 0
            VW_TagColumn._.ReName
            // 1
            , VW_TagColumn._.ShortDesc
          , VW_TagColumn._.ParentID);

        protected virtual void BindBatch()
        {
            // Order and page size are set right before every bind, so a rebind after a link-button
            // action uses the same values.
            SqlOrder = "[SID] ASC";
            PageSize = 500;
            BindRepeatAndPager("VW_TagColumn", ShowedFields);
        }
        

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch );
            // Runs after every link-button action so the cached column data is rebuilt on next
            // use.
            OCache.TagColumn = null;
        }
        #region
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        #endregion

        #region

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        #endregion
    }
}
