namespace IXTEZO.Web.Mobile
{
    public static partial class CreateHTML
    {
        /// <summary>生成手机网站地图: the mobile site map page, /Mobile/sitemap.html (template /Template/Mobile/SiteMap/sitemap.html).</summary>
        public static void CreateSiteMapHtml()
        {
            Tools.CreateHTML.WriteSiteMap(OConfig2.PrivateSet.temppath + "/Mobile/SiteMap/sitemap.html", "/Mobile/sitemap.html", true);
        }

        /// <summary>生成手机网站地图XML: /Mobile/sitemap.xml with the entries' mobile addresses.</summary>
        public static void CreateSiteMapXML()
        {
            Tools.CreateHTML.WriteSiteMap(OConfig2.PrivateSet.temppath + "/Mobile/SiteMap/sitemap.xml", "/Mobile/sitemap.xml", true);
        }
    }
}
