using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.Diagnostics;

namespace ElveZa
{
	/// <summary>
	/// A picture control that swaps in a glow image on focus and maps clicks to color-masked
	/// regions loaded from GIF files.
	/// </summary>
	[Designer(typeof(ParentControlDesigner))]
	public class SchematicControl : PictureBox
	{
        #region Declarations

        private static  int     count = 1;
        private const   string  defaultImagePath  = "q:\\ICS\\vistaconsolemdi\\vistaclient\\images";
        private Rectangle       textRectangle;
        private bool            hasFocus; 
        private Region			activeRegion;
        private Region			region1;
        private Region			region2;
        private Bitmap          idleBmp         = null;
        private Bitmap          fullGlowBmp     = null;
        private Bitmap          fullMaskBmp     = null;
        private Bitmap          fullGlowMaskBmp = null;
        private Bitmap          mask1Bmp        = null;
        private Bitmap          mask2Bmp        = null;
        private Color           maskColor       = Color.Red;
        private string          imageName       = null;

        // For display
		private string detailText = "";
        private ComponentInfo info = null;


        #endregion

        #region Constructor

        public SchematicControl()
		{
			try{
				InitializeComponent();
				hasFocus = false;
                if (imageName != null)
                    SetImages();
			}
			catch (Exception exc) { 
                TraceLog.WriteException(exc); 
            }
		}

        /// <summary>
        /// Return region object whose bounds are given by the color specified in the input bitmap.
        /// This association of color with regions allows the scanning and identification of regions in the click region determination.
        /// </summary>
        /// <param name="_img">Bitmap from which to build the region</param>
        /// <param name="color">Color corresponding to the areas of the image the resulting region should be associated with</param>
        /// <returns></returns>
		private Region GetRegion(Bitmap _img, Color color)
		{
			// Rebuilt with alpha dropped so that only the RGB values have to match GetPixel
			// results.
			Color maskColor = Color.FromArgb(color.R, color.G, color.B);
			Region region = new Region();
			region.MakeEmpty();
			Rectangle linePt = new Rectangle(0, 0, 1, 1);
            // Unions one 1x1 rectangle per matching pixel; this costs width × height GetPixel
            // calls.
            for (int j = 0; j < _img.Height; j++)
            {
                for (int i = 0; i < _img.Width; i++)
                {
                    if (_img.GetPixel(i, j) == maskColor)
                    {
                        linePt.X = i;
                        linePt.Y = j;
                        region.Union(linePt);
                    }
                }
            }
            return region;
		}

        #endregion

        #region Public Properties

        [Description("Rectangle for containing the label text")]
		public Rectangle TextRectangle 
		{ 
			get{ return textRectangle; }
			set{ textRectangle = value; Refresh(); }
		}

        [Description("Object has focus (glowing)")]
		public bool HasFocus 
		{ 
			get{ return hasFocus; }
			set{ hasFocus = value; Refresh(); }
		}

        [Description("Mask color")]
        public Color MaskColor
		{
			get{ return maskColor; }
			set{
                    maskColor = value;
                    if (fullMaskBmp != null)
                    {
                        activeRegion = GetRegion(fullMaskBmp, maskColor);
                        Region region = GetRegion(fullGlowMaskBmp, maskColor);
                        // The control's own Region clips drawing and hit testing to the glow mask.
                        Region = region;
                    }
                    if (mask1Bmp != null)
                        region1 = GetRegion(mask1Bmp, maskColor);
                    if (mask2Bmp != null)
                        region2 = GetRegion(mask2Bmp, maskColor);
                }
		}

        /// <summary>
        /// Image name root
        /// </summary>
        [Description("Image name root")]
        public string ImageName
		{
			get { return imageName; }
			// SetImages returns early once idleBmp is loaded, so a later ImageName change keeps
			// the first images.
			set { imageName = value; SetImages(); Refresh(); }
		}

        /// <summary>
        /// The text that appears when hovering with mouse
        /// </summary>
        [Description("Text that appears when hovering with mouse")]
        public string DetailText 
		{ 
			get{ return detailText; } 
			set{ detailText = value; }
		}

		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion

        #region Component methods

        /// <summary>
        /// Initialize registered events
        /// </summary>
		private void InitializeComponent()
		{	
			Layout += new LayoutEventHandler(SchematicControl_Layout);
		}

        /// <summary>
        /// Setup the bitmaps for the various image types
        /// </summary>
        private void SetImages()
        {
            string path;
            string tempImageName ="";
            if (idleBmp != null)
                return;

            // Path can be absolute or relative to the default images dir
            if (imageName.Substring(1, 1) == ":")
                tempImageName = imageName;
            else
                tempImageName = defaultImagePath + "\\" + imageName;
            
            // Static idle image
            path = string.Format("{0}.gif", tempImageName);
            if (System.IO.File.Exists(path))
            {
                idleBmp = new Bitmap(path);
                // The control size follows the idle image.
                Size = new Size(idleBmp.Width, idleBmp.Height);
                textRectangle = new Rectangle(0, 0, idleBmp.Width, idleBmp.Height);
            }

            // Static glow image for entire control
            path = string.Format("{0}-FullGlow.gif", tempImageName);
            if (System.IO.File.Exists(path))
                fullGlowBmp = new Bitmap(path);

            path = string.Format("{0}-FullMask.gif", tempImageName);
            if (System.IO.File.Exists(path))
                fullMaskBmp = new Bitmap(path);

            path = string.Format("{0}-FullGlowMask.gif", tempImageName);
            if (System.IO.File.Exists(path))
                fullGlowMaskBmp = new Bitmap(path);

            path = string.Format("{0}-Mask1.gif", tempImageName);
            if (System.IO.File.Exists(path))
                mask1Bmp = new Bitmap(path);

            path = string.Format("{0}-Mask2.gif", tempImageName);
            if (System.IO.File.Exists(path))
                mask2Bmp = new Bitmap(path);
        }

        /// <summary>
        /// Render the image based upon the current state
        /// </summary>
        /// <param name="pe">Specifies a graphics context and other info used in paint event</param>
        protected override void OnPaint(PaintEventArgs pe)
        {

            if (imageName != null)
            {
                Graphics graphics = pe.Graphics;

                using (Brush brush = new SolidBrush(ForeColor))
                {
                    // Draw new image or full glow version as required
                    Bitmap bmp;
                    if (hasFocus && fullGlowBmp != null)
                        bmp = fullGlowBmp;
                    else
                        bmp = idleBmp;

                    if (bmp != null)
                        graphics.DrawImage(bmp, new PointF(0, 0));


                }
            }
        }


        /// <summary>
        /// Make active
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            Trace.WriteLine(string.Format("SC MouseEnter {0}", count++));
            // Sets focus without Refresh and without calling the base, so the glow shows on the
            // next repaint.
            hasFocus = true;
        }


        /// <summary>
        /// Make inactive
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
		{
            hasFocus = false;
            Refresh();
            base.OnMouseLeave(e);
 		}

        /// <summary>
        /// Handle mouse move and manage cursor
        /// </summary>
        /// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
 			base.OnMouseMove(e); 
		}

        /// <summary>
        /// Handle right-click events.  Display the Component Info control.
        /// </summary>
        /// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right)
			{
                if (info == null)
                    info = new ComponentInfo();
				
				// Shown only when there is detail text and the popup is not already visible.
				if (!info.Visible && detailText.Length > 0) 
				{
					Parent.Cursor = null;

					// Center position about mouse pointer
					Point pt = new Point(Control.MousePosition.X, Control.MousePosition.Y);
					// Offsets by half the popup size so it is centered on the screen pointer
					// position.
					pt.Offset(-info.Width/2, -info.Height/2);
                    info.Location = pt;
					info.SetText(detailText);
					info.Display(true);
				}
            }
			base.OnMouseUp(e);
		}

        #endregion

        #region Event Handlers

        /// <summary>
        /// Match the background color of contained controls to the idle image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SchematicControl_Layout(object sender, LayoutEventArgs e)
        {
            // Set each control's background color to the idle image's pixel at its location
            foreach (Control control in Controls)
            {
                // Controls outside the idle image, or all while it is not loaded, keep their color.
                if (idleBmp != null && new Rectangle(Point.Empty, idleBmp.Size).Contains(control.Location))
                    control.BackColor = idleBmp.GetPixel(control.Location.X, control.Location.Y);
            }
        }

        /// <summary>
        /// Use to set mouse hover state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void ContainedControl_MouseHover(object sender, EventArgs e)
		{
			OnMouseHover(e);
		}

        private void ContainedControl_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        #endregion

        #region Public Methods

		/// <summary>
		/// pt is in screen coordinates. Region 1 is tested before region 2; 0 means neither.
		/// </summary>
		public int GetActiveRegion(Point pt)
		{
			if (region1.IsVisible(PointToClient(pt)))
				return 1;
			else if (region2.IsVisible(PointToClient(pt)))
				return 2;
			return 0;
		}

        public int SetState(int state)
        {
            return 0;
        }
        #endregion
    }

    /// <summary>
    /// Designer that disables resizing of the control
    /// </summary>
    public class ExampleControlDesigner : ControlDesigner
	{
		/// <summary>
		/// Clearing AllSizeable keeps the control from being resized in the designer.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get{ 
                return base.SelectionRules 
				    & ~ SelectionRules.AllSizeable;
            }
		}

		protected override void OnMouseEnter()
		{ 
			Control.Refresh(); 
 		}

		protected override void OnMouseLeave()
		{ 
            Control.Refresh();
		}
	}
}
