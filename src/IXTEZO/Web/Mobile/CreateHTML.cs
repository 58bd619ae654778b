using IXTEZO.Entities;
using BlueCrystal.Data;
using NVEngine.Tools;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using NVelocity;

namespace IXTEZO.Web.Mobile
{
    /// <summary>
    /// 手机版静态页 (the members the template preview uses): Write*Html renders an item with the
    /// mobile site's detail template named by its DetaiPageURL, as IXTEZO.Web.Tools.CreateHTML does.
    /// </summary>
    public static partial class CreateHTML
    {
        public static void WriteAgentsHtml(VW_Agent model, string htmlPath, string resourcePath, string fileName)
        {
            Tools.CreateHTML.WritePreviewHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, htmlPath, fileName);
        }

        public static void WriteNewsHtml(VW_News model, string htmlPath, string resourcePath, string fileName)
        {
            Tools.CreateHTML.WritePreviewHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, htmlPath, fileName);
        }

        public static void WriteProductHtml(VW_Product model, string htmlPath, string resourcePath, string fileName, string modelName)
        {
            Tools.CreateHTML.WritePreviewHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, htmlPath, fileName);
        }

        public static void WriteProjectHtml(VW_Project model, string htmlPath, string resourcePath, string fileName)
        {
            Tools.CreateHTML.WritePreviewHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, htmlPath, fileName);
        }

        public static void WriteHelpHtml(VW_Help model, string htmlPath, string resourcePath, string fileName)
        {
            Tools.CreateHTML.WritePreviewHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, htmlPath, fileName);
        }

        public static void CreateNewsHtml(int id, string fileName)
        {
            Tools.CreateHTML.SaveHtml<tbNews>(DbSession.Default.From<VW_News>().Where(VW_News._.ID == id).ToDataTable(), true, IXTEZO.OConfig.Common.NewsHtmlTargetPath, fileName);
        }

        public static void CreateHelpHtml(int id, string fileName)
        {
            Tools.CreateHTML.SaveHtml<tbHelp>(DbSession.Default.From<VW_Help>().Where(VW_Help._.ID == id).ToDataTable(), true, IXTEZO.OConfig.Common.HelpHtmlTargetPath, fileName);
        }

        /// <summary>Writes the product's mobile page /Mobile{category Directory}{fileName}.html with the mobile detail template (modelName where there is such a template) and keeps it in MobilePage.</summary>
        public static void CreateProductHtml(int id, string fileName, string modelName)
        {
            Tools.CreateHTML.CreateItemHtml<tbProduct>(DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == id).ToDataTable(), fileName, modelName, true, "Product01");
        }

        /// <summary>As CreateProductHtml, for a project.</summary>
        public static void CreateProjectHtml(int id, string fileName)
        {
            Tools.CreateHTML.CreateItemHtml<tbProject>(DbSession.Default.From<VW_Project>().Where(VW_Project._.ID == id).ToDataTable(), fileName, null, true, "Project01");
        }

        /// <summary>手机版招商加盟静态页: writes the article's mobile page (under /Mobile) and keeps its path in tbAgent.MobilePage.</summary>
        public static void CreateAgentHtml(int id, string fileName)
        {
            DataTable dt = DbSession.Default.From<VW_Agent>().Where(VW_Agent._.ID == id).ToDataTable();
            if (dt.Rows.Count == 0) return;
            string page = Tools.CreateHTML.WriteStaticHtml(dt.Rows[0], 1, "Agent01", NVEngine.NVTempHelp.MobileTempPath, "/Mobile", "AgentHtmlTargetPath", fileName);
            DbSession.Default.Update<tbAgent>(tbAgent._.MobilePage, page, tbAgent._.ID == id);
        }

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
        /// 生成微网页/推广页: renders the tbWeiPage row (thisobj) with the template Other/WeiPage01
        /// (the mobile templates' for a micro page, QrCode "mc", else the PC ones') and saves it as
        /// {fileName}.html in the folder of the row's URL, which then names that page (a file left
        /// at the former URL goes); with isAddRecQrcode the page shows a QR code of its own address
        /// (the site's /WxPayAPI/MakeQRCode.aspx).
        /// </summary>
        public static void CreateWeiPageHTML(int id, string fileName, bool isAddRecQrcode)
        {
            tbWeiPage model = DbSession.Default.Get<tbWeiPage>(id);
            if (model == null || string.IsNullOrEmpty(model.URL) || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = model.URL.Substring(0, model.URL.LastIndexOf('/') + 1) + Tools.CreateHTML.PageName(fileName) + ".html";
            string root = model.QrCode == "mc" ? NVEngine.NVTempHelp.MobileTempPath : IXTEZO.OConfig2.PrivateSet.temppath;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", string.IsNullOrEmpty(model.PageTitle) ? model.Title : model.PageTitle);
            HttpRequest request = HttpContext.Current == null ? null : HttpContext.Current.Request;
            if (isAddRecQrcode && request != null)
                context.Put("qrcode", "/WxPayAPI/MakeQRCode.aspx?data=" + HttpUtility.UrlEncode(request.Url.GetLeftPart(System.UriPartial.Authority) + page));
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(root + "/Other/WeiPage01/index.html", context);
            string path = HostingEnvironment.MapPath(page);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, html);
            if (page == model.URL) return;
            File.Delete(HostingEnvironment.MapPath(model.URL));
            DbSession.Default.Update<tbWeiPage>(tbWeiPage._.URL, page, tbWeiPage._.ID == id);
        }
    }
}
