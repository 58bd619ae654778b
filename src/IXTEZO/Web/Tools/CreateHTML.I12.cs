namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
        /// <summary>
        /// The page's file name as the editors give it, without folder and ".html": the mobile
        /// editors pass FirstPage ("/html/news/12.html") or its last part ("12.html").
        /// </summary>
        internal static string PageName(string fileName)
        {
            if (fileName == null) return null;
            string name = fileName.Trim().Substring(fileName.Trim().LastIndexOf('/') + 1);
            return name.EndsWith(".html") ? name.Substring(0, name.Length - 5) : name;
        }
    }
}
