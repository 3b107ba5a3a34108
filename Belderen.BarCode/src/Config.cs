using System.Globalization;

namespace Belderen.BarCode.Config
{
    /// <summary>
    /// The barcode library's name for the one language setting, Belderen.Common.GeneralSettings.
    /// </summary>
    public static class Globalization
    {
        public static CultureInfo Culture { get { return Belderen.Common.GeneralSettings.Globalization.Culture; } }
    }
}
