using System.IO;
using System.Web;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;

namespace IXTEZO.Web.Mobile
{
    public static partial class CreateHTML
    {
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
