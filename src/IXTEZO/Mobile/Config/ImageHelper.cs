using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace IXTEZO.Mobile.Config
{
    /// <summary>手机版缩略图: pictures scaled for the mobile site's lists and detail pages.</summary>
    public static class ImageHelper
    {
        /// <summary>Saves the picture at sourcePath (a physical path) as a JPEG of width x height at targetPath.</summary>
        public static void MakeSmallImage(string sourcePath, string targetPath, int width, int height)
        {
            if (width < 1 || height < 1 || !File.Exists(sourcePath)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            using (Image image = Image.FromFile(sourcePath))
            using (Bitmap small = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(small))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.Clear(Color.White);
                g.DrawImage(image, 0, 0, width, height);
                small.Save(targetPath, ImageFormat.Jpeg);
            }
        }
    }
}
