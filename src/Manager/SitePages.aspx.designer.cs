namespace IXTEZO.Web.Manager
{
    public partial class SitePages
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
    }
}
