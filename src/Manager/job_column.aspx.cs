/*
 * Admin list page for the job-column table tbJobColumn. On first load it adds two breadcrumb
 * entries and binds the repeater and pager through the base class with 100 rows per page;
 * postbacks skip this step. The link button passes its action to the base handler with BindBatch
 * as the rebind callback, then sets the cached job-column value to null. All four permission ids
 * are looked up under jobs.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UI = IXTEZO.Web.UI;
using BC = BlueCrystal.Data;
using IXTEZO;
namespace IXTEZO.Web.Manager
{
    public class job_column : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        #region 设置控件

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::ManagerUserControl.SpanCurrentPosition cur;

        protected global::System.Web.UI.WebControls.Repeater rptMain;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::Oran.WebControl.IndexNavigator pagerMain;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
        #endregion
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(((System.Web.HttpContext)(this.Context)).Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(((System.Web.HttpContext)(this.Context)).ApplicationInstance));
            }
        }
        /// <summary>
        /// Each id is fetched with the jobs.aspx key and a different kind name, so this page
        /// follows the job page's permission settings rather than having its own.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return InItPermissionIDS("jobs.aspx", "permission");
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return InItPermissionIDS("jobs.aspx", "delpermission");
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return InItPermissionIDS("jobs.aspx", "updatepermission");
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return InItPermissionIDS("jobs.aspx", "insertpermission");
            }
        }

        protected override string ItemName
        {
            get { return "企业招聘"; }
        }
        protected override string TableName
        {
            get { return "tbJobColumn"; }
        }
        /// <summary>
        /// Columns handed to BindRepeatAndPager; the bracketed ones are given as quoted column
        /// names.
        /// </summary>
        protected string ShowedFields = "[ID],[Enable],[InputTime],[OrderID],Title,ShortDesc,ShowDetail";

        protected void Page_PreLoad(object sender, EventArgs e)
        {

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            cur.Add("招聘管理", "jobs.aspx");

            cur.Add("企业招聘栏目管理", "job_column.aspx");
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Set before binding so the pager uses the 100-row page size.
            PageSize = 100;

            BindRepeatAndPager(ShowedFields);
        }
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {

            // The base handler runs the action and calls BindBatch through the delegate to refresh
            // the list.
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));

            // Set to null only after the action and rebind have run, discarding the cached
            // job-column value.
            IXTEZO.OCache.JobColumn = null;
        }
    }
}
