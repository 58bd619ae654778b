namespace IXTEZO.Web.UserControls.Cart
{
    public partial class QuickOrderLoc
    {
        protected global::System.Web.UI.WebControls.Literal ltl;
    }
}
