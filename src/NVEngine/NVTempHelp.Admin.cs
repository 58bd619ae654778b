namespace NVEngine
{
    // Members the back end uses (home.aspx, del_html.aspx).
    public static partial class NVTempHelp
    {
        /// <summary>Empties the templates kept between requests, so each is read again.</summary>
        public static void ClearVelocityContextSet()
        {
            ClearCache();
        }

        /// <summary>
        /// Whether the vendor offers the site a template/module update. Stands in for the vendor's
        /// update service, which cannot be reached here: it offers none.
        /// </summary>
        public static bool IsIxtezoUpdate()
        {
            return false;
        }
    }
}
