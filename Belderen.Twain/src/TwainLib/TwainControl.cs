using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Belderen.Logging;

namespace Belderen.Twain.TwainLib
{
    public delegate void FinishScanningEventHandler(object sender, FinishScanningEventArgs e);

    public class FinishScanningEventArgs : EventArgs
    {
        /// <summary>True when the scan produced pages.</summary>
        public bool scanned;

        public FinishScanningEventArgs(bool scanned)
        {
            this.scanned = scanned;
        }
    }

    /// <summary>
    /// Scanning for a window: opens the TWAIN session (Init), lets the user pick the source and its
    /// settings, scans, saves each page into the document folder and reports the batch through
    /// FinishScanning; PopImages hands over the saved files.
    /// </summary>
    public class TwainControl : Component
    {
        private readonly List<string> _images = new List<string>();
        private int _pageNumber;

        public TwUnit Units { get; set; }

        public event FinishScanningEventHandler FinishScanning;

        public void Init(IntPtr handle)
        {
            ApplicationGlobals.InitDocumentPath();
            TwainLib.Twain.GetInstance().Init(handle);
        }

        public void Release()
        {
            TwainLib.Twain.GetInstance().Finish();
        }

        public void SelectDevice()
        {
            TwainLib.Twain.GetInstance().Select();
        }

        /// <summary>
        /// Enables the source; its pages are transferred once the window's message loop runs again,
        /// as with a source that signals a ready transfer.
        /// </summary>
        public void StartScanning(bool showGUI, bool modalUI)
        {
            TwainLib.Twain twain = TwainLib.Twain.GetInstance();
            TwainLib.Twain.DScap(twain.AppID, twain.Srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set,
                new TwCapability(TwCap.ICAP_UNITS, (short)Units, TwType.UInt16));
            if (twain.Acquire(showGUI, modalUI) != TwRC.Success)
            {
                OnFinishScanning(false);
                return;
            }

            SynchronizationContext context = SynchronizationContext.Current;
            if (context == null) Transfer();
            else context.Post(state => Transfer(), null);
        }

        /// <summary>Saves the pages into the document folder, named by the batch's time and page number.</summary>
        private void Transfer()
        {
            string path = ApplicationGlobals.GetDocumentPath();
            string name = DateTime.Now.ToString("'Scan'yyyyMMdd_HHmmss_");
            ScannedImages pictures = TwainLib.Twain.GetInstance().TransferPictures(ref _pageNumber);
            pictures.SaveAllFiles(path, name, "bmp");
            foreach (int key in pictures.Keys)
            {
                string file = Path.Combine(path, string.Format("{0}{1}.bmp", name, key + 1));
                if (File.Exists(file)) _images.Add(file);
            }
            OnFinishScanning(_images.Count > 0);
        }

        private void OnFinishScanning(bool scanned)
        {
            if (FinishScanning != null) FinishScanning(this, new FinishScanningEventArgs(scanned));
        }

        /// <summary>The scanner settings dialog; on OK its pattern is set on the source.</summary>
        public void Settings()
        {
            TwainLib.Twain twain = TwainLib.Twain.GetInstance();
            var capabilities = new TwCapabilities(twain.AppID, twain.Srcds);
            using (var settings = new Belderen.Twain.Settings(capabilities, twain.Srcds.ProductName))
            {
                if (settings.ShowDialog() != DialogResult.OK) return;
                try
                {
                    capabilities.Apply(TwCap.ICAP_PIXELTYPE, settings.PixelType);
                    capabilities.Apply(TwCap.ICAP_XRESOLUTION, (float)settings.Dpi);
                    capabilities.Apply(TwCap.ICAP_YRESOLUTION, (float)settings.Dpi);
                    capabilities.Apply(TwCap.ICAP_LIGHTSOURCE, settings.LightSource);
                    capabilities.Apply(TwCap.ICAP_ORIENTATION, settings.Orientation);
                    capabilities.Apply(TwCap.ICAP_SUPPORTEDSIZES, settings.SupportedSize);
                    TwainLib.Twain.DScap(twain.AppID, twain.Srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set,
                        new TwCapability(TwCap.CAP_DUPLEXENABLED, (short)(settings.Duplex == TwDuplex.NONE ? 0 : 1), TwType.Bool));
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    MessageBox.Show(ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>The files of the pages scanned since the last call.</summary>
        public List<string> PopImages()
        {
            var images = new List<string>(_images);
            _images.Clear();
            return images;
        }

        protected override void Dispose(bool disposing)
        {
            Release();
            base.Dispose(disposing);
        }
    }
}
