/*
 * Lets a form be resized to a given width and height.
 */
namespace ElveZa
{
    public interface IParentFormSize
    {
        void SetSize(int width, int height);
    }
}
