namespace IXTEZO.Web.Manager
{
    public partial class template_column_edit
    {
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlMenus;
        protected global::System.Web.UI.WebControls.TextBox txtType;
        protected global::System.Web.UI.WebControls.TextBox txtPhotoName;
        protected global::System.Web.UI.WebControls.HiddenField hdPhoto;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
