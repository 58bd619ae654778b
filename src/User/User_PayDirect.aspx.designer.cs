namespace IXTEZO.Web.User
{
    public partial class User_PayDirect
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected global::IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected global::System.Web.UI.WebControls.TextBox txtChnName;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtMobilePhone;
        protected global::System.Web.UI.WebControls.TextBox txtSalesManName;
        protected global::System.Web.UI.WebControls.TextBox txtMoney;
        protected global::System.Web.UI.WebControls.TextBox txtUse;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
