/*
 * Draws a two-part bar whose A and B percentages are kept complementary, filling the share up to
 * the A value with one color and the rest with another, each labeled with its percentage. Setting
 * AValue or BValue clamps it to 0..100, updates the other value, raises ValueChanged and repaints.
 * OnPaint lays out the bar and the set point and, when the thumb is shown, draws a triangular
 * thumb whose hit area it stores in m_thumbRegion. The mouse handlers test that region: a left
 * press inside it starts a drag, moves rewrite the values from the pointer position, and the
 * release raises ValueChanged once. A SystemException thrown while painting is logged, not
 * rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using ElveZa;

namespace Talrelor.Controls
{
	[DefaultProperty("AValue"),
	DefaultEvent("ValueChanged")]
	public class GradientControl : Control
	{
		public delegate void ValueChangedEventHandler(object sender, EventArgs e);

		public event ValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Raises ValueChanged with EventArgs.Empty and does nothing when no handler is attached.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private Color m_fillColorA = Color.DarkGreen;
		private Color m_fillColorB = Color.LightGreen;
		private Color m_thumbColor = Color.LimeGreen;
		private Color m_textAColor = SystemColors.ControlText;
		private Color m_textBColor = SystemColors.ControlText;

		/// <summary>
		/// Both start at 50 and every writer keeps m_aValue + m_bValue equal to 100.
		/// </summary>
		private double m_aValue = 50;
		private double m_bValue = 50;

		private int m_decimalPlaces;

		/// <summary>
		/// Off by default, so the thumb is hidden and the mouse handlers ignore presses and moves
		/// until ShowThumb is set.
		/// </summary>
		private bool m_bShowThumb;
		private bool m_bShowMixLine = true;
		/// <summary>
		/// True from a left press on the thumb until the next left release.
		/// </summary>
		private bool m_bDraggingThumb;
		private bool m_bEnableThumbDragging = true;

		private bool m_bRoundedShape = true;

		private Orientation m_orientation;

		/// <summary>
		/// Replaced by DrawThumb on each paint that shows the thumb, then widened by OnPaint; the
		/// mouse handlers read it for hit tests.
		/// </summary>
		private Region m_thumbRegion = new Region();

		public GradientControl()
		{
			// Opaque with AllPaintingInWmPaint means no separate background erase, so OnPaint
			// clears with BackColor itself; ResizeRedraw repaints after every resize.
			SetStyle	(ControlStyles.UserPaint |
						 ControlStyles.Opaque |
						 ControlStyles.ResizeRedraw |
						 ControlStyles.AllPaintingInWmPaint |
						 ControlStyles.DoubleBuffer, true);

			this.MouseUp += new MouseEventHandler(OnMouseUp);
			this.MouseDown += new MouseEventHandler(OnMouseDown);
			this.MouseMove += new MouseEventHandler(OnMouseMove);

		}
    
		[Category("Color"), 
		Description("A fill color.")]
		public Color FillColorA 
		{
			get {
				return m_fillColorA;
			}
			set {
				m_fillColorA = value;
				Invalidate();
			}
		}
		
		[Category("Color"), 
		Description("B fill color")]
		public Color FillColorB 
		{
			get {
				return m_fillColorB;
			}
			set {
				m_fillColorB = value;
				Invalidate();
			}
		}
		
		[Category("Color"), 
		Description("Thumb color")]
		public Color ThumbColor 
		{
			get {
				return m_thumbColor;
			}
			set {
				m_thumbColor = value;
				Invalidate();
			}
		}

		[Category("Color"), 
		Description("A percentage color")]
		public Color TextAColor 
		{
			get {
				return m_textAColor;
			}
			set {
				m_textAColor = value;
				Invalidate();
			}
		}
		
		[Category("Color"), 
		Description("B percentage color")]
		public Color TextBColor 
		{
			get {
				return m_textBColor;
			}
			set {
				m_textBColor = value;
				Invalidate();
			}
		}

		[Category("Behavior"), 
		Description("Enable user dragging of the thumb."),
		DefaultValue("true")]
		public bool EnableThumbDragging
		{
			get {
				return m_bEnableThumbDragging;
				}
			set {
				m_bEnableThumbDragging = value;
			}
		}

		[Category("Appearance"), 
		Description("Show mix thumb point."), 
		DefaultValue(false)]
		public bool ShowThumb
		{
			get {
				return m_bShowThumb;
				}
			set {
				m_bShowThumb = value;
				Invalidate();
			}
		}

		[Category("Appearance"), 
		Description("Draw Gradient rounded."), 
		DefaultValue(true)]
		public bool RoundedShape
		{
			get {
				return m_bRoundedShape;
			}
			set {
				m_bRoundedShape = value;
				Invalidate();
			}
		}

		[Category("Behavior"), 
		Description("The current value of A solvent."),
		RefreshProperties(RefreshProperties.All),
		DefaultValue("50")]
		public double AValue 
		{
			get {
				return m_aValue;
			}
			// Clamps before comparing, so setting 120 while the value is already 100 changes
			// nothing and raises no event.
			set {
				if (value > 100.0)
					value = 100.0;
				if (value < 0.0)
					value = 0.0;
				if (m_aValue != value) 
				{
					m_aValue = value;
					m_bValue = 100.0 - m_aValue;
					OnValueChanged();			
					Invalidate();
				}			
			}
		}

		[Category("Behavior"), 
		Description("The current value of the B solvent."),
		RefreshProperties(RefreshProperties.All), 
		DefaultValue("50")]
		public double BValue 
		{
			get {
				return m_bValue;
			}
			// Mirror of AValue: clamps to 0..100, then derives A as 100 minus B, raising the event
			// only on a real change.
			set 
			{
				if (value > 100.0)
					value = 100.0;
				if (value < 0.0)
					value = 0.0;
				if (m_bValue != value) 
				{
					m_bValue = value;
					m_aValue = 100.0 - m_bValue;
					OnValueChanged();			
					Invalidate();
				}			
			}
		}

		[Category("Appearance"), 
		Description("The number of decimal places to display in the values."),
		DefaultValue("0")]
		public int DecimalPlaces
		{
			get {
				return m_decimalPlaces;
			}
			set {
				m_decimalPlaces = value;
				Invalidate();
			}
		}

		[Category("Appearance"), 
		Description("Controls if mix line is displayed."), 
		DefaultValue("true")]
		public bool ShowMixLine
		{
			get {
				return m_bShowMixLine;
				}
			set {
				m_bShowMixLine = value;
				Invalidate();
			}
		}

		[Category("Appearance"), 
		Description("Orientation of control."), 
		DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get {
				return m_orientation;
			}
			set {
				m_orientation = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Builds the bar outline. With RoundedShape off it is a plain rectangle, two pixels
		/// thinner across the bar. A radius of zero or less also gives a plain rectangle. Otherwise
		/// four quarter arcs are added corner by corner; GraphicsPath joins consecutive arcs with
		/// straight lines and CloseFigure adds the last side. Example: a 200x40 horizontal control
		/// without thumb gives rect (0,1,198,37) and radius min(40,7) = 7, so 14-pixel arcs.
		/// </summary>
		private GraphicsPath GetControlPath(Rectangle rect, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			if (!m_bRoundedShape)
			{
				if (m_orientation == Orientation.Horizontal)
					rect.Height = rect.Height - 2;
				else
					rect.Width = rect.Width - 2;
				path.AddRectangle(rect);
			}
			else if (radius <= 0)
			{
				path.AddRectangle(rect);
			}
			else
			{
				int diameter = radius*2;
				Rectangle arc = new Rectangle(rect.Location, new Size(diameter, diameter));

				if (m_orientation == Orientation.Horizontal)
				{
					// bottom left
					arc.X = rect.Left;
					arc.Y = rect.Bottom - diameter;
					path.AddArc(arc, 90, 90);

					// top left
					arc.X = rect.Left;
					arc.Y = rect.Top;
					path.AddArc(arc, 180, 90);

					// top right
					arc.X = rect.Right - diameter;
					arc.Y = rect.Top;
					path.AddArc(arc, 270, 90);

					// bottom right
					arc.X = rect.Right - diameter;
					arc.Y = rect.Bottom - diameter;
					path.AddArc(arc, 0, 90);
				}
				else
				{
					// vertical

					// bottom right
					arc.X = rect.Right - diameter;
					arc.Y = rect.Bottom - diameter;
					path.AddArc(arc, 0, 90);

					// bottom left
					arc.X = rect.Left;
					arc.Y = rect.Bottom - diameter;
					path.AddArc(arc, 90, 90);

					// top left
					arc.X = rect.Left;
					arc.Y = rect.Top;
					path.AddArc(arc, 180, 90);

					// top right
					arc.X = rect.Right - diameter;
					arc.Y = rect.Top;
					path.AddArc(arc, 270, 90);
				}
			}

			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Draws a triangle whose tip sits at the set point on the bar's far edge and whose base
		/// lies thumbSize further out, and stores its area in thumbRegion through the ref
		/// parameter. Example, horizontal, setPoint 100, extent 25, thumbSize 14: tip (100,25),
		/// base corners (93,39) and (107,39). The extra lines in light and dark system colors give
		/// the edges a raised look.
		/// </summary>
		private void DrawThumb(Graphics g, ref System.Drawing.Region thumbRegion, int setPoint, int extent, Orientation orientation, int thumbSize, Color fillColor)
		{
			Point[] parr;
		
			if (orientation == Orientation.Horizontal)
			{
				Point point = new Point(setPoint, extent);
				Point p1 = new Point(setPoint - thumbSize / 2, extent + thumbSize);
				Point p2 = new Point(setPoint + thumbSize / 2, extent + thumbSize);
				parr = new Point[]{point, p1, p2};
			}
			else
			{
				Point point = new Point(extent, setPoint);
				Point p1 = new Point(extent + thumbSize, setPoint - thumbSize / 2);
				Point p2 = new Point(extent + thumbSize, setPoint + thumbSize / 2);
				parr = new Point[]{point, p1, p2};
			}

			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddLine(parr[0], parr[1]);
				path.AddLine(parr[1], parr[2]);
				path.CloseFigure();
				thumbRegion = new Region(path);
				using (Brush brush = new SolidBrush(fillColor)) 
				{
					g.FillPath(brush, path);
				}

				if (m_orientation == Orientation.Horizontal)
				{
					Point point  = parr[0]; // tip
					Point p1 = parr[1];		// bottom left
					Point p2 = parr[2];		// bottom right

					g.DrawLine(SystemPens.ControlLightLight, p1, point);
					g.DrawLine(SystemPens.ControlDark, point, p2);
					g.DrawLine(SystemPens.ControlDark, p2, p1);

					// slightly offset to give it a black border
					g.DrawLine(SystemPens.ControlDarkDark, point.X + 1, point.Y + 1, p2.X + 1, p2.Y + 1);
					g.DrawLine(SystemPens.ControlDarkDark, p2.X, p2.Y + 1, p1.X, p1.Y + 1);
				}
				else
				{
					Point point  = parr[0]; // tip
					Point p1 = parr[1];		// upper
					Point p2 = parr[2];		// lower

					g.DrawLine(SystemPens.ControlDark, p1.X - 1, p1.Y, p1.X - 1, p2.Y - 1);
					g.DrawLine(SystemPens.ControlDark, p1.X - 1, p2.Y - 1, point.X, point.Y);

					// slightly offset to give it a black border
					g.DrawLine(SystemPens.ControlDarkDark, p1.X, p1.Y + 1, p1.X, p2.Y);
					g.DrawLine(SystemPens.ControlDarkDark, p1.X, p2.Y, point.X + 1, point.Y + 1);
					g.DrawLine(SystemPens.ControlLightLight, point, p2);
				}
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{		
			try
			{
				// Paint active graphics of control here
				Graphics g = e.Graphics;
				GraphicsState gs = g.Save();
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.TextRenderingHint  =  System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				g.Clear(this.BackColor);

				// Builds a fixed-point format such as "F2" for DecimalPlaces 2, used for both
				// labels.
				string format = string.Format("F{0}", m_decimalPlaces);

				// length runs along the bar and breadth across it; extent is the cross size the
				// bar may use.
				int length;
				int breadth;
				int extent;
				int offsetX = 0;

				if (m_orientation == Orientation.Horizontal)
				{
					length = ClientRectangle.Width;
					breadth = ClientRectangle.Height;
					extent = breadth - 1;
				}
				else
				{
					length = ClientRectangle.Height;
					breadth = ClientRectangle.Width;
					extent = breadth - 1;
				}

				int fontHeight = this.Font.Height;

				// Reserves one font height past the bar for the thumb, so the bar gets thinner
				// when the thumb is shown.
				if (m_bShowThumb)
				{
					extent = breadth - 1 - fontHeight;
				}

				Rectangle rect;
				if (m_orientation == Orientation.Horizontal)
				{
					rect = new Rectangle(offsetX, 1, length - 2, extent - 2);
				}
				else
				{
					rect = new Rectangle(1, offsetX, extent - 2, length - 2);
				}

				// Clamped again since the drag handler writes m_aValue directly.
				double percent = m_aValue / 100.0;
				if (percent > 1.0)
					percent = 1.0;
				else if (percent < 0.0)
					percent = 0;

				int setPoint;					
				
				if (m_orientation == Orientation.Horizontal)
				{
					// Truncated pixel position of the A/B boundary. Example: width 200 gives
					// rect.Width 198; with A = 25, setPoint = 0 + (int)49.5 = 49.
					setPoint	= rect.Left + (int)(rect.Width * percent);
				}
				else
				{
					// vertical
					setPoint	= rect.Top + (int)(rect.Height * percent);
				}

				using (Brush backBrush = new SolidBrush(ForeColor))
				{
					// Corner radius is a fifth of the smaller of length and extent.
					int radius = Math.Min(length/5,extent/5);

					using(GraphicsPath path = GetControlPath(rect, radius))
					{
						Rectangle fillRect;
						Rectangle fillRect2;

						if (m_orientation == Orientation.Horizontal)
						{
							// fillRect covers the A share from the start of the bar and fillRect2
							// the B share right after it; the labels are centered in these same
							// rectangles.
							fillRect  = new Rectangle(rect.Left, rect.Top, (int)(rect.Width * percent), rect.Height); 
							fillRect2 = new Rectangle(rect.Left + fillRect.Width, rect.Top, (int)(rect.Width * (1 - percent)), rect.Height); 
						}
						else
						{
							// vertical
							fillRect	= new Rectangle(rect.Left, rect.Top, rect.Width, (int)(rect.Height * percent)); 
							fillRect2	= new Rectangle(rect.Left, rect.Top + fillRect.Height, rect.Width, (int)(rect.Height * (1 - percent)));
						}
					
						using (Pen pen = new Pen(ForeColor))
						{
							// The outline and thumb are drawn before SetClip, so the thumb outside
							// the bar is not clipped away.
							g.DrawPath(pen, path);
							
							if (m_bShowThumb)
							{
								DrawThumb(g, ref m_thumbRegion, setPoint, extent, m_orientation, fontHeight, m_thumbColor);
							}

							Rectangle unionRect;

							if (m_orientation == Orientation.Horizontal)
							{
								// Adds a band one font height wide across the whole control,
								// centered on the set point, so a press near the mix line also
								// grabs the thumb.
								unionRect = new Rectangle(setPoint - (fontHeight / 2), 0, fontHeight, this.Height - 1);
							}
							else
							{
								unionRect = new Rectangle(0, setPoint  - (fontHeight / 2), this.Width - 1, fontHeight);
							}

							m_thumbRegion.Union(unionRect);

							// Clips the fills, mix line and labels to the rounded outline; Restore
							// below removes the clip.
							g.SetClip(path);

							using (Brush fillABrush = new SolidBrush(m_fillColorA))
							{
								g.FillRectangle(fillABrush, fillRect);
							}
							using (Brush fillBBrush = new SolidBrush(m_fillColorB))
							{
								g.FillRectangle(fillBBrush, fillRect2);
							}

							if (m_bShowMixLine)
							{
								using (Pen thumbPen = new Pen(m_thumbColor, 2.0f))
								{
									thumbPen.DashStyle = DashStyle.Dot;

									if (m_orientation == Orientation.Horizontal)
									{
										g.DrawLine(thumbPen, setPoint, rect.Top, setPoint, rect.Bottom);
									}
									else
									{
										g.DrawLine(thumbPen, rect.Left, setPoint, rect.Right, setPoint);
									}
								}
							}

							// Centered, unwrapped text that ends in an ellipsis when a share is
							// too narrow for its label.
							StringFormat strFormat = new StringFormat(StringFormatFlags.NoWrap);
							strFormat.Alignment = StringAlignment.Center;
							strFormat.LineAlignment = StringAlignment.Center;
							strFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

							// a part
							string aString = string.Format("{0}% A", m_aValue.ToString(format));
							using (Brush aBrush = new SolidBrush(m_textAColor))
							{
								g.DrawString(aString, this.Font, aBrush, fillRect, strFormat);
							}

							// b part
							double BValue = 100 - m_aValue;
							string bString = string.Format("{0}% B", BValue.ToString(format));
							using (Brush bBrush = new SolidBrush(m_textBColor))
							{
								g.DrawString(bString, this.Font, bBrush, fillRect2, strFormat);
							} 
						}
					}
				}
				
				// Restores smoothing, text hint and clip saved at the start.
				g.Restore(gs);

				base.OnPaint(e);
			}
			catch (System.SystemException  ex)
			{
				string strTraceLog = string.Format("Exception in GradientControl {0}", this.Name);
				TraceLog.WriteException(ex, strTraceLog);
			}
		}

		/// <summary>
		/// A left release ends any drag, releases capture and raises ValueChanged once for the
		/// whole drag, since the moves themselves raise nothing.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				if (m_bDraggingThumb)
				{
					OnValueChanged();
				}

				this.Capture = false;
				m_bDraggingThumb = false;
				Invalidate();
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// A drag starts only with dragging enabled, the thumb shown, no drag already running,
			// and the press inside the stored thumb region.
			if (m_bEnableThumbDragging && e.Button == MouseButtons.Left && !m_bDraggingThumb && m_bShowThumb && m_thumbRegion.IsVisible(e.X,e.Y))
			{
				m_bDraggingThumb = true;
				// Capture keeps move events coming when the pointer leaves the control; the clamp
				// below then pins the value to 0 or 100.
				this.Capture = true;
				Invalidate();
			}
		}
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (m_bEnableThumbDragging && m_bShowThumb)
			{
				if (!m_bDraggingThumb)
				{
					// While hovering over the thumb region the cursor shows the drag direction,
					// and it is reset only if it is one of those two cursors.
					if (m_bShowThumb && m_thumbRegion.IsVisible(e.X,e.Y))
					{
						if (m_orientation == Orientation.Horizontal)
						{
							Cursor = Cursors.NoMoveHoriz;
						}
						else
						{
							Cursor = Cursors.NoMoveVert;
						}
					}
					else if (Cursor == Cursors.NoMoveHoriz || Cursor == Cursors.NoMoveVert)
					{
						Cursor = Cursors.Default;
					}
				}
				else
				{
					// The position is taken over the whole client width or height, not the inset
					// bar. Example: width 200, X = 50 gives p = 0.25 and A = 25.
					int length;
					double p;
					
					if (m_orientation == Orientation.Horizontal)
					{
						length = this.ClientRectangle.Width;
						p = (double)e.X / length;
					}
					else
					{
						length = this.ClientRectangle.Height;
						p = (double)e.Y / length;
					}

					if (p < 0.0) 
						p = 0.0;

					if (p > 1.0)
						p = 1.0;

					if (m_bDraggingThumb)
					{
						// Writes the fields directly, bypassing the setters, so no ValueChanged
						// fires per move.
						m_aValue = p * 100;
						m_bValue = 100.0 - m_aValue;
						Invalidate();
					}
				}
			}
		}
	}
}
