using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Belderen.Imaging.WaterMark
{
    class WaterMark
    {
        private string _workingDirectory;
        private string _copyright;
        /// <summary>
        /// Holds the loaded source during MarkImage, and afterwards the finished copy that gets
        /// saved.
        /// </summary>
        private Image _imagePhoto;
        private Image _imageWatermark;
        private ContentAlignment _copyrightPosition;
        private ContentAlignment _imagePosition;
        private Font _copyrightFont;

        public WaterMark(string WorkingDirectory, string Copyright, ContentAlignment CopyrightPos, Font CopyrightFont, Image ImgWatermark, ContentAlignment WaterMarkImagePos)
        {
            _workingDirectory = WorkingDirectory;
            _copyright = Copyright;
            _copyrightPosition = CopyrightPos;
            _copyrightFont = CopyrightFont;
            _imageWatermark = ImgWatermark;
            _imagePosition = WaterMarkImagePos;
        }

        /// <summary>
        /// With no watermark image, MarkImage skips the image step, so the image position left at
        /// its default is never read.
        /// </summary>
        public WaterMark(string WorkingDirectory, string Copyright, ContentAlignment CopyrightPos, Font CopyrightFont)
        {
            _workingDirectory = WorkingDirectory;
            _copyright = Copyright;
            _copyrightPosition = CopyrightPos;
            _copyrightFont = CopyrightFont;
            _imageWatermark = null;
        }

        /// <summary>
        /// Loads srcPic, stamps it, and overwrites dstPic using a format taken from dstPic's
        /// extension.
        /// </summary>
        public void MarkImage(string srcPic, string dstPic)
        {
            /*
             * 1、获得原始图片的宽高
             * 2、创建新的Bitmap对象，将原始图片加载到当前新的Bitmap对象中，
             * 因为器图片本身还存留有可读取的图片格式信息，不能修改图像的情况下写入到该图片。
             * 因此采用这种形式来使得后面的图片可写，否则后面的创建过程中会报错
             * 3、根据原始的图片创建新的画布，
             * 4、创建字体。创建画笔，创建位置
             * 5、测量字符串的大小。
             * 6、保存图片
             * 7、释放相应资源。
             * 
             */
            // Declared with using, so these objects are released also when a step below throws.
            using Image photo = _imagePhoto = ImageIO.Load(srcPic, false);
            // These source dimensions size both canvases and drive every caption and watermark
            // position below.
            int Width = _imagePhoto.Width;                  //获得该图片的宽
            int Height = _imagePhoto.Height;                //获得该图片的高
            using Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            // Copying the source DPI into the canvas makes the saved file keep the source's
            // resolution.
            bitmap.SetResolution(_imagePhoto.HorizontalResolution  //设置画布分辨率（每英寸像素点）
                    , _imagePhoto.VerticalResolution);
            using Graphics g = Graphics.FromImage(bitmap);          //设置画布
            //设置质量
            g.SmoothingMode = SmoothingMode.AntiAlias;
            //装载图片到新的画布中。
            g.DrawImage(_imagePhoto, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel);
            //创建七种不同字体的大小
            int[] sizes = new int[] { 16, 14, 12, 10, 8, 6, 4 };
            // Starts as null so the disposal at the top of the loop has nothing to release on the
            // first pass.
            Font crFont=null;                //声明Font的init对象防止抛出未声明异常
            SizeF crSize = new SizeF();      //设置字体的大小
            //测量字符串的大小
            for (int i = 0; i < 7; i++)      //循环测量生成不同的字体
            {
                // Each rejected size's font is released before the next is made, so only the
                // chosen font survives the loop and is later disposed through the using
                // declaration.
                crFont?.Dispose();
                crFont = new Font(_copyrightFont.Name, sizes[i], _copyrightFont.Style);
                crSize = g.MeasureString(_copyright, crFont);
                // For example, with Width 300, a caption measuring 320 at 16pt fails and one
                // measuring 280 at 14pt stops the loop with 14pt. If no size fits, the loop ends
                // with the 4pt font.
                if ((ushort)crSize.Width < (ushort)Width)
                    break;
            }
            // yPixlesFromBottom ends up as the top edge of the text measured from the image top,
            // and xCenterOfImg as the horizontal center of the text. Any alignment value outside
            // the nine cases leaves both at zero.
            float yPixlesFromBottom = 0;
            float xCenterOfImg = 0;
            //判断文字水印的输出位置
            switch (_copyrightPosition)
            {
                case ContentAlignment.TopLeft:
                    {
                        //计算出Y坐标
                        int temp = (int)(Height * 0.95);
                        // With Height 1000 and a caption 20 high, top rows give 1000 - 950 - 10 =
                        // 40, middle rows 1000 - 500 - 10 = 490 and bottom rows 1000 - 50 - 10 =
                        // 940.
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        // Adding half the caption width to 10 puts the caption's left edge 10
                        // pixels in. The Right cases mirror this against Width.
                        xCenterOfImg = (crSize.Width / 2) + 10;
                        //定位的横坐标
                    }
                    break;
                case ContentAlignment.TopCenter:
                    {
                        int temp = (int)(Height * 0.95);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width / 2;
                    }
                    break;
                case ContentAlignment.TopRight:
                    {
                        int temp = (int)(Height * 0.95);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width - (crSize.Width / 2) - 10;
                    }
                    break;
                case ContentAlignment.MiddleLeft:
                    {
                        int temp = (int)(Height * 0.50);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = (crSize.Width / 2) + 10;
                    }
                    break;
                case ContentAlignment.MiddleCenter:
                    {
                        int temp = (int)(Height * 0.50);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width / 2;
                    }
                    break;
                case ContentAlignment.MiddleRight:
                    {
                        int temp = (int)(Height * 0.50);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width - (crSize.Width / 2) - 10;
                    }
                    break;
                case ContentAlignment.BottomLeft:
                    {
                        int temp = (int)(Height * 0.05);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = (crSize.Width / 2) + 10;
                    }
                    break;
                case ContentAlignment.BottomCenter:
                    {
                        int temp = (int)(Height * 0.05);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width / 2;
                    }
                    break;
                case ContentAlignment.BottomRight:
                    {
                        int temp = (int)(Height * 0.05);
                        yPixlesFromBottom = Height - temp - (crSize.Height / 2);
                        xCenterOfImg = Width - (crSize.Width / 2) - 10;
                    }
                    break;
            }
            //设置字符定位格式，居中
            using Font font = crFont;
            using StringFormat StrFormat = new StringFormat();
            // Centering makes each PointF below the horizontal middle of the text, while the
            // vertical position stays at its top. The caption is drawn twice: first in black one
            // pixel right and down, then in white at the exact point. Both use alpha 153 of 255,
            // which leaves a dark shadow behind the white text.
            StrFormat.Alignment = StringAlignment.Center;
            //定义文本灰度的画笔和画刷
            using SolidBrush semiTransBrush2 = new SolidBrush(Color.FromArgb(153, 0, 0, 0));
            //设置文本偏移
            g.DrawString(_copyright, crFont, semiTransBrush2,
                        new PointF(xCenterOfImg + 1, yPixlesFromBottom + 1), StrFormat);
            //定义文本位置和画刷    
            using SolidBrush semiTransBrush = new SolidBrush(Color.FromArgb(153, 255, 255, 255));
            //设置文本起始位置
            g.DrawString(_copyright, crFont, semiTransBrush,
                        new PointF(xCenterOfImg, yPixlesFromBottom), StrFormat);

            //============开始绘制图片水印==================//
            using Bitmap bitmap2 = new Bitmap(bitmap);
            // bitmap2 is a copy of the captioned canvas, and the watermark image is drawn onto
            // this copy.
            bitmap2.SetResolution(_imagePhoto.HorizontalResolution  //设置画布分辨率（每英寸像素点）
                   , _imagePhoto.VerticalResolution);
            using Graphics g2 = Graphics.FromImage(bitmap2);
            using ImageAttributes imgAttributes = new ImageAttributes();
            // Opaque pure green in the watermark image becomes fully transparent, so green areas
            // of the mark do not cover the photo.
            ColorMap[] remapTable = new ColorMap[] {
                new ColorMap() {
                    OldColor = System.Drawing.Color.FromArgb(255, 0, 255, 0),
                    NewColor = System.Drawing.Color.FromArgb(0, 0, 0, 0)
                }
            };
            // Both the remap and the matrix below use ColorAdjustType.Bitmap and reach the
            // watermark through the imgAttributes argument of DrawImage. The matrix scales alpha
            // by 0.3, so an opaque watermark pixel is drawn at about 77 of 255.
            imgAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);


            //创建ColorMatrix 对象 X，再创建一个默认的ColorMatrix，
            //然后设置它的Matrix33 的值为0.3
            ColorMatrix cmap = new ColorMatrix(new float[][]{
                   new float[]{1, 0, 0, 0, 0},  
                   new float[]{0, 1, 0, 0, 0},  
                   new float[]{0, 0, 1, 0, 0}, 
                   new float[]{0, 0, 0, 0.3f, 0}, 
                   new float[]{0, 0, 0, 0, 1}});
            //将ColorMatrix 赋予ImageAttribute 对象
            imgAttributes.SetColorMatrix(cmap, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            //判断图片水印显示的位置
            if (_imageWatermark!=null)
            {
                //记录水印的宽、高
                int markWidth = _imageWatermark.Width;            //获得水印的宽度
                // The watermark is drawn at its own pixel size with no scaling.
                int markHeight = _imageWatermark.Height;          //获得水印的高度
                //初始化绘图坐标
                int x = 0;
                int y = 0;
                // Each position keeps a 10-pixel margin from the edges it hugs. Centering uses
                // integer division: with Width 801 and markWidth 100, x is 400 - 50 = 350.
                // TopRight with Width 800 gives x = 690. Any other alignment value draws at (0,
                // 0).
                switch (_imagePosition)
                {
                    case ContentAlignment.TopLeft:
                        {
                            x = 10;
                            y = 10;
                        }
                        break;
                    case ContentAlignment.TopCenter:
                        {
                            x = (Width / 2) - (markWidth / 2);
                            y = 10;
                        }
                        break;
                    case ContentAlignment.TopRight:
                        {
                            x = (Width - markWidth) - 10;
                            y = 10;
                        }
                        break;
                    case ContentAlignment.MiddleLeft:
                        {
                            x = 10;
                            y = (Height / 2) - (markHeight / 2);
                        }
                        break;
                    case ContentAlignment.MiddleCenter:
                        {
                            x = (Width / 2) - (markWidth / 2);
                            y = (Height / 2) - (markHeight / 2);

                        }
                        break;
                    case ContentAlignment.MiddleRight:
                        {
                            x = (Width - markWidth) - 10;
                            y = (Height / 2) - (markHeight / 2);
                        }
                        break;
                    case ContentAlignment.BottomLeft:
                        {
                            x = 10;
                            y = (Height - markHeight) - 10;
                        }
                        break;
                    case ContentAlignment.BottomCenter:
                        {
                            x = (Width / 2) - (markWidth / 2);
                            y = (Height - markHeight) - 10;
                        }
                        break;
                    case ContentAlignment.BottomRight:
                        {
                            x = (Width - markWidth) - 10;
                            y = (Height - markHeight) - 10;
                        }
                        break;
                }
                //绘图。
                g2.DrawImage(_imageWatermark, new Rectangle(x, y, markWidth, markHeight), 0, 0,
                            markWidth, markHeight, GraphicsUnit.Pixel, imgAttributes);

            }

            //释放资源并保存图片
            _imagePhoto.Dispose();
            // From here _imagePhoto refers to bitmap2, the image that is saved. An existing dstPic
            // is deleted before Save, so if Save fails no file is left at that path.
            _imagePhoto = bitmap2;
            // The two Graphics objects are released here, the rest when the method ends.
            g.Dispose();
            g2.Dispose();
            //判断图片原来是否存在
            if (File.Exists(dstPic))
                File.Delete(dstPic);
            //将Bitmap 图片存储到目标路径下
            _imagePhoto.Save(dstPic, this.GetImageFormat(dstPic));
            _imagePhoto.Dispose();   //释放图片空间
        }
        //获得图片类型
        private System.Drawing.Imaging.ImageFormat GetImageFormat(string strFileName)
        {
            // Both this line and the switch take the text from the last dot to the end and write
            // it to standard output. A name with no dot makes LastIndexOf return -1, so this
            // Substring call throws. A dot that appears only in a directory name yields an
            // unmatched extension, which falls back to JPEG.
            Console.WriteLine(strFileName.Substring(strFileName.LastIndexOf(".")));
            // The extension is matched case-insensitively. Anything other than .bmp, .jpg, .jpeg,
            // .png, .gif, .tif or .tiff is saved as JPEG.
            switch (strFileName.Substring(strFileName.LastIndexOf(".")).ToLower())
            {
                case ".bmp": return System.Drawing.Imaging.ImageFormat.Bmp;
                case ".jpg":
                case ".jpeg": return System.Drawing.Imaging.ImageFormat.Jpeg;
                case ".png": return System.Drawing.Imaging.ImageFormat.Png;
                case ".gif": return System.Drawing.Imaging.ImageFormat.Gif;
                case ".tif":
                case ".tiff": return System.Drawing.Imaging.ImageFormat.Tiff;
            }
            //默认情况下返回jpeg 类型
            return System.Drawing.Imaging.ImageFormat.Jpeg;

        }
    }
}
