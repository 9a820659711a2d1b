using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Image lists whose images the designer resources do not hold (they are absent): blank placeholders of the
    /// list's size, as many as the designer names.
    /// </summary>
    internal static class MSImages
    {
        internal static void AddBlanks(ImageList list, int count)
        {
            for (int i = list.Images.Count; i < count; i++)
                list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
