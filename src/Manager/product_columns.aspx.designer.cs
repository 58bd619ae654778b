namespace IXTEZO.Web.Manager
{
	public partial class product_columns
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.WebControls.Repeater rptMain;
		protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
		protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;
		protected global::Oran.WebControl.IndexNavigator pagerMain;
	}
}
