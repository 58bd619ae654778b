/*
 * Admin list page for project attribute categories. The list is read from the view
 * VW_ProjectAttributeColumn with all columns, the base SqlWhere condition and ascending sid order,
 * while TableName gives tbProjectAttributeColumn to the base class. The link button runs the base
 * action with BindBatch for rebinding, then clears the ProjectAttributeColumn cache entry. Binding
 * happens only on the first request.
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
    public class project_attribute : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        #region 设置控件

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Repeater rptMain;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;

        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;

        protected global::Oran.WebControl.IndexNavigator pagerMain;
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
        protected override string ItemName
        {
            get { return "方案服务属性分类"; }
        }
        protected override string TableName
        {
            get { return "tbProjectAttributeColumn"; }
        }
        protected string ShowedFields = "*";

        protected void Page_PreLoad(object sender, EventArgs e)
        {

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;

            BindBatch();
        }

        protected virtual void BindBatch()
        {

            // No PageSize is set here, so whatever value the base page holds applies.
            BindRepeatAndPager("VW_ProjectAttributeColumn", ShowedFields, SqlWhere, "sid asc");
        }
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {

            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));

            // Cleared after the action so cached category data is dropped once the table may have
            // changed.
            NVEngine.Tools.NewTools.ClearCache("ProjectAttributeColumn");
        }
    }
}
