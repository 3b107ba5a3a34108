/*
 * Decodes a DICOM file through one shared DicomDecoder and stretches its 8- or 16-bit grayscale
 * pixels to the full 0 to 255 range. It then paints them into a 24-bit gray Bitmap. All state is
 * static, so every instance and every call shares the decoder, the pixel lists and the last
 * bitmap. The instance properties only report the values left by the latest LoadImage.
 * ShowDiComTags shows the tag list the decoder holds at that moment, so it belongs after LoadImage
 * for the same file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Belderen.Imaging.DicomImageViewer;
using Belderen.Imaging.Properties;

public class DicomIO
{
    #region Get/Set

    // ReSharper disable UnusedMember.Global
    public int ImageWidth => _imageWidth;

    public int ImageHeight => _imageHeight;

    public int BitDepth => _bitDepth;

    #endregion

    // ReSharper restore UnusedMember.Global

    static DicomDecoder _dicomDecoder = new DicomDecoder();

    private static int _imageWidth;
    private static int _imageHeight;
    private static int _bitDepth;
    private static Bitmap _bmp;

    private static List<byte> _pixels8 = new List<byte>();
    private static List<ushort> _pixels16 = new List<ushort>();

    public static void ShowDiComTags(string fileName)
    {
        List<string> tags = _dicomDecoder.DiComInfo;
        DicomTagsForm ti = new DicomTagsForm(fileName);
        ti.SetString(ref tags);
        ti.Show();
    }

    public static Bitmap LoadImage(string fileName)
    {
        _dicomDecoder.DicomFileName = fileName;

        if (_dicomDecoder.DicomFileReadSuccess)
        {
            _imageWidth = _dicomDecoder.Width;
            _imageHeight = _dicomDecoder.Height;
            _bitDepth = _dicomDecoder.BitsAllocated;

            int max = 0;
            // 100000 is above any 8- or 16-bit sample, whose maximum is 65535, so the first pixel
            // always replaces it.
            int min = 100000;

            if (_bitDepth == 8)
            {
                _pixels8.Clear();

                _dicomDecoder.GetPixels8(ref _pixels8);

                for (int i = 0; i < _pixels8.Count; i++)
                {
                    if (_pixels8[i] > max)
                    {
                        max = _pixels8[i];
                    }
                    if (_pixels8[i] < min)
                    {
                        min = _pixels8[i];
                    }
                }

                var range = Convert.ToDouble(max - min);
                // When every pixel is equal, max - min is 0; using 1 avoids dividing by zero and
                // maps the whole image to 0.
                if (range <= 0.001)
                {
                    range = 1;
                }

                for (int i = 0; i < _pixels8.Count; i++)
                {
                    if (_pixels8[i] < min)
                    {
                        _pixels8[i] = 0;
                    }
                    else if (_pixels8[i] > max)
                    {
                        _pixels8[i] = 255;
                    }
                    else
                    {
                        // Linear stretch of min..max onto 0..255: with min 20 and max 220, a pixel
                        // of 120 gives 100 * 255 / 200 = 127.5, which Convert.ToByte rounds to the
                        // even value 128.
                        var value = (_pixels8[i] - min) * 255.0 / range;
                        _pixels8[i] = Convert.ToByte(value);
                    }
                }

                CreateImage();
            }

            if (_bitDepth == 16)
            {
                _pixels16.Clear();
                // _pixels8 is cleared because this path refills it by appending, and CreateImage
                // reads only that list.
                _pixels8.Clear();
                _dicomDecoder.GetPixels16(ref _pixels16);

                for (int i = 0; i < _pixels16.Count; i++)
                {
                    if (_pixels16[i] > max)
                    {
                        max = _pixels16[i];
                    }
                    if (_pixels16[i] < min)
                    {
                        min = _pixels16[i];
                    }
                }

                var range = Convert.ToDouble(max - min);
                if (range <= 0.001)
                {
                    range = 1;
                }

                for (int i = 0; i < _pixels16.Count; i++)
                {
                    if (_pixels16[i] < min)
                    {
                        _pixels16[i] = 0;
                    }
                    else if (_pixels16[i] > max)
                    {
                        _pixels16[i] = 65535; //2^16 - 1
                    }
                    else
                    {
                        var value = (_pixels16[i] - min) * 65535.0 / (range);
                        _pixels16[i] = Convert.ToUInt16(value);
                    }
                }

                // Scales the stretched 16-bit values down to 8 bits: 65535 / 255 = 257 is clamped
                // to 255, and 32768 / 255 = 128.5 is truncated by the byte cast to 128.
                for (int i = 0; i < _pixels16.Count; i++)
                {
                    var value = (_pixels16[i] / 255.0);
                    if (value > 255)
                    {
                        value = 255;
                    }
                    if (value < 0)
                    {
                        value = 0;
                    }

                    _pixels8.Add((byte)value);
                }

                CreateImage();
            }
        }
        else
        {
            if (!_dicomDecoder.IsADicomImage)
            {
                throw new ApplicationException(Resources.DiCom_NotaDicomFile);
            }
            if (_dicomDecoder.DicomDir)
            {
                throw new ApplicationException(Resources.DiCom_ContainsNoImage);
            }
            // A file that is DICOM but failed to read is reported to the user and drawn as a
            // placeholder, with no exception thrown.
            MessageBox.Show(string.Format(Resources.DiCom_TransfersyntaxNorSupported, _dicomDecoder.TransferSyntax), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 

            _pixels8.Clear();

            // The placeholder uses whatever width and height the static fields hold, and every
            // pixel gets the same byte, so the bitmap is one flat gray.
            int len = _imageWidth * _imageHeight;
            for (int i = 0; i < len; i++)
            {
                _pixels8.Add(0xe0);
            }

            CreateImage();
        }
        return _bmp;
    }

    /// <summary>
    /// Rebuilds _bmp from _pixels8, which must hold at least width * height bytes in row-major
    /// order; with a zero width or height, _bmp stays null and LoadImage returns null.
    /// </summary>
    private static unsafe void CreateImage()
    {
        _bmp = null;
        if (_imageWidth == 0 || _imageHeight == 0)
        {
            return;
        }

        _bmp = new Bitmap(_imageWidth, _imageHeight, PixelFormat.Format24bppRgb);
        var bitmapData = _bmp.LockBits(new Rectangle(0, 0, _imageWidth, _imageHeight), ImageLockMode.WriteOnly, _bmp.PixelFormat);

        // Get the number of bytes per pixel for the given PixelFormat
        int bytesPerPixel = 3;
        int stride = bitmapData.Stride;

        for (int y = 0; y < bitmapData.Height; y++)
        {
            // Rows start stride bytes apart because GDI+ pads each row to a multiple of 4 bytes;
            // width 5 needs 15 bytes but gets a stride of 16, while the source index uses plain y
            // * Width.
            byte* row = (byte*)bitmapData.Scan0 + (y * stride);
            int index = y * bitmapData.Width;
            for (int x = 0; x < bitmapData.Width; x += 1)
            {
                byte value = _pixels8[index + x];
                int p = x * bytesPerPixel;
                // The same value goes into the blue, green and red bytes, so each pixel is a shade
                // of gray.
                row[p + 0] = value;
                row[p + 1] = value;
                row[p + 2] = value;
            }
        }
        _bmp.UnlockBits(bitmapData);
    }


}
