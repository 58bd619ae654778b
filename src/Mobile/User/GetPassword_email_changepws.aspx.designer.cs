namespace IXTEZO.Web.Mobile.User
{
    public partial class GetPassword_email_changepws
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
    }
}
