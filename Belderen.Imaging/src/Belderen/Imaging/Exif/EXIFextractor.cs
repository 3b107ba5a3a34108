namespace Belderen.Imaging.EXIF
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Text;
    using System.Web.UI;

    /// <summary>
    /// Reads the EXIF tags of an image (its GDI+ property items) and yields each one as a
    /// Pair(tag name, value text). GPS latitude and longitude come as "d;m;s"; numbers are
    /// written in the current culture, so Convert.ToDouble/ToDecimal read them back.
    /// </summary>
    public class EXIFextractor : IEnumerable
    {
        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { 0x0000, "Gps Ver" }, { 0x0001, "Gps LatitudeRef" }, { 0x0002, "Gps Latitude" },
            { 0x0003, "Gps LongitudeRef" }, { 0x0004, "Gps Longitude" }, { 0x0005, "Gps AltitudeRef" },
            { 0x0006, "Gps Altitude" }, { 0x0007, "Gps GpsTime" }, { 0x001D, "Gps Date" },
            { 0x010E, "Image Description" }, { 0x010F, "Equip Make" }, { 0x0110, "Equip Model" },
            { 0x0112, "Orientation" }, { 0x011A, "X Resolution" }, { 0x011B, "Y Resolution" },
            { 0x0128, "Resolution Unit" }, { 0x0131, "Software Used" }, { 0x0132, "Date Time" },
            { 0x013B, "Artist" }, { 0x0320, "Image Title" }, { 0x8298, "Copyright" },
            { 0x829A, "Exposure Time" }, { 0x829D, "F-Number" }, { 0x8822, "Exposure Prog" },
            { 0x8827, "ISO Speed" }, { 0x9000, "Ver" }, { 0x9003, "Date Original" },
            { 0x9004, "Date Digitized" }, { 0x9201, "Shutter Speed" }, { 0x9202, "Aperture" },
            { 0x9204, "Exposure Bias" }, { 0x9207, "Metering Mode" }, { 0x9209, "Flash" },
            { 0x920A, "Focal Length" }, { 0x9286, "User Comment" }, { 0xA001, "Color Space" },
            { 0xA002, "Pixel X Dim" }, { 0xA003, "Pixel Y Dim" },
        };

        private readonly List<Pair> _tags = new List<Pair>();
        private bool _motorola;

        /// <summary>
        /// sep is accepted for the callers' sake; values of several parts are always joined by
        /// ';' (GPS coordinates, which the viewer splits) or a blank.
        /// </summary>
        public EXIFextractor(ref Bitmap image, string sep)
        {
            // GDI+ hands the values in the machine's byte order, libgdiplus in the file's. The
            // resolution unit (1-3, always present there) shows which.
            PropertyItem[] items = image.PropertyItems;
            foreach (PropertyItem item in items)
                if (item.Id == 0x0128 && item.Type == 3 && item.Len >= 2 && item.Value[0] == 0)
                    _motorola = true;
            foreach (PropertyItem item in items)
                _tags.Add(new Pair(Name(item.Id), Value(item)));
        }

        /// <summary>
        /// Reads the tags of a file; the file is closed again before the constructor returns.
        /// </summary>
        public EXIFextractor(string file, string sep, string msep)
        {
            using (Bitmap image = new Bitmap(file))
            {
                Bitmap b = image;
                _tags = new EXIFextractor(ref b, sep)._tags;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _tags.GetEnumerator();
        }

        private uint Number(byte[] v, int at, int size)
        {
            uint n = 0;
            for (int i = 0; i < size; i++)
                n |= (uint)v[at + i] << 8 * (_motorola ? size - 1 - i : i);
            return n;
        }

        private static string Name(int id)
        {
            string name;
            return Names.TryGetValue(id, out name) ? name : string.Format("Tag 0x{0:X4}", id);
        }

        private string Value(PropertyItem item)
        {
            byte[] v = item.Value ?? new byte[0];
            string sep = item.Id == 0x0002 || item.Id == 0x0004 ? ";" : " ";
            var parts = new List<string>();
            switch (item.Type)
            {
                case 2:
                    return Encoding.ASCII.GetString(v).TrimEnd('\0', ' ');
                case 3:
                    for (int i = 0; i + 1 < v.Length; i += 2) parts.Add(Number(v, i, 2).ToString());
                    break;
                case 4:
                    for (int i = 0; i + 3 < v.Length; i += 4) parts.Add(Number(v, i, 4).ToString());
                    break;
                case 9:
                    for (int i = 0; i + 3 < v.Length; i += 4) parts.Add(((int)Number(v, i, 4)).ToString());
                    break;
                case 5:
                case 10:
                    for (int i = 0; i + 7 < v.Length; i += 8)
                    {
                        double num = item.Type == 5 ? Number(v, i, 4) : (int)Number(v, i, 4);
                        double den = item.Type == 5 ? Number(v, i + 4, 4) : (int)Number(v, i + 4, 4);
                        parts.Add(den == 0 ? "0" : Math.Round(num / den, 4).ToString(CultureInfo.CurrentCulture));
                    }
                    break;
                case 7:
                    // Version and comment tags hold text; other undefined data is only counted.
                    foreach (byte b in v)
                        if (b != 0 && (b < 32 || b > 126)) return string.Format("{0} bytes", v.Length);
                    return Encoding.ASCII.GetString(v).TrimEnd('\0', ' ');
                default:
                    foreach (byte b in v) parts.Add(b.ToString());
                    break;
            }
            return string.Join(sep, parts);
        }
    }
}
