/*
 * Flag and state constants for WIA items, device types, icons and scanner error codes. Several
 * enums keep a device-type value in bits 16 to 19, and some values are combinations of other
 * members.
 */
using System;

namespace Belderen.Wia
{
   #region Enumeration Constants

   public enum TransState
   {
      Idle,
      Ready,
      Transfering,
      Completed
   }

   [Flags]
   public enum WiaItemFlag
   {
      /// <summary>
      /// Free is zero, so HasFlag(Free) is true for any value; test it with equality instead.
      /// </summary>
      Free = 0x00000000,
      Image = 0x00000001,
      File = 0x00000002,
      Folder = 0x00000004,
      Root = 0x00000008,
      Analyze = 0x00000010,
      Audio = 0x00000020,
      Device = 0x00000040,
      Deleted = 0x00000080,
      Disconnected = 0x00000100,
      HPanorama = 0x00000200,
      VPanorama = 0x00000400,
      Burst = 0x00000800,
      Storage = 0x00001000,
      Transfer = 0x00002000,
      Generated = 0x00004000,
      HasAttachments = 0x00008000,
      Video = 0x00010000,
      TWAIN = 0x00020000,
      /// <summary>
      /// Because the underlying type is int, int.MinValue sets only the top bit.
      /// </summary>
      Removed = int.MinValue, // 0x80000000
      Mask = Free | Image | File | Folder | Root | Analyze | Audio | Device | Deleted 
        | Disconnected | HPanorama | VPanorama | Burst | Storage | Transfer | Generated
        | HasAttachments | Video | TWAIN | Removed
   }

   [Flags]
   public enum WiaDevType
   {
      Default = 0x00000000,
      Scanner = 0x00010000, //1<<16
      DigiCam = 0x00020000, //1<<17
      /// <summary>
      /// 0x30000 is Scanner | DigiCam, so HasFlag(Scanner) is also true for Video.
      /// </summary>
      Video = 0x00030000, //WIA_DEVICE_VIDEO = (WIA_DEVICE_DIGITAL | WIA_DEVICE_CAMERA);  0x00030000
      /// <summary>
      /// value &amp; Mask keeps only bits 16 to 19, which isolates the device type.
      /// </summary>
      Mask = 0x000F0000
   }

   [Flags]
   public enum WiaIcon
   {
      Default = 0x00000000,
      Scanner = 0x00000001,
      DigiCam = 0x00000002,
      /// <summary>
      /// The values run in sequence, so compare them with ==. Bit tests mislead here, because 3 is
      /// Scanner | DigiCam.
      /// </summary>
      Video = 0x00000003,
      Folder = 0x00000004,
      Thumbnails = 0x00000005,
      Image = 0x00000006,
      Deleted = 0x00000007,
      Disconn = 0x00000008,
      Unknown = 0x00000009,
   }

   /// <summary>
   /// The uint base lets HRESULTs above 0x7FFFFFFF fit. Cast an int HResult to uint before
   /// comparing.
   /// </summary>
   public enum WiaScannerError : uint
   {
      LibraryNotInstalled = 0x80040154,
      OutputFileExists = 0x80070050,
      ScannerNotAvailable = 0x80210015,
      OperationCancelled = 0x80210064,
   }
   #endregion
}
