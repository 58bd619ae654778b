using System.Drawing;
using System.IO;
using System.Web.Hosting;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Mobile
{
    /// <summary>手机版图片: the mobile site's copy of an item's picture, sized for its category's list (ColumnExtend).</summary>
    public static partial class CreateMobile
    {
        /// <summary>
        /// While the mobile site is on, saves the picture at path again as /Mobile{path}, scaled to
        /// the width and height the category's extension settings give (unscaled when they give none).
        /// </summary>
        public static void UploadFileAndSaveObject(string columnId, ColumnType type, string path)
        {
            if (IXTEZO.Mobile.MobileConfig.MEnableMobile != "true" || string.IsNullOrEmpty(path) || !path.StartsWith("/")) return;
            string source = HostingEnvironment.MapPath(path);
            if (!File.Exists(source)) return;
            string target = HostingEnvironment.MapPath("/Mobile" + path);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            ColumnExtend size = ColumnExtendXMLTools.ReadInfo(ComUtls.ParseInt(columnId, 0), type);
            if (size == null || size.Width < 1 || size.Height < 1)
            {
                File.Copy(source, target, true);
                return;
            }
            using (Image image = Image.FromFile(source))
            using (Bitmap scaled = new Bitmap(image, size.Width, size.Height))
            {
                scaled.Save(target, image.RawFormat);
            }
        }

        /// <summary>Copies one of the item's gallery pictures to /Mobile{path}.</summary>
        public static void UploadFileAndSaveOthersPhoto(string columnId, ColumnType type, string path)
        {
            CopyToMobile(path);
        }

        private static void CopyToMobile(string path)
        {
            path = (path ?? string.Empty).Trim();
            if (!path.StartsWith("/") || path.Contains("..")) return;
            string source = HostingEnvironment.MapPath(path);
            if (source == null || !File.Exists(source)) return;
            string target = HostingEnvironment.MapPath("/Mobile" + path);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
        }

        /// <summary>将内容按&lt;p&gt;分离: the content's paragraphs (&lt;p&gt;...&lt;/p&gt;), or the whole content when it has none.</summary>
        public static List<string> SplitToP(string content)
        {
            List<string> list = new List<string>();
            foreach (Match p in Regex.Matches(content ?? string.Empty, @"<p\b[^>]*>.*?</p>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                list.Add(p.Value);
            }
            if (list.Count == 0)
            {
                list.Add(content ?? string.Empty);
            }
            return list;
        }
    }
}
