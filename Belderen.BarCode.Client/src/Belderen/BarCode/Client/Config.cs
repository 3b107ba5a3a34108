namespace Belderen.BarCode.Client
{
    /// <summary>The barcode client's name for the one language setting of Belderen.</summary>
    public class Config : Belderen.Common.GeneralSettings { }
}
