using System.IO;
using System.Web;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;

namespace IXTEZO.Web.Tools
{
    /// <summary>
    /// 生成静态页 (the members the template preview uses): Write*Html renders an item with the
    /// detail template named by its DetaiPageURL ({temppath}/DetailedTemp/{name}/index.html), saves
    /// the page as {htmlPath}{fileName}.html and writes it as the answer.
    /// </summary>
    public static partial class CreateHTML
    {
        public static void WriteAgentHtml(VW_Agent model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteNewsHtml(VW_News model, string htmlPath, string resourcePath, string fileName, out string jsCss)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
            jsCss = NVTools.Tools.GetStyles(false) + NVTools.Tools.GetScripts(false);
        }

        public static void WriteProductHtml(VW_Product model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteProjectHtml(VW_Project model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteHelpHtml(VW_Help model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        /// <summary>Renders the item (thisobj) with the detail template named first in detailName, under tempRoot.</summary>
        internal static void WritePreviewHtml(Entity model, string title, string detailName, string tempRoot, string htmlPath, string fileName)
        {
            string name = IXTEZO.Utls.StringUtls.Split(detailName ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate)[0];
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", title);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(tempRoot + "/DetailedTemp/" + name + "/index.html", context);
            string folder = HostingEnvironment.MapPath(htmlPath);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, fileName + ".html"), html);
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write(html);
        }
    }
}
