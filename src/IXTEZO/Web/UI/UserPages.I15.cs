namespace IXTEZO.Web.UI
{
    public partial class UserPages
    {
        /// <summary>Sets the page title from its parts, joined with "_".</summary>
        protected void SetTitle(params string[] parts)
        {
            Title = string.Join("_", parts);
        }
    }
}
