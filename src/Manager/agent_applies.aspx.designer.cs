namespace IXTEZO.Web.Manager
{
    public partial class agent_applies
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
