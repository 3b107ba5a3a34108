using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace Belderen.Imaging
{
   /// <summary>
   /// Zugriff auf GDI32.DLL
   /// </summary>
   public class Gdi32Invoke
   {
      #region "DLL Directives"

      /// <summary>
      /// Combines the colors of the source and destination rectangles by using the specified raster operation.
      /// </summary>
      /// <param name="hdc">Handle to the device context for the destination rectangle. </param>
      /// <param name="nXDest">Specifies the leftmost x-coordinate of the destination rectangle (in logical coordinates). </param>
      /// <param name="nYDest">Specifies the topmost y-coordinate of the destination rectangle (in logical coordinates). </param>
      /// <param name="nWidth">Specifies the width, in logical units, of the destination rectangle. </param>
      /// <param name="nHeight">Specifies the height, in logical units, of the destination rectangle. </param>
      /// <param name="hdcSrc">Handle to the source device context. </param>
      /// <param name="nXSrc">Specifies the leftmost x-coordinate of the source rectangle (in logical coordinates). </param>
      /// <param name="nYSrc">Specifies the topmost y-coordinate of the source rectangle (in logical coordinates). </param>
      /// <param name="dwRop">Specifies a raster-operation code. These codes define how the color data for the source rectangle is to be combined with the color data for the destination rectangle to achieve the final color. </param>
      /// <returns>Returns TRUE if the copy was successful.</returns>
      [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
      private static extern bool BitBlt(
        IntPtr hdc,
        int nXDest,
        int nYDest,
        int nWidth,
        int nHeight,
        IntPtr hdcSrc,
        int nXSrc,
        int nYSrc,
        uint dwRop);

      /// <summary>
      /// The TernaryRasterOperations enumeration defines the ternary raster operation codes.
      /// </summary>
      public enum TernaryRasterOperations : uint
      {
         /// <summary>
         /// Fills the destination rectangle using the color associated with index 0 in the physical palette. 
         /// (This color is black for the default physical palette.)
         /// </summary>
         BLACKNESS = 0x00000042,
         /// <summary>
         /// Combines the colors of the source and destination rectangles by using the Boolean OR operator and then inverts the result.
         /// </summary>
         NOTSRCERASE = 0x001100A6,
         /// <summary>
         /// Copies the inverted source rectangle to the destination.
         /// </summary>
         NOTSRCCOPY = 0x00330008,
         /// <summary>
         /// Combines the inverted colors of the destination rectangle with the colors of the source rectangle by using the Boolean AND operator.
         /// </summary>
         SRCERASE = 0x00440328,
         /// <summary>
         /// Inverts the destination rectangle.
         /// </summary>
         DSTINVERT = 0x00550009,
         /// <summary>
         ///Combines the colors of the pattern and the destination rectangles by using the Boolean XOR operator.
         /// </summary>
         PATINVERT = 0x005A0049,
         /// <summary>
         ///Combines the colors of the source and destination rectangles by using the Boolean XOR operator.
         /// </summary>
         SRCINVERT = 0x00660046,
         /// <summary>
         /// Combines the colors of the source and destination rectangles by using the Boolean AND operator.
         /// </summary>
         SRCAND = 0x008800C6,
         /// <summary>
         /// Merges the colors of the inverted source rectangle with the colors of the destination rectangle by using the Boolean OR operator.
         /// </summary>
         MERGEPAINT = 0x00BB0226,
         /// <summary>
         /// Combines the colors of the pattern with the colors of the source rectangle by using the Boolean AND operator.
         /// </summary>
         MERGECOPY = 0x00C000CA,
         /// <summary>
         /// Copies the source rectangle directly to the destination rectangle.
         /// </summary>
         SRCCOPY = 0x00CC0020,
         /// <summary>
         /// Combines the colors of the source and destination rectangles by using the Boolean OR operator.
         /// </summary>
         SRCPAINT = 0x00EE0086,
         /// <summary>
         /// Copies the pattern to the destination rectangle.
         /// </summary>
         PATCOPY = 0x00F00021,
         /// <summary>
         /// Combines the inverted colors of the destination rectangle with the colors of the pattern by 
         /// using the Boolean OR operator.
         /// </summary>
         PATPAINT = 0x00FB0A09,
         /// <summary>
         /// Fills the destination rectangle using the color associated with index 1 in the physical palette. 
         /// (This color is white for the default physical palette.)
         /// </summary>
         WHITENESS = 0x00FF0062,
      }

      #endregion

      /// <summary>
      /// Erstellt eine Region auf der Top Ebene und gibt diese als Bitmap zurück.
      /// </summary>
      /// <param name="src">Das Control in der das Rechteck ist.</param>
      /// <param name="rect">Das Rechteck das abfotografiert werden soll.</param>
      public static Bitmap Crop(PictureBox src, RectangleF rect)
      {
         // Speichert die gesamt Fläche
         Graphics sourceGraphics = src.CreateGraphics();
         // The bitmap has the size of the whole control, and the region is copied to its top-left
         // corner.
         Bitmap sourceBitmap = new Bitmap(src.Width, src.Height, sourceGraphics);
         Graphics graphicsImage = Graphics.FromImage(sourceBitmap);
         // Both device contexts stay acquired until ReleaseHdc; between GetHdc and ReleaseHdc the
         // Graphics objects cannot be used for drawing.
         IntPtr sourceDCHndl = sourceGraphics.GetHdc();
         IntPtr targetDCHndl = graphicsImage.GetHdc();
         // SRCCOPY copies the pixels shown on screen in the region unchanged; the float
         // coordinates are truncated to whole pixels.
         BitBlt(targetDCHndl, 0, 0, (int)rect.Width, (int)rect.Height, sourceDCHndl, (int)rect.X, (int)rect.Y, (uint)Gdi32Invoke.TernaryRasterOperations.SRCCOPY);

         sourceGraphics.ReleaseHdc(sourceDCHndl);
         graphicsImage.ReleaseHdc(targetDCHndl);
         Bitmap returnBitmap = (Bitmap)sourceBitmap.Clone();

         sourceGraphics.Dispose();
         sourceBitmap.Dispose();
         graphicsImage.Dispose();

         // The caller owns the returned bitmap and has to dispose of it.
         return returnBitmap;
      }
   }
}
