/*
 * Lists keyword categories from the VW_KeywordColumn view, ordered by SID with a page size of 500,
 * and runs the base class's batch actions on checked rows. Permissions come from the keywords.aspx
 * entries. After any action, OCache.KeywordColumn is set to null.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    public partial class keyword_column : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected DropDownList ddlColumnID;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected HtmlForm Form2;

        protected override string PermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "关键字分类"; }
        }

        protected override string TableName
        {
            get { return "tbKeywordColumn"; }
        }

        protected string ShowedFields = ComUtls.GetFields(
            VW_KeywordColumn._.ReName,
            VW_KeywordColumn._.sid,
            VW_KeywordColumn._.ShortDesc,
            VW_KeywordColumn._.ParentID           );

        protected void Page_PreLoad(object sender, EventArgs e)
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
        /// SqlOrder and PageSize are set before BindRepeatAndPager, which receives only the view
        /// name and the field list.
        /// </summary>
        protected virtual void BindBatch()
        {
            SqlOrder = "[SID] ASC";
            PageSize = 500;
            BindRepeatAndPager("VW_KeywordColumn",ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            // The base class runs the command and rebinds through BindBatch. The cache is reset
            // only after that, whatever command the button carries.
            ActionLinkButton_Click(sender, e,
                new DeliBindBatch(BindBatch));
            OCache.KeywordColumn = null;
        }
    }
}
