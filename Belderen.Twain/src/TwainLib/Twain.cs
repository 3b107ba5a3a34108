using System;
using System.Runtime.InteropServices;
using TwainDsm;

namespace Belderen.Twain.TwainLib
{
    /// <summary>
    /// The TWAIN session: the data source manager, the selected source and the transfer of its
    /// pages. One instance per process (GetInstance), so capability holders always talk to the
    /// source that is open.
    /// </summary>
    public class Twain
    {
        private static Twain instance;

        public TwIdentity AppID = new TwIdentity { Manufacturer = "LorsaRix-IT", ProductFamily = "Imaging", ProductName = "Twain Scan" };

        public TwIdentity Srcds = new TwIdentity();

        private IntPtr hwnd;

        private Twain()
        {
        }

        public static Twain GetInstance()
        {
            return instance ?? (instance = new Twain());
        }

        /// <summary>Opens the data source manager for the window and the first source it knows.</summary>
        public void Init(IntPtr hwndp)
        {
            Finish();
            hwnd = hwndp;
            if (DataSourceManager.OpenDsm(hwnd) != (short)TwRC.Success)
                throw new InvalidOperationException("The TWAIN data source manager could not be opened.");
            Srcds.ProductName = DataSourceManager.Sources[0];
            DataSourceManager.OpenSource(Srcds.ProductName);
        }

        /// <summary>Lets the user pick the source; the chosen one is opened.</summary>
        public void Select()
        {
            string name = Srcds.ProductName;
            if (DataSourceManager.UserSelect(ref name) != (short)TwRC.Success) return;
            DataSourceManager.CloseSource();
            Srcds.ProductName = name;
            DataSourceManager.OpenSource(name);
        }

        /// <summary>Enables the source, with or without its own dialog.</summary>
        public TwRC Acquire(bool showUI, bool modalUI)
        {
            return (TwRC)DataSourceManager.Enable(showUI, modalUI, hwnd);
        }

        /// <summary>
        /// Transfers every pending page as a native DIB with its image info; keys count on from
        /// number.
        /// </summary>
        public ScannedImages TransferPictures(ref int number)
        {
            var pictures = new ScannedImages();
            short pending;
            do
            {
                var info = new TwImageInfo();
                IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TwImageInfo)));
                TwRC rc = (TwRC)DataSourceManager.ImageInfo(buffer);
                Marshal.PtrToStructure(buffer, info);
                Marshal.FreeHGlobal(buffer);
                IntPtr dib;
                if (rc != TwRC.Success || (TwRC)DataSourceManager.NativeTransfer(out dib) != TwRC.XferDone) break;
                pictures.Add(number, new ScannedImage(number, dib, new PictureInfo(info)));
                number++;
            }
            while (DataSourceManager.EndTransfer(out pending) == (short)TwRC.Success && pending > 0);
            return pictures;
        }

        /// <summary>Closes the source and the data source manager.</summary>
        public void Finish()
        {
            DataSourceManager.CloseDsm();
        }

        public static TwRC DScap(TwIdentity origin, TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, TwCapability capability)
        {
            if (dg != TwDG.Control || dat != TwDAT.Capability) return TwRC.Failure;
            return (TwRC)DataSourceManager.Capability(dest.ProductName, (short)msg, capability.Cap, ref capability.ConType, ref capability.Handle);
        }

        public static IntPtr GlobalAlloc(int flags, int size)
        {
            return GlobalMemory.Alloc(flags, size);
        }

        public static IntPtr GlobalLock(IntPtr handle)
        {
            return GlobalMemory.Lock(handle);
        }

        public static bool GlobalUnlock(IntPtr handle)
        {
            return GlobalMemory.Unlock(handle);
        }

        public static IntPtr GlobalFree(IntPtr handle)
        {
            return GlobalMemory.Free(handle);
        }
    }
}
