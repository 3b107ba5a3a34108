/*
 * Declares the TWAIN constants and data layouts the library exchanges with a source. Enums cover
 * capability ids, container and item types, return codes and messages, and the values of
 * individual capabilities. Classes and structs cover identities, fixed-point numbers, image
 * information, frames and read-back containers. TwFix32 and FrameContainer convert between float
 * and the 16.16 fixed-point form, and TwImageInfo is laid out field by field for marshalling. The
 * enums are based on short to match 16-bit fields, apart from TwDG and TwainCommand.
 */
using System;
using System.Runtime.InteropServices;

namespace Belderen.Twain.TwainLib
{
    /// <summary>Capabilities (CAP_, ICAP_, ACAP_), with their TWAIN numbers.</summary>
    public enum TwCap : short
    {
        /// <summary>
        /// Values group by high byte: 0x01xx and 0x11xx for image capabilities, 0x10xx for general
        /// ones and 0x12xx for audio. All of them fit in a short.
        /// </summary>
        ICAP_COMPRESSION = 0x0100,
        ICAP_PIXELTYPE = 0x0101,
        ICAP_UNITS = 0x0102,
        ICAP_XFERMECH = 0x0103,
        CAP_SUPPORTEDCAPS = 0x1005,
        CAP_EXTENDEDCAPS = 0x1006,
        CAP_DUPLEX = 0x1012,
        CAP_DUPLEXENABLED = 0x1013,
        CAP_JOBCONTROL = 0x1017,
        CAP_CLEARBUFFERS = 0x101d,
        CAP_PRINTER = 0x1026,
        CAP_PRINTERMODE = 0x1029,
        CAP_LANGUAGE = 0x102c,
        CAP_FEEDERALIGNMENT = 0x102d,
        CAP_FEEDERORDER = 0x102e,
        ICAP_FILTER = 0x1106,
        ICAP_IMAGEFILEFORMAT = 0x110c,
        ICAP_LIGHTSOURCE = 0x110e,
        ICAP_ORIENTATION = 0x1110,
        ICAP_XRESOLUTION = 0x1118,
        ICAP_YRESOLUTION = 0x1119,
        ICAP_LIGHTPATH = 0x111e,
        ICAP_PIXELFLAVOR = 0x111f,
        ICAP_PLANARCHUNKY = 0x1120,
        ICAP_SUPPORTEDSIZES = 0x1122,
        ICAP_BITORDERCODES = 0x1126,
        ICAP_PIXELFLAVORCODES = 0x1127,
        ICAP_JPEGPIXELTYPE = 0x1128,
        ICAP_BITDEPTHREDUCTION = 0x112c,
        ICAP_FLIPROTATION = 0x1136,
        ICAP_SUPPORTEDBARCODETYPES = 0x1138,
        ICAP_BARCODESEARCHPRIORITIES = 0x113a,
        ICAP_BARCODESEARCHMODE = 0x113b,
        ICAP_SUPPORTEDPATCHCODETYPES = 0x1140,
        ICAP_PATCHCODESEARCHPRIORITIES = 0x1142,
        ICAP_PATCHCODESEARCHMODE = 0x1143,
        ICAP_FLASHUSED2 = 0x1146,
        ICAP_IMAGEFILTER = 0x1147,
        ICAP_NOISEFILTER = 0x1148,
        ICAP_OVERSCAN = 0x1149,
        ACAP_AUDIOFILEFORMAT = 0x1201,
        ACAP_XFERMECH = 0x1202
    }

    /// <summary>
    /// Numbering starts at 3; 0, 1 and 2 have no name here.
    /// </summary>
    public enum TwContainerType : short { Array = 3, Enum = 4, One = 5, Range = 6 }

    public enum TwType : short
    {
        Int8 = 0, Int16 = 1, Int32 = 2, UInt8 = 3, UInt16 = 4, UInt32 = 5, Bool = 6, Fix32 = 7, Frame = 8,
        /// <summary>
        /// Str512 is 14, after Str1024 at 13, so the values are not ordered by string length.
        /// </summary>
        Str32 = 9, Str64 = 10, Str128 = 11, Str255 = 12, Str1024 = 13, Str512 = 14
    }

    /// <summary>
    /// Codes 4 and 5 are not named. Casting such a short still gives a TwRC value, just one without
    /// a name.
    /// </summary>
    public enum TwRC : short { Success = 0, Failure = 1, CheckStatus = 2, Cancel = 3, XferDone = 6 }

    /// <summary>
    /// Unlike the other TWAIN enums here, this one is based on int.
    /// </summary>
    public enum TwDG : int { Control = 1, Image = 2 }

    public enum TwDAT : short { Capability = 1 }

    public enum TwMSG : short { Get = 1, GetCurrent = 2, GetDefault = 3, Set = 6 }

    /// <summary>
    /// Based on int. Not is -1, so it differs from every other member, Null included.
    /// </summary>
    public enum TwainCommand { Not = -1, Null = 0, TransferReady = 1, CloseRequest = 2, CloseOk = 3 }

    // Value enums. The Settings combo boxes cast their list index to these, so the order counts.
    public enum TwPixelType : short { BW = 0, Gray = 1, RGB = 2, Palette = 3, CMY = 4, CMYK = 5, YUV = 6, YUVK = 7, CIEXYZ = 8, LAB = 9 }
    public enum TwDuplex : short { NONE = 0, ONEPASSDUPLEX = 1, TWOPASSDUPLEX = 2 }
    /// <summary>
    /// Shares the numbers 0 to 4, with the same colour names, with TwFilter.
    /// </summary>
    public enum TwLightSource : short { RED = 0, GREEN = 1, BLUE = 2, NONE = 3, WHITE = 4, UV = 5, IR = 6 }
    public enum TwOrientation : short { ROT0 = 0, ROT90 = 1, ROT180 = 2, ROT270 = 3 }
    public enum TwSupportedSize : short
    {
        TwSupportedSize_NONE = 0, TwSupportedSize_A4 = 1, TwSupportedSize_JISB5 = 2, TwSupportedSize_USLETTER = 3,
        TwSupportedSize_USLEGAL = 4, TwSupportedSize_A5 = 5
    }
    /// <summary>
    /// Values are not consecutive: GROUP4 is 5 and JPEG is 6, although they are the fourth and
    /// fifth members.
    /// </summary>
    public enum TwCompression : short { NONE = 0, PACKBITS = 1, GROUP31D = 2, GROUP4 = 5, JPEG = 6 }
    public enum TwUnit : short { Inches = 0, Centimeters = 1, Picas = 2, Points = 3, Twips = 4, Pixels = 5 }
    public enum TwXfermechType : short { Native = 0, File = 1, Memory = 2 }
    public enum TwJobControl : short { NONE = 0, JSIC = 1, JSIS = 2, JSXC = 3, JSXS = 4 }
    public enum TwClearbuffers : short { AUTO = 0, CLEAR = 1, NOCLEAR = 2 }
    public enum TwPrinter : short { IMPRINTERTOPBEFORE = 0, IMPRINTERTOPAFTER = 1, ENDORSERTOPBEFORE = 4 }
    public enum TwPrinterMode : short { SINGLESTRING = 0, MULTISTRING = 1, COMPOUNDSTRING = 2 }
    /// <summary>
    /// Only four languages are named, with gaps between their numbers.
    /// </summary>
    public enum TwLanguage : short { DANISH = 1, DUTCH = 2, ENGLISH = 3, GERMAN = 6 }
    public enum TwFeederAlignment : short { NONE = 0, LEFT = 1, CENTER = 2, RIGHT = 3 }
    public enum TwFeederorder : short { FIRSTPAGEFIRST = 0, LASTPAGEFIRST = 1 }
    public enum TwFilter : short { RED = 0, GREEN = 1, BLUE = 2, NONE = 3, WHITE = 4 }
    public enum TwImagefileformat : short { TIFF = 0, PICT = 1, BMP = 2, JFIF = 4, PNG = 7 }
    public enum TwLightPath : short { REFLECTIVE = 0, TRANSMISSIVE = 1 }
    public enum TwPixelFlavor : short { CHOCOLATE = 0, VANILLA = 1 }
    public enum TwPlanarchunky : short { CHUNKY = 0, PLANAR = 1 }
    public enum TwBitOrderCodes : short { LSBFIRST = 0, MSBFIRST = 1 }
    public enum TwBitdepthreduction : short { THRESHOLD = 0, HALFTONE = 1, CUSTHALFTONE = 2, DIFFUSION = 3 }
    public enum TwFliprotation : short { BOOK = 0, FANFOLD = 1 }
    public enum TwSupportedBarCodeTypes : short { X3OF9 = 0, X2OF5INTERLEAVED = 1, CODE128 = 5, QRCODE = 23 }
    /// <summary>
    /// Uses the same numbers and names as TwPatchCodeSearchMode.
    /// </summary>
    public enum TwBarCodeSearchMode : short { HORZ = 0, VERT = 1, HORZVERT = 2, VERTHORZ = 3 }
    public enum TwSupportedPatchCodeTypes : short { PATCH1 = 0, PATCH2 = 1, PATCH3 = 2, PATCH4 = 3, PATCH6 = 4, PATCHT = 5 }
    public enum TwPatchCodeSearchMode : short { HORZ = 0, VERT = 1, HORZVERT = 2, VERTHORZ = 3 }
    public enum TwFlashUsed : short { NONE = 0, OFF = 1, ON = 2, AUTO = 3, REDEYE = 4 }
    public enum TwImageFilter : short { NONE = 0, AUTO = 1, LOWPASS = 2, BANDPASS = 3, HIGHPASS = 4 }
    public enum TwNoiseFilter : short { NONE = 0, AUTO = 1, LONEPIXEL = 2, MAJORITYRULE = 3 }
    public enum TwOverscan : short { NONE = 0, AUTO = 1, TOPBOTTOM = 2, LEFTRIGHT = 3, ALL = 4 }
    public enum TwAudioFileFormat : short { WAV = 0, AIFF = 1, AU = 3, SND = 4 }

    /// <summary>Names an application or a source (TW_IDENTITY); sources are known by ProductName.</summary>
    public class TwIdentity
    {
        /// <summary>
        /// Holds only the three names, as plain strings with no marshalling layout of their own.
        /// </summary>
        public string Manufacturer;
        public string ProductFamily;
        public string ProductName;
    }

    /// <summary>TW_FIX32: a signed whole part and an unsigned fraction in 1/65536.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TwFix32
    {
        /// <summary>
        /// Pack 2 with a short and a ushort makes the struct 4 bytes, the size of one TW_FIX32.
        /// </summary>
        public short Whole;
        public ushort Frac;

        public float ToFloat()
        {
            // Whole 1 with Frac 32768 gives 1.5. Whole -2 with Frac 32768 gives -1.5, since the
            // fraction is always added.
            return Whole + Frac / 65536.0f;
        }

        public void FromFloat(float f)
        {
            // The high 16 bits of the rounded value become Whole through an arithmetic shift, and
            // the low 16 bits become Frac. For example, -1.5 gives -98304, so Whole is -2 and Frac
            // 32768, which ToFloat reads back as -1.5. Only values within the range of a short
            // keep their whole part.
            int i = (int)Math.Round(f * 65536.0f);
            Whole = (short)(i >> 16);
            Frac = (ushort)(i & 0xffff);
        }

        /// <summary>A resolution read as whole dots per inch.</summary>
        public static implicit operator int(TwFix32 value)
        {
            // Math.Round rounds halves to even, so 72.5 dpi reads as 72 and 300.5 as 300.
            return (int)Math.Round(value.ToFloat());
        }
    }

    /// <summary>TW_IMAGEINFO, as the source fills it before a transfer.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class TwImageInfo
    {
        /// <summary>
        /// Fields are laid out in declaration order. 4+4+4+4+2+16+2+2+2+2 gives 42 bytes, and Pack
        /// 2 keeps that size rather than padding it to 44.
        /// </summary>
        public TwFix32 XResolution;
        public TwFix32 YResolution;
        public int ImageWidth;
        public int ImageLength;
        public short SamplesPerPixel;
        /// <summary>
        /// Marshalled inline as exactly 8 shorts, 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public short[] BitsPerSample;
        public short BitsPerPixel;
        public short Planar;
        public short PixelType;
        public short Compression;
    }

    /// <summary>TW_FRAME: left, top, right, bottom as four TW_FIX32 (16 bytes).</summary>
    public class FrameContainer
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public void FromIntPtr(IntPtr intPtr, short offset)
        {
            var values = new float[4];
            for (int i = 0; i < 4; i++)
                values[i] = Marshal.ReadInt16(intPtr, offset + 4 * i) + (ushort)Marshal.ReadInt16(intPtr, offset + 4 * i + 2) / 65536.0f;
            Left = values[0]; Top = values[1]; Right = values[2]; Bottom = values[3];
        }

        public void ToIntPtr(IntPtr intPtr, short offset)
        {
            float[] values = { Left, Top, Right, Bottom };
            for (int i = 0; i < 4; i++)
            {
                var fix32 = new TwFix32();
                fix32.FromFloat(values[i]);
                Marshal.WriteInt16(intPtr, offset + 4 * i, fix32.Whole);
                // Frac is cast to short only to fit WriteInt16; the 16 bits written stay the same.
                Marshal.WriteInt16(intPtr, offset + 4 * i + 2, (short)fix32.Frac);
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", Left, Top, Right, Bottom);
        }
    }

    /// <summary>An enumeration container read back: its items, current and default item.</summary>
    public class EnumContainer
    {
        public short CurrentValue;
        public short DefaultValue;
        public short[] ValidEnums;
        public FrameContainer[] Frames;
    }

    /// <summary>A range container read back.</summary>
    public class RangeContainer
    {
        /// <summary>
        /// Typed as object, so a reader has to unbox each field to the exact type stored in it.
        /// </summary>
        public object MinValue;
        public object MaxValue;
        public object StepSize;
        public object DefaultValue;
        public object CurrentValue;
    }
}
