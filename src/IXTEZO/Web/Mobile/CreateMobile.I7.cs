using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web.Hosting;
using IXTEZO.Mobile;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Mobile
{
    /// <summary>移动化图库: the mobile site's copies of the pictures, sized as the category's mobile lists show them.</summary>
    public static partial class CreateMobile
    {
        /// <summary>
        /// While the mobile site is on, writes the picture again as "/Mobile" + path, scaled to the
        /// category's list size (Width x Height of the category; none set leaves it as it is).
        /// </summary>
        public static void UploadFileAndSaveObject(string columnId, ColumnType type, string photoPath)
        {
            if (MobileConfig.MEnableMobile != "true" || string.IsNullOrEmpty(photoPath) || !photoPath.StartsWith("/")) return;
            string source = HostingEnvironment.MapPath(photoPath);
            if (!File.Exists(source)) return;
            DataRow column = NVTools.Tools.GetColumn(type, ComUtls.ParseInt(columnId, 0));
            int width = column == null ? 0 : ComUtls.ParseInt(column["Width"], 0);
            int height = column == null ? 0 : ComUtls.ParseInt(column["Height"], 0);
            string target = HostingEnvironment.MapPath("/Mobile" + photoPath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (width < 1 || height < 1)
            {
                File.Copy(source, target, true);
                return;
            }
            using (Image image = Image.FromFile(source))
            using (Bitmap scaled = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(scaled))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, width, height);
                }
                scaled.Save(target, image.RawFormat);
            }
        }
    }
}
