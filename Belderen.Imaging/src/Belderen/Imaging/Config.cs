namespace Belderen.Imaging
{
    /// <summary>The language setting of the imaging library: the one setting of every part.</summary>
    public class Config : Belderen.Common.GeneralSettings { }
}
