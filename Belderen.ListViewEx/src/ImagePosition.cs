/*
 * Nine placements for an image on a grid of top, center and bottom rows.
 */
namespace Belderen.ListViewEx
{
    public enum ImagePosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        CenterRight,
        AbsoluteMiddle,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
