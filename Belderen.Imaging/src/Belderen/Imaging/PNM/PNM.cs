/*
 * Exports an image as a binary PBM, PGM or PPM file. The file extension picks the format, and the
 * image is copied to a Bitmap so that every pixel can be read with GetPixel. Each row is built in
 * a reused buffer and written after the ASCII header. Black-and-white and grey output share one
 * integer luminance with weights of 299, 587 and 114 per mille.
 */
using System.Drawing;
using System.IO;
using System.Text;

namespace Belderen.Imaging.PNM.Drawing
{
    /// <summary>
    /// Writes an image as binary portable any-map, chosen by the file extension: .pbm black and
    /// white (P4), .pgm grey (P5), .ppm and .pnm colour (P6).
    /// </summary>
    public class PNM
    {
        public static void WritePNM(string filename, System.Drawing.Image image)
        {
            var extension = Path.GetExtension(filename).ToLower();
            // Any extension other than .pbm or .pgm, including .ppm and .pnm, gives P6.
            int kind = extension == ".pbm" ? 4 : extension == ".pgm" ? 5 : 6;
            using (var bitmap = new Bitmap(image))
            using (var stream = new FileStream(filename, FileMode.Create))
            {
                int width = bitmap.Width, height = bitmap.Height;
                // P4 has no maximum-value line. A 640 by 480 PPM header reads "P6\n640
                // 480\n255\n", and a PBM header reads "P4\n640 480\n".
                var header = string.Format("P{0}\n{1} {2}\n{3}", kind, width, height, kind == 4 ? string.Empty : "255\n");
                var headerBytes = Encoding.ASCII.GetBytes(header);
                stream.Write(headerBytes, 0, headerBytes.Length);

                // P4 packs eight pixels per byte and pads each row to a whole byte, so a width of
                // 10 needs 2 bytes.
                int rowLength = kind == 4 ? (width + 7) / 8 : kind == 5 ? width : width * 3;
                var row = new byte[rowLength];
                for (int y = 0; y < height; y++)
                {
                    // Needed because P4 only sets bits with |=; without it, bits from the previous
                    // row would remain.
                    System.Array.Clear(row, 0, rowLength);
                    for (int x = 0; x < width; x++)
                    {
                        var color = bitmap.GetPixel(x, y);
                        // Pure red (255, 0, 0) gives 76245 / 1000 = 76, which is below 128, so it
                        // becomes black in P4.
                        int grey = (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
                        // Pixel x sets bit 7 - x % 8 of byte x / 8, so x = 10 sets 0x20 in byte 1.
                        if (kind == 4)
                        {
                            // PBM stores 1 for black.
                            if (grey < 128)
                                row[x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                        else if (kind == 5)
                            row[x] = (byte)grey;
                        else
                        {
                            row[x * 3] = color.R;
                            row[x * 3 + 1] = color.G;
                            row[x * 3 + 2] = color.B;
                        }
                    }
                    stream.Write(row, 0, rowLength);
                }
            }
        }
    }
}
