using System.IO;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;

namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
        /// <summary>
        /// Writes the product's static page {category Directory}{fileName}.html with its detail
        /// template and keeps the address in FirstPage; without a file name no page is written.
        /// </summary>
        public static void CreateProductHtml(int id, string fileName)
        {
            VW_Product model = DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == id).ToFirst();
            tbProductColumn column = model == null ? null : DbSession.Default.Get<tbProductColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = WriteStaticHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, column.Directory, fileName.Trim(), "Product01");
            if (page != null) DbSession.Default.Update<tbProduct>(tbProduct._.FirstPage, page, tbProduct._.ID == id);
        }

        /// <summary>As CreateProductHtml, for a project (its category in tbProjectColumn).</summary>
        public static void CreateProjectHtml(int id, string fileName)
        {
            VW_Project model = DbSession.Default.From<VW_Project>().Where(VW_Project._.ID == id).ToFirst();
            tbProjectColumn column = model == null ? null : DbSession.Default.Get<tbProjectColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = WriteStaticHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, column.Directory, fileName.Trim(), "Project01");
            if (page != null) DbSession.Default.Update<tbProject>(tbProject._.FirstPage, page, tbProject._.ID == id);
        }

        /// <summary>Renders the item (thisobj) with the detail template named first in detailName and saves it as {folder}/{fileName}.html; gives the page's address (null when there is no such template: nothing is written).</summary>
        internal static string WriteStaticHtml(Entity model, string title, string detailName, string tempRoot, string folder, string fileName, string defaultName)
        {
            fileName = PageName(fileName);
            string[] names = IXTEZO.Utls.StringUtls.Split(detailName ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate);
            string template = tempRoot + "/DetailedTemp/" + (names.Length > 0 && names[0].Length > 0 ? names[0] : defaultName) + "/index.html";
            if (!File.Exists(HostingEnvironment.MapPath(template))) return null;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", title);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(template, context);
            string url = "/" + (folder ?? string.Empty).Trim('/') + "/";
            url = url == "//" ? "/" : url;
            string path = HostingEnvironment.MapPath(url);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, fileName + ".html"), html);
            return url + fileName + ".html";
        }
    }
}
