namespace IXTEZO.Web.Manager
{
    public partial class product_comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDisable;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnEnable;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
