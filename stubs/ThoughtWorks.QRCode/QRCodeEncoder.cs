// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder: the same settings and Encode call, with the QR
// code drawn by the QRCoder package (byte mode; error correction as set; version 0 = the smallest
// that fits; QRCodeScale pixels per module).
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }
        public int QRCodeVersion { get; set; }
        public int QRCodeScale { get; set; }

        public QRCodeEncoder()
        {
            QRCodeEncodeMode = ENCODE_MODE.BYTE;
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
            QRCodeScale = 4;
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            var level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            bool utf8 = encoding != null && encoding.CodePage == Encoding.UTF8.CodePage;
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, utf8, false, QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale, Color.Black, Color.White, true);
            }
        }
    }
}
