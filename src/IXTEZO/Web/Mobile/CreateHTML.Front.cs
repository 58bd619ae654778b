using IXTEZO.Entities;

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
    }
}
