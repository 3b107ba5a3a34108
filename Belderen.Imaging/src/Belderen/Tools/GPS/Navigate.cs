namespace Belderen.Tools.GPS
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Shows a position on a web map in the user's browser (through the shell's URL handler:
    /// xdg-open on Linux). Latitude is negative south, longitude negative west.
    /// </summary>
    public static class Navigate
    {
        public static void GoogleEarth(double latitude, double longitude, string title)
        {
            Open(string.Format(CultureInfo.InvariantCulture, "https://maps.google.com/maps?q={0:0.######},{1:0.######}+({2})",
                latitude, longitude, Uri.EscapeDataString(title ?? "")));
        }

        public static void MicrosoftVirtualEarth(double latitude, double longitude, string title)
        {
            Open(string.Format(CultureInfo.InvariantCulture, "https://www.bing.com/maps?cp={0:0.######}~{1:0.######}&lvl=15&sp=point.{0:0.######}_{1:0.######}_{2}",
                latitude, longitude, Uri.EscapeDataString(title ?? "")));
        }

        private static void Open(string url)
        {
            // Mono's shell execute does not reach the desktop's URL handler, so on Linux it is
            // called by name.
            ProcessStartInfo start = Environment.OSVersion.Platform == PlatformID.Unix
                ? new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false }
                : new ProcessStartInfo(url) { UseShellExecute = true };
            Process.Start(start)?.Dispose();
        }
    }
}
