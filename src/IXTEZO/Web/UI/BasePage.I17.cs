namespace IXTEZO.Web.UI
{
    public partial class BasePage
    {
        /// <summary>Adds a style sheet to the head of the page being served (as UserPages.AddStyle does).</summary>
        public static void AddStyle(string name, string path)
        {
            NVTools.Tools.Add("Styles", name, path, Position.Header);
        }
    }
}
