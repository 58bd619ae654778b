namespace IXTEZO.Web.Manager
{
    public partial class job_column_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlMenus;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.TextBox txtPageTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected global::System.Web.UI.WebControls.TextBox txtPhotoName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdPhoto;
        protected global::IXTEZOEditor_IXTEZOEditor txtShortDesc;
        protected global::System.Web.UI.WebControls.CheckBox chkShowDetail;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
