/*
 * Rewrites a JPEG file in place so that its EXIF block carries a given GPS latitude and longitude.
 * WriteLongLat scans the markers for an APP1 Exif segment and parses its TIFF body into a tree of
 * Ifd nodes whose values stay as raw bytes. It then replaces GPS tags 1 to 4 and serialises the
 * whole tree again. The new segment is spliced in where the old one was, or after the last APP0
 * segment when the file has no EXIF block. Get, Put and Number all follow the byte order read from
 * the TIFF header, so untouched values are written back exactly as they were read.
 */
namespace Belderen.Imaging.Gps
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Writes a GPS position (tags 1-4: latitude ref and value, longitude ref and value) into the
    /// EXIF block of a JPEG file. The other tags of the file are kept in their byte order; the
    /// block is created when the file has none.
    /// </summary>
    public static class GpsInfoWriter
    {
        /// <summary>
        /// Pointer tags whose values are offsets to sub-IFDs. Read and Write treat them as child
        /// IFDs, not as entries.
        /// </summary>
        private const int ExifIfd = 0x8769, GpsIfd = 0x8825, InteropIfd = 0xA005;
        /// <summary>
        /// Tags in IFD1 that hold the thumbnail's offset and its byte length.
        /// </summary>
        private const int ThumbOffset = 0x0201, ThumbLength = 0x0202;
        /// <summary>
        /// Bytes per value, indexed by TIFF field type 1 to 12; type 5 (RATIONAL), for example,
        /// takes 8 bytes. Index 0 is unused, and Read counts an unknown type as 1 byte.
        /// </summary>
        private static readonly int[] TypeSize = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

        public static void WriteLongLat(string file, byte latD, byte latM, double latS,
            byte lngD, byte lngM, double lngS, bool isWest, bool isNorth)
        {
            byte[] jpeg = File.ReadAllBytes(file);
            if (jpeg.Length < 4 || jpeg[0] != 0xFF || jpeg[1] != 0xD8)
                throw new InvalidDataException(file + " is not a JPEG file.");

            // Find an existing EXIF segment (APP1 "Exif\0\0") among the markers before the scan.
            int insertAt = 2, exifStart = -1, exifEnd = -1;
            // A marker segment is FF, a marker byte, then a big-endian length that counts itself
            // but not the two marker bytes, so the next marker sits at pos + 2 + length. The walk
            // stops at SOS (FF DA), at a byte that is not FF, or when fewer than four bytes
            // remain.
            for (int pos = 2; pos + 4 <= jpeg.Length && jpeg[pos] == 0xFF && jpeg[pos + 1] != 0xDA;)
            {
                int end = pos + 2 + (jpeg[pos + 2] << 8 | jpeg[pos + 3]);
                if (jpeg[pos + 1] == 0xE1 && Encoding.ASCII.GetString(jpeg, pos + 4, 4) == "Exif")
                {
                    exifStart = pos;
                    exifEnd = end;
                    break;
                }
                // Remembers the end of the last APP0 segment so that a new EXIF block is placed
                // after it; otherwise the block goes right after SOI.
                if (jpeg[pos + 1] == 0xE0)
                    insertAt = end;
                pos = end;
            }

            // exifStart + 10 skips the marker, the length and the six-byte "Exif\0\0" header to
            // reach the TIFF header. A file without EXIF starts from an empty tree.
            Tiff tiff = exifStart < 0 ? new Tiff() : new Tiff(jpeg, exifStart + 10, exifEnd);
            Ifd gps;
            // Existing GPS tags other than 1 to 4 are kept; a missing GPS IFD is created.
            if (!tiff.Root.Subs.TryGetValue(GpsIfd, out gps))
                tiff.Root.Subs[GpsIfd] = gps = new Ifd();
            gps.Entries[1] = tiff.Ascii(isNorth ? "N" : "S");
            gps.Entries[2] = tiff.Rationals(latD, latM, latS);
            gps.Entries[3] = tiff.Ascii(isWest ? "W" : "E");
            gps.Entries[4] = tiff.Rationals(lngD, lngM, lngS);

            byte[] body = tiff.ToBytes();
            var output = new MemoryStream();
            // When a block exists, the bytes before it are kept and the old block is skipped
            // below. Otherwise the new segment goes in at insertAt and nothing is skipped.
            int cut = exifStart < 0 ? insertAt : exifStart;
            output.Write(jpeg, 0, cut);
            // The 16-bit big-endian length counts its own two bytes plus the six-byte Exif header.
            // For example, a 1000-byte body gives 1008, written as 0x03 0xF0.
            output.Write(new byte[] { 0xFF, 0xE1, (byte)((body.Length + 8) >> 8), (byte)(body.Length + 8) }, 0, 4);
            output.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
            output.Write(body, 0, body.Length);
            int rest = exifStart < 0 ? insertAt : exifEnd;
            output.Write(jpeg, rest, jpeg.Length - rest);
            File.WriteAllBytes(file, output.ToArray());
        }

        private class Entry
        {
            /// <summary>
            /// Count is the number of values of the given Type, not bytes; Value holds them in the
            /// file's byte order.
            /// </summary>
            public int Type, Count;
            public byte[] Value;
        }

        private class Ifd
        {
            /// <summary>
            /// Kept sorted by tag so that Write can emit the entries in ascending order.
            /// </summary>
            public readonly SortedDictionary<int, Entry> Entries = new SortedDictionary<int, Entry>();
            public readonly SortedDictionary<int, Ifd> Subs = new SortedDictionary<int, Ifd>();
            /// <summary>
            /// Next is the link to IFD1 and is set only on the root. Thumbnail holds the bytes that
            /// IFD1 points to.
            /// </summary>
            public Ifd Next;
            public byte[] Thumbnail;
        }

        /// <summary>
        /// A TIFF structure as EXIF holds it: IFD0 with its Exif/GPS/Interop sub-IFDs and the
        /// thumbnail IFD1. Values are kept as raw bytes in the file's byte order.
        /// </summary>
        private class Tiff
        {
            /// <summary>
            /// True for an "MM" (big-endian) header; a Tiff built from nothing stays little-endian.
            /// </summary>
            private readonly bool _motorola;
            private readonly byte[] _data;
            /// <summary>
            /// Position of the TIFF header in _data; every offset inside the block is relative to
            /// it.
            /// </summary>
            private readonly int _base;
            public readonly Ifd Root;

            public Tiff()
            {
                Root = new Ifd();
            }

            public Tiff(byte[] data, int start, int end)
            {
                _data = data;
                _base = start;
                // Byte 0 gives the byte order. Bytes 4 to 7, after the two order bytes and the
                // magic 42, give the offset of IFD0.
                _motorola = data[start] == 'M';
                Root = Read(Get(start + 4, 4), 0, end);
            }

            private uint Get(int pos, int size)
            {
                uint v = 0;
                for (int i = 0; i < size; i++)
                    v |= (uint)_data[pos + i] << 8 * (_motorola ? size - 1 - i : i);
                return v;
            }

            private byte[] Put(uint v, int size)
            {
                byte[] b = new byte[size];
                // Inverse of Get: Put(8, 4) gives 08 00 00 00 in II order and 00 00 00 08 in MM
                // order.
                for (int i = 0; i < size; i++)
                    b[_motorola ? size - 1 - i : i] = (byte)(v >> 8 * i);
                return b;
            }

            private Ifd Read(uint offset, int depth, int end)
            {
                var ifd = new Ifd();
                // pos starts at the two-byte entry count, so entry i begins at pos + 2. Each step
                // moves 12 bytes: tag 2, type 2, count 4, then value or offset 4.
                int pos = _base + (int)offset, n = (int)Get(pos, 2);
                for (int i = 0; i < n; i++, pos += 12)
                {
                    int tag = (int)Get(pos + 2, 2), type = (int)Get(pos + 4, 2), count = (int)Get(pos + 6, 4);
                    int size = count * (type < TypeSize.Length ? TypeSize[type] : 1);
                    // Values of up to four bytes sit inline in the entry's last field; longer ones
                    // lie at an offset from _base. A rational triple (type 5, count 3) is 24
                    // bytes, so it is read from its offset.
                    int at = size > 4 ? _base + (int)Get(pos + 10, 4) : pos + 10;
                    // An entry whose data would run past the segment end is dropped, not copied.
                    if (at + size > end)
                        continue;
                    if (tag == ExifIfd || tag == GpsIfd || tag == InteropIfd)
                        ifd.Subs[tag] = Read(Get(pos + 10, 4), depth + 1, end);
                    else
                        ifd.Entries[tag] = new Entry { Type = type, Count = count, Value = Copy(at, size) };
                }
                // After the last entry, pos + 2 is the four-byte link to the next IFD.
                uint next = Get(pos + 2, 4);
                // Only IFD0's link is followed. IFD1 is read at depth 1, so any link after it is
                // ignored.
                if (depth == 0 && next != 0)
                {
                    ifd.Next = Read(next, 1, end);
                    Entry o, l;
                    if (ifd.Next.Entries.TryGetValue(ThumbOffset, out o) && ifd.Next.Entries.TryGetValue(ThumbLength, out l))
                        ifd.Next.Thumbnail = Copy(_base + (int)Number(o), (int)Number(l));
                }
                return ifd;
            }

            private byte[] Copy(int at, int size)
            {
                byte[] b = new byte[size];
                Array.Copy(_data, at, b, 0, size);
                return b;
            }

            private uint Number(Entry e)
            {
                // Decodes an entry's stored bytes the same way Get decodes file bytes, so a SHORT
                // or LONG offset or length reads correctly in either byte order.
                uint v = 0;
                for (int i = 0; i < e.Value.Length; i++)
                    v |= (uint)e.Value[i] << 8 * (_motorola ? e.Value.Length - 1 - i : i);
                return v;
            }

            public Entry Ascii(string text)
            {
                // Count includes the terminating NUL, so "N" is two bytes, which is short enough
                // to be stored inline.
                return new Entry { Type = 2, Count = text.Length + 1, Value = Encoding.ASCII.GetBytes(text + "\0") };
            }

            /// <summary>Degrees and minutes whole, seconds to a thousandth.</summary>
            public Entry Rationals(byte degree, byte minute, double second)
            {
                var value = new List<byte>();
                // Seconds keep three decimals as thousandths: 12.3456 becomes 12346/1000, while
                // degrees and minutes are n/1. Each pair is two four-byte values, 24 bytes in all.
                foreach (uint[] r in new[] { new uint[] { degree, 1 }, new uint[] { minute, 1 }, new uint[] { (uint)Math.Round(second * 1000), 1000 } })
                {
                    value.AddRange(Put(r[0], 4));
                    value.AddRange(Put(r[1], 4));
                }
                return new Entry { Type = 5, Count = 3, Value = value.ToArray() };
            }

            public byte[] ToBytes()
            {
                var s = new MemoryStream();
                // Writes the header in the byte order of the stored values, then IFD0's offset of
                // 8, which points just past these eight bytes.
                s.Write(_motorola ? new byte[] { 0x4D, 0x4D, 0, 42 } : new byte[] { 0x49, 0x49, 42, 0 }, 0, 4);
                s.Write(Put(8, 4), 0, 4);
                Write(s, Root);
                return s.ToArray();
            }

            /// <summary>
            /// Writes the IFD at the stream's end, then its long values, sub-IFDs, thumbnail and
            /// next IFD after it, patching the offsets into its entries.
            /// </summary>
            private void Write(MemoryStream s, Ifd ifd)
            {
                // Entries and sub-IFD pointers are merged into one ascending tag list, because
                // TIFF requires sorted entries.
                var tags = new List<int>(ifd.Entries.Keys);
                tags.AddRange(ifd.Subs.Keys);
                tags.Sort();
                long start = s.Position;
                s.Write(Put((uint)tags.Count, 2), 0, 2);
                // Reserves the whole directory as zeros: the count, 12 bytes per entry and 4 for
                // the next link. Data appended after it then has a known offset, s.Length, when
                // each entry is patched.
                s.Write(new byte[tags.Count * 12 + 4], 0, tags.Count * 12 + 4);
                for (int i = 0; i < tags.Count; i++)
                {
                    long entry = start + 2 + i * 12;
                    Entry e;
                    if (!ifd.Entries.TryGetValue(tags[i], out e))
                    {
                        // A sub-IFD pointer becomes a LONG entry (type 4, count 1) pointing at the
                        // current end, where the child is then written recursively.
                        Patch(s, entry, tags[i], 4, 1, Put((uint)s.Length, 4));
                        Write(s, ifd.Subs[tags[i]]);
                    }
                    else if (tags[i] == ThumbOffset && ifd.Thumbnail != null)
                    {
                        // Only the offset entry is repointed; the length entry keeps its original
                        // bytes.
                        Patch(s, entry, tags[i], e.Type, e.Count, Put((uint)s.Length, 4));
                        Blob(s, ifd.Thumbnail);
                    }
                    else if (e.Value.Length > 4)
                    {
                        Patch(s, entry, tags[i], e.Type, e.Count, Put((uint)s.Length, 4));
                        Blob(s, e.Value);
                    }
                    else
                    {
                        // Short values are left-aligned in the four-byte field and padded with
                        // zeros.
                        byte[] v = new byte[4];
                        Array.Copy(e.Value, v, e.Value.Length);
                        Patch(s, entry, tags[i], e.Type, e.Count, v);
                    }
                }
                if (ifd.Next != null)
                {
                    // The next link comes after the last entry. It is patched only now because
                    // IFD1 goes after all of IFD0's data and children.
                    long link = start + 2 + tags.Count * 12;
                    s.Position = link;
                    s.Write(Put((uint)s.Length, 4), 0, 4);
                    s.Position = s.Length;
                    Write(s, ifd.Next);
                }
            }

            /// <summary>Data blocks keep the next IFD on a word boundary.</summary>
            private static void Blob(MemoryStream s, byte[] value)
            {
                s.Write(value, 0, value.Length);
                if (s.Length % 2 == 1)
                    s.WriteByte(0);
            }

            private void Patch(MemoryStream s, long at, int tag, int type, int count, byte[] value)
            {
                s.Position = at;
                s.Write(Put((uint)tag, 2), 0, 2);
                s.Write(Put((uint)type, 2), 0, 2);
                s.Write(Put((uint)count, 4), 0, 4);
                s.Write(value, 0, 4);
                // Returns to the end so the following Blob or Write appends. The offset argument
                // was already taken from s.Length before the call.
                s.Position = s.Length;
            }
        }
    }
}
