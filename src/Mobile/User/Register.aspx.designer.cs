namespace IXTEZO.Web.Mobile.User
{
    public partial class Register
    {
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPwd;
        protected global::System.Web.UI.WebControls.TextBox txtVai;
    }
}
