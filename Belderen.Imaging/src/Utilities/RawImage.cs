using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
namespace Utilities
{
    public class RawImage
    {
        #region Private data member declarations

        /// <summary>
        /// Static state is shared by all calls, so concurrent Load calls overwrite each other's
        /// pixels and size.
        /// </summary>
        private static ArrayList _pixels16 = null;

        /// <summary>
        /// Width of the image we are forming.
        /// </summary>
        private static int _width = 0;

        /// <summary>
        /// Height of the image we are forming.
        /// </summary>
        private static int _height = 0;
        #endregion
        #region Public static methods - the interface for the calling code
        /// <summary>
        /// Creates a Bitmap and loads an image from file into a System.Drawing.Image.
        /// There is no file name checking done.
        /// </summary>
        /// <param name="filename">
        /// The filename of the image to load from the file system.
        /// </param>
        /// <returns>
        /// A Bitmap object of the raw image, where none of the 
        /// metadata read in creates a color palette or destroys the
        /// 16 bit-per-pixel color depth.
        /// </returns>
        public static Bitmap Load(string filename)
        {
            // Fresh state on every load, so samples from an earlier file are never reused.
            _pixels16 = new ArrayList();

            _width = 0;
            _height = 0;

            // Reading must finish first because the bitmap size comes from the sample count.
            ReadImageFile(filename);

            return CreateBitmap();
        }
        #endregion
        #region Private methods and other helper methods
        /// <summary>
        /// Read in the binary file stored in the path
        /// specified by fileName.
        /// </summary>
        /// <param name="fileName">The path to our file.</param>
        private static void ReadImageFile(string fileName)
        {
            BinaryReader reader = null;

            try
            {
                // Open our image and read it into the ArrayList 
                // object
                reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read));

                // Read to the end of our stream image
                long endOfFile = reader.BaseStream.Length;

                // Each pass consumes two bytes; a file with an odd length makes the final
                // ReadInt16 throw EndOfStreamException.
                for (int i = 0; i < endOfFile; i+=2)
                {
                    // Read in each pixel and store is Int16 
                    ushort nextPixel = (ushort)reader.ReadInt16();

                    // Add new pixel to arraylist
                    _pixels16.Add(nextPixel);
                }

                // The side length is the floor of the square root of the sample count, so 1000
                // samples give a 31 x 31 image and the last 39 samples are unused.
                _width = (int)Math.Sqrt(_pixels16.Count); 
                _height = _width;
            
            }
            finally
            {
                if (reader != null)
                {
                    // Close our reader
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// Method will create 24bppixelformat bitmap from 16bits a pixel.
        /// </summary>
        /// <returns>A new bitmap</returns>
        private static unsafe Bitmap CreateBitmap()
        {
            // An empty file gives a width of 0, and the Bitmap constructor then throws
            // ArgumentException.
            Bitmap newBitmap = null;

            BitmapData data = null;

            try
            {
                // Create a new bitmap object
                newBitmap = new Bitmap(_width, _height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                // Lock the new bitmap data
                data = newBitmap.LockBits(new Rectangle(0, 0, _width, _height), ImageLockMode.WriteOnly,newBitmap.PixelFormat);

                // Bytes per pixel of the new bitmap.
                int nByteCount = 3;

                // Iterate through our bitmaps height
                for (int y = 0; y < data.Height; y++)
                {
                    // Get a pointer to each scan line of our new bitmap
                    byte* ptrData = (byte *)data.Scan0 + y*data.Stride;

                    // Get current scan line
                    int nScanLine = y * data.Height;

                    // Iterate through the pixels of the scan line.
                    for (int x = 0; x < data.Width; x++)
                    {
                        // Row offset is y * data.Height; since width equals height this equals y *
                        // width. Samples past width*width in the file are never read.
                        ushort uValue = (ushort)_pixels16[nScanLine + x];

                        // This is the formula for adjusting images.
                        double adjust = uValue / 255d;

                        if (adjust > 255) { adjust = 255;  }
                        // A ushort divided by 255 is never negative, so this bound never takes
                        // effect.
                        if (adjust < 0) { adjust = 0; }

                        byte value = (byte)adjust;

                        //Store value into image data array, for red, green
                        //and blue.
                        int otherIndex = x * nByteCount;
                        // Format24bppRgb stores bytes in blue, green, red order; writing the same
                        // value to all three gives gray.
                        ptrData[otherIndex] =  value;
                        ptrData[otherIndex + 1] =  value;
                        ptrData[otherIndex + 2] =  value;
                    }
                }

                return newBitmap;
            }
            finally
            {
                // The unlock runs on both success and failure, but only when LockBits succeeded.
                if (newBitmap != null && data != null)
                {
                    // Since I had to manipulate the bitmap data, I need
                    // to unlock the data so that the GDI+ knows about the
                    // changes to the bitmap I've made.
                    newBitmap.UnlockBits(data);
                }
            }
        }
        #endregion
    }
 }
