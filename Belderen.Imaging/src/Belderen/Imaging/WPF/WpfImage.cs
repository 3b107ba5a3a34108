/*
 * Declares an internal class whose only member is an empty public constructor.
 */
namespace Belderen.Imaging.WPF
{
    class WpfImage
    {
        public WpfImage()
        {
        }
    }
}
