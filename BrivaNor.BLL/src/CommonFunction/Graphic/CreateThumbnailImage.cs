/*
 * Makes a JPEG thumbnail from an image file and can stamp a watermark image in one corner. The
 * public CreSmaPic overloads parse a ConfigKey of the form width|height|mode, fall back to mode hw
 * when the mode is unknown, and call the last CreateSmallPicture overload. That overload sizes the
 * output by mode, draws the chosen source region onto a white canvas with bicubic scaling, adds
 * the watermark and saves at the requested JPEG quality. The original image size comes back
 * through the ref PicWidth and PicHeight parameters, and any existing file at the thumbnail path
 * is deleted first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BrivaNor.BLL.CommonFunction.Graphic
{
    public class CreateThumbnailImage
    {
        #region 生成缩略图

        /// <summary>
        /// 无水印
        /// </summary>
        /// <param name="originalImagePath"></param>
        /// <param name="thumbnailPath"></param>
        /// <param name="PicWidth"></param>
        /// <param name="PicHeight"></param>
        /// <param name="ConfigKey"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool CreSmaPic(string originalImagePath, string thumbnailPath, ref int PicWidth, ref int PicHeight, string ConfigKey,
                                    int level)
        {
            // A blank watermark path makes the final overload skip the watermark step, and
            // position -1 matches no corner.
            return CreSmaPic(originalImagePath, thumbnailPath, ref PicWidth, ref PicHeight, ConfigKey, "", -1, level);
        }

        /// <summary>
        ///  带水印
        /// </summary>
        /// <param name="originalImagePath"></param>
        /// <param name="thumbnailPath"></param>
        /// <param name="ConfigKey"></param>
        /// <param name="WatermarkPath"></param>
        /// <param name="position"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool CreSmaPic(string originalImagePath, string thumbnailPath, string ConfigKey, string WatermarkPath,
                                     int position, int level)
        {
            // The original size written into these locals is not returned to the caller.
            int _PicWidth = 0;
            int _PicHeight = 0;
            return CreSmaPic(originalImagePath, thumbnailPath, ref _PicWidth, ref _PicHeight, ConfigKey, WatermarkPath, position, level);
        }

        /// <summary>
        ///  无水印
        /// </summary>
        /// <param name="originalImagePath"></param>
        /// <param name="thumbnailPath"></param>
        /// <param name="ConfigKey"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool CreSmaPic(string originalImagePath, string thumbnailPath, string ConfigKey,
                                     int level)
        {
            int _PicWidth = 0;
            int _PicHeight = 0;
            return CreSmaPic(originalImagePath, thumbnailPath, ref _PicWidth, ref _PicHeight, ConfigKey, "", -1, level);
        }

        /// <summary>
        ///  无水印.level默认为99
        /// </summary>
        /// <param name="originalImagePath"></param>
        /// <param name="thumbnailPath"></param>
        /// <param name="ConfigKey"></param>
        /// <returns></returns>
        public static bool CreSmaPic(string originalImagePath, string thumbnailPath, string ConfigKey)
        {
            int _PicWidth = 0;
            int _PicHeight = 0;
            // 99 becomes the JPEG quality level of the saved file.
            return CreSmaPic(originalImagePath, thumbnailPath, ref _PicWidth, ref _PicHeight, ConfigKey, "", -1, 99);
        }

        /// <summary>
        ///  带水印
        /// </summary>
        /// <param name="originalImagePath"></param>
        /// <param name="thumbnailPath"></param>
        /// <param name="ConfigKey"></param>
        /// <param name="WatermarkPath"></param>
        /// <param name="position"></param>
        /// <param name="level"></param>
        /// <param name="PicWidth"></param>
        /// <param name="PicHeight"></param>
        /// <returns></returns>
        public static bool CreSmaPic(string originalImagePath, string thumbnailPath, ref int PicWidth, ref int PicHeight, string ConfigKey,
                                    string WatermarkPath, int position, int level)
        {
            // Deleting first lets File.Copy succeed in the same-size case, because File.Copy
            // without overwrite throws when the target already exists.
            if (File.Exists(thumbnailPath))
            {
                File.Delete(thumbnailPath);
            }

            // "200|150|cut" gives width 200, height 150 and mode cut; a key with fewer than three
            // parts, or with non-numeric sizes, throws.
            string[] _str = ConfigKey.Trim().Split('|');
            int _width = Int32.Parse(_str[0]);
            int _height = Int32.Parse(_str[1]);
            string _mode = _str[2].ToString().ToLower();
            // Known modes pass through unchanged; anything else, for example "fit", becomes hw,
            // which stretches the image to the exact size.
            switch (_mode)
            {
                case "hw":
                    break;
                case "w":
                    break;
                case "maxw":
                    break;
                case "h":
                    break;
                case "cut":
                    break;
                case "maxwh":
                    break;
                default:
                    _mode = "hw";
                    break;
            }
            bool _result = CreateSmallPicture(originalImagePath, thumbnailPath, _width, _height, _mode, ref PicWidth, ref PicHeight,
               WatermarkPath, position, level);
            System.GC.Collect();
            return _result;
        }

        /// <summary>
        ///  无水印
        /// </summary>
        /// <param name="originalImagePath">原始图片</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="thumbnailPath">缩略图路径</param>
        /// <param name="mode">缩略图生成模式[w:定宽;h:定高;HW:原图压缩;cut:裁切] </param>
        /// <param name="level">缩略图清晰度(1-100) </param>
        /// <returns></returns>
        private static bool CreateSmallPicture(string originalImagePath, string thumbnailPath, int width, int height, string mode,
                                       int level)
        {
            // These private overloads fill in the missing watermark arguments or size outputs and
            // forward to the final overload.
            int _PicWidth = 0;
            int _PicHeight = 0;
            return CreateSmallPicture(originalImagePath, thumbnailPath, width, height, mode, ref _PicWidth, ref _PicHeight, "", -1, level);
        }

        /// <summary>
        /// 根据尺寸参数生成
        /// </summary>
        /// <param name="originalImagePath">原图片</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="thumbnailPath">缩略图路径</param>
        /// <param name="mode">缩略图生成模式[w:定宽;h:定高;HW:原图压缩;cut:裁切]</param>
        /// <param name="WatermarkPath">水印路径</param>
        /// <param name="position">水印位置</param>
        /// <param name="level">缩略图清晰度(1-100)</param>
        /// <returns></returns>
        private static bool CreateSmallPicture(string originalImagePath, string thumbnailPath, int width, int height, string mode,
                                       string WatermarkPath, int position, int level)
        {
            int _PicWidth = 0;
            int _PicHeight = 0;

            return CreateSmallPicture(originalImagePath, thumbnailPath, width, height, mode, ref _PicWidth, ref _PicHeight, WatermarkPath, position, level);
        }

        /// <summary>
        /// 无水印
        /// </summary>
        /// <param name="originalImagePath">原图片</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="thumbnailPath">缩略图路径</param>
        /// <param name="mode">缩略图生成模式[w:定宽;h:定高;HW:原图压缩;cut:裁切] </param>
        /// <param name="PicWidth">图片宽度</param>
        /// <param name="PicHeight">图片高度</param>
        /// <param name="level">缩略图清晰度(1-100)</param>
        /// <returns></returns>
        private static bool CreateSmallPicture(string originalImagePath, string thumbnailPath, int width, int height, string mode,
                                 ref int PicWidth, ref int PicHeight, int level)
        {
            return CreateSmallPicture(originalImagePath, thumbnailPath, width, height, mode, ref PicWidth, ref PicHeight, "", -1, level);
        }

        /// <summary>
        /// 根据尺寸参数生成
        /// </summary>
        /// <param name="originalImagePath">原图片</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="thumbnailPath">缩略图路径</param>
        /// <param name="mode">缩略图生成模式[w:定宽;h:定高;HW:原图压缩;cut:裁切]</param>
        /// <param name="PicWidth">图片宽度</param>
        /// <param name="PicHeight">图片高度</param>
        /// <param name="WatermarkPath">水印路径</param>
        /// <param name="position">水印位置</param>
        /// <param name="level">缩略图清晰度(1-100)</param>
        /// <returns></returns>
        private static bool CreateSmallPicture(string originalImagePath, string thumbnailPath, int width, int height, string mode,
                                 ref int PicWidth, ref int PicHeight, string WatermarkPath, int position, int level)
        {
            // Because pad is 0, the destination rectangle starts at the origin and the watermark
            // corners sit flush with the canvas edges.
            int pad = 0;
            
            //检查目录是否存在，不存在则创建
            if (thumbnailPath.IndexOf("\\") > -1)
            {
                // The parent folder is created only for paths containing a backslash; a path using
                // forward slashes skips this step.
                string directory = thumbnailPath.Substring(0, thumbnailPath.LastIndexOf("\\"));
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
            //从文件取得图片对象
            Image originalImage = Image.FromFile(originalImagePath);
            // Image.FromFile keeps the source file locked until originalImage is disposed in the
            // finally blocks below.
            Bitmap imageBanner = null;
            Graphics canvas = null;
            Image wImg = null;
            try
            {

            //缩略图宽、高
            int templateWidth = width;
            int templateHeight = height;

            //裁剪图片坐标点
            int xPoint = 0;
            int yPoint = 0;

            //原始图片宽度、高度（裁剪宽度和高度）
            int _PicWidth = originalImage.Width;
            int _PicHeight = originalImage.Height;

            //传出原始图片宽度和高度
            PicWidth = _PicWidth;
            // The caller receives the original dimensions, not the thumbnail's.
            PicHeight = _PicHeight;

            // An image already at the target size is copied byte for byte, so it is not re-encoded
            // or watermarked, and it keeps its source format even when that is not JPEG.
            if (_PicWidth == width && _PicHeight == height)
            {
                File.Copy(originalImagePath, thumbnailPath);
                originalImage.Dispose();
                return true;
            }
            //生成缩略图开始
            mode = mode.ToLower();

            switch (mode)
            {
                case "w":       //定宽，高度按比例缩放
                    // The height follows the aspect ratio in integer arithmetic: an 800x600 source
                    // at width 200 gives 600*200/800 = 150.
                    templateHeight = originalImage.Height * templateWidth / originalImage.Width;
                    break;
                case "maxw":       //最大宽度，高度按比例缩放
                    //宽度大于限定宽度时，按定宽
                    if (_PicWidth >= width)
                    {
                        templateWidth = width;
                        templateHeight = originalImage.Height * templateWidth / originalImage.Width;
                    }
                    else //宽度小于限定时，保持原图宽度
                    {
                        // maxw never enlarges: a 120-wide source with a width limit of 200 stays
                        // 120 wide and keeps its own height.
                        templateWidth =_PicWidth;
                        templateHeight = originalImage.Height * templateWidth / originalImage.Width;
                    }
                    break;
                case "h":
                    // An 800x600 source at height 150 gives a width of 800*150/600 = 200.
                    templateWidth = originalImage.Width * templateHeight / originalImage.Height;	//定高，宽度按比例缩放
                    break;
                case "cut":		//裁剪
                    //原图宽高比例大于指定宽高的比例，裁剪左右
                    if ((double)originalImage.Width / (double)originalImage.Height > (double)templateWidth / (double)templateHeight)
                    {
                        // When the source is wider than the target ratio, the full height is kept
                        // and a centred strip is taken: 800x600 to 200x200 uses a region 600 wide
                        // starting at x = 100.
                        _PicHeight = originalImage.Height;
                        _PicWidth = originalImage.Height * templateWidth / templateHeight;
                        yPoint = 0;
                        xPoint = (originalImage.Width - _PicWidth) / 2;
                    }
                    else //原图宽高比例小于指定宽高的比例，裁剪上下
                    {
                        // Otherwise the full width is kept and the region is centred vertically:
                        // 600x800 to 200x200 uses a region 600 high starting at y = 100.
                        _PicWidth = originalImage.Width;
                        _PicHeight = originalImage.Width * height / width;
                        xPoint = 0;
                        yPoint = (originalImage.Height - _PicHeight) / 2;
                    }
                    break;
                case "maxwh":
                    // maxwh fits the whole image inside the box without cropping by shrinking the
                    // side that overshoots: 800x600 into 200x200 gives 200x150.
                    yPoint = 0;
                    xPoint = 0;
                    _PicWidth = originalImage.Width;
                    _PicHeight = originalImage.Height;
                    //原图宽高比例小于指定宽高的比例，宽度缩小
                    if ((double)originalImage.Width / (double)originalImage.Height < (double)templateWidth / (double)templateHeight)
                    {
                        templateWidth = originalImage.Width * templateHeight / originalImage.Height;	//定高，宽度按比例缩放
                    }
                    else //原图宽高比例大于指定宽高的比例，高度缩小
                    {
                        templateHeight = originalImage.Height * templateWidth / originalImage.Width;
                    }
                    break;
                // hw keeps the width and height as given, so the whole source is stretched into
                // that box and may distort.
                case "hw"://指定高宽缩放（可能变形）				
                default:
                    break;
            }

            //新建一个bmp图片
            imageBanner = new Bitmap(templateWidth, templateHeight);

            //新建一个画板
            canvas = Graphics.FromImage(imageBanner);
            //设置高质量插值法
            canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            //设置高质量,低速度呈现平滑程度
            canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The white fill shows through wherever the source is transparent, since the JPEG
            // output has no alpha channel.
            canvas.Clear(Color.White);
            // The second rectangle is the region taken from the original, which only cut narrows;
            // the first rectangle covers the whole canvas.
            canvas.DrawImage(originalImage,
                             new Rectangle(0 - pad, 0 - pad, templateWidth + pad, templateHeight + pad),
                             new Rectangle(xPoint, yPoint, _PicWidth, _PicHeight),
                             GraphicsUnit.Pixel);
            //绘图水印
            if (WatermarkPath.Trim() != "")
            {
                // Position 1 is top-left, 2 top-right, 3 bottom-left and 4 bottom-right; any other
                // value leaves the watermark at top-left.
                int ox = 0;
                int oy = 0;
                wImg = Image.FromFile(WatermarkPath);
                switch (position)
                {
                    case 1:
                        ox = pad;
                        oy = pad;
                        break;
                    case 2:
                        ox = templateWidth - wImg.Width - pad;
                        oy = pad;
                        break;
                    case 3:
                        ox = pad;
                        oy = templateHeight - wImg.Height - pad;
                        break;
                    case 4:
                        ox = templateWidth - wImg.Width - pad;
                        oy = templateHeight - wImg.Height - pad;
                        break;
                }
                // A watermark wider than the canvas gives a negative offset, which is flipped to
                // positive: a 250-wide mark on a 200-wide canvas at position 2 gives ox = -50,
                // then 50.
                if (ox < 0)
                {
                    ox = ox * -1;
                }
                if (oy < 0)
                {
                    oy = oy * -1;
                }
                canvas.DrawImage(wImg, new Point(ox, oy));
            }

            //保存缩略图像
            try
            {
                //保存图片
                //以下代码为保存图片时，设置压缩质量
                ImageCodecInfo[] CodecInfos = ImageCodecInfo.GetImageEncoders();
                // The last encoder whose MIME type is image/jpeg is used, so the file is JPEG
                // whatever extension thumbnailPath has.
                ImageCodecInfo jpegICIinfo = null;
                foreach (ImageCodecInfo o in CodecInfos)
                {
                    if (o.MimeType == "image/jpeg")
                        jpegICIinfo = o;
                }

                EncoderParameters ep = new EncoderParameters();
                // level is the JPEG quality, from 0 to 100; higher values keep more detail and
                // produce larger files.
                ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)level);
                imageBanner.Save(thumbnailPath, jpegICIinfo, ep);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                originalImage.Dispose();
                imageBanner.Dispose();
                canvas.Dispose();
            }
            }
            finally
            {
                // The outer finally releases whatever is still held when an exception happens
                // outside the inner try, for example while loading the watermark.
                if (wImg != null) wImg.Dispose();
                if (canvas != null) canvas.Dispose();
                if (imageBanner != null) imageBanner.Dispose();
                originalImage.Dispose();
            }
            System.GC.Collect();
            return true;
        }

        #endregion
    }
}
