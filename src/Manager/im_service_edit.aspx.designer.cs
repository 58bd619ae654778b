namespace IXTEZO.Web.manager
{
    public partial class im_service_edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtAccount;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.DropDownList ddlGroups;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
    }
}
