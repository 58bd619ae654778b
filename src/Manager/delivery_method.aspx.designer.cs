namespace IXTEZO.Web.Manager
{
	public partial class delivery_method
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::ManagerUserControl.SpanCurrentPosition SpanCurrentPosition1;
		protected global::System.Web.UI.WebControls.Repeater rptMain;
		protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
		protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
		protected global::Oran.WebControl.IndexNavigator pagerMain;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
	}
}
