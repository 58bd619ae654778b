namespace IXTEZO.Web.UI
{
    public partial class UserPage
    {
        /// <summary>Fills the page's address fields from the member's address book (checkout pages override it).</summary>
        protected virtual void FillAddress()
        {
        }

        /// <summary>All rows of T matching NWhere, in NOrder, the fields NField.</summary>
        public System.Data.DataTable GetDataTableByFull<T>() where T : BlueCrystal.Data.Entity, new()
        {
            return GetDataTableByFull<T>(0);
        }
    }
}
