namespace IXTEZO.Web.Mobile.User
{
    public partial class MyFaq
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
    }
}
