using System.Drawing;

namespace caldeRa.Properties
{
    /// <summary>
    /// The images the dialogs show. The original pictures are not part of this code, so each is a
    /// blank 16 x 16 placeholder image.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap delete_icon_16 => new Bitmap(16, 16);
        internal static Bitmap ea_query => new Bitmap(16, 16);
        internal static Bitmap top_left_expand_icon_16 => new Bitmap(16, 16);
    }
}
