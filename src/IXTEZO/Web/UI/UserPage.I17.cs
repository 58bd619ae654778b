namespace IXTEZO.Web.UI
{
    public partial class UserPage
    {
        /// <summary>Fills the page's address fields from the member's address book (checkout pages override it).</summary>
        protected virtual void FillAddress()
        {
        }
    }
}
