/*
 * Declares a contract for a detail view with a renamed flag and a background colour setter.
 */
namespace ElveZa
{
    public interface ISolventDetail
    {
        bool Renamed { get; }
        void SetBackgroundColor(System.Drawing.Color color);
    }
}
