using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;

namespace Belderen.Imaging
{
   /// <summary>
   /// Klasse, mit welcher der Zugriff auf das PixelArray eines Bildes ermöglicht wird.
   /// </summary>
   public class BitmapUtil
   {
      /// <summary>
      /// Size of the raw pixel copy in bytes, stride times height, including row padding.
      /// </summary>
      private int _bytes;
      private System.Drawing.Imaging.ColorPalette _colorPalette;
      private Bitmap _image;
      private bool _modified;
      private byte[] _pictureData;
      private System.Drawing.Imaging.PixelFormat _pixelFormat;
      private Rectangle _rect;
      private int _stride;
      private int _width;
      /// <summary>
      /// Working copy of all pixels, indexed [x, y]; edits go here and are written back only by the
      /// Image getter.
      /// </summary>
      private Color[,] color;
      private int height;
      /// <summary>
      /// Shared by all instances and built lazily on first use.
      /// </summary>
      private static ColorPalette color8bppPalette = null;
      /// <summary>
      /// Maps every colour within a small box around each palette entry to that entry's index.
      /// </summary>
      private static Hashtable palettenFarben = null;

      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="bld"> Instanz vom Typ Bitmap. </param>
      public BitmapUtil(Bitmap bld)
      {
         _image = bld;
         // Reads the whole pixel buffer at construction, so large images cost width * height Color
         // values in memory.
         AssignValues();
      }

      /// <summary>
      /// Gibt die Breite des Bildes zurück.
      /// </summary>
      public int Width
      {
         get { return _width; }
      }

      /// <summary>
      /// Gibt die Höhe des Bildes zurück.
      /// </summary>
      public int Height
      {
         get { return height; }
      }

      /// <summary>
      /// Gibt das kompilierte Bild zurück oder setzt es.
      /// </summary>
      public Bitmap Image
      {
         set
         {
            _image = value;
            AssignValues();
         }
         get
         {
            // An unmodified image is returned as is, with no write-back.
            if (!_modified)
               return _image;

            // Write-back exists only for 24 and 32 bit formats; a modified image in any other
            // format yields null.
            switch (_pixelFormat)
            {
               case PixelFormat.Format24bppRgb:
                  return ReturnFormat24BppRgb();
                     
               case PixelFormat.Format32bppArgb:
                  return ReturnFormat32BppArgb();

               default:
                  return null;
            }
         }
      }

      /// <summary>
      /// Forces both static lookup tables to be built now, so the cost is not paid on the first
      /// conversion.
      /// </summary>
      public static void InitializeColor()
      {
         var x = Color8bppPalette;
         var y = PalettenFarben;
      }

      /// <summary>
      /// Konvertiert ein Farbbild in eine 8Bpp indiziertes Bild mit Windows Betriebssystem- Farben
      /// </summary>
      public Bitmap ConvertTo8Bpp()
      {
         // An offset of 15 is added to each channel before rounding down to a multiple of 51; for
         // example 40 becomes 55 and then 51.
         return ConvertTo8Bpp(15);
      }

      /// <summary>
      /// Every pixel becomes one palette index: colours close to a palette entry keep that entry's
      /// index, all others go to the 216-colour cube at indices 40 to 255.
      /// </summary>
      public Bitmap ConvertTo8Bpp(int parameter)
      {
         // Create target image, indexed, 8 bit
         Bitmap targetImage = new Bitmap(_width, height, PixelFormat.Format8bppIndexed);

         // Save, we use the same horizontal and vertical resolutions as the source
         targetImage.SetResolution(_image.HorizontalResolution, _image.VerticalResolution);

         // Lock target bitmap raw data
         BitmapData targetData = targetImage.LockBits(new Rectangle(0, 0, _width, height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

         // The target stride is padded to a multiple of four bytes, so rows are addressed with it
         // and not with the width.
         int targetStride = targetData.Stride;
                     
         // Preset palette
         targetImage.Palette = Color8bppPalette;
            
         Hashtable lHt=new Hashtable();

         byte indizieren = 40;

         // Six levels per channel (0, 51, 102, 153, 204, 255) give 6*6*6 = 216 colours, so the
         // indices run from 40 to exactly 255 and the byte never wraps.
         for (int r = 0; r < 256; r += 51)
            for (int g = 0; g < 256; g += 51)
               for (int b = 0; b < 256; b += 51)
                  lHt[Color.FromArgb(r, b, g)] = indizieren++;

         int bytes=this.height * targetStride;
         byte[] rgbValues=new byte[bytes];

         for (int x=0;x<this._width;x++)
            for (int y=0;y<this.height;y++)
            {
               Color colActual=this.color[x, y];
               // One byte per pixel, so the offset is the row start plus the column; padding bytes
               // at the row end stay zero.
               int position=y * targetStride + x;
               // The exact lookup against the system palette neighbourhood runs first, so a
               // near-system colour is never moved onto the cube.
               rgbValues[position] = PalettenFarben.ContainsKey(colActual) ? (byte)PalettenFarben[colActual] : (byte)lHt[ColorFuer8bpp(colActual, parameter)];
            }

         // Copy data into the target bitmap
         
         IntPtr targetValues=targetData.Scan0;
         
         // The buffer holds height * stride bytes, padding included, which matches the size of the
         // locked target data.
         Marshal.Copy(rgbValues, 0, targetValues, bytes);
         
         // Unlock target bitmap data
         targetImage.UnlockBits(targetData);

         return targetImage;
      }

      /// <summary>
      /// Ändert alle Pixel von Farbe1 zu Farbe2.
      /// </summary>
      /// <param name="f1">Farbe die gesucht wird.</param>
      /// <param name="f2">Farbe die an die alte Stelle schreibt wird.</param>
      public void ChangeColor(Color f1, Color f2)
      {
         // Only exact matches are replaced, alpha included, because Color equality compares the
         // full value.
         for (int i = 0; i < height; i++)
         {
            for (int j = 0; j < _width; j++)
            {
               if (color[j, i] == f1)
               {
                  color[j, i] = f2;
                  _modified = true;
               }
            }
         }
      }

      /// <summary>
      /// Gibt die Image aus einem Stream zurück.
      /// </summary>
      /// <param name="imageSourceStream">Stream in dem ein Image steht.</param>
      /// <returns>Gibt das Image in den Stream als Imageobjekt zurück.</returns>
      public Image GetImage(Stream imageSourceStream)
      {
         ImageConverter aImgCov=new ImageConverter();
         var memoryStream = new MemoryStream();
         imageSourceStream.CopyTo(memoryStream);
         var imageSourceByteArray= memoryStream.ToArray();

         return (Image)aImgCov.ConvertFrom(imageSourceByteArray);
      }

      /// <summary>
      /// Gibt die Farbe des Pixels zurück.
      /// </summary>
      /// <param name="x">X-Koordinate.</param>
      /// <param name="y">Y-Koordinate.</param>
      /// <returns>Die Farbe des Pixels.</returns>
      public Color GetPixel(int x, int y)
      {
         return color[x, y];
      }

      /// <summary>
      /// Das Pixel an der Stelle X,Y, mit der entsprechenden Farbe setzen.
      /// </summary>
      /// <param name="x"> X-Position des Pixels</param>
      /// <param name="y"> Y-Position des Pixels</param>
      /// <param name="col">Neue Farbe.</param>
      public void SetPixel(int x, int y, Color col)
      {
         color[x, y] = col;
         _modified = true;
      }

      /// <summary>
      /// Gibt die Image mit transparentem hintergrund zurück.
      /// </summary>
      /// <param name="transparentColor"> Zielhintergrundfarbe</param>
      /// <returns> Das transparente Image.</returns>
      public Bitmap GetTransparent(Color transparentColor)
      {
         return GetTransparent(transparentColor, 0);
      }

      /// <summary>
      /// Pixels whose ARGB equals the given colour get the given alpha; all others keep their own
      /// alpha.
      /// </summary>
      public Bitmap GetTransparent(Color transparentColor, byte tranparenz)
      {
         // Four bytes per pixel are already a multiple of four, so this stride needs no padding.
         int stride = _width * 4;

         Bitmap imageReturn = new Bitmap(_width, height, PixelFormat.Format32bppArgb);

         byte[] pictureData = new byte[height * stride];
         for (int y = 0; y < height; y++)
         {
            for (int x = 0; x < _width; x++)
            {            
               // Memory order per pixel is B, G, R, A, so alpha sits at offset 3.
               pictureData[(y * _width * 4) + (x * 4) + 3] =  (color[x, y].ToArgb() == transparentColor.ToArgb() ? tranparenz : color[x, y].A);
               pictureData[(y * _width * 4) + (x * 4) + 2] = color[x, y].R;
               pictureData[(y * _width * 4) + (x * 4) + 1] = color[x, y].G;
               pictureData[(y * _width * 4) + (x * 4)] = color[x, y].B;
            }
         }

         // The rectangle has the source size, which is also the size of the new bitmap.
         BitmapData bitmapData = imageReturn.LockBits(_rect, ImageLockMode.WriteOnly, imageReturn.PixelFormat);
         IntPtr ptr = bitmapData.Scan0;
         Marshal.Copy(pictureData, 0, ptr, height * stride);
         imageReturn.UnlockBits(bitmapData);
         return imageReturn;
      }

      /// <summary>
      /// Setzt alle Übergabeparameter.
      /// </summary>
      private void AssignValues()
      {
         // The palette is read before the switch because the indexed formats below look their
         // colours up in it.
         _colorPalette = _image.Palette;
         _pixelFormat = _image.PixelFormat;
         _width = _image.Width;
         height = _image.Height;

         _rect = new Rectangle(0, 0, _width, height);

         // The data is locked in the image's own format, so the byte layout depends on that
         // format.
         BitmapData aData = _image.LockBits(_rect, ImageLockMode.ReadOnly, _image.PixelFormat);
         
         IntPtr ptr = aData.Scan0;
         // The stride can be larger than width times bytes per pixel because GDI+ pads each row.
         _stride = aData.Stride;

         _bytes = _stride * height;

         _pictureData = new byte[_bytes];

         Marshal.Copy(ptr, _pictureData, 0, _bytes);

         _image.UnlockBits(aData);

         color = new Color[_width, height];

         // Formats not listed leave the colour array at its default values.
         switch (_pixelFormat)
         {
            case PixelFormat.Format24bppRgb:
               Format24BppRgb();
               break;

            case PixelFormat.Format1bppIndexed:
               Format1BppIndexed();
               break;

            case PixelFormat.Format4bppIndexed:
               Format4BppIndexed();
               break;

            case PixelFormat.Format8bppIndexed:
               Format8BppIndexed();
               break;

            case PixelFormat.Format32bppArgb:
               Format32BppArgb();
               break;
         }

         _modified = false;
      }

      #region Pixelformate

      /// <summary>
      /// Zuweisung des Farbwertes bei PixelFormat.Format32bppArgb
      /// </summary>
      private void Format32BppArgb()
      {
         for (int i = 0; i < height; i++)
         {
            for (int j = 0; j < _width; j++)
               color[j, i] = Color.FromArgb(_pictureData[i * _stride + j * 4 + 3], _pictureData[i * _stride + j * 4 + 2], _pictureData[i * _stride + j * 4 + 1], _pictureData[i * _stride + j * 4]);
         }
      }

      /// <summary>
      /// Zuweisung des Farbwertes bei PixelFormat.Format24bppRgb
      /// </summary>
      private void Format24BppRgb()
      {
         for (int i = 0; i < height; i++)
         {
            for (int j = 0; j < _width; j++)
               color[j, i] = Color.FromArgb(_pictureData[i * _stride + j * 3 + 2], _pictureData[i * _stride + j * 3 + 1], _pictureData[i * _stride + j * 3]);
         }
      }

      /// <summary>
      /// Zuweisung des Farbwertes bei PixelFormat.Format8bppIndexed
      /// </summary>
      private void Format8BppIndexed()
      {
         for (int i = 0; i < height; i++)
         {
            for (int j = 0; j < _width; j++)
               color[j, i] = _colorPalette.Entries[_pictureData[i * _stride + j]];
         }
      }

      /// <summary>
      /// Zuweisung des Farbwertes bei PixelFormat.Format4bppIndexed
      /// </summary>
      private void Format4BppIndexed()
      {
         for (int i = 0; i < height; i++)
         {            
            for (int j = 0; j < _width; j++)
            {
               // Two pixels share one byte; even columns take the high four bits and odd columns
               // the low four bits.
               if (j % 2 == 0)
                  color[j, i] = _colorPalette.Entries[HighByte(_pictureData[i * _stride + j / 2])];
               else
                  color[j, i] = _colorPalette.Entries[LowByte(_pictureData[i * _stride + j / 2])];
            }
         }
      }

      /// <summary>
      /// Zuweisung des Farbwertes bei PixelFormat.Format1bppIndexed
      /// </summary>
      private void Format1BppIndexed()
      {
         // Number of pixels left over after the full 8-pixel groups of a row; for a width of 13
         // this is 5.
         int remainder = _width % 8;
         for (int i = 0; i < height; i++)
         {
            int column = 0;

            // Each byte holds eight pixels with the leftmost pixel in the most significant bit.
            while (column <= _width - 8)
            {
               byte value = _pictureData[i * _stride + column / 8];
               color[column, i] = _colorPalette.Entries[(value & 128) / 128];
               color[column + 1, i] = _colorPalette.Entries[(value & 64) / 64];
               color[column + 2, i] = _colorPalette.Entries[(value & 32) / 32];
               color[column + 3, i] = _colorPalette.Entries[(value & 16) / 16];
               color[column + 4, i] = _colorPalette.Entries[(value & 8) / 8];
               color[column + 5, i] = _colorPalette.Entries[(value & 4) / 4];
               color[column + 6, i] = _colorPalette.Entries[(value & 2) / 2];
               color[column + 7, i] = _colorPalette.Entries[value & 1];
               column += 8;
            }

            if (remainder == 0)
               continue;

            // The last, partly used byte is read with a mask that starts at 128 and halves for
            // each further pixel.
            byte lastValue = _pictureData[i * _stride + column / 8];
            int mask = 128;
            for (int j = 0; j < remainder; j++)
            {
               color[column + j, i] = _colorPalette.Entries[(lastValue & mask) / mask];
               mask /= 2;
            }
         }
      }
      #endregion



      /// <summary>
      /// Gibt die hohen 4 Bit einer Zahl wieder.
      /// </summary>
      /// <param name="zahl">Byte Übergabe.</param>
      /// <returns> Die hohen 4 Bit der Zahl.</returns>
      private int HighByte(byte zahl)
      {
         // Yields the upper four bits, a value from 0 to 15 usable as a 16-entry palette index.
         return (zahl) >> 4;
      }

      /// <summary>
      /// Gibt die tiefen 4 bit einer Zahl wieder.
      /// </summary>
      /// <param name="zahl">Byte Übergabe</param>
      /// <returns> Die niederen 4 Bit der Zahl.</returns>
      private int LowByte(byte zahl)
      {
         // Yields the lower four bits, a value from 0 to 15.
         return zahl & (0xf);
      }

      /// <summary>
      /// Umwandeln einer Image in ein anderes Format.
      /// </summary>
      /// <param name="sourceImage">Die zu convertierende Image.</param>
      /// <param name="targetImageFormat">Zielformat für die Image.</param>
      /// <returns>Gibt ein neues Image im Parameterformat zurück.</returns>
      private Image ConvertImage(Image sourceImage, ImageFormat targetImageFormat)
      {
         // Returns the same instance when the format already matches, so the caller cannot rely on
         // receiving a new object.
         if (sourceImage.RawFormat.Equals(targetImageFormat))
            return sourceImage;
         
         PixelFormat aPixel;

         // JPEG gets 24 bits without alpha, the other named raster formats get 32-bit ARGB.
         if (targetImageFormat.Equals(ImageFormat.Jpeg))
            aPixel = PixelFormat.Format24bppRgb;
         
         else if (targetImageFormat.Equals(ImageFormat.Gif))
            aPixel = PixelFormat.Format32bppArgb;

         else if (targetImageFormat.Equals(ImageFormat.Bmp))
            aPixel = PixelFormat.Format32bppArgb;
         
         else if (targetImageFormat.Equals(ImageFormat.Png))
            aPixel = PixelFormat.Format32bppArgb;
         
         else if (targetImageFormat.Equals(ImageFormat.Tiff))
            aPixel = PixelFormat.Format32bppArgb;
         
         else
            aPixel = targetImageFormat.Equals(ImageFormat.Wmf) ? PixelFormat.Undefined : PixelFormat.Format24bppRgb;

         Bitmap tempBitmap=new Bitmap(sourceImage.Size.Width, sourceImage.Size.Height, aPixel);
         
         Graphics tempGraphics=Graphics.FromImage(tempBitmap);
         
         tempGraphics.DrawImage(sourceImage, 0, 0, tempBitmap.Size.Width, tempBitmap.Size.Height);
         
         tempGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
         tempGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
         tempGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

         tempGraphics.Dispose();

         // The bitmap is encoded in the target format and decoded again, so the result carries
         // that format.
         using (Stream aStream=new MemoryStream())
         {
            tempBitmap.Save(aStream, targetImageFormat);

            tempBitmap.Dispose();

            aStream.Seek(0, SeekOrigin.Begin);

            return GetImage(aStream);
         }
      }

      private Bitmap ReturnFormat8BppIndexed()
      {
         for (int y=0;y<height;y++)
            for (int x=0;x<_width;x++)
               _pictureData[y * _stride + x]=color[x, y].R;

         BitmapData bitmapData=_image.LockBits(_rect, ImageLockMode.WriteOnly, _image.PixelFormat);

         Marshal.Copy(_pictureData, 0, bitmapData.Scan0, _bytes);
         _image.UnlockBits(bitmapData);
         _modified=false;
         return _image;
      }

      private Bitmap ReturnFormat24BppRgb()
      {
         for (int y=0;y<height;y++)
            for (int x=0;x<_width;x++)
            {
               _pictureData[y * _stride + x * 3 + 2]=color[x, y].R;
               _pictureData[y * _stride + x * 3 + 1]=color[x, y].G;
               _pictureData[y * _stride + x * 3]=color[x, y].B;
            }
         
         BitmapData bitmapData=_image.LockBits(_rect, ImageLockMode.WriteOnly, _image.PixelFormat);

         Marshal.Copy(_pictureData, 0, bitmapData.Scan0, _bytes);
         _image.UnlockBits(bitmapData);
         _modified=false;
         return _image;
      }

      private Bitmap ReturnFormat32BppArgb()
      {
         for (int y=0;y<height;y++)
            for (int x=0;x<_width;x++)
            {
               _pictureData[y * _stride + x * 4 + 3]=color[x, y].A;
               _pictureData[y * _stride + x * 4 + 2]=color[x, y].R;
               _pictureData[y * _stride + x * 4 + 1]=color[x, y].G;
               _pictureData[y * _stride + x * 4]=color[x, y].B;
            }
         
         BitmapData bitmapData=_image.LockBits(_rect, ImageLockMode.WriteOnly, _image.PixelFormat);

         Marshal.Copy(_pictureData, 0, bitmapData.Scan0, _bytes);
         _image.UnlockBits(bitmapData);
         _modified=false;
         return _image;
      }

      /// <summary>
      /// 8-Bit Palette mit Windows Betriebssystem- Farben (Userpalette nach Windowsbezeichnung)
      /// </summary>
      private static ColorPalette Color8bppPalette
      {
         // The standard 8bpp palette of a 1x1 bitmap is the base, and system colours overwrite
         // part of it.
         get
         {
            if (color8bppPalette == null)
            {
               // Get Windows system colors and make it as base of the palette
               color8bppPalette = new Bitmap(1, 1, PixelFormat.Format8bppIndexed).Palette;
               color8bppPalette = AddSystemColor(color8bppPalette);
            }

            return color8bppPalette;
         }
      }

      private static Hashtable PalettenFarben
      {
         get
         {
            if (palettenFarben == null)
            {
               palettenFarben = new Hashtable();
               ColorPalette cp = Color8bppPalette;
               for (int i = 0; i < cp.Entries.Length; i++)
               {
                  Color farbe = cp.Entries[i];
                  // The box spans ten values per channel, for example 128 gives 123 to 132; near 0
                  // or 255 it is clamped and becomes smaller.
                  int r = Math.Max(farbe.R - 5, 0);
                  int g = Math.Max(farbe.G - 5, 0);
                  int b = Math.Max(farbe.B - 5, 0);

                  int sr = Math.Min(r + 10, 255);
                  int sg = Math.Min(g + 10, 255);
                  int sb = Math.Min(b + 10, 255);
                  
                  for (int j = r; j < sr; j++)
                     for (int k = g; k < sg; k++)
                        for (int l = b; l < sb; l++)
                           if (!palettenFarben.ContainsKey(Color.FromArgb(j, k, l)))
                              palettenFarben[Color.FromArgb(j, k, l)] = (byte)i;
               }
            }
            return palettenFarben;
         }
      }

      /// <summary>
      /// Rundet die Farbwerte ab und erzeugt somit ein Abbild welches in 8bpp gespeichert werden kann.
      /// </summary>
      /// <param name="col">Die Original Farbe.</param>
      /// <returns>Die abgerundete Farbe.</returns>
      private Color ColorFuer8bpp(Color col)
      {
         // Rounds each channel down to a multiple of 51, for example 130 becomes 102.
         int red = col.R - (col.R % 51);
         int green = col.G - (col.G % 51);
         int blue = col.B - (col.B % 51);
         return Color.FromArgb(red, blue, green);
      }

      private static Color ColorFuer8bpp(Color col, int zusatz)
      {
         // With an offset of at most 15 the largest sum is 270, which rounds down to 255, so the
         // result stays in range.
         int red = (col.R + zusatz) - ((col.R + zusatz) % 51);
         int green = (col.G + zusatz) - ((col.G + zusatz) % 51);
         int blue = (col.B + zusatz) - ((col.B + zusatz) % 51);
         return Color.FromArgb(red, blue, green);
      }

      /// <summary>
      /// Fügt der Standard-Farbpalette die Microsoft System-Farbpalette hinzu.
      /// </summary>
      /// <param name="palette">Basispalette</param>
      /// <returns>Die Farbpalette die Basiert auf der Windows Palette und den Attributen aus der Systemfarbpalette.</returns>
      private static ColorPalette AddSystemColor(ColorPalette palette)
      {
         // Slots 16 to 34 are overwritten with 19 system colours, which stays below index 40 where
         // the colour cube starts.
         int paletteIndex = 16;
         palette.Entries[paletteIndex++] = SystemColors.ActiveBorder;
         palette.Entries[paletteIndex++] = SystemColors.ActiveCaption;
         palette.Entries[paletteIndex++] = SystemColors.ButtonFace;
         palette.Entries[paletteIndex++] = SystemColors.ButtonShadow;
         palette.Entries[paletteIndex++] = SystemColors.Control;
         palette.Entries[paletteIndex++] = SystemColors.ControlDark;
         palette.Entries[paletteIndex++] = SystemColors.ControlDarkDark;
         palette.Entries[paletteIndex++] = SystemColors.ControlLight;
         palette.Entries[paletteIndex++] = SystemColors.Desktop;
         palette.Entries[paletteIndex++] = SystemColors.GradientActiveCaption;
         palette.Entries[paletteIndex++] = SystemColors.GradientInactiveCaption;
         palette.Entries[paletteIndex++] = SystemColors.GrayText;
         palette.Entries[paletteIndex++] = SystemColors.HotTrack;
         palette.Entries[paletteIndex++] = SystemColors.InactiveBorder;
         palette.Entries[paletteIndex++] = SystemColors.InactiveCaption;
         palette.Entries[paletteIndex++] = SystemColors.InactiveCaptionText;
         palette.Entries[paletteIndex++] = SystemColors.MenuBar;
         palette.Entries[paletteIndex++] = SystemColors.MenuHighlight;
         palette.Entries[paletteIndex++] = SystemColors.ScrollBar;
         return palette;
      }
   }
}
