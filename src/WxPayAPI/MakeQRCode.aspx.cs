/*
 * Renders the "data" query value as a QR code image and writes it to the response as JPEG. The
 * encoder uses byte mode, error correction level M and version 0, and the module scale comes from
 * the "scale" query value. Without data, nothing is written.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using ThoughtWorks.QRCode.Codec;

namespace WxPayAPI
{
    public class MakeQRCode : System.Web.UI.Page
    {
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            string data = Request.QueryString["data"];
            string scale = Request.QueryString["scale"];
            if (!string.IsNullOrEmpty(data))
            {
                int scaletmp = 4;
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                qrCodeEncoder.QRCodeVersion = 0;

                int _scale;
                // A missing or non-numeric scale keeps the default 4: scale=8 gives 8, while
                // scale=abc stays at 4.
                if (!string.IsNullOrEmpty(scale) && int.TryParse(scale, out _scale))
                {
                    scaletmp = _scale;
                }
                qrCodeEncoder.QRCodeScale = scaletmp;

                Bitmap image = qrCodeEncoder.Encode(data, Encoding.Default);
                MemoryStream memStream = new MemoryStream();
                image.Save(memStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                Response.BinaryWrite(memStream.GetBuffer());
                Response.End();
            }
        }
        #endregion
    }
}
