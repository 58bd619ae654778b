/*
 * Makes a captcha image on request: picks random characters, stores them and the current time in
 * the session, then draws each one separately rotated and sends the bitmap as the whole PNG
 * response body. The session is written before drawing, so a later check always compares against
 * the code this image shows.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace IXTEZO.Utls.Image
{
    /// <summary>
    /// 验证码图片: draws a random code, each character slightly rotated, as a PNG into the answer,
    /// and keeps the code in the session (SessionKey) with the time it was made, for
    /// BLL.OSecurity.CheckVerifyCode.
    /// </summary>
    public static partial class RotatedVisibleVerifyCode
    {
        /// <summary>The session entries holding the code and when it was made.</summary>
        public const string SessionKey = "IXTEZO.VerifyCode";
        public const string SessionTimeKey = "IXTEZO.VerifyCodeTime";

        /// <summary>Which characters the code is made of.</summary>
        public enum RandomStringMode
        {
            Number,
            Letter,
            Mix
        }

        private const string Digits = "0123456789";
        private const string Letters = "ABCDEFGHJKLMNPQRSTUVWXYZ";

        public static void ShowValidationCode(ref int seed, int length, int fontSize, RandomStringMode mode, Color foreColor, Color backColor)
        {
            // Adding the incremented caller seed to the tick count gives two calls in the same
            // tick different random sequences; the ref carries the counter across calls.
            Random random = new Random(unchecked(Environment.TickCount + ++seed));
            string chars = mode == RandomStringMode.Number ? Digits : mode == RandomStringMode.Letter ? Letters : Digits + Letters;
            char[] code = new char[length];
            for (int i = 0; i < length; i++) code[i] = chars[random.Next(chars.Length)];
            string text = new string(code);

            HttpContext context = HttpContext.Current;
            context.Session[SessionKey] = text;
            context.Session[SessionTimeKey] = DateTime.Now;

            // Each character gets a slot of fontSize+4 pixels plus 10 spare, e.g. 4 characters at
            // 20px make a 106x40 image.
            int width = length * (fontSize + 4) + 10, height = fontSize * 2;
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(foreColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(backColor);
                for (int i = 0; i < length; i++)
                {
                    // Save/Restore undoes the translate and rotate so each glyph starts fresh,
                    // centred on its slot and turned between -25 and 25 degrees.
                    GraphicsState state = g.Save();
                    g.TranslateTransform(8 + i * (fontSize + 4) + fontSize / 2f, height / 2f);
                    g.RotateTransform(random.Next(-25, 26));
                    g.DrawString(code[i].ToString(), font, brush, -fontSize / 2f, -fontSize / 2f);
                    g.Restore(state);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    // ClearContent drops anything already buffered so the response holds only the
                    // PNG bytes.
                    context.Response.ClearContent();
                    context.Response.ContentType = "image/png";
                    context.Response.BinaryWrite(stream.ToArray());
                }
            }
        }
    }
}
