// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder of the ThoughtWorks.QRCode library, which no registry
// serves. Encode draws a real QR code through the QRCoder package: the text's bytes in the given encoding,
// byte mode, the error correction asked for, the smallest version that holds them, QRCodeScale pixels a module.
using System;
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        /// <summary>
        /// 编码方式
        /// </summary>
        public enum ENCODE_MODE { BYTE }

        /// <summary>
        /// 纠错级别
        /// </summary>
        public enum ERROR_CORRECTION { M }

        public ENCODE_MODE QRCodeEncodeMode = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect = ERROR_CORRECTION.M;

        /// <summary>
        /// 版本，0 为按内容自动选择
        /// </summary>
        public int QRCodeVersion = 0;

        /// <summary>
        /// 每个模块的像素数
        /// </summary>
        public int QRCodeScale = 4;

        /// <summary>
        /// 把文本按指定编码生成二维码图片
        /// </summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(encoding.GetBytes(content), level))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
