namespace IXTEZO.Web.Manager
{
    public partial class admin_systemmenu_write
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtHrefURL;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrtMenu;
        protected global::System.Web.UI.WebControls.CheckBoxList cblProductModel;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlOpenMethod;
        protected global::System.Web.UI.WebControls.TextBox txtPhotoName;
        protected global::System.Web.UI.WebControls.TextBox txtCssClass;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
