namespace IXTEZO.Web.Mobile.User
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
    }
}
