#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace ElveZa.TalriLia
{
	/// <summary>
	/// This is the class used in PlotBase to hold drawable objects
	/// </summary>
	public class PlotDrawable
	{
		#region Constants

		public enum FontType
		{
			AxisFontType = 0
		}
		#endregion Constants
	
		#region Fields

		public bool saveBitmap;
		public bool drawBitmap;
		public bool bDrawingToBitmap;
		public Bitmap pSavedBitmap;
		public int penPoolIndex;
        public Rectangle boundingLP;
        public RectangleF screenLP;

        public bool oldBackTransparent;

        protected bool isLocalDef;

        #endregion Fields

        #region Constructors

        public PlotDrawable()
		{
            // Flags not set here, such as saveBitmap and drawBitmap, keep their default false, so
            // a new drawable neither caches nor draws a saved bitmap.
            this.bDrawingToBitmap = false;
			this.pSavedBitmap = null;
			this.penPoolIndex = 0;
		}

        ~PlotDrawable()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Redraws the PlotDrawable
        /// </summary>
        /// <param name="g">Graphics context to draw into</param>
        /// <param name="viewport">Current viewport</param>
		public virtual Graphics Draw(Graphics g, Rectangle viewport)
		{
		    // The base draws nothing and returns the context it was given, so a caller that uses
		    // the returned Graphics keeps working with its own surface.
		    return g;
		}

	    public virtual void DrawViewport()
		{
		}

		#endregion Methods
	}
}
