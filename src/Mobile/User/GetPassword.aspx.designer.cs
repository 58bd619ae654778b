namespace IXTEZO.Web.Mobile.User
{
    public partial class GetPassword
    {
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
    }
}
