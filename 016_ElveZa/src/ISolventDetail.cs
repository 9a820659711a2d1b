/*
 * Contract for a solvent detail that reports renaming and accepts a background colour.
 */
using System.Drawing;

namespace ElveZa
{
    public interface ISolventDetail
    {
        bool Renamed { get; }
		void SetBackgroundColor(Color color);
    }
}
