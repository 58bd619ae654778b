using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine.Tools;

namespace IXTEZO.Web.Mobile
{
    /// <summary>
    /// 手机版静态页 (news and help): as IXTEZO.Web.Tools.CreateHTML, with the mobile detail template
    /// (second of DetaiPageURL), saved under /Mobile{category directory}; the address goes to MobilePage.
    /// </summary>
    public static partial class CreateHTML
    {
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
    }
}
