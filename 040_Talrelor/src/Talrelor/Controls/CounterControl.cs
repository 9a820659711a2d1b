/*
 * Draws a value as a bar between Minimum and Maximum, horizontal or vertical, and signals when the
 * value first goes above the set point. Every property setter stores its field and calls
 * Invalidate. OnPaint then works everything out again from the fields through Position, which
 * turns a value into a pixel along BarRectangle. ValueAt reverses Position for the mouse handlers
 * that drag the set point thumb. Between BeginInit and EndInit the font setup and the crossing
 * event are held back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using ElveZa;

namespace Talrelor.Controls
{
	/// <summary>
	/// A counter bar: shows Value between Minimum and Maximum as a filled bar, with an optional
	/// set point (line, value and draggable thumb) and warning point. The fill colour tells whether
	/// the value lies above the set point, above the warning point, or below both. While Unbounded
	/// there is no set point, and the bar just shows the value against Maximum.
	/// </summary>
	[DefaultProperty("Value"),
	DefaultEvent("CrossedAboveSetPoint")]
	public class CounterControl : Control, ISupportInitialize
	{
		public delegate void CrossedPointEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Raised when Value rises from at or below the set point to above it (never while Unbounded).
		/// </summary>
		public event CrossedPointEventHandler CrossedAboveSetPoint;

		/// <summary>
		/// Raises the event only when something is subscribed; a derived class can override this to
		/// react first.
		/// </summary>
		protected virtual void OnCrossedAboveSetPoint()
		{
			if (CrossedAboveSetPoint != null)
				CrossedAboveSetPoint(this, EventArgs.Empty);
		}

		private Color m_aboveSetPointFillColor = Color.Gold;
		private Color m_aboveWarningPointFillColor = Color.Lime;
		private Color m_belowSetFillColor = Color.MediumSeaGreen;
		private Color m_backFillColor = Color.FromArgb(212, 223, 238);
		private Color m_setWarningPointColor = Color.Red;

		/// <summary>
		/// Value, set point and warning point are not clamped to Minimum..Maximum; Fraction clamps
		/// them only for drawing.
		/// </summary>
		private double m_value;
		private double m_minimum;
		private double m_maximum = 100;
		private double m_setPoint = 100;
		private double m_warningPoint = 90;
		private int m_decimalPlaces;
		private string m_units = "";

		private bool m_unbounded;
		private bool m_showSetPointLine = true;
		private bool m_showSetPointThumb;
		private bool m_showSetPointValue;
		private bool m_showMaximum = true;
		private bool m_showMinimum = true;
		private bool m_showExtents = true;
		private bool m_showTickMarks;
		private bool m_showWarningPointLine;
		private bool m_showWarningValue;
		private bool m_enableWarningPoint;
		private bool m_enableThumbDragging = true;
		private bool m_showDifferentWarningPointColor;
		private bool m_isWaste;
		/// <summary>
		/// True from a left press on the thumb until the button is released; while it is set, mouse
		/// moves drag the set point.
		/// </summary>
		private bool m_bDraggingThumb;

		private int m_counterHeight = 20;
		private int m_counterY;
		private Orientation m_orientation = Orientation.Horizontal;

		private FontStyleType m_consoleFontStyle = FontStyleType.FontNotSet;
		private BackgroundStyleType m_consoleBackStyle = BackgroundStyleType.ColorNotSet;
		private bool m_offline;
		private bool m_exclusive;
		/// <summary>
		/// Set by BeginInit and cleared by EndInit. While it is set, the font is not applied and
		/// Value raises no crossing event.
		/// </summary>
		private bool m_initializing;

		/// <summary>
		/// Thumb thickness along the bar in pixels, centred on the set point.
		/// </summary>
		private const int ThumbSize = 6;

		public CounterControl()
		{
			// Painting happens only in OnPaint, double-buffered and redrawn on resize, so the bar
			// doesn't flicker when Value changes often.
			SetStyle	(ControlStyles.UserPaint |
						 ControlStyles.ResizeRedraw |
						 ControlStyles.AllPaintingInWmPaint |
						 ControlStyles.DoubleBuffer, true);

			this.MouseUp += new MouseEventHandler(OnMouseUp);
			this.MouseDown += new MouseEventHandler(OnMouseDown);
			this.MouseMove += new MouseEventHandler(OnMouseMove);
		}

		#region Colors

		[Category("Color"), Description("Bar color while the value is above the set point.")]
		public Color AboveSetPointFillColor
		{
			get { return m_aboveSetPointFillColor; }
			set { m_aboveSetPointFillColor = value; Invalidate(); }
		}

		[Category("Color"), Description("Bar color while the value is above the warning point.")]
		public Color AboveWarningPointFillColor
		{
			get { return m_aboveWarningPointFillColor; }
			set { m_aboveWarningPointFillColor = value; Invalidate(); }
		}

		[Category("Color"), Description("Bar color while the value is below the set (and warning) point.")]
		public Color BelowSetFillColor
		{
			get { return m_belowSetFillColor; }
			set { m_belowSetFillColor = value; Invalidate(); }
		}

		[Category("Color"), Description("Color of the empty part of the bar.")]
		public Color BackFillColor
		{
			get { return m_backFillColor; }
			set { m_backFillColor = value; Invalidate(); }
		}

		[Category("Color"), Description("Color of the warning point line when ShowDifferentWarningPointColor is set.")]
		public Color SetWarningPointColor
		{
			get { return m_setWarningPointColor; }
			set { m_setWarningPointColor = value; Invalidate(); }
		}

		#endregion

		#region Values

		[Category("Behavior"), Description("The current value of the counter.")]
		public double Value
		{
			get { return m_value; }
			set
			{
				// Taken before the assignment. Example: with a set point of 100, going from 95 to
				// 105 raises CrossedAboveSetPoint and going from 105 to 110 does not. Setting
				// SetPoint directly never raises it.
				bool wasAbove = !m_unbounded && m_value > m_setPoint;
				m_value = value;
				Invalidate();
				if (!m_initializing && !wasAbove && !m_unbounded && m_value > m_setPoint)
					OnCrossedAboveSetPoint();
			}
		}

		[Category("Behavior"), Description("The value at the start of the bar.")]
		public double Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; Invalidate(); }
		}

		[Category("Behavior"), Description("The value at the end of the bar.")]
		public double Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; Invalidate(); }
		}

		[Category("Behavior"), Description("The set point (threshold) of the counter.")]
		public double SetPoint
		{
			get { return m_setPoint; }
			set { m_setPoint = value; Invalidate(); }
		}

		[Category("Behavior"), Description("The warning point of the counter.")]
		public double WarningPoint
		{
			get { return m_warningPoint; }
			set { m_warningPoint = value; Invalidate(); }
		}

		[Category("Appearance"), Description("The number of decimal places to display in the value and extents.")]
		public int DecimalPlaces
		{
			get { return m_decimalPlaces; }
			// Negative counts become 0. Format builds "F" plus this number, so 2 shows 3.14159 as
			// 3.14.
			set { m_decimalPlaces = Math.Max(0, value); Invalidate(); }
		}

		[Category("Appearance"), Description("The unit string to display after the value."), Localizable(true)]
		public string Units
		{
			get { return m_units; }
			// Null is stored as empty; with empty units, the Trim in OnPaint drops the joining
			// space.
			set { m_units = (value == null) ? "" : value; Invalidate(); }
		}

		#endregion

		#region Behavior flags

		[Category("Behavior"), Description("True when the counter has no set point.")]
		public bool Unbounded
		{
			get { return m_unbounded; }
			// Unbounded hides the set point line and thumb, keeps a drag from starting, suppresses
			// the crossing event in Value and keeps the set point out of the fill colour.
			set { m_unbounded = value; Invalidate(); }
		}

		[Category("Behavior"), Description("True to use the warning point for the bar color.")]
		public bool EnableWarningPoint
		{
			get { return m_enableWarningPoint; }
			set { m_enableWarningPoint = value; Invalidate(); }
		}

		[Category("Behavior"), Description("True to let the user drag the set point thumb.")]
		public bool EnableThumbDragging
		{
			get { return m_enableThumbDragging; }
			// No repaint is needed, because only OnMouseDown reads this.
			set { m_enableThumbDragging = value; }
		}

		[Category("Behavior"), Description("True when the counter shows a waste container (it fills rather than empties).")]
		public bool IsWaste
		{
			get { return m_isWaste; }
			set { m_isWaste = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowSetPointLine
		{
			get { return m_showSetPointLine; }
			set { m_showSetPointLine = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowSetPointThumb
		{
			get { return m_showSetPointThumb; }
			set { m_showSetPointThumb = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowSetPointValue
		{
			get { return m_showSetPointValue; }
			set { m_showSetPointValue = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowMaximum
		{
			get { return m_showMaximum; }
			set { m_showMaximum = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowMinimum
		{
			get { return m_showMinimum; }
			set { m_showMinimum = value; Invalidate(); }
		}

		[Category("Appearance"), Description("True to show the minimum and maximum at the ends of the bar.")]
		public bool ShowExtents
		{
			get { return m_showExtents; }
			set { m_showExtents = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowTickMarks
		{
			get { return m_showTickMarks; }
			set { m_showTickMarks = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowWarningPointLine
		{
			get { return m_showWarningPointLine; }
			set { m_showWarningPointLine = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowWarningValue
		{
			get { return m_showWarningValue; }
			set { m_showWarningValue = value; Invalidate(); }
		}

		[Category("Appearance")]
		public bool ShowDifferentWarningPointColor
		{
			get { return m_showDifferentWarningPointColor; }
			set { m_showDifferentWarningPointColor = value; Invalidate(); }
		}

		#endregion

		#region Layout

		/// <summary>
		/// Thickness of the bar across its direction: its height when horizontal, its length when vertical.
		/// </summary>
		[Category("Layout")]
		public int CounterHeight
		{
			get { return m_counterHeight; }
			// At least 1 pixel, so the bar never collapses and ValueAt never divides by a zero
			// height.
			set { m_counterHeight = Math.Max(1, value); Invalidate(); }
		}

		/// <summary>
		/// Top of the bar inside the control.
		/// </summary>
		[Category("Layout")]
		public int CounterY
		{
			get { return m_counterY; }
			set { m_counterY = Math.Max(0, value); Invalidate(); }
		}

		[Category("Layout")]
		public Orientation Orientation
		{
			get { return m_orientation; }
			set { m_orientation = value; Invalidate(); }
		}

		#endregion

		#region Console styles

		public FontStyleType ConsoleFontStyle
		{
			get { return m_consoleFontStyle; }
			set
			{
				m_consoleFontStyle = value;
				// During initialization, EndInit applies the font once instead.
				if (!m_initializing)
					SetupFont();
			}
		}

		public BackgroundStyleType ConsoleBackStyle
		{
			get { return m_consoleBackStyle; }
			set
			{
				m_consoleBackStyle = value;
				// The back colour changes at once, even while initializing.
				this.BackColor = ConsoleStyles.GetColor(m_consoleBackStyle);
			}
		}

		/// <summary>
		/// An offline counter draws its bar greyed.
		/// </summary>
		public bool Offline
		{
			get { return m_offline; }
			set { m_offline = value; Invalidate(); }
		}

		public bool Exclusive
		{
			get { return m_exclusive; }
			set { m_exclusive = value; Invalidate(); }
		}

		private void SetupFont()
		{
			// FontNotSet and CustomFont leave the control's own Font untouched.
			if (m_consoleFontStyle == FontStyleType.FontNotSet || m_consoleFontStyle == FontStyleType.CustomFont)
				return;
			ConsoleStyles.ChangeFont(this, m_consoleFontStyle);
		}

		public void BeginInit()
		{
			m_initializing = true;
		}

		public void EndInit()
		{
			m_initializing = false;
			// Applies the font that was deferred during initialization, then repaints with the
			// final settings.
			SetupFont();
			Invalidate();
		}

		#endregion

		#region Geometry

		private RectangleF BarRectangle
		{
			// The bar spans the control's width, from CounterY down CounterHeight pixels, in either orientation.
			get { return new RectangleF(0, m_counterY, Math.Max(1, ClientSize.Width - 1), m_counterHeight); }
		}

		/// <summary>
		/// Fraction of the bar (0..1) a value stands at; values outside the range are clamped.
		/// </summary>
		private double Fraction(double v)
		{
			// Example: Minimum 0, Maximum 200 and a value of 50 give 0.25; a value of 250 gives 1.
			// An empty or inverted range puts every value at 0, the bar's start.
			double range = m_maximum - m_minimum;
			if (range <= 0)
				return 0;
			double f = (v - m_minimum) / range;
			return Math.Max(0, Math.Min(1, f));
		}

		/// <summary>
		/// The pixel position along the bar of a value: x when horizontal, y (from the bottom) when vertical.
		/// </summary>
		private float Position(double v)
		{
			RectangleF bar = BarRectangle;
			// Vertical bars grow upward, so the fraction is measured from the bottom. Example: a
			// client width of 201 gives a 200-pixel bar, and with range 0..100 a value of 25 lies
			// at x 50.
			if (m_orientation == Orientation.Vertical)
				return bar.Bottom - (float)(Fraction(v) * bar.Height);
			return bar.Left + (float)(Fraction(v) * bar.Width);
		}

		/// <summary>
		/// The value at a pixel position along the bar.
		/// </summary>
		private double ValueAt(Point p)
		{
			RectangleF bar = BarRectangle;
			// Inverse of Position, clamped to the bar: on a 200-pixel horizontal bar with range
			// 0..100, x 150 gives 75 and x 250 gives 100.
			double f = (m_orientation == Orientation.Vertical)
				? (bar.Bottom - p.Y) / bar.Height
				: (p.X - bar.Left) / bar.Width;
			f = Math.Max(0, Math.Min(1, f));
			return m_minimum + f * (m_maximum - m_minimum);
		}

		private RectangleF ThumbRectangle
		{
			get
			{
				RectangleF bar = BarRectangle;
				float pos = Position(m_setPoint);
				// A ThumbSize-wide band across the bar's full thickness, 3 pixels either side of
				// the set point's position.
				if (m_orientation == Orientation.Vertical)
					return new RectangleF(bar.Left, pos - ThumbSize / 2f, bar.Width, ThumbSize);
				return new RectangleF(pos - ThumbSize / 2f, bar.Top, ThumbSize, bar.Height);
			}
		}

		#endregion

		/// <summary>
		/// The bar color for the current value: above the set point, else above the warning point
		/// (when enabled), else below.
		/// </summary>
		public Color CurrentFillColor
		{
			get
			{
				// Offline overrides every other state, and the set point takes precedence over the
				// warning point. Example: with set point 100 and warning point 90 enabled, 95
				// gives AboveWarningPointFillColor, 120 gives AboveSetPointFillColor and 80 gives
				// BelowSetFillColor.
				if (m_offline)
					return SystemColors.GrayText;
				if (!m_unbounded && m_value > m_setPoint)
					return m_aboveSetPointFillColor;
				if (m_enableWarningPoint && m_value > m_warningPoint)
					return m_aboveWarningPointFillColor;
				return m_belowSetFillColor;
			}
		}

		private string Format(double v)
		{
			// Fixed-point text in the current culture with DecimalPlaces decimals, used for the
			// value, the extents and the point labels.
			return v.ToString("F" + m_decimalPlaces, CultureInfo.CurrentCulture);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			RectangleF bar = BarRectangle;
			bool vertical = m_orientation == Orientation.Vertical;

			using (Brush back = new SolidBrush(m_backFillColor))
				g.FillRectangle(back, bar);

			// The filled part of the bar.
			float pos = Position(m_value);
			// A horizontal fill runs from the left edge to the value; a vertical fill runs from
			// the value's position down to the bottom. At or below Minimum it has zero size.
			RectangleF fill = vertical
				? new RectangleF(bar.Left, pos, bar.Width, bar.Bottom - pos)
				: new RectangleF(bar.Left, bar.Top, pos - bar.Left, bar.Height);
			using (Brush fillBrush = new SolidBrush(CurrentFillColor))
				g.FillRectangle(fillBrush, fill);

			// The border is drawn after the fill so that it stays visible.
			using (Pen border = new Pen(ForeColor))
				g.DrawRectangle(border, bar.X, bar.Y, bar.Width, bar.Height);

			if (m_showTickMarks)
			{
				using (Pen tick = new Pen(ForeColor))
				{
					// Nine ticks at each tenth of the bar, none at the ends, drawn as short marks
					// on the bottom edge (horizontal) or the left edge (vertical).
					for (int i = 1; i < 10; i++)
					{
						if (vertical)
						{
							float y = bar.Bottom - bar.Height * i / 10f;
							g.DrawLine(tick, bar.Left, y, bar.Left + 3, y);
						}
						else
						{
							float x = bar.Left + bar.Width * i / 10f;
							g.DrawLine(tick, x, bar.Bottom - 3, x, bar.Bottom);
						}
					}
				}
			}

			// Point lines are drawn over the fill and border, and the thumb is drawn over the set
			// point line.
			if (!m_unbounded && m_showSetPointLine)
				DrawPointLine(g, m_setPoint, ForeColor, m_showSetPointValue);
			// The warning line depends only on the warning point being enabled and shown, whatever
			// Unbounded is.
			if (m_enableWarningPoint && m_showWarningPointLine)
				DrawPointLine(g, m_warningPoint, m_showDifferentWarningPointColor ? m_setWarningPointColor : ForeColor, m_showWarningValue);

			if (!m_unbounded && m_showSetPointThumb)
			{
				using (Brush thumb = new SolidBrush(ForeColor))
					g.FillRectangle(thumb, ThumbRectangle);
			}

			using (Brush text = new SolidBrush(ForeColor))
			{
				StringFormat center = new StringFormat();
				center.Alignment = StringAlignment.Center;
				center.LineAlignment = StringAlignment.Center;
				// The value and units are centred inside the bar itself.
				string valueText = (Format(m_value) + " " + m_units).Trim();
				g.DrawString(valueText, Font, text, bar, center);

				// A horizontal bar puts Minimum under its left end and Maximum right-aligned under
				// its right end. A vertical bar puts Maximum above its top, held inside the
				// control, and Minimum below its bottom.
				if (m_showExtents && !vertical)
				{
					float y = bar.Bottom + 1;
					if (m_showMinimum)
						g.DrawString(Format(m_minimum), Font, text, bar.Left, y);
					if (m_showMaximum)
					{
						string max = Format(m_maximum);
						SizeF size = g.MeasureString(max, Font);
						g.DrawString(max, Font, text, bar.Right - size.Width, y);
					}
				}
				else if (m_showExtents)
				{
					if (m_showMaximum)
						g.DrawString(Format(m_maximum), Font, text, bar.Left, Math.Max(0, bar.Top - Font.Height));
					if (m_showMinimum)
						g.DrawString(Format(m_minimum), Font, text, bar.Left, bar.Bottom + 1);
				}
			}
		}

		private void DrawPointLine(Graphics g, double point, Color color, bool showValue)
		{
			RectangleF bar = BarRectangle;
			float pos = Position(point);
			// Two pixels wide, across the bar's full thickness.
			using (Pen pen = new Pen(color, 2))
			{
				if (m_orientation == Orientation.Vertical)
					g.DrawLine(pen, bar.Left, pos, bar.Right, pos);
				else
					g.DrawLine(pen, pos, bar.Top, pos, bar.Bottom);
			}
			if (showValue)
			{
				using (Brush text = new SolidBrush(color))
				{
					string s = Format(point);
					// On a vertical bar the value text is right-aligned at the line's height.
					if (m_orientation == Orientation.Vertical)
						g.DrawString(s, Font, text, bar.Right - g.MeasureString(s, Font).Width, pos);
					else
						// Kept inside the bar's span: a point at the bar's end (a threshold the value has not reached) shows whole.
						g.DrawString(s, Font, text, Math.Max(bar.Left, Math.Min(pos, bar.Right - g.MeasureString(s, Font).Width)), bar.Bottom + 1);
				}
			}
		}

		#region Thumb dragging

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// A drag starts only with the left button on the visible thumb, with dragging enabled
			// and the counter bounded.
			if (e.Button == MouseButtons.Left && m_enableThumbDragging && m_showSetPointThumb && !m_unbounded
				&& ThumbRectangle.Contains(e.Location))
			{
				m_bDraggingThumb = true;
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Each move sets SetPoint, which repaints, so the thumb follows the pointer; ValueAt
			// keeps it within Minimum..Maximum.
			if (m_bDraggingThumb)
				SetPoint = ValueAt(e.Location);
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (m_bDraggingThumb)
			{
				m_bDraggingThumb = false;
				// The release position gives the final set point.
				SetPoint = ValueAt(e.Location);
				// A set point dragged below the value counts as a crossing.
				if (m_value > m_setPoint)
					OnCrossedAboveSetPoint();
			}
		}

		#endregion
	}
}
