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
            VW_News model = DbSession.Default.Get<VW_News>(id);
            if (model == null || NewTools.GetAppWebConfig("CreateNews") != "true") return;
            tbNewsColumn column = DbSession.Default.Get<tbNewsColumn>(model.ColumnID);
            string page = Tools.CreateHTML.SaveHtml(model, model.Title, model.DetaiPageURL, 1, NVEngine.NVTempHelp.MobileTempPath,
                "/Mobile/" + (column == null || string.IsNullOrEmpty(column.Directory) ? IXTEZO.OConfig.Common.NewsHtmlTargetPath : column.Directory).TrimStart('/'), fileName, id);
            if (page != null) DbSession.Default.Update<tbNews>(tbNews._.MobilePage, page, tbNews._.ID == id);
        }

        public static void CreateHelpHtml(int id, string fileName)
        {
            VW_Help model = DbSession.Default.Get<VW_Help>(id);
            if (model == null || NewTools.GetAppWebConfig("CreateHelp") != "true") return;
            tbHelpColumn column = DbSession.Default.Get<tbHelpColumn>(model.ColumnID);
            string page = Tools.CreateHTML.SaveHtml(model, model.Title, model.DetaiPageURL, 1, NVEngine.NVTempHelp.MobileTempPath,
                "/Mobile/" + (column == null || string.IsNullOrEmpty(column.Directory) ? IXTEZO.OConfig.Common.HelpHtmlTargetPath : column.Directory).TrimStart('/'), fileName, id);
            if (page != null) DbSession.Default.Update<tbHelp>(tbHelp._.MobilePage, page, tbHelp._.ID == id);
        }

        /// <summary>Writes the product's mobile page /Mobile{category Directory}{fileName}.html with the mobile detail template and keeps it in MobilePage.</summary>
        public static void CreateProductHtml(int id, string fileName, string modelName)
        {
            VW_Product model = DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == id).ToFirst();
            tbProductColumn column = model == null ? null : DbSession.Default.Get<tbProductColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = Tools.CreateHTML.WriteStaticHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, "/Mobile/" + (column.Directory ?? string.Empty).Trim('/'), fileName.Trim(), "Product01");
            if (page != null) DbSession.Default.Update<tbProduct>(tbProduct._.MobilePage, page, tbProduct._.ID == id);
        }

        /// <summary>As CreateProductHtml, for a project.</summary>
        public static void CreateProjectHtml(int id, string fileName)
        {
            VW_Project model = DbSession.Default.From<VW_Project>().Where(VW_Project._.ID == id).ToFirst();
            tbProjectColumn column = model == null ? null : DbSession.Default.Get<tbProjectColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = Tools.CreateHTML.WriteStaticHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, "/Mobile/" + (column.Directory ?? string.Empty).Trim('/'), fileName.Trim(), "Project01");
            if (page != null) DbSession.Default.Update<tbProject>(tbProject._.MobilePage, page, tbProject._.ID == id);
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
        /// (the mobile templates' for a micro page, QrCode "mc", else the PC ones') and saves it at
        /// the row's URL, whose last part is fileName; with isAddRecQrcode the page shows a QR code
        /// of its own address (the site's /WxPayAPI/MakeQRCode.aspx).
        /// </summary>
        public static void CreateWeiPageHTML(int id, string fileName, bool isAddRecQrcode)
        {
            tbWeiPage model = DbSession.Default.Get<tbWeiPage>(id);
            if (model == null || string.IsNullOrEmpty(model.URL) || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string root = model.QrCode == "mc" ? NVEngine.NVTempHelp.MobileTempPath : IXTEZO.OConfig2.PrivateSet.temppath;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", string.IsNullOrEmpty(model.PageTitle) ? model.Title : model.PageTitle);
            HttpRequest request = HttpContext.Current == null ? null : HttpContext.Current.Request;
            if (isAddRecQrcode && request != null)
                context.Put("qrcode", "/WxPayAPI/MakeQRCode.aspx?data=" + HttpUtility.UrlEncode(request.Url.GetLeftPart(System.UriPartial.Authority) + model.URL));
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(root + "/Other/WeiPage01/index.html", context);
            string path = HostingEnvironment.MapPath(model.URL);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, html);
        }
    }
}
