namespace Belderen.Scan.Client.Config
{
    /// <summary>The scan client's name for the one language setting of Belderen.</summary>
    public class Globalization : Belderen.Common.GeneralSettings.Globalization { }
}
