namespace IXTEZO.Web.Mobile.User
{
    public partial class Order
    {
        protected global::System.Web.UI.WebControls.Repeater rptList;
    }
}
