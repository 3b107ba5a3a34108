using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;

namespace Belderen.BarCode.DataMatrix
{
    /// <summary>
    /// Encodes text as a Data Matrix (ECC 200) symbol through ZXing.Net.
    /// </summary>
    public class DataMatrixEncoder
    {
        private readonly string _data;

        public DataMatrixEncoder(string data)
        {
            _data = data;
        }

        /// <summary>Quiet zone left and right, in millimetres.</summary>
        public float MarginX { get; set; } = 2f;

        /// <summary>Quiet zone above and below, in millimetres.</summary>
        public float MarginY { get; set; } = 2f;

        /// <summary>Side of one module, in millimetres.</summary>
        public float ModuleSize { get; set; } = 2f;

        /// <summary>Dots per inch that CreateCode draws at when given this value.</summary>
        public float Resolution { get; set; } = 96f;

        public Color BackColor { get; set; } = Color.White;

        public Color BarColor { get; set; } = Color.Black;

        public int SymbolCols { get { return Symbol(_data).Width; } }

        public int SymbolRows { get { return Symbol(_data).Height; } }

        /// <summary>The text the symbol holds.</summary>
        public string EncodedValue
        {
            get { return _data; }
        }

        /// <summary>The modules of the symbol for the given text, row by row: '1' dark, '0' light.</summary>
        public string BitpatternDatamatrix(string data)
        {
            BitMatrix m = Symbol(data);
            return new string(Enumerable.Range(0, m.Width * m.Height).Select(i => m[i % m.Width, i / m.Width] ? '1' : '0').ToArray());
        }

        /// <summary>
        /// The symbol drawn at the given dots per inch, with its margins.
        /// </summary>
        public Bitmap CreateCode(float resolution)
        {
            int module = Math.Max(1, (int)Math.Round(ModuleSize * resolution / 25.4f));
            int marginX = (int)Math.Ceiling(MarginX * resolution / 25.4f / module);
            int marginY = (int)Math.Ceiling(MarginY * resolution / 25.4f / module);
            BitMatrix m = Symbol(_data);
            var framed = new BitMatrix(m.Width + 2 * marginX, m.Height + 2 * marginY);
            for (int y = 0; y < m.Height; y++)
                for (int x = 0; x < m.Width; x++)
                    framed[x + marginX, y + marginY] = m[x, y];
            return ZXingBarCode.Render(framed, module, module, BarColor, BackColor);
        }

        private static BitMatrix Symbol(string data)
        {
            // At size 0 ZXing's writer returns the symbol one pixel per module with no quiet zone.
            return new DataMatrixWriter().encode(data, BarcodeFormat.DATA_MATRIX, 0, 0);
        }
    }

    /// <summary>
    /// Reads Data Matrix symbols through ZXing.Net.
    /// </summary>
    public class DataMatrixDecoder
    {
        /// <summary>
        /// The texts of at most maxResults symbols found within the time given; none gives an empty
        /// list.
        /// </summary>
        public List<string> DecodeImage(Bitmap bitmap, int maxResults, TimeSpan timeout)
        {
            var read = Task.Run(() => ZXingBarCode.Read(bitmap, BarcodeFormat.DATA_MATRIX).Select(r => r.Text).Take(maxResults).ToList());
            return read.Wait(timeout) ? read.Result : new List<string>();
        }
    }
}
