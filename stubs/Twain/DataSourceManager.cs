// Stand-in for the TWAIN data source manager (twain_32.dll, DSM_Entry) and the one scanner source
// behind it. It takes the operations a TWAIN application sends (open and close the manager, let the
// user select a source, open and close it, get and set capabilities, enable it with or without its
// own dialog, transfer the pending pages, end each transfer) and answers them as a source does:
// capabilities come from an in-memory table in the TWAIN container layouts (one value,
// enumeration, range, array) in global memory, and each page is drawn at the paper size,
// orientation, resolution and pixel type the table holds and handed over as a DIB in global memory
// with its TW_IMAGEINFO. Return codes are the TWRC_ values.
namespace TwainDsm
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static class DataSourceManager
    {
        public const short Success = 0, Failure = 1, CheckStatus = 2, Cancel = 3, XferDone = 6;

        public const string ScannerName = "TWAIN Stand-in Scanner";

        // TWAIN message, item type and container codes.
        private const short MsgGet = 1, MsgGetCurrent = 2, MsgGetDefault = 3, MsgSet = 6;
        private const short Int8 = 0, Int16 = 1, Int32 = 2, UInt8 = 3, UInt16 = 4, UInt32 = 5, Bool = 6, Fix32 = 7;
        private const short OnArray = 3, OnEnum = 4, OnOne = 5, OnRange = 6;

        // The capabilities of the scanner.
        private const short Compression = 0x0100, PixelType = 0x0101, Units = 0x0102, XferMech = 0x0103,
            SupportedCaps = 0x1005, Duplex = 0x1012, DuplexEnabled = 0x1013, LightSource = 0x110e,
            Orientation = 0x1110, XResolution = 0x1118, YResolution = 0x1119, SupportedSizes = 0x1122;

        private static readonly Dictionary<short, Cap> Caps = new Dictionary<short, Cap>
        {
            { Compression, Cap.One(UInt16, 0, true) },
            { PixelType, Cap.Enum(UInt16, 2, 0, 1, 2) },
            { Units, Cap.Enum(UInt16, 0, 0, 1, 5) },
            { XferMech, Cap.Enum(UInt16, 0, 0) },
            { Duplex, Cap.One(UInt16, 1, true) },
            { DuplexEnabled, Cap.One(Bool, 0, false) },
            { LightSource, Cap.Enum(UInt16, 4, 0, 1, 2, 3, 4) },
            { Orientation, Cap.Enum(UInt16, 0, 0, 1, 2, 3) },
            { XResolution, Cap.Enum(Fix32, 150, 75, 100, 150, 200, 300, 600) },
            { YResolution, Cap.Enum(Fix32, 150, 75, 100, 150, 200, 300, 600) },
            { SupportedSizes, Cap.Enum(UInt16, 1, 0, 1, 3, 4, 5) },
        };

        // Paper in inches by TWSS_ value: none (the whole bed), A4, US letter, US legal, A5.
        private static readonly Dictionary<int, SizeF> Paper = new Dictionary<int, SizeF>
        {
            { 0, new SizeF(8.5f, 14f) }, { 1, new SizeF(8.27f, 11.69f) }, { 3, new SizeF(8.5f, 11f) },
            { 4, new SizeF(8.5f, 14f) }, { 5, new SizeF(5.83f, 8.27f) },
        };

        private static readonly string[] PixelTypeNames = { "BW", "Gray", "RGB" };

        private static bool _dsmOpen;
        private static string _openSource;
        private static int _pending;
        private static int _page;

        public static string[] Sources
        {
            get { return new[] { ScannerName }; }
        }

        public static short OpenDsm(IntPtr parent)
        {
            _dsmOpen = true;
            return Success;
        }

        public static short CloseDsm()
        {
            if (!_dsmOpen) return Failure;
            CloseSource();
            _dsmOpen = false;
            return Success;
        }

        /// <summary>The manager's Select Source dialog; source holds the current choice on entry.</summary>
        public static short UserSelect(ref string source)
        {
            if (!_dsmOpen) return Failure;
            using (var form = new Form { Text = "Select Source", Width = 300, Height = 200, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var list = new ListBox { Dock = DockStyle.Top, Height = 100 };
                list.Items.AddRange(Sources);
                list.SelectedItem = Sources.Contains(source) ? source : Sources[0];
                var select = new Button { Text = "Select", DialogResult = DialogResult.OK, Left = 110, Top = 120 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 195, Top = 120 };
                form.Controls.AddRange(new Control[] { list, select, cancel });
                form.AcceptButton = select;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK) return Cancel;
                source = (string)list.SelectedItem;
                return Success;
            }
        }

        public static short OpenSource(string name)
        {
            if (!_dsmOpen || _openSource != null || !Sources.Contains(name)) return Failure;
            _openSource = name;
            return Success;
        }

        public static short CloseSource()
        {
            if (_openSource == null) return Failure;
            _openSource = null;
            _pending = 0;
            return Success;
        }

        /// <summary>
        /// A capability call (DG_CONTROL / DAT_CAPABILITY). Get answers in the capability's own
        /// container, GetCurrent and GetDefault in a one-value container (arrays stay arrays); each
        /// answer is a new block that the caller owns. Set reads a one-value, enumeration or range
        /// container and takes its value if the capability allows it.
        /// </summary>
        public static short Capability(string source, short msg, short cap, ref short conType, ref IntPtr handle)
        {
            Cap capability;
            if (source != _openSource || _openSource == null || _pending > 0) return Failure;
            if (cap == SupportedCaps)
                capability = Cap.Array(UInt16, Caps.Keys.Select(c => (double)c).ToArray());
            else if (!Caps.TryGetValue(cap, out capability))
                return Failure;

            switch (msg)
            {
                case MsgGet:
                    handle = capability.Write(capability.Container, out conType, capability.Value);
                    return Success;
                case MsgGetCurrent:
                case MsgGetDefault:
                    handle = capability.Write(OnOne, out conType, msg == MsgGetCurrent ? capability.Value : capability.Default);
                    return Success;
                case MsgSet:
                    return capability.Set(conType, handle) ? Success : Failure;
                default:
                    return Failure;
            }
        }

        /// <summary>
        /// Enables the open source. With its dialog shown the user picks pixel type, resolution and
        /// duplex and starts the scan (or cancels); then one page waits for transfer, two with duplex.
        /// </summary>
        public static short Enable(bool showUI, bool modalUI, IntPtr parent)
        {
            if (_openSource == null || _pending > 0) return Failure;
            if (showUI && !ShowSourceDialog()) return Cancel;
            _pending = Caps[DuplexEnabled].Value != 0 ? 2 : 1;
            return Success;
        }

        /// <summary>Writes the TW_IMAGEINFO (42 bytes) of the next page to info.</summary>
        public static short ImageInfo(IntPtr info)
        {
            if (_pending == 0) return Failure;
            Size size = PageSize();
            short bits = BitsPerPixel();
            WriteFix32(info, 0, Caps[XResolution].Value);
            WriteFix32(info, 4, Caps[YResolution].Value);
            Marshal.WriteInt32(info, 8, size.Width);
            Marshal.WriteInt32(info, 12, size.Height);
            Marshal.WriteInt16(info, 16, (short)(bits == 24 ? 3 : 1));
            for (int i = 0; i < 8; i++)
                Marshal.WriteInt16(info, 18 + 2 * i, (short)(i < (bits == 24 ? 3 : 1) ? (bits == 24 ? 8 : bits) : 0));
            Marshal.WriteInt16(info, 34, bits);
            Marshal.WriteInt16(info, 36, 0);
            Marshal.WriteInt16(info, 38, (short)Caps[PixelType].Value);
            Marshal.WriteInt16(info, 40, 0);
            return Success;
        }

        /// <summary>Scans the next page and hands it over as a DIB (header, palette, pixels).</summary>
        public static short NativeTransfer(out IntPtr dib)
        {
            dib = IntPtr.Zero;
            if (_pending == 0) return Failure;
            using (Bitmap page = DrawPage(++_page, _pending == 1 && Caps[DuplexEnabled].Value != 0))
                dib = ToDib(page, BitsPerPixel());
            return XferDone;
        }

        /// <summary>Ends the current transfer; count gets the pages still waiting.</summary>
        public static short EndTransfer(out short count)
        {
            count = 0;
            if (_pending == 0) return Failure;
            count = (short)--_pending;
            return Success;
        }

        private static short BitsPerPixel()
        {
            return new short[] { 1, 8, 24 }[(int)Caps[PixelType].Value];
        }

        /// <summary>The page in pixels as the image info reports it, turned by the orientation.</summary>
        private static Size PageSize()
        {
            Size size = PaperSize();
            return Caps[Orientation].Value % 2 == 1 ? new Size(size.Height, size.Width) : size;
        }

        private static Size PaperSize()
        {
            SizeF inches = Paper[(int)Caps[SupportedSizes].Value];
            return new Size((int)Math.Round(inches.Width * Caps[XResolution].Value), (int)Math.Round(inches.Height * Caps[YResolution].Value));
        }

        /// <summary>A printed page as the scanner sees it: frame, heading, a colour disc and a grey ramp.</summary>
        private static Bitmap DrawPage(int number, bool back)
        {
            float dpiX = (float)Caps[XResolution].Value, dpiY = (float)Caps[YResolution].Value;
            Size size = PaperSize();
            // 32-bit ARGB: libgdiplus crashes turning a drawn 24-bit bitmap a quarter (landscape).
            var page = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            page.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(page))
            using (var heading = new Font(FontFamily.GenericSansSerif, dpiY / 3f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var text = new Font(FontFamily.GenericSansSerif, dpiY / 8f, GraphicsUnit.Pixel))
            using (var frame = new Pen(Color.Black, dpiX / 25f))
            {
                // Positions in inches, drawn in pixels at the page's resolution.
                g.Clear(Color.White);
                g.DrawRectangle(frame, dpiX / 2f, dpiY / 2f, page.Width - dpiX, page.Height - dpiY);
                g.DrawString(string.Format("Page {0}{1}", number, back ? " (back)" : string.Empty), heading, Brushes.Black, dpiX, dpiY);
                g.DrawString(string.Format("{0} dpi, {1}", dpiX, PixelTypeNames[(int)Caps[PixelType].Value]), text, Brushes.Black, dpiX, 1.6f * dpiY);
                g.FillEllipse(Brushes.Red, dpiX, 2.5f * dpiY, 2f * dpiX, 2f * dpiY);
                var ramp = new RectangleF(dpiX, 5f * dpiY, page.Width - 2f * dpiX, dpiY);
                using (var brush = new LinearGradientBrush(ramp, Color.Black, Color.White, 0f))
                    g.FillRectangle(brush, ramp);
            }
            page.RotateFlip(new[] { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone }[(int)Caps[Orientation].Value]);
            return page;
        }

        /// <summary>A bottom-up DIB of the page at 1 (black/white), 8 (grey) or 24 bits.</summary>
        private static IntPtr ToDib(Bitmap page, short bits)
        {
            int width = page.Width, height = page.Height, colors = bits <= 8 ? 1 << bits : 0;
            int stride = ((width * bits + 31) & ~31) / 8;
            IntPtr dib = GlobalMemory.Alloc(0x42, 40 + colors * 4 + stride * height);
            IntPtr p = GlobalMemory.Lock(dib);
            int[] header = { 40, width, height, 1 | (bits << 16), 0, stride * height, (int)Math.Round(page.HorizontalResolution / 0.0254), (int)Math.Round(page.VerticalResolution / 0.0254), colors, 0 };
            Marshal.Copy(header, 0, p, header.Length);
            for (int i = 0; i < colors; i++)
            {
                int grey = colors == 2 ? i * 255 : i;
                Marshal.WriteInt32(p, 40 + i * 4, grey | (grey << 8) | (grey << 16));
            }

            BitmapData data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var source = new byte[width * 3];
            var row = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, source, 0, source.Length);
                if (bits == 24)
                    Array.Copy(source, row, source.Length);
                else
                {
                    Array.Clear(row, 0, stride);
                    for (int x = 0; x < width; x++)
                    {
                        int grey = (source[3 * x] * 114 + source[3 * x + 1] * 587 + source[3 * x + 2] * 299) / 1000;
                        if (bits == 8) row[x] = (byte)grey;
                        else if (grey >= 128) row[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                Marshal.Copy(row, 0, p + 40 + colors * 4 + (height - 1 - y) * stride, stride);
            }
            page.UnlockBits(data);
            GlobalMemory.Unlock(dib);
            return dib;
        }

        /// <summary>The source's own dialog: pixel type, resolution, duplex; Scan or Cancel.</summary>
        private static bool ShowSourceDialog()
        {
            using (var form = new Form { Text = ScannerName, Width = 300, Height = 200, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var pixelType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 10 };
                pixelType.Items.AddRange(PixelTypeNames);
                pixelType.SelectedIndex = (int)Caps[PixelType].Value;
                var resolution = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 40 };
                resolution.Items.AddRange(Caps[XResolution].Items.Select(d => (object)d).ToArray());
                resolution.SelectedItem = Caps[XResolution].Value;
                var duplex = new CheckBox { Text = "Duplex", Left = 10, Top = 70, Checked = Caps[DuplexEnabled].Value != 0 };
                var scan = new Button { Text = "Scan", DialogResult = DialogResult.OK, Left = 110, Top = 120 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 195, Top = 120 };
                form.Controls.AddRange(new Control[] { pixelType, resolution, duplex, scan, cancel });
                form.AcceptButton = scan;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK) return false;
                Caps[PixelType].Value = pixelType.SelectedIndex;
                Caps[XResolution].Value = Caps[YResolution].Value = (double)resolution.SelectedItem;
                Caps[DuplexEnabled].Value = duplex.Checked ? 1 : 0;
                return true;
            }
        }

        private static int ItemSize(short type)
        {
            return type == Int8 || type == UInt8 ? 1 : type == Int16 || type == UInt16 || type == Bool ? 2 : 4;
        }

        private static void WriteFix32(IntPtr p, int offset, double value)
        {
            short whole = (short)Math.Floor(value);
            Marshal.WriteInt16(p, offset, whole);
            Marshal.WriteInt16(p, offset + 2, (short)(ushort)Math.Round((value - whole) * 65536.0));
        }

        private static void WriteItem(IntPtr p, int offset, short type, double value)
        {
            switch (ItemSize(type))
            {
                case 1: Marshal.WriteByte(p, offset, (byte)value); break;
                case 2: Marshal.WriteInt16(p, offset, (short)value); break;
                default:
                    if (type == Fix32) WriteFix32(p, offset, value);
                    else Marshal.WriteInt32(p, offset, (int)value);
                    break;
            }
        }

        private static double ReadItem(IntPtr p, int offset, short type)
        {
            switch (type)
            {
                case Int8: return (sbyte)Marshal.ReadByte(p, offset);
                case UInt8: return Marshal.ReadByte(p, offset);
                case Int16: return Marshal.ReadInt16(p, offset);
                case UInt16: return (ushort)Marshal.ReadInt16(p, offset);
                case Bool: return Marshal.ReadInt16(p, offset) != 0 ? 1 : 0;
                case UInt32: return (uint)Marshal.ReadInt32(p, offset);
                case Fix32: return Marshal.ReadInt16(p, offset) + (ushort)Marshal.ReadInt16(p, offset + 2) / 65536.0;
                default: return Marshal.ReadInt32(p, offset);
            }
        }

        /// <summary>One capability: its item type, container, allowed items and values.</summary>
        private sealed class Cap
        {
            public short Type;
            public short Container;
            public double[] Items;
            public double Value;
            public double Default;
            public bool ReadOnly;

            public static Cap One(short type, double value, bool readOnly)
            {
                return new Cap { Type = type, Container = OnOne, Value = value, Default = value, ReadOnly = readOnly };
            }

            public static Cap Enum(short type, double value, params double[] items)
            {
                return new Cap { Type = type, Container = OnEnum, Items = items, Value = value, Default = value };
            }

            public static Cap Array(short type, double[] items)
            {
                return new Cap { Type = type, Container = OnArray, Items = items, ReadOnly = true };
            }

            /// <summary>A new block holding the capability in the given container.</summary>
            public IntPtr Write(short container, out short conType, double value)
            {
                int size = ItemSize(Type);
                conType = Container == OnArray ? OnArray : container;
                int length = conType == OnEnum ? 14 + Items.Length * size : conType == OnArray ? 6 + Items.Length * size : conType == OnRange ? 22 : 6;
                IntPtr handle = GlobalMemory.Alloc(0x42, length);
                IntPtr p = GlobalMemory.Lock(handle);
                Marshal.WriteInt16(p, 0, Type);
                if (conType == OnOne)
                    WriteItem(p, 2, Type, value);
                else
                {
                    int first = conType == OnEnum ? 14 : 6;
                    Marshal.WriteInt32(p, 2, Items.Length);
                    if (conType == OnEnum)
                    {
                        Marshal.WriteInt32(p, 6, System.Array.IndexOf(Items, Value));
                        Marshal.WriteInt32(p, 10, System.Array.IndexOf(Items, Default));
                    }
                    for (int i = 0; i < Items.Length; i++)
                        WriteItem(p, first + i * size, Type, Items[i]);
                }
                GlobalMemory.Unlock(handle);
                return handle;
            }

            /// <summary>Takes the value of a one-value, enumeration or range container.</summary>
            public bool Set(short conType, IntPtr handle)
            {
                IntPtr p = GlobalMemory.Lock(handle);
                if (ReadOnly || p == IntPtr.Zero) return false;
                short type = Marshal.ReadInt16(p, 0);
                double value;
                if (conType == OnOne)
                    value = ReadItem(p, 2, type);
                else if (conType == OnRange)
                    value = ReadItem(p, 18, type);
                else if (conType == OnEnum)
                {
                    int count = Marshal.ReadInt32(p, 2);
                    if (count <= 0) return false;
                    int current = Marshal.ReadInt32(p, 6);
                    if (current < 0 || current >= count) return false;
                    value = ReadItem(p, 14 + current * ItemSize(type), type);
                }
                else
                    return false;

                if (Items != null && System.Array.IndexOf(Items, value) < 0) return false;
                Value = Type == Bool ? (value != 0 ? 1 : 0) : value;
                return true;
            }
        }
    }
}
