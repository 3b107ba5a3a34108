namespace Belderen.Imaging
{
    /// <summary>Conversions between pixels and lengths.</summary>
    public static class UnitConvertion
    {
        /// <summary>
        /// The length in millimetres of pixels at dpi dots per inch (25.4 mm an inch). An image that
        /// stores no resolution (0 under Mono) counts as 96 dpi, as GDI+ on Windows reports it.
        /// </summary>
        public static double MilimeterFromPixel(float dpi, int pixels)
        {
            return pixels * 25.4 / (dpi > 0 ? dpi : 96);
        }
    }
}
