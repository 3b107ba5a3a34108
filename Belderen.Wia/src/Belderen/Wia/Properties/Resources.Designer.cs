namespace Belderen.Wia.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belderen.Wia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap about {
            get {
                object obj = ResourceManager.GetObject("about", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap copy {
            get {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CreateVideoPreviewFailed {
            get {
                return ResourceManager.GetString("CreateVideoPreviewFailed", resourceCulture);
            }
        }
        
        internal static string DeviceDisconnected {
            get {
                return ResourceManager.GetString("DeviceDisconnected", resourceCulture);
            }
        }
        
        internal static string Dialog_PrintPreview {
            get {
                return ResourceManager.GetString("Dialog_PrintPreview", resourceCulture);
            }
        }
        
        internal static string Dialog_SelectDevice {
            get {
                return ResourceManager.GetString("Dialog_SelectDevice", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap disk_blue {
            get {
                object obj = ResourceManager.GetObject("disk_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ErrorPrinting {
            get {
                return ResourceManager.GetString("ErrorPrinting", resourceCulture);
            }
        }
        
        internal static string FailedToSelectDevice {
            get {
                return ResourceManager.GetString("FailedToSelectDevice", resourceCulture);
            }
        }
        
        internal static string FailedWIACommandTakePicture {
            get {
                return ResourceManager.GetString("FailedWIACommandTakePicture", resourceCulture);
            }
        }
        
        internal static string FillTreeWithWIAItemsFailed {
            get {
                return ResourceManager.GetString("FillTreeWithWIAItemsFailed", resourceCulture);
            }
        }
        
        internal static string GetItemsFromUIFailed {
            get {
                return ResourceManager.GetString("GetItemsFromUIFailed", resourceCulture);
            }
        }
        
        internal static string ImageSaveFailed {
            get {
                return ResourceManager.GetString("ImageSaveFailed", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string Menu_About {
            get {
                return ResourceManager.GetString("Menu_About", resourceCulture);
            }
        }
        
        internal static string Menu_Acquire {
            get {
                return ResourceManager.GetString("Menu_Acquire", resourceCulture);
            }
        }
        
        internal static string Menu_Close {
            get {
                return ResourceManager.GetString("Menu_Close", resourceCulture);
            }
        }
        
        internal static string Menu_Copy {
            get {
                return ResourceManager.GetString("Menu_Copy", resourceCulture);
            }
        }
        
        internal static string Menu_CustomerUi {
            get {
                return ResourceManager.GetString("Menu_CustomerUi", resourceCulture);
            }
        }
        
        internal static string Menu_Cut {
            get {
                return ResourceManager.GetString("Menu_Cut", resourceCulture);
            }
        }
        
        internal static string Menu_Device {
            get {
                return ResourceManager.GetString("Menu_Device", resourceCulture);
            }
        }
        
        internal static string Menu_Edit {
            get {
                return ResourceManager.GetString("Menu_Edit", resourceCulture);
            }
        }
        
        internal static string Menu_Exit {
            get {
                return ResourceManager.GetString("Menu_Exit", resourceCulture);
            }
        }
        
        internal static string Menu_File {
            get {
                return ResourceManager.GetString("Menu_File", resourceCulture);
            }
        }
        
        internal static string Menu_GetFromUi {
            get {
                return ResourceManager.GetString("Menu_GetFromUi", resourceCulture);
            }
        }
        
        internal static string Menu_GetPicture {
            get {
                return ResourceManager.GetString("Menu_GetPicture", resourceCulture);
            }
        }
        
        internal static string Menu_Help {
            get {
                return ResourceManager.GetString("Menu_Help", resourceCulture);
            }
        }
        
        internal static string Menu_Open {
            get {
                return ResourceManager.GetString("Menu_Open", resourceCulture);
            }
        }
        
        internal static string Menu_Options {
            get {
                return ResourceManager.GetString("Menu_Options", resourceCulture);
            }
        }
        
        internal static string Menu_Paste {
            get {
                return ResourceManager.GetString("Menu_Paste", resourceCulture);
            }
        }
        
        internal static string Menu_Pause {
            get {
                return ResourceManager.GetString("Menu_Pause", resourceCulture);
            }
        }
        
        internal static string Menu_Play {
            get {
                return ResourceManager.GetString("Menu_Play", resourceCulture);
            }
        }
        
        internal static string Menu_Print {
            get {
                return ResourceManager.GetString("Menu_Print", resourceCulture);
            }
        }
        
        internal static string Menu_PrintPreview {
            get {
                return ResourceManager.GetString("Menu_PrintPreview", resourceCulture);
            }
        }
        
        internal static string Menu_Save {
            get {
                return ResourceManager.GetString("Menu_Save", resourceCulture);
            }
        }
        
        internal static string Menu_SaveAs {
            get {
                return ResourceManager.GetString("Menu_SaveAs", resourceCulture);
            }
        }
        
        internal static string Menu_TakeStillPicture {
            get {
                return ResourceManager.GetString("Menu_TakeStillPicture", resourceCulture);
            }
        }
        
        internal static string Menu_Tools {
            get {
                return ResourceManager.GetString("Menu_Tools", resourceCulture);
            }
        }
        
        internal static string Menu_VendorUi {
            get {
                return ResourceManager.GetString("Menu_VendorUi", resourceCulture);
            }
        }
        
        internal static string Menu_VersionHistory {
            get {
                return ResourceManager.GetString("Menu_VersionHistory", resourceCulture);
            }
        }
        
        internal static string Menu_Video {
            get {
                return ResourceManager.GetString("Menu_Video", resourceCulture);
            }
        }
        
        internal static string NoDevice {
            get {
                return ResourceManager.GetString("NoDevice", resourceCulture);
            }
        }
        
        internal static string NoUpdate {
            get {
                return ResourceManager.GetString("NoUpdate", resourceCulture);
            }
        }
        
        internal static string NoWiaDevice {
            get {
                return ResourceManager.GetString("NoWiaDevice", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap paste {
            get {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer {
            get {
                object obj = ResourceManager.GetObject("printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer_view {
            get {
                object obj = ResourceManager.GetObject("printer_view", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scanner {
            get {
                object obj = ResourceManager.GetObject("scanner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string ShowLogo {
            get {
                return ResourceManager.GetString("ShowLogo", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Stopwatch {
            get {
                object obj = ResourceManager.GetObject("Stopwatch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TakePictureFailed {
            get {
                return ResourceManager.GetString("TakePictureFailed", resourceCulture);
            }
        }
        
        internal static string TakeStillVideoPictureFailed {
            get {
                return ResourceManager.GetString("TakeStillVideoPictureFailed", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Transfering {
            get {
                object obj = ResourceManager.GetObject("Transfering", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wrench {
            get {
                object obj = ResourceManager.GetObject("wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
