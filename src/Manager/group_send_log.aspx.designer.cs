namespace IXTEZO.Web.Manager
{
    public partial class WXGroupSendLog
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl newTemp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl newsTemp;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
