using System.IO;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine.Tools;
using NVelocity;

namespace IXTEZO.Web.Tools
{
    /// <summary>
    /// 生成静态页 (news and help): while the app setting CreateNews / CreateHelp is "true", an item's
    /// page is rendered with its detail template and saved as {category directory}{file name or ID}.html;
    /// the page's address is stored in the item's FirstPage.
    /// </summary>
    public static partial class CreateHTML
    {
        public static void CreateNewsHtml(int id, string fileName)
        {
            VW_News model = DbSession.Default.Get<VW_News>(id);
            if (model == null || NewTools.GetAppWebConfig("CreateNews") != "true") return;
            tbNewsColumn column = DbSession.Default.Get<tbNewsColumn>(model.ColumnID);
            string page = SaveHtml(model, model.Title, model.DetaiPageURL, 0, IXTEZO.OConfig2.PrivateSet.temppath,
                column == null || string.IsNullOrEmpty(column.Directory) ? IXTEZO.OConfig.Common.NewsHtmlTargetPath : column.Directory, fileName, id);
            if (page != null) DbSession.Default.Update<tbNews>(tbNews._.FirstPage, page, tbNews._.ID == id);
        }

        public static void CreateHelpHtml(int id, string fileName)
        {
            VW_Help model = DbSession.Default.Get<VW_Help>(id);
            if (model == null || NewTools.GetAppWebConfig("CreateHelp") != "true") return;
            tbHelpColumn column = DbSession.Default.Get<tbHelpColumn>(model.ColumnID);
            string page = SaveHtml(model, model.Title, model.DetaiPageURL, 0, IXTEZO.OConfig2.PrivateSet.temppath,
                column == null || string.IsNullOrEmpty(column.Directory) ? IXTEZO.OConfig.Common.HelpHtmlTargetPath : column.Directory, fileName, id);
            if (page != null) DbSession.Default.Update<tbHelp>(tbHelp._.FirstPage, page, tbHelp._.ID == id);
        }

        /// <summary>
        /// Renders the item (thisobj) with the detail template named at index of detailNames (PC, then
        /// mobile, joined by AdminTools.Separate) under tempRoot and saves it under directory; returns
        /// the page's address, or null when the item names no template.
        /// </summary>
        internal static string SaveHtml(Entity model, string title, string detailNames, int index, string tempRoot, string directory, string fileName, int id)
        {
            fileName = PageName(fileName);
            string[] names = IXTEZO.Utls.StringUtls.Split(detailNames ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate);
            string name = names.Length > index ? names[index].Trim() : string.Empty;
            if (name.Length == 0) return null;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", title);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(tempRoot + "/DetailedTemp/" + name + "/index.html", context);
            string folder = "/" + (directory ?? string.Empty).Trim('/', ' ') + "/";
            string page = folder.Replace("//", "/") + (string.IsNullOrEmpty(fileName) ? id.ToString() : fileName.Trim()) + ".html";
            Directory.CreateDirectory(HostingEnvironment.MapPath(folder.Replace("//", "/")));
            File.WriteAllText(HostingEnvironment.MapPath(page), html);
            return page;
        }
    }
}
