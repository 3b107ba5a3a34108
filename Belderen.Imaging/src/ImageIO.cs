/*
 * Loads pictures from disk and saves them, and offers the open and save dialogs for both. A load
 * runs through LoadFile, which recognises DICOM and EDIFACT by content and then picks a reader by
 * extension: a decoder for PBM/PGM/PNM/PPM/FITS, separate readers for Targa and raw, Ghostscript
 * for PDF, PSD, AI and EPS, and GDI+ for everything else. Every picture loaded through the public
 * Load methods then passes through Turnable. Saving picks a GDI+ format, the PNM writer or a PDF
 * export from the target extension. Errors are logged and mostly shown in a message box, and
 * callers get null, false or an empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AForge.Imaging.Formats;
using Belderen.Imaging;
using Belderen.Imaging.DicomImageViewer;
using Belderen.Imaging.Edifact;
using Belderen.Imaging.Ghostscript;
using Belderen.Imaging.PNM.Drawing;
using Belderen.Logging;
using Belderen.Pdf;
using Utilities;
using Bitmap = System.Drawing.Bitmap;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Resources = Belderen.Imaging.Properties.Resources;

public class ImageIO
{
    #region Constants 

    /// <summary>
    /// FilterIndex is 1-based and counts description/pattern pairs in _formatlistLoad: Bitmap is 1,
    /// JPEG 2, and so on up to Portable Document Format at 18, so 19 preselects "All Image Files".
    /// </summary>
    private const int _filterindexLoad = 19;
    /// <summary>
    /// Pairs of "description|patterns", separated by '|', as the dialog's Filter expects; the last
    /// entry ends in *.* so every file is listed when the default index is used.
    /// </summary>
    private const string _formatlistLoad =
        "Bitmap Files (*.bmp)|*.bmp|JPEG (*.jpg,*jpeg,*.jpe,*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|Graphics Interchange Format (*.gif)|*.gif|Icon (*.ico)|*.ico|Enhanced Meta File (*.emf)|*.emf|TIFF (*.tif,*.tiff)|*.tif;*.tiff|Portable Network Graphics (*.png)|*.png|WMF (*.wmf)|*.wmf|Exchangeable Image File EXIF (*.exif)|*.exif|PGM Files (*.pgm)|*.pgm|PBM Files (*.pbm)|*.pbm|PPM Files (*.ppm)|*.ppm|Targa (*.tga)|*.tga|Raw (*.raw)|*.raw|Dicom (*.dcm, *.ima, *.img)|*.dcm;*.ima;*.img|FITS (Flexible Image Transport System)|*.fit;*.fits|Encapsulated PostScript (*.eps)|*.eps;*.eps|Portable Document Format (*.pdf)|*.pdf|All Image Files (*.*)|*.bmp;*.jpg;*.jpeg;*.jpe;*.jfif;*.gif;*.tif;*.tiff;*.png;*.ico;*.pgm,*.pbm;*.ppm;*.tga;*.raw;*.dcm;*.ima;*.img;*.eps;*.pdf;*.*";

    /// <summary>
    /// Has fewer entries than the load list: there are no Targa, raw, DICOM, FITS or EPS entries,
    /// since Save(Image, string) has no writer for them; PDF is exported through SavePdf.
    /// </summary>
    private const string _formatlistSave =
        "Bitmap Files (*.bmp)|*.bmp|JPEG (*.jpg,*jpeg,*.jpe,*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|Graphics Interchange Format (*.gif)|*.gif|Icon (*.ico)|*.ico|Enhanced Meta File (*.emf)|*.emf|TIFF (*.tif,*.tiff)|*.tif;*.tiff|Portable Network Graphics (*.png)|*.png|WMF (*.wmf)|*.wmf|Exchangeable Image File EXIF (*.exif)|*.exif|PGM Files (*.pgm)|*.pgm|PBM Files (*.pbm)|*.pbm|PPM Files (*.ppm)|*.ppm|Adobe Pdf (*.pdf)|*.pdf|All Image Files (*.*)|*.bmp;*.jpg;*.jpeg;*.jpe;*.jfif;*.gif;*.tif;*.tiff;*.png;*.ico;*.pgm,*.pbm;*.ppm;*.pdf;*.*";

    #endregion

    #region Public Methods 

    /// <summary>
    /// Shows a single-file open dialog and loads the chosen file through Load(string), so DICOM
    /// tags are shown and Turnable is applied; cancelling or any exception gives null.
    /// </summary>
    public static Image Load()
    {
        try
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = _formatlistLoad,
                FilterIndex = _filterindexLoad,
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false
            };

            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                // Exceptions from the whole load chain, including the dialog itself, end in the
                // catch below rather than reaching the caller.
                return Load(openFileDialog.FileName);
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex);
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        return null;
    }

    /// <summary>
    /// Only this member needs an instance; it gives the same content check that LoadFile uses
    /// before it looks at the extension.
    /// </summary>
    public bool IsDicomImage(string filename)
    {
        return DicomDecoder.IsDicom(filename);
    }

    public static Image Load(string filename)
    {
        // Defaults showDicomTags to true, so a DICOM file opened this way also opens the tag
        // window.
        return Load(filename, true);
    }

    public static Image Load(string filename, bool showDicomTags)
    {
        // A null result from LoadFile passes through Turnable unchanged.
        return Turnable(LoadFile(filename, showDicomTags));
    }

    /// <summary>
    /// libgdiplus (Mono) crashes when a 24-bit bitmap that was drawn or copied is turned a quarter
    /// (RotateFlip), as the viewers' turn buttons do. A single-page 24-bit picture is therefore
    /// handed on as a 32-bit copy with its resolution and properties (EXIF). libgdiplus takes
    /// properties only on a decoded picture, so the copy is decoded from a TIFF in memory, and the
    /// tags of that TIFF give way to the picture's own.
    /// </summary>
    private static Image Turnable(Image image)
    {
        // Null, any pixel format other than 24-bit RGB, and multi-page pictures such as multi-page
        // TIFFs are returned as they are; a Bitmap copy would keep only the active page.
        if (image == null || image.PixelFormat != PixelFormat.Format24bppRgb || image.GetFrameCount(FrameDimension.Page) > 1)
            return image;
        // The stream is left open because a Bitmap built from a stream needs that stream for as
        // long as it lives.
        var stream = new MemoryStream();
        // new Bitmap(image) yields a 32-bit ARGB copy; it is only needed to fill the TIFF and is
        // disposed at once.
        using (var copy = new Bitmap(image)) copy.Save(stream, ImageFormat.Tiff);
        var turnable = new Bitmap(stream);
        // PropertyIdList returns an array, so removing items while looping over it does not
        // disturb the loop.
        foreach (int id in turnable.PropertyIdList) turnable.RemovePropertyItem(id);
        foreach (PropertyItem item in image.PropertyItems) turnable.SetPropertyItem(item);
        // Resolution is copied only when the source reports one above zero; otherwise the TIFF's
        // own value stays.
        if (image.HorizontalResolution > 0) turnable.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        // The caller's picture is disposed here, so after this call only the returned copy may be
        // used.
        image.Dispose();
        return turnable;
    }

    private static Image LoadFile(string filename, bool showDicomTags)
    {
        // A path that does not exist returns null without any message.
        if (File.Exists(filename))
        {
            var fileInfo = new FileInfo(filename);

            // DICOM is detected by file content, so it is recognised under any extension,
            // including ones that appear below.
            if (DicomDecoder.IsDicom(filename))
            {
                var bitmap = DicomIO.LoadImage(filename);

                if (showDicomTags)
                {
                    DicomIO.ShowDiComTags(filename);
                }

                return bitmap;
            }

            // An EDIFACT medical report is shown in a modal viewer instead of being returned, so
            // the load ends with null once the viewer is closed.
            if (EdiFactIO.IsEdifact(filename))
            {
                var medicalReport = EdiFactIO.ReadMedRpt(filename);
                var edifactViewer = new EdifactViewer();
                edifactViewer.FillDataFromObject(medicalReport, string.Empty);
                edifactViewer.ShowDialog();
                return null;
            }

            // Lower-casing makes the extension match case-insensitive, for example ".PGM" and
            // ".pgm" take the same branch.
            switch (fileInfo.Extension.ToLower())
            {
                case ".pbm":
                case ".pgm":
                case ".pnm":
                case ".ppm":
                case ".fit":
                case ".fits":
                    {
                        ImageInfo info = null;
                        // The decoder also fills info, which is shown in a non-modal property
                        // window next to the returned picture.
                        var image = ImageDecoder.DecodeFromFile(fileInfo.FullName, out info);
                        var formPropertyGrid = new FormPropertyGrid(info);
                        formPropertyGrid.Show();

                        // A 16-bit grayscale result is reduced to 8 bits per pixel through
                        // Converter before it is returned.
                        if (image.PixelFormat == PixelFormat.Format16bppGrayScale)
                        {
                            return Converter.Convert16bppTo8bpp((Bitmap)image);
                        }

                        return image;
                    }

                case ".tga":
                    return TargaImage.LoadTargaImage(fileInfo.FullName);

                case ".pdf":
                case ".psd":
                case ".ai":
                case ".eps":
                    var ghostscript = new GhostscriptWrapper();
                    // The converted bitmap is written under the user's application data folder
                    // with the source file name, so converting a second file with the same name
                    // reuses that path; an earlier output there is removed first.
                    var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileInfo.Name);
                    if (File.Exists(fileName)) File.Delete(fileName);
                    // The source extension is handed on as well; the output is expected at
                    // fileName.
                    GhostscriptWrapper.ConvertToBmp(fileInfo.FullName, fileName, fileInfo.Extension);

                    // The existence of the output file is the only success check for the
                    // conversion.
                    if (File.Exists(fileName))
                    {
                        // The returned picture is read from the converted file under the
                        // application data folder, not from the source file.
                        return Image.FromFile(fileName);
                    }

                    MessageBox.Show(string.Format(Resources.ImageNotConverted, filename), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;

                case ".raw":
                    return RawImage.Load(fileInfo.FullName);

                // Any extension not listed above, including .bmp, .jpg, .png, .gif and .tif, is
                // left to GDI+.
                default:
                    try
                    {
                        return Image.FromFile(filename);
                    }
                    catch (OutOfMemoryException ex)
                    {
                        Log.Error(ex);
                        MessageBox.Show(string.Format(Resources.ImageFormatNotSupported, filename, Resources.ImageFormatInvalid), Resources.AppName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                        MessageBox.Show(string.Format(Resources.ImageFormatNotSupported, filename, ex.Message), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // After a failed load the switch falls through to the final null.
                    break;
            }
        }

        return null;

    }

    /// <summary>
    /// Returns only the chosen paths and loads nothing; a cancelled dialog gives an empty list,
    /// never null.
    /// </summary>
    public static List<string> Load(bool multiselect)
    {
        var openFileDialog = new OpenFileDialog
        {
            Filter = _formatlistLoad,
            FilterIndex = _filterindexLoad,
            RestoreDirectory = true,
            CheckFileExists = true,
            CheckPathExists = true,
            Multiselect = multiselect
        };
        openFileDialog.RestoreDirectory = true;

        var list = new List<string>();

        if (DialogResult.OK == openFileDialog.ShowDialog())
        {
            foreach (var item in openFileDialog.FileNames)
            {
                list.Add(item);
            }
        }

        return list;
    }

    /// <summary>
    /// Returns the chosen path or an empty string on cancel; AddExtension appends the selected
    /// filter's extension when the user types none, and FilterIndex 2 preselects JPEG.
    /// </summary>
    public static string Save()
    {
        var saveFileDialog = new SaveFileDialog
        {
            Filter = _formatlistSave,
            AddExtension = true,
            RestoreDirectory = true,
            FilterIndex = 2
        };

        if (DialogResult.OK == saveFileDialog.ShowDialog())
        {
            return saveFileDialog.FileName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the path that was written, or an empty string when the dialog was cancelled or
    /// Save(Image, string) reported failure.
    /// </summary>
    public static string Save(Image image)
    {
        var filename = Save();

        if (!string.IsNullOrEmpty(filename))
        {
            if (File.Exists(filename) == false)
            {
                var fileInfo = new FileInfo(filename);
                // For a new file the absolute path from FileInfo is saved and returned; an
                // existing file keeps the path as the dialog gave it.
                if (Save(image, fileInfo.FullName))
                {
                    return fileInfo.FullName;
                }
            }
            else if (Save(image, filename))
            {
                return filename;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// The writer is chosen by the lower-cased extension of filename; an extension not listed
    /// returns false without a message.
    /// </summary>
    public static bool Save(Image image, string filename)
    {
        try
        {
            var fileInfo = new FileInfo(filename);

            if (File.Exists(filename))
            {
                // When the target file already exists, a copy of the caller's image is written, so
                // an image still reading from that file does not lock it.
                var nonIndexedImage = new Bitmap(image);
                if (nonIndexedImage != null)
                {
                    image = nonIndexedImage;
                }
            }

            // Only the extension decides the format, so "scan.png" is written as PNG whatever the
            // picture was loaded from.
            switch (fileInfo.Extension.ToLower())
            {
                case ".bmp":
                    image.Save(fileInfo.FullName, ImageFormat.Bmp);
                    return true;

                case ".emf":
                    image.Save(fileInfo.FullName, ImageFormat.Emf);
                    return true;

                case ".exif":
                    image.Save(fileInfo.FullName, ImageFormat.Exif);
                    return true;

                case ".gif":
                    image.Save(fileInfo.FullName, ImageFormat.Gif);
                    return true;

                case ".ico":
                    image.Save(fileInfo.FullName, ImageFormat.Icon);
                    return true;

                case ".jpg":
                case ".jpeg":
                case ".jpe":
                case ".jfif":
                    image.Save(fileInfo.FullName, ImageFormat.Jpeg);
                    return true;

                case ".png":
                    image.Save(fileInfo.FullName, ImageFormat.Png);
                    return true;

                case ".pbm":
                case ".pgm":
                case ".pnm":
                case ".ppm":
                    // The PNM writer handles all four netpbm extensions.
                    PNM.WritePNM(fileInfo.FullName, image);
                    return true;

                case ".tif":
                case ".tiff":
                    image.Save(fileInfo.FullName, ImageFormat.Tiff);
                    return true;

                case ".wmf":
                    image.Save(fileInfo.FullName, ImageFormat.Wmf);
                    return true;

                case ".pdf":
                    // The picture is embedded in the PDF in JPEG format.
                    SavePdf(image, fileInfo.FullName, ImageFormat.Jpeg);
                    return true;

                default:
                    // An unknown extension returns false with neither a log entry nor a message,
                    // so callers must report it themselves.
                    return false;
            }
        }
        catch (OutOfMemoryException ex)
        {
            // OutOfMemoryException is only logged, whereas any other exception is also shown to
            // the user.
            Log.Error(ex);
            return false;
        }
        catch (Exception ex)
        {
            Log.Error(ex);
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return false;
        }
    }

    #endregion

    #region Private Methods 

    //Wenn ein Bild von einer GDI+ Grafik (aber auch in anderen Fällen) erstellt wird, kann es zu nicht verständlichen Ausnahmen kommen, die schwer behebbar wirken. Eine häufige Ausnahme ist „System.Runtime.InteropServices.ExternalException was unhandled“. Dieser Fehler kotierend beim Speichern. Es wird angenommen, dass der Grund hierfür die Verwendung eines indizierten Pixelformats ist (z.B. Format1bppIndexed). Um Fehler zu vermeiden, muss vor dem Speichern sicher gestellt werden, dass das verwendete Bild kein indiziertes Pixelformat verwendet. Ist dies nicht der Fall muß vor dem Speichern eine entsprechende Instanz erzeugt werden.
    private static Bitmap CreateIndexedImage(string filename)
    {
        // Loads the file, copies its raw pixel bytes out and writes them into a freshly created
        // bitmap of the same size.
        var image = Image.FromFile(filename);
        var bitmap = image as Bitmap;
        var bmpdata = bitmap.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite,
            bitmap.PixelFormat);
        // Stride is the byte length of one row including padding, so Stride * Height covers the
        // whole locked buffer; for example 100 rows with a stride of 300 give 30000 bytes.
        var byteCount = bmpdata.Stride * bmpdata.Height;
        var pixelData = new byte[byteCount];
        //  gets RGB values
        System.Runtime.InteropServices.Marshal.Copy(bmpdata.Scan0, pixelData, 0, byteCount);
        bitmap.UnlockBits(bmpdata);
        var newImage = new Bitmap(bitmap.Width, bitmap.Height);
        // The new bitmap is locked in the source's pixel format, so the copied bytes are read in
        // the layout they were taken from.
        var newbmpdata = newImage.LockBits(new Rectangle(new Point(), newImage.Size), ImageLockMode.ReadWrite,
            bitmap.PixelFormat);
        System.Runtime.InteropServices.Marshal.Copy(pixelData, 0, newbmpdata.Scan0, pixelData.Length);
        newImage.UnlockBits(newbmpdata);
        // Disposing the loaded bitmap releases the file so the same path can be written again.
        bitmap.Dispose();
        return newImage;
    }

    /// <summary>
    /// Reads the file at filename into a new Bitmap built from it and returns that copy, or null if
    /// reading or copying throws. The file is disposed here, also when copying throws, so it is no
    /// longer locked and the same path can be overwritten.
    /// </summary>
    private static Bitmap CreateNonIndexedImage(string filename)
    {
        Image image = null;
        try
        {
            image = Image.FromFile(filename);
            var bitmap = image as Bitmap;
            // Graphics.FromImage throws for indexed pixel formats, so such a file ends in the
            // catch below and the method returns null.
            var gfx = Graphics.FromImage(bitmap);
            var nonindexedImage = new Bitmap(bitmap);
            // The copy is drawn back onto the loaded bitmap, which is disposed right after, so the
            // returned copy is the only surviving result.
            gfx.DrawImage(nonindexedImage, new Point(0, 0));
            gfx.Dispose();
            bitmap.Dispose();
            image.Dispose();
            return nonindexedImage;
        }
        catch (Exception ex)
        {
            Log.Error(ex);
            image?.Dispose();
        }

        return null;
    }

    private static void SavePdf(Image image, string filename, ImageFormat imageFormat)
    {
        try
        {
            // The settings dialog supplies the document format and whether the finished PDF is
            // opened; cancelling it writes nothing.
            var pdfSettings = new PdfSettings();

            if (pdfSettings.ShowDialog() == DialogResult.OK)
            {
                // iTextSharp builds the PDF at filename from the picture, in the given image
                // format and the chosen document format.
                PdfWithiTextSharp.CreatePdfFileFromImage(filename, image, imageFormat, pdfSettings.SelectedPdfDocumentFormat);

                // A failure to open the PDF in the associated program is ignored, so the already
                // written file is not reported as a failed save.
                try
                {
                    if (pdfSettings.ShowPdf)
                    {
                        System.Diagnostics.Process.Start(filename);
                    }
                }
                catch
                {
                }
            }
        }
        catch (Exception ex)
        {
            // Errors while writing the PDF are logged and shown here and do not reach Save(Image,
            // string).
            Log.Error(ex);
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }

    #endregion
}
