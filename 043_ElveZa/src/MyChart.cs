using System.Windows.Forms.DataVisualization.Charting;

namespace ElveZa
{
	/// <summary>
	/// Chart that ignores mouse interaction
	/// </summary>
	public class MyChart : Chart
    {
        /// <summary>
        /// This function overides Right and Left clicking and donot do zoom or pan action
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// This function overides Right and Left clicking and donot do zoom or pan action
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
        }
    }
}
