/*
 * Lets the user pick a WIA device, records the properties it reports as strings, then takes a
 * picture on it and saves the result as a JPEG. GetDevice must run first: it shows the WIA
 * selection dialog and stores the chosen device in SelectedDevice, which GrabPic then uses to run
 * the take-picture command. GrabPic looks up the JPEG format identifier in the registry and
 * transfers the new item in that format. It writes the image to the first unused numbered file
 * under SavePath and keeps its bytes in CameraMemoryStream.
 */
using System;
using System.IO;
using WIA;
using Microsoft.Win32;
using System.Windows.Forms;
using Belderen.Wia;

public class WiaCameraModule
{

    /// <summary>
    /// Holds one selected device and its properties, so GrabPic must be called on the same instance
    /// that ran GetDevice.
    /// </summary>
    public class Camera
    {
        public WIA.Device SelectedDevice { get; set; }
        /// <summary>
        /// Used as a file name prefix, not a folder: GrabPic appends the index and ".jpg" directly,
        /// so a folder path needs its own trailing separator.
        /// </summary>
        public string SavePath { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceDesc { get; set; }
        public string DeviceName { get; set; }
        public string DeviceWIAVersion { get; set; }
        public string DeviceDriver { get; set; }
        public string ItemName { get; set; }
        public string FullItemName { get; set; }
        public string ItemFlags { get; set; }
        public string WiaType { get; set; }
        public string UniqueDeviceId { get; set; }
        public string RemoteDeviceId { get; set; }
        public string Port { get; set; }
        public string Server { get; set; }
        public string UiClassId { get; set; }
        public string HardwareConfiguration { get; set; }
        public string Baudrate { get; set; }
        public string StiGenericCapabilities { get; set; }
        public string PnPIDString { get; set; }
        public string STIDriverVersion { get; set; }
        public string HorizontalBedSize { get; set; }
        public string VerticalBedSize { get; set; }
        public string AccessRights { get; set; }
        public string HorizontalOpticalResolution { get; set; }
        public string VerticalOpticalResolution { get; set; }
        public string FirmwareVersion { get; set; }
        public string MaxScanTime { get; set; }
        public MemoryStream CameraMemoryStream { get; set; }

        /// <summary>
        /// Returns true when the dialog completes, whether or not a device came back, and false
        /// when it throws. In both no-device cases DeviceName ends as the NoDevice text.
        /// </summary>
        public bool GetDevice()
        {
            bool success = false;
            WIA.Device MyDevice = null;

            WIA.CommonDialogClass wiad = new WIA.CommonDialogClass();

            try
            {
                // The third argument makes cancelling raise an exception instead of returning
                // null. That is why the catch below filters the cancel code.
                MyDevice = wiad.ShowSelectDevice(WIA.WiaDeviceType.UnspecifiedDeviceType, true, true);
                //Anything valid gets selected here.
                if (MyDevice != null)
                {
                    foreach (WIA.Property prop in MyDevice.Properties)
                    {
                        // Names are compared in lower case, so "Manufacturer" and "MANUFACTURER"
                        // both match. Unlisted names are skipped, and a property the device does
                        // not report keeps whatever value it had before.
                        switch (prop.Name.ToLower())
                        {
                            case "manufacturer":
                                // Convert.ToString turns a null value into an empty string, so a
                                // listed property that is present but empty ends as "" rather than
                                // null.
                                this.Manufacturer = Convert.ToString(prop.get_Value());
                                break;
                            case "description":
                                this.DeviceDesc = Convert.ToString(prop.get_Value());
                                break;
                            case "name":
                                this.DeviceName = Convert.ToString(prop.get_Value());
                                break;
                            case "wia version":
                                this.DeviceWIAVersion = Convert.ToString(prop.get_Value());
                                break;
                            case "driver version":
                                this.DeviceDriver = Convert.ToString(prop.get_Value());
                                break;
                            case "item name":
                                this.ItemName = Convert.ToString(prop.get_Value());
                                break;
                            case "full item name":
                                this.FullItemName = Convert.ToString(prop.get_Value());
                                break;
                            case "item flags":
                                this.ItemFlags = Convert.ToString(prop.get_Value());
                                break;
                            case "unique device id":
                                this.UniqueDeviceId = Convert.ToString(prop.get_Value());
                                break;
                            case "type":
                                this.WiaType = Convert.ToString(prop.get_Value());
                                break;
                            case "port":
                                this.Port = Convert.ToString(prop.get_Value());
                                break;
                            case "server":
                                this.Server = Convert.ToString(prop.get_Value());
                                break;
                            case "remote device id":
                                this.RemoteDeviceId = Convert.ToString(prop.get_Value());
                                break;
                            case "ui class id":
                                this.UiClassId = Convert.ToString(prop.get_Value());
                                break;
                            case "hardware configuration":
                                this.HardwareConfiguration = Convert.ToString(prop.get_Value());
                                break;
                            case "baudrate":
                                this.Baudrate = Convert.ToString(prop.get_Value());
                                break;
                            case "sti generic capabilities":
                                this.StiGenericCapabilities = Convert.ToString(prop.get_Value());
                                break;
                            case "pnp id string":
                                this.PnPIDString = Convert.ToString(prop.get_Value());
                                break;
                            case "sti driver version":
                                this.STIDriverVersion = Convert.ToString(prop.get_Value());
                                break;
                            case "horizontal bed size":
                                this.HorizontalBedSize = Convert.ToString(prop.get_Value());
                                break;
                            case "vertical bed size":
                                this.VerticalBedSize = Convert.ToString(prop.get_Value());
                                break;
                            case "access rights":
                                this.AccessRights = Convert.ToString(prop.get_Value());
                                break;
                            case "horizontal optical resolution":
                                this.HorizontalOpticalResolution = Convert.ToString(prop.get_Value());
                                break;
                            case "vertical optical resolution":
                                this.VerticalOpticalResolution = Convert.ToString(prop.get_Value());
                                break;
                            case "firmware version":
                                this.FirmwareVersion = Convert.ToString(prop.get_Value());
                                break;
                            case "max scan time":
                                this.MaxScanTime = Convert.ToString(prop.get_Value());
                                break;

                        }
                    }                   
                    // Stored only after the properties are copied; when the dialog returns no
                    // device, SelectedDevice keeps its earlier value.
                    this.SelectedDevice = MyDevice;
                }
                else
                {
                    DeviceName = Belderen.Wia.Properties.Resources.NoDevice;
                }
                success = true;
            }

            catch (Exception ex)
            {               
                //When you cancel or close the dialog you receive an exception but is not
                //really a erro so we can test the value of the exception              
                if ((uint)ex.HResult != (uint)WiaScannerError.OperationCancelled)
                {
                    MessageBox.Show("Problem! " + ex.Message, Belderen.Wia.Properties.Resources.NoDevice,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                MessageBoxOptions.DefaultDesktopOnly);
                }
                                
                // Reached on cancel as well as on real errors, so a cancelled selection also
                // returns false, without a message box.
                DeviceName = Belderen.Wia.Properties.Resources.NoDevice;
            }

            return success;
        }

        /// <summary>
        /// Returns true only if the take-picture command succeeded and the new item offered the
        /// JPEG format. It returns false after a failed command or when no offered format matches.
        /// </summary>
        public bool GrabPic()
        {
            bool success = false;

            WIA.Item MyPicture = null;

            // check to see if the WIA execution (Take Picture) worked
            try
            {
                // Needs SelectedDevice from a successful GetDevice. If it is still null, the
                // resulting exception is caught here like any device error and shown in the
                // message box.
                MyPicture = this.SelectedDevice.ExecuteCommand(WIA.CommandID.wiaCommandTakePicture);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format
                ( Belderen.Wia.Properties.Resources.FailedWIACommandTakePicture, ex.Message), Belderen.Wia.Properties.Resources.AppName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                MessageBoxOptions.DefaultDesktopOnly);
                return success;
            }

            string formatGuid;

            formatGuid = null;

            //  Get the format for the incoming image.
            RegistryKey rkDefaultFormatKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\{D2923B86-15F1-46FF-A19A-DE825F919576}" + @"\SupportedExtension\" + ".jpg");

            // Reads the JPEG format identifier as a string from a key under HKEY_CLASSES_ROOT, for
            // exact comparison with the format strings the item offers.
            formatGuid = Convert.ToString(rkDefaultFormatKey.GetValue("FormatGUID"));

            // The item is transferred only in a format whose string equals that identifier
            // exactly; if none matches, nothing is saved and success stays false.
            foreach (string f in MyPicture.Formats)
            {
                if (f == formatGuid)
                {
                    WIA.ImageFile MyNewImage = (WIA.ImageFile)MyPicture.Transfer(f);

                    int index = 1;

                    bool unsaved = true;


                    // Tries numbered names from 1 upward. With SavePath "scans\img" and img1.jpg
                    // already present, the first pass finds that name taken, and the second saves
                    // img2.jpg and ends the loop.
                    while (unsaved)
                    {
                        string fileName = SavePath + index.ToString() + ".jpg";

                        if (!File.Exists(fileName))
                        {
                            MyNewImage.SaveFile(fileName);
                            unsaved = false;
                        }

                        // The bytes are read and the stream rebuilt on every pass, including
                        // passes where the name was taken. The loop ends on the pass that saved
                        // the file, so the stream holds the transferred JPEG whatever index was
                        // used.
                        Byte[] bytes = (byte[])(MyNewImage.FileData.BinaryData);

                        this.CameraMemoryStream = new System.IO.MemoryStream(bytes);
                        index++;

                        success = true;
                    }

                }
            }            

            return success;
        }
    }

}
