using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Utls;
using NVelocity;
using NVEngine.Tools;

namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
        /// <summary>生成在线文档: writes the back end's online document (app setting "document") to {IsOut}document.html.</summary>
        public static void CreateDocument()
        {
            string folder = NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IsOut"), "/Manager/");
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && files.DirectoryExists(folder)) folder = files.GetDirectory(folder).VirtualPath;
            File.WriteAllText(IOUtls.GetMapPath(VirtualPathUtility.AppendTrailingSlash(folder) + "document.html"), NewTools.GetAppWebConfig("document"), Encoding.UTF8);
            ComUtls.RemoveCache("ShowDocument");
        }

        /// <summary>生成网站地图: writes the site map page (template Common.SiteMapTemplatePath) to Common.SiteMapHtmlTargetPath.</summary>
        public static void CreateSiteMapHtml()
        {
            WriteSiteMap(OConfig.Common.SiteMapTemplatePath, OConfig.Common.SiteMapHtmlTargetPath, false);
        }

        /// <summary>生成网站地图XML: writes the sitemaps.org file (template Common.SiteMapTemplateXMLPath) beside the page, as .xml.</summary>
        public static void CreateSiteMapXML()
        {
            WriteSiteMap(OConfig.Common.SiteMapTemplateXMLPath, System.IO.Path.ChangeExtension(OConfig.Common.SiteMapHtmlTargetPath, ".xml"), false);
        }

        /// <summary>
        /// Renders the site map template with the enabled site-map categories ($columns, by SID), their
        /// enabled entries ($maps, by OrderID; mobile pages link MURL), the site's address ($domain) and
        /// $mobile, and writes it to the virtual path.
        /// </summary>
        internal static void WriteSiteMap(string template, string target, bool mobile)
        {
            VelocityContext context = new VelocityContext();
            context.Put("columns", DbSession.Default.FromSql("SELECT * FROM VW_SiteMapColumn WHERE Enable = 1 ORDER BY sid").ToDataTable());
            context.Put("maps", DbSession.Default.FromSql("SELECT * FROM VW_SiteMap WHERE Enable = 1 ORDER BY OrderID, ID").ToDataTable());
            context.Put("domain", OConfig.Common.SiteDomain);
            context.Put("mobile", mobile);
            IOUtls.WriteFile(target, NVEngine.NVTempHelp.GetHtmlByTemp(template, context));
        }
    }
}
