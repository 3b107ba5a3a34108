/// <summary>
/// The formats the image converter writes, in the order its combo box offers them.
/// </summary>
public enum TargetImageFormat
{
    Bitmap,
    JPEG,
    GIF,
    TIFF,
    PNG,
    Icon,
    EnhancedMetaFile,
}
