/*
 * Admin list page for template categories. On the first request it sets the breadcrumb to the
 * template and template-category pages and binds the VW_TemplateColumn view. Link-button actions
 * go through ActionLinkButton_Click with BindBatch as the rebind step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO;
using BlueCrystal.Data;
using IXTEZO.OEnum;
namespace IXTEZO.Web.Manager
{
    public class template_column : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected HtmlForm Form2;

        /// <summary>
        /// GetFields is called here with no columns, unlike the friend-link category list, which
        /// names its fields.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields();

        /// <summary>
        /// All four permission IDs are read from the template.aspx entry under different keys, so
        /// this page is governed by the template page's permissions rather than its own.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("template.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("template.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("template.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("template.aspx", "insertpermission"); }
        }
        protected override string ItemName
        {
            get { return "模版分类"; }
        }
        protected override string TableName
        {
            get { return "tbTemplateColumn"; }
        }
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            cur.Add("模版管理", "template.aspx");
            cur.Add("模版栏目管理", "template_column.aspx");
            BindBatch();
        }
        protected virtual void BindBatch()
        {
            PageSize = 100;
            // Rows are ordered by SID, with ID breaking ties so rows that share a SID keep a fixed
            // order, 100 to a page.
            SqlOrder = "SID asc,ID asc";
            this.BindRepeatAndPager("VW_TemplateColumn", ShowedFields);
        }
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
            //清除缓存
            OCache.JobColumn = null;
        }
    }
}
