using System.Diagnostics;
using System.IO;

namespace Belderen.Imaging.Ghostscript
{
    /// <summary>
    /// Renders the first page of a PDF, PostScript, EPS or Illustrator file to a 24-bit BMP by
    /// running Ghostscript (gs) at its default 72 dpi.
    /// </summary>
    public class GhostscriptWrapper
    {
        public static void ConvertToBmp(string inputFile, string outputFile, string extension)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
            // EPS is cropped to its bounding box instead of being placed on a full page.
            var crop = extension.ToLower() == ".eps" ? "-dEPSCrop " : string.Empty;
            var startInfo = new ProcessStartInfo("gs",
                string.Format("-q -dSAFER -dBATCH -dNOPAUSE -dFirstPage=1 -dLastPage=1 {0}-sDEVICE=bmp16m -sOutputFile=\"{1}\" \"{2}\"", crop, outputFile, inputFile))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
    }
}
