using System.Drawing.Imaging;
using System.IO;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Belderen.Pdf
{
    /// <summary>
    /// Writes an image as a one-page PDF (with PDFsharp), scaled to fit the chosen page size and
    /// centred on it.
    /// </summary>
    public class PdfWithiTextSharp
    {
        public static void CreatePdfFileFromImage(string filename, System.Drawing.Image image, ImageFormat imageFormat, PageSize pageSize)
        {
            using (var stream = new MemoryStream())
            using (var document = new PdfDocument())
            {
                image.Save(stream, imageFormat);
                stream.Position = 0;

                var page = document.AddPage();
                page.Size = pageSize;
                using (var xImage = XImage.FromStream(stream))
                using (var graphics = XGraphics.FromPdfPage(page))
                {
                    double pageWidth = page.Width.Point, pageHeight = page.Height.Point;
                    double scale = System.Math.Min(pageWidth / xImage.PointWidth, pageHeight / xImage.PointHeight);
                    double width = xImage.PointWidth * scale, height = xImage.PointHeight * scale;
                    graphics.DrawImage(xImage, (pageWidth - width) / 2, (pageHeight - height) / 2, width, height);
                }
                document.Save(filename);
            }
        }
    }
}
