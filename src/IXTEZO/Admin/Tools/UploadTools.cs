using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace IXTEZO.Admin.Tools
{
    /// <summary>
    /// 上传工具: the extensions allowed for each kind of upload, and shrinking a stored picture.
    /// </summary>
    public static class UploadTools
    {
        /// <summary>Kind of upload ("file", "image") → its allowed extensions, lower case with the dot, comma-separated.</summary>
        public static readonly Hashtable ExtTable = new Hashtable
        {
            { "file", ".rar,.zip,.7z,.gz,.pdf,.doc,.docx,.xls,.xlsx,.ppt,.pptx,.txt,.csv,.swf,.flv,.mp3,.mp4,.wmv,.avi,.jpg,.jpeg,.gif,.png,.bmp" },
            { "image", ".jpg,.jpeg,.gif,.png,.bmp" }
        };

        /// <summary>
        /// Shrinks the picture in place to maxWidth pixels wide (height in proportion), in its own
        /// format; the new size of the file in bytes, or 0 when it was not wider than that.
        /// </summary>
        public static int ResizePic(FileInfo file, int maxWidth)
        {
            Image src;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(file.FullName)))
            using (Image img = Image.FromStream(ms))
            {
                if (img.Width <= maxWidth) return 0;
                src = new Bitmap(img);
            }
            ImageFormat format = FormatOf(file.Extension);
            int height = Math.Max(1, (int)((long)src.Height * maxWidth / src.Width));
            using (src)
            using (Bitmap bmp = new Bitmap(maxWidth, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.DrawImage(src, 0, 0, maxWidth, height);
                }
                bmp.Save(file.FullName, format);
            }
            file.Refresh();
            return (int)file.Length;
        }

        private static ImageFormat FormatOf(string ext)
        {
            switch (ext.ToLower())
            {
                case ".png": return ImageFormat.Png;
                case ".gif": return ImageFormat.Gif;
                case ".bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Jpeg;
            }
        }
    }
}
