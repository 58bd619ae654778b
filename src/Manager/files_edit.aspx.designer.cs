namespace IXTEZO.Web.Manager
{
	public partial class files_edit
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::ManagerUserControl.CurrentPosition currentPosition;
		protected global::System.Web.UI.WebControls.TextBox txtTitle;
		protected global::System.Web.UI.WebControls.FileUpload fu1;
		protected global::System.Web.UI.WebControls.TextBox txtPath;
		protected global::System.Web.UI.WebControls.DropDownList ddlColumns;
		protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
		protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
		protected global::System.Web.UI.WebControls.TextBox txtInputTime;
		protected global::System.Web.UI.WebControls.Button Button1;
		protected global::System.Web.UI.WebControls.Button Button2;
		protected global::System.Web.UI.WebControls.Button Button3;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected global::System.Web.UI.HtmlControls.HtmlForm form2;
	}
}
