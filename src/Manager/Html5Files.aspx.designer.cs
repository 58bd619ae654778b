namespace IXTEZO.Web.Manager
{
	public partial class Html5Files
	{
		protected global::System.Web.UI.WebControls.DropDownList ddlColumns;
		protected global::System.Web.UI.WebControls.DropDownList ddlColumns01;
		protected global::System.Web.UI.WebControls.TextBox txtTitle;
		protected global::System.Web.UI.WebControls.Button btnCreate;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
