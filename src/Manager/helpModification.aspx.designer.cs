namespace IXTEZO.Web.Manager
{
    public partial class helpModification
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtShortTitle;
        protected global::System.Web.UI.WebControls.TextBox txtFileName;
        protected global::System.Web.UI.WebControls.HiddenField hidFileName;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumns;
        protected global::System.Web.UI.WebControls.TextBox txtPageTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
