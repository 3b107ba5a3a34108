/*
 * Parses a DICOM file held fully in memory and exposes its image geometry and grey pixels. Setting
 * DicomFileName runs Read, which resets all state, checks the DICM marker and walks elements
 * through ReadElement until it meets pixel data or an unreadable length. ReadElement lists each
 * element, FormatValue turns its bytes into text, and Interpret copies the transfer syntax,
 * storage class and pixel layout into the fields the walk and pixel getters use. GetPixels8 and
 * GetPixels16 make no bounds test of their own, so they fit only after DicomFileReadSuccess is
 * true.
 */
namespace Belderen.Imaging.DicomImageViewer
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Reads a DICOM part 10 file: the 128-byte preamble and "DICM", the file meta group, then the
/// data set in little-endian explicit or implicit VR. Uncompressed grey pixel data with 8 or 16
/// bits allocated can be read. Every element read is listed in DiComInfo as
/// "GGGGEEEE//Description:Value"; sequences are listed flat, item by item.
/// </summary>
public class DicomDecoder
{
    #region Members

    private const string ImplicitLittleEndian = "1.2.840.10008.1.2";
    private const string ExplicitLittleEndian = "1.2.840.10008.1.2.1";
    private const string MediaStorageDicomDir = "1.2.840.10008.1.3.10";
    /// <summary>
    /// Group and element packed as group &lt;&lt; 16 | element, the same form ReadElement builds
    /// and Dictionary uses as keys.
    /// </summary>
    private const uint PixelDataTag = 0x7FE00010;
    /// <summary>
    /// A length of all ones marks a sequence or item whose end is shown by delimitation items
    /// instead of a byte count.
    /// </summary>
    private const uint UndefinedLength = 0xFFFFFFFF;

    // VR and description of the tags this decoder reads or names; others are listed as "Unknown".
    private static readonly Dictionary<uint, string[]> Dictionary = new Dictionary<uint, string[]>
    {
        { 0x00020000, new[] { "UL", "File Meta Information Group Length" } },
        { 0x00020001, new[] { "OB", "File Meta Information Version" } },
        { 0x00020002, new[] { "UI", "Media Storage SOP Class UID" } },
        { 0x00020003, new[] { "UI", "Media Storage SOP Instance UID" } },
        { 0x00020010, new[] { "UI", "Transfer Syntax UID" } },
        { 0x00020012, new[] { "UI", "Implementation Class UID" } },
        { 0x00020013, new[] { "SH", "Implementation Version Name" } },
        { 0x00080005, new[] { "CS", "Specific Character Set" } },
        { 0x00080008, new[] { "CS", "Image Type" } },
        { 0x00080016, new[] { "UI", "SOP Class UID" } },
        { 0x00080018, new[] { "UI", "SOP Instance UID" } },
        { 0x00080020, new[] { "DA", "Study Date" } },
        { 0x00080030, new[] { "TM", "Study Time" } },
        { 0x00080050, new[] { "SH", "Accession Number" } },
        { 0x00080060, new[] { "CS", "Modality" } },
        { 0x00080070, new[] { "LO", "Manufacturer" } },
        { 0x00080080, new[] { "LO", "Institution Name" } },
        { 0x00080090, new[] { "PN", "Referring Physician's Name" } },
        { 0x00081030, new[] { "LO", "Study Description" } },
        { 0x0008103E, new[] { "LO", "Series Description" } },
        { 0x00100010, new[] { "PN", "Patient's Name" } },
        { 0x00100020, new[] { "LO", "Patient ID" } },
        { 0x00100030, new[] { "DA", "Patient's Birth Date" } },
        { 0x00100040, new[] { "CS", "Patient's Sex" } },
        { 0x00180050, new[] { "DS", "Slice Thickness" } },
        { 0x0020000D, new[] { "UI", "Study Instance UID" } },
        { 0x0020000E, new[] { "UI", "Series Instance UID" } },
        { 0x00200010, new[] { "SH", "Study ID" } },
        { 0x00200011, new[] { "IS", "Series Number" } },
        { 0x00200013, new[] { "IS", "Instance Number" } },
        { 0x00280002, new[] { "US", "Samples per Pixel" } },
        { 0x00280004, new[] { "CS", "Photometric Interpretation" } },
        { 0x00280008, new[] { "IS", "Number of Frames" } },
        { 0x00280010, new[] { "US", "Rows" } },
        { 0x00280011, new[] { "US", "Columns" } },
        { 0x00280030, new[] { "DS", "Pixel Spacing" } },
        { 0x00280100, new[] { "US", "Bits Allocated" } },
        { 0x00280101, new[] { "US", "Bits Stored" } },
        { 0x00280102, new[] { "US", "High Bit" } },
        { 0x00280103, new[] { "US", "Pixel Representation" } },
        { 0x00281050, new[] { "DS", "Window Center" } },
        { 0x00281051, new[] { "DS", "Window Width" } },
        { 0x00281052, new[] { "DS", "Rescale Intercept" } },
        { 0x00281053, new[] { "DS", "Rescale Slope" } },
        { 0x00041220, new[] { "SQ", "Directory Record Sequence" } },
        { 0x7FE00010, new[] { "OW", "Pixel Data" } },
        { 0xFFFEE000, new[] { "NONE", "Item" } },
        { 0xFFFEE00D, new[] { "NONE", "Item Delimitation Item" } },
        { 0xFFFEE0DD, new[] { "NONE", "Sequence Delimitation Item" } },
    };

    // VRs written with two reserved bytes and a 32-bit length in explicit VR.
    private static readonly string[] LongVRs = { "OB", "OD", "OF", "OL", "OV", "OW", "SQ", "SV", "UC", "UN", "UR", "UT", "UV" };

    /// <summary>
    /// The whole file, loaded once by Read; every position and offset indexes into it.
    /// </summary>
    private byte[] _data;
    /// <summary>
    /// Stays -1 unless pixel data with a defined length is found; Read takes a negative value as no
    /// usable pixels.
    /// </summary>
    private long _pixelOffset;
    private int _samplesPerPixel;
    /// <summary>
    /// 0 for unsigned and 1 for signed samples; only GetPixels16 uses it.
    /// </summary>
    private int _pixelRepresentation;

    #endregion Members

    #region Properties

    public List<string> DiComInfo { get; private set; } = new List<string>();
    public bool DicomFileReadSuccess { get; private set; }
    public bool IsADicomImage { get; private set; }
    /// <summary>
    /// True when the meta group names the DICOMDIR storage class; Read then leaves
    /// DicomFileReadSuccess false.
    /// </summary>
    public bool DicomDir { get; private set; }
    public string TransferSyntax { get; private set; }
    public int Width { get; private set; }
    public int Height { get; private set; }
    public int BitsAllocated { get; private set; }

    /// <summary>
    /// Setting the file name reads the file; the other properties then describe it.
    /// </summary>
    public string DicomFileName
    {
        // There is no getter. The read happens at once, so exceptions from loading the file reach
        // the code that sets it.
        set { Read(value); }
    }

    #endregion Properties

    #region Methods

    public static bool IsDicom(string fileName)
    {
        using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
        {
            var header = new byte[132];
            // A file shorter than 132 bytes, or one without the marker right after the 128-byte
            // preamble, gives false.
            return stream.Read(header, 0, 132) == 132 && Encoding.ASCII.GetString(header, 128, 4) == "DICM";
        }
    }

    /// <summary>
    /// Appends Width × Height bytes in file order to the given list without clearing it; for
    /// example, 512 × 512 adds 262144 values.
    /// </summary>
    public void GetPixels8(ref List<byte> pixels)
    {
        int count = Width * Height;
        for (int i = 0; i < count; i++)
            pixels.Add(_data[_pixelOffset + i]);
    }

    /// <summary>
    /// Signed samples are shifted by 32768, so their order is kept in the unsigned range.
    /// </summary>
    public void GetPixels16(ref List<ushort> pixels)
    {
        int count = Width * Height;
        for (int i = 0; i < count; i++)
        {
            // BitConverter reads in the host byte order, which matches the little-endian transfer
            // syntaxes on a little-endian machine.
            var value = BitConverter.ToUInt16(_data, (int)_pixelOffset + i * 2);
            // Flipping the top bit maps signed -32768 (0x8000) to 0, -1 (0xFFFF) to 32767 and 0 to
            // 32768.
            pixels.Add(_pixelRepresentation == 1 ? (ushort)(value ^ 0x8000) : value);
        }
    }

    private void Read(string fileName)
    {
        // Everything is reset first, so one decoder can read several files in turn.
        DiComInfo = new List<string>();
        DicomFileReadSuccess = IsADicomImage = DicomDir = false;
        TransferSyntax = string.Empty;
        Width = Height = BitsAllocated = 0;
        _samplesPerPixel = 1;
        _pixelRepresentation = 0;
        _pixelOffset = -1;

        _data = File.ReadAllBytes(fileName);
        if (_data.Length < 132 || Encoding.ASCII.GetString(_data, 128, 4) != "DICM")
            return;
        IsADicomImage = true;

        long position = 132;
        // The file meta group is always explicit VR; the data set follows its transfer syntax.
        while (position + 8 <= _data.Length)
        {
            bool meta = BitConverter.ToUInt16(_data, (int)position) == 0x0002;
            // After the meta group, a transfer syntax other than the two little-endian ones ends
            // the read with DicomFileReadSuccess false. The same happens if the meta group named
            // no transfer syntax.
            if (!meta && TransferSyntax != ImplicitLittleEndian && TransferSyntax != ExplicitLittleEndian)
                return;
            // A false return from ReadElement, at pixel data or a broken length, stops the walk
            // and leaves the outcome to the checks below.
            if (!ReadElement(ref position, meta || TransferSyntax == ExplicitLittleEndian))
                break;
        }

        if (DicomDir)
            return;
        // Success needs pixel data found, one sample, 8 or 16 bits and enough bytes. For example,
        // 512 × 512 at 16 bits needs 524288 bytes after the pixel offset.
        DicomFileReadSuccess = _pixelOffset >= 0 && _samplesPerPixel == 1 && (BitsAllocated == 8 || BitsAllocated == 16)
            && _pixelOffset + (long)Width * Height * (BitsAllocated / 8) <= _data.Length;
    }

    /// <summary>
    /// Reads one element at position and moves past its value; sequences and items are entered,
    /// so their elements follow one by one. Returns false at pixel data or a broken length.
    /// </summary>
    private bool ReadElement(ref long position, bool explicitVR)
    {
        // Group and element are each little-endian 16-bit values; group 0x0028 and element 0x0010
        // give key 0x00280010, Rows.
        uint tag = (uint)(BitConverter.ToUInt16(_data, (int)position) << 16 | BitConverter.ToUInt16(_data, (int)position + 2));
        position += 4;
        string[] entry;
        // Implicit VR files carry no VR, so the dictionary supplies it, and unknown tags fall back
        // to UN.
        string vr = Dictionary.TryGetValue(tag, out entry) ? entry[0] : "UN";
        uint length;
        // Item and delimiter tags in group FFFE carry no VR in either syntax, only a 32-bit
        // length.
        if (tag >> 16 == 0xFFFE)
            length = BitConverter.ToUInt32(_data, (int)position);
        else if (explicitVR)
        {
            vr = Encoding.ASCII.GetString(_data, (int)position, 2);
            // Long VRs have two reserved bytes and a 32-bit length, making a 12-byte header. Other
            // VRs have a 16-bit length right after the two letters, making an 8-byte header.
            if (Array.IndexOf(LongVRs, vr) >= 0)
            {
                if (position + 8 > _data.Length)
                    return false;
                length = BitConverter.ToUInt32(_data, (int)position + 4);
                position += 4;
            }
            else
                length = BitConverter.ToUInt16(_data, (int)position + 2);
        }
        else
            length = BitConverter.ToUInt32(_data, (int)position);
        position += 4;

        var description = entry != null ? entry[1] : "Unknown";
        if (tag == PixelDataTag)
        {
            DiComInfo.Add(string.Format("{0:X8}//{1}:{2} bytes", tag, description, length));
            // Encapsulated pixel data has undefined length and leaves _pixelOffset at -1, so Read
            // reports failure.
            if (length != UndefinedLength)
                _pixelOffset = position;
            // The walk ends at pixel data; elements after it are not listed.
            return false;
        }
        // Sequences and items: their contents are read next, element by element.
        if (vr == "SQ" || tag == 0xFFFEE000 || length == UndefinedLength)
        {
            // Only the header is passed, so the next loop turn reads the first nested element.
            // Delimiters, with length 0, go through the general path as empty values.
            DiComInfo.Add(string.Format("{0:X8}//{1}:", tag, description));
            return true;
        }
        // A length reaching past the end of the data stops the walk instead of reading beyond it.
        if (position + length > _data.Length)
            return false;

        var value = FormatValue(vr, position, (int)length);
        DiComInfo.Add(string.Format("{0:X8}//{1}:{2}", tag, description, value));
        // Interpret gets the same text that is listed, so numbers are parsed back from their
        // formatted form.
        Interpret(tag, value);
        position += length;
        return true;
    }

    private string FormatValue(string vr, long position, int length)
    {
        int size = vr == "US" || vr == "SS" ? 2 : vr == "UL" || vr == "SL" || vr == "FL" ? 4 : vr == "FD" ? 8 : 0;
        if (size > 0)
        {
            var values = new List<string>();
            // Each whole value becomes one entry, and entries are joined by backslashes. For
            // example, a 4-byte US field gives two numbers, and a trailing partial value is
            // dropped.
            for (int i = 0; i + size <= length; i += size)
            {
                int at = (int)position + i;
                // FL and FD values are formatted with the current culture, so their decimal
                // separator follows the system settings.
                values.Add(vr == "US" ? BitConverter.ToUInt16(_data, at).ToString() : vr == "SS" ? BitConverter.ToInt16(_data, at).ToString()
                    : vr == "UL" ? BitConverter.ToUInt32(_data, at).ToString() : vr == "SL" ? BitConverter.ToInt32(_data, at).ToString()
                    : vr == "FL" ? BitConverter.ToSingle(_data, at).ToString() : BitConverter.ToDouble(_data, at).ToString());
            }
            return string.Join("\\", values.ToArray());
        }
        if (vr == "OB" || vr == "OW" || vr == "OF" || vr == "UN" || vr == "OD" || vr == "OL")
            return string.Format("{0} bytes", length);
        // Other VRs are read as ASCII text, and the trailing NUL or space that pads odd lengths to
        // even is trimmed.
        return Encoding.ASCII.GetString(_data, (int)position, length).TrimEnd('\0', ' ');
    }

    private void Interpret(uint tag, string value)
    {
        // The walk is flat, so a later element with the same tag, such as one inside a sequence,
        // overwrites an earlier value.
        switch (tag)
        {
            case 0x00020002:
                DicomDir = value == MediaStorageDicomDir;
                break;
            case 0x00020010:
                TransferSyntax = value;
                break;
            case 0x00280002:
                _samplesPerPixel = int.Parse(value);
                break;
            case 0x00280010:
                Height = int.Parse(value);
                break;
            case 0x00280011:
                Width = int.Parse(value);
                break;
            case 0x00280100:
                BitsAllocated = int.Parse(value);
                break;
            case 0x00280103:
                _pixelRepresentation = int.Parse(value);
                break;
        }
    }

    #endregion Methods
}
}
