namespace Belderen.Twain
{
    /// <summary>The Twain part's name for the one language setting of Belderen.</summary>
    public class TwainConfig : Belderen.Common.GeneralSettings { }
}
