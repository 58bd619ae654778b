namespace IXTEZO.Web.Manager
{
    public partial class agents
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton9;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton5;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton6;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton7;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton8;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
    }
}
