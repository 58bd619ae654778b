using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;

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
    
        /// <summary>
        /// 生成微网页: renders the micro-page (tbWeiPage) with /Template/Mobile/WeiPage/index.html ($thisobj,
        /// $pagetitle, $qrcode) into /Mobile/WeiPage/{fileName}.html.
        /// </summary>
        public static void CreateWeiPageHTML(int id, string fileName, bool addQrcode)
        {
            tbWeiPage page = DbSession.Default.Get<tbWeiPage>(id);
            if (page == null) return;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", page);
            context.Put("pagetitle", NVEngine.Tools.NewTools.GetNotNullOrEmpty(page.PageTitle, page.Title));
            context.Put("qrcode", addQrcode);
            Utls.IOUtls.WriteFile("/Mobile/WeiPage/" + fileName + ".html", NVEngine.NVTempHelp.GetHtmlByTemp(OConfig2.PrivateSet.temppath + "/Mobile/WeiPage/index.html", context));
        }
    }
}
