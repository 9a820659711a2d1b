/*
 * Draws a gradient table as a chart of percent against time inside a Windows Forms user control.
 * Callers load rows through AddGradientTableRow, which keeps the times and the parallel percent,
 * curve and row-number lists sorted by time, and pick the column set with SetGradientTableType. On
 * each paint the control lays out its axes from measured label text and checks the table with
 * IsGradientTableValid. When the plotPointsOutOfSync flag is set, it resamples every column to one
 * point per pixel through ConvertGradientTableToPlotPoints and stacks the visible A to D columns.
 * Row changes, type changes and series toggles set that flag, and selected rows, named by the
 * order they were added, are shaded over their time segments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using Crownwood.DotNetMagic.Common;

namespace Talrelor
{
	/// <summary>
	/// Summary description for GraphicalGradientTableControl.
	/// </summary>
	public class GraphicalGradientTableControl : System.Windows.Forms.UserControl
	{
		//////////////////////////////////////////////////////////////////////
		// Enumeration types
		//////////////////////////////////////////////////////////////////////

		public enum GradientTableTypes
		{
			/// <summary>
			/// Binary shows only the A and B check boxes and Quaternary adds C and D. The two pH
			/// types also show X and Y, with their range labels and a taller control; see
			/// SetGradientTableType.
			/// </summary>
			GradientTableTypeBinary = 0,
			GradientTableTypeQuaternary = 1,
			GradientTableTypeQuaternaryPhSalt = 2,
			GradientTableTypeQuaternaryPhOrganic = 3
		}

		/// <summary>
		/// Values index percents and plotPoints, and also the brush, pen and visibleColumn arrays
		/// in the paint handler. PercentColumnCount sizes those arrays, so the numbering must stay
		/// contiguous from zero.
		/// </summary>
		private enum PercentColumns
		{
			PercentColumnA = 0,
			PercentColumnB = 1,
			PercentColumnC = 2,
			PercentColumnD = 3,
			PercentColumnX = 4,
			PercentColumnY = 5,
			PercentColumnCount = 6
		}

		/// <summary>
		/// One curve list serves all of A to D, while X and Y each have their own, so the
		/// conversion picks the list by which percent column it is sampling.
		/// </summary>
		private enum CurveColumns
		{
			CurveColumnABCD = 0,
			CurveColumnX = 1,
			CurveColumnY = 2,
			CurveColumnCount = 3
		}

		//////////////////////////////////////////////////////////////////////
		// Member data
		//////////////////////////////////////////////////////////////////////

		private float xColumnMinimumValue;
		/// <summary>
		/// The X and Y ranges feed only the text labels drawn beside the X and Y check boxes. They
		/// do not scale the plotted lines, and setting them requests no repaint.
		/// </summary>
		private float xColumnMaximumValue;
		private float yColumnMinimumValue;
		private float yColumnMaximumValue;
		/// <summary>
		/// Starts as Quaternary, matching the constructor, which leaves A to D shown and X and Y
		/// hidden until SetGradientTableType is called.
		/// </summary>
		private GradientTableTypes gradientTableType = GradientTableTypes.GradientTableTypeQuaternary;
		/// <summary>
		/// Kept in ascending time order by AddGradientTableRow. Index k in times, in each percents
		/// and curves list, and in rowNumbers describes the same row, so every list must be changed
		/// together.
		/// </summary>
		private List<float> times = new List<float>();
		private List<float>[] percents = new List<float>[(int)PercentColumns.PercentColumnCount];
		private List<int>[] curves = new List<int>[(int)CurveColumns.CurveColumnCount];
		/// <summary>
		/// One-based order in which each row was added, stored at the row's sorted position.
		/// Selection ranges are matched against these numbers, not against sorted indexes.
		/// </summary>
		private List<int> rowNumbers = new List<int>();
		/// <summary>
		/// Cached screen points, one list per percent column, rebuilt by the paint handler when
		/// plotPointsOutOfSync is true. After stacking, the A to D lists also hold the extra points
		/// that close each polygon.
		/// </summary>
		private List<PointF>[] plotPoints = new List<PointF>[(int)PercentColumns.PercentColumnCount];
		/// <summary>
		/// Starts true so the first valid paint builds the cache, and is cleared only inside
		/// ConvertGradientTableToPlotPoints.
		/// </summary>
		private bool plotPointsOutOfSync = true;
		private BitmapCheckBox aCheckBox;
		private BitmapCheckBox bCheckBox;
		private BitmapCheckBox cCheckBox;
		private BitmapCheckBox dCheckBox;
		private BitmapCheckBox gridLinesCheckBox;
		private BitmapCheckBox xCheckBox;
		private BitmapCheckBox yCheckBox;
		/// <summary>
		/// Inclusive range of selected row numbers. -1 in either field means no selection, and the
		/// paint handler shades only when both are set.
		/// </summary>
		private int gradientTableRowsSelectionStart = -1;
		private int gradientTableRowsSelectionEnd = -1;
	
		private System.ComponentModel.IContainer components = null;

		//////////////////////////////////////////////////////////////////////
		// Construction
		//////////////////////////////////////////////////////////////////////

		public GraphicalGradientTableControl()
		{
			InitializeComponent();

			// Each percent and curve column needs its own empty list before any row is added,
			// because AddGradientTableRow and ClearGradientTable touch every list without null
			// checks.
			for (int i = 0; i < (int)PercentColumns.PercentColumnCount; i++)
			{
				this.percents[i] = new List<float>();
			}
	
			for (int i = 0; i < (int)CurveColumns.CurveColumnCount; i++)
			{
				this.curves[i] = new List<int>();
			}

			// Each bitmap is read from an embedded resource and becomes the face of one toggle
			// button.
			Bitmap aBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.A.bmp");
			Bitmap bBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.B.bmp");
			Bitmap cBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.C.bmp");
			Bitmap dBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.D.bmp");
			Bitmap gridLinesBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.GridLines.bmp");
			Bitmap xBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.X.bmp");
			Bitmap yBitmap = ResourceHelper.LoadBitmap("ElveZa.GraphicalGradientTableControl", "Talrelor.Images.Y.bmp");
			Point offset = new Point(3, 3);
			aCheckBox = new BitmapCheckBox(aBitmap, offset);
			bCheckBox = new BitmapCheckBox(bBitmap, offset);
			cCheckBox = new BitmapCheckBox(cBitmap, offset);
			dCheckBox = new BitmapCheckBox(dBitmap, offset);
			gridLinesCheckBox = new BitmapCheckBox(gridLinesBitmap, offset);
			xCheckBox = new BitmapCheckBox(xBitmap, offset);
			yCheckBox = new BitmapCheckBox(yBitmap, offset);
			// A to D and the grid lines box are 20 by 20. X and Y are 14 high and sit at y 127,
			// under the axis labels, which fits inside the control only at the 147 pixel height
			// used for the pH types.
			aCheckBox.Size = new Size(20, 20);
			bCheckBox.Size = new Size(20, 20);
			cCheckBox.Size = new Size(20, 20);
			dCheckBox.Size = new Size(20, 20);
			gridLinesCheckBox.Size = new Size(20, 20);
			xCheckBox.Size = new Size(20, 14);
			yCheckBox.Size = new Size(20, 14);
			// A to D stack down the right edge in 24 pixel steps from x 408. The paint handler
			// ends the plot 16 pixels left of aCheckBox, so moving that box resizes the plot.
			aCheckBox.Location = new Point(408, 4);
			bCheckBox.Location = new Point(408, 28);
			cCheckBox.Location = new Point(408, 52);
			dCheckBox.Location = new Point(408, 76);
			gridLinesCheckBox.Location = new Point(408, 104);
			xCheckBox.Location = new Point(50, 127);
			yCheckBox.Location = new Point(240, 127);
			aCheckBox.Appearance = Appearance.Button;
			bCheckBox.Appearance = Appearance.Button;
			cCheckBox.Appearance = Appearance.Button;
			dCheckBox.Appearance = Appearance.Button;
			gridLinesCheckBox.Appearance = Appearance.Button;
			xCheckBox.Appearance = Appearance.Button;
			yCheckBox.Appearance = Appearance.Button;
			aCheckBox.Checked = true;
			bCheckBox.Checked = true;
			cCheckBox.Checked = true;
			dCheckBox.Checked = true;
			gridLinesCheckBox.Checked = false;
			xCheckBox.Checked = true;
			yCheckBox.Checked = true;
			aCheckBox.FlatStyle = FlatStyle.System;
			bCheckBox.FlatStyle = FlatStyle.System;
			cCheckBox.FlatStyle = FlatStyle.System;
			dCheckBox.FlatStyle = FlatStyle.System;
			gridLinesCheckBox.FlatStyle = FlatStyle.System;
			xCheckBox.FlatStyle = FlatStyle.System;
			yCheckBox.FlatStyle = FlatStyle.System;
			// Every toggle except grid lines marks the plot points stale, because the stacking of
			// A to D depends on which columns are visible.
			aCheckBox.CheckedChanged += new EventHandler(aCheckBox_CheckChanged);
			bCheckBox.CheckedChanged += new EventHandler(bCheckBox_CheckChanged);
			cCheckBox.CheckedChanged += new EventHandler(cCheckBox_CheckChanged);
			dCheckBox.CheckedChanged += new EventHandler(dCheckBox_CheckChanged);
			gridLinesCheckBox.CheckedChanged += new EventHandler(gridLinesCheckBox_CheckChanged);
			xCheckBox.CheckedChanged += new EventHandler(xCheckBox_CheckChanged);
			yCheckBox.CheckedChanged += new EventHandler(yCheckBox_CheckChanged);

			this.Controls.Add(aCheckBox); 
			this.Controls.Add(bCheckBox); 
			this.Controls.Add(cCheckBox); 
			this.Controls.Add(dCheckBox); 
			this.Controls.Add(gridLinesCheckBox); 
			this.Controls.Add(xCheckBox); 
			this.Controls.Add(yCheckBox); 
			// Only SetGradientTableType shows X and Y again. A hidden box also hides its column in
			// the plot, because the paint handler tests Visible as well as Checked.
			xCheckBox.Hide();
			yCheckBox.Hide();

			for (int i = 0; i < (int)PercentColumns.PercentColumnCount; i++)
			{
				this.plotPoints[i] = new List<PointF>();
			}
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the Paint event.
		// Refer to the documentation for the PaintEventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void GraphicalGradientTableControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Each paint also invalidates the seven check boxes, so they redraw along with the
			// plot.
			aCheckBox.Invalidate();
			bCheckBox.Invalidate();
			cCheckBox.Invalidate();
			dCheckBox.Invalidate();
			gridLinesCheckBox.Invalidate();
			xCheckBox.Invalidate();
			yCheckBox.Invalidate();

			//////////////////////////////////////////////////////////////////////////
			// Draw the X and Y axes labels and compute their locations and sizes,
			// as well as the location and size of the plot area.
			//////////////////////////////////////////////////////////////////////////

			string xAxisUnitsString = Resources.GetString("XAxisUnitsLabel");
			// Shown at the right end of the X axis; this is a single space when the table is
			// invalid or its run time is zero.
			string xAxisMaximumString = GetGradientTableRunTimeString();
			string yAxisUnitsString = Resources.GetString("YAxisUnitsLabel");
			Font controlFont = new Font("Microsoft Sans Serif", (float)8.25);
			Size stringSize = new Size();
			// Each label is measured in the font it is drawn with, and sizes are rounded up to
			// whole pixels so the layout below works in integers.
			stringSize = Size.Ceiling(e.Graphics.MeasureString(@"0", controlFont));
			Rectangle xAxisMinimumRect = new Rectangle();
			xAxisMinimumRect.Width = stringSize.Width;
			xAxisMinimumRect.Height = stringSize.Height;
			stringSize = Size.Ceiling(e.Graphics.MeasureString(xAxisUnitsString, controlFont));
			Rectangle xAxisUnitsRect = new Rectangle();
			xAxisUnitsRect.Width = stringSize.Width;
			xAxisUnitsRect.Height = stringSize.Height;
			stringSize = Size.Ceiling(e.Graphics.MeasureString(xAxisMaximumString, controlFont));
			Rectangle xAxisMaximumRect = new Rectangle();
			xAxisMaximumRect.Width = stringSize.Width;
			xAxisMaximumRect.Height = stringSize.Height;
			stringSize = Size.Ceiling(e.Graphics.MeasureString(yAxisUnitsString, controlFont));
			Rectangle yAxisUnitsRect = new Rectangle();
			yAxisUnitsRect.Width = stringSize.Width;
			yAxisUnitsRect.Height = stringSize.Height;
			stringSize = Size.Ceiling(e.Graphics.MeasureString(@"100", controlFont));
			Rectangle yAxisMaximumRect = new Rectangle();
			yAxisMaximumRect.Width = stringSize.Width;
			yAxisMaximumRect.Height = stringSize.Height;

			// All X-axis labels share one row. The tallest of the three sets the row height, and
			// their tops sit at y 124 minus that height.
			int height = xAxisMinimumRect.Height;

			if (xAxisUnitsRect.Height > height)
			{
				height = xAxisUnitsRect.Height;
			}

			if (xAxisMaximumRect.Height > height)
			{
				height = xAxisMaximumRect.Height;
			}

			xAxisMinimumRect.Y = 124 - height;
			xAxisUnitsRect.Y = 124 - height;
			xAxisMaximumRect.Y = 124 - height;

			// Y-axis labels share a right-aligned column starting at x 5, as wide as the widest of
			// "0", the units text and "100". Each label is shifted right by how much narrower it
			// is than that width.
			int width = xAxisMinimumRect.Width;

			if (yAxisUnitsRect.Width > width)
			{
				width = yAxisUnitsRect.Width;
			}

			if (yAxisMaximumRect.Width > width)
			{
				width = yAxisMaximumRect.Width;
			}

			xAxisMinimumRect.X = 5 + (width - xAxisMinimumRect.Width);
			yAxisUnitsRect.X = 5 + (width - yAxisUnitsRect.Width);
			yAxisMaximumRect.X = 5 + (width - yAxisMaximumRect.Width);

			// The plot starts 6 pixels right of the label column, at y 8, and ends 16 pixels left
			// of aCheckBox and 6 pixels above the X labels. With labels 19 wide and 13 high, it
			// spans x 30 to 392, is 97 high, and the X labels sit at y 111.
			Rectangle plotRect = new Rectangle();
			plotRect.X = 5 + width + 6;
			plotRect.Y = 8;
			plotRect.Width = aCheckBox.Location.X - 16 - plotRect.X;
			plotRect.Height = 124 - height - 6 - plotRect.Y;
			// The maximum label is right-aligned to the plot end, and the units label is centred
			// under the plot.
			xAxisMaximumRect.X = plotRect.X + plotRect.Width - xAxisMaximumRect.Width;
			xAxisUnitsRect.X = plotRect.X + (plotRect.Width / 2) - (xAxisUnitsRect.Width / 2);
			yAxisMaximumRect.Y = plotRect.Y;
			// The Y units label is centred in the gap between the bottom of "100" and the top of
			// the X labels, using the X units height as the centring offset.
			yAxisUnitsRect.Y = yAxisMaximumRect.Y + yAxisMaximumRect.Height + (xAxisMinimumRect.Y - (yAxisMaximumRect.Y + yAxisMaximumRect.Height)) / 2 - (xAxisUnitsRect.Height / 2);

			//////////////////////////////////////////////////////////////////////////
			// Draw the borders and labels
			//////////////////////////////////////////////////////////////////////////

			e.Graphics.DrawString(@"0", controlFont, SystemBrushes.WindowText, xAxisMinimumRect.X, xAxisMinimumRect.Y);
			e.Graphics.DrawString(xAxisUnitsString, controlFont, SystemBrushes.WindowText, xAxisUnitsRect.X, xAxisUnitsRect.Y);
			e.Graphics.DrawString(xAxisMaximumString, controlFont, SystemBrushes.WindowText, xAxisMaximumRect.X, xAxisMaximumRect.Y);
			e.Graphics.DrawString(yAxisUnitsString, controlFont, SystemBrushes.WindowText, yAxisUnitsRect.X, yAxisUnitsRect.Y);
			e.Graphics.DrawString(@"100", controlFont, SystemBrushes.WindowText, yAxisMaximumRect.X, yAxisMaximumRect.Y);

			e.Graphics.DrawLine(SystemPens.WindowText, plotRect.X, plotRect.Y, plotRect.X, plotRect.Y + plotRect.Height);
			e.Graphics.DrawLine(SystemPens.WindowText, plotRect.X, plotRect.Y + plotRect.Height, plotRect.X + plotRect.Width, plotRect.Y + plotRect.Height);

			// Nine inner ticks fall at each tenth of the width, and their positions are kept for
			// the grid lines. The end ticks are drawn separately, and the Y ticks follow the same
			// pattern.
			float[] xPosition = new float[9];

			for (int i = 1; i <= 9; i++)
			{
				float x = plotRect.X + (plotRect.Width / 10.0f) * i;
				xPosition[i - 1] = x;
				e.Graphics.DrawLine(SystemPens.WindowText, x, plotRect.Y + plotRect.Height, x, plotRect.Y + plotRect.Height + 2);
			}

			e.Graphics.DrawLine(SystemPens.WindowText, plotRect.X + plotRect.Width, plotRect.Y + plotRect.Height, plotRect.X + plotRect.Width, plotRect.Y + plotRect.Height + 2);

			float[] yPosition = new float[9];

			for (int i = 1; i <= 9; i++)
			{
				float y = plotRect.Y + (plotRect.Height / 10.0f) * i;
				yPosition[i - 1] = y;
				e.Graphics.DrawLine(SystemPens.WindowText, plotRect.X - 2, y, plotRect.X, y);
			}

			e.Graphics.DrawLine(SystemPens.WindowText, plotRect.X - 2, plotRect.Y, plotRect.X, plotRect.Y);

			//////////////////////////////////////////////////////////////////////////
			// Compute the plot area
			//////////////////////////////////////////////////////////////////////////

			plotRect.X += 2;
			plotRect.Width -= 1;
			plotRect.Height -= 1;

			//////////////////////////////////////////////////////////////////////////
			// If the data entered into the table isn't valid, draw so.
			//////////////////////////////////////////////////////////////////////////

			if (!IsGradientTableValid())
			{
				// An invalid table shows a centred message instead of data. The axes are already
				// drawn, and the cached points and the stale flag are left as they are.
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(Resources.GetString("GradientTableInvalid"), controlFont, SystemBrushes.WindowText, (RectangleF)plotRect, format);
				return;
			}

			//////////////////////////////////////////////////////////////////////////
			// Draw the area
			//////////////////////////////////////////////////////////////////////////

			bool[] visibleColumn = new bool[6];

			// A and B only need to be checked. C, D, X and Y must also be visible, which ties
			// their plotting to the table type.
			visibleColumn[(int)PercentColumns.PercentColumnA] = aCheckBox.Checked;
			visibleColumn[(int)PercentColumns.PercentColumnB] = bCheckBox.Checked;
			visibleColumn[(int)PercentColumns.PercentColumnC] = cCheckBox.Visible && cCheckBox.Checked;
			visibleColumn[(int)PercentColumns.PercentColumnD] = dCheckBox.Visible && dCheckBox.Checked;
			visibleColumn[(int)PercentColumns.PercentColumnX] = xCheckBox.Visible && xCheckBox.Checked;
			visibleColumn[(int)PercentColumns.PercentColumnY] = yCheckBox.Visible && yCheckBox.Checked;

			// Rebuilding runs only after data, type or visibility changes. The steps below rewrite
			// plotPoints in place, so running them twice on the same lists would stack them twice.
			if (plotPointsOutOfSync)
			{
				ConvertGradientTableToPlotPoints(plotRect);
				// Running screen Y per sample, starting at the plot bottom. Each visible column is
				// stacked on top of those below it.
				List<float> flattenedYCoordinates = new List<float>();

				for (int i = 0; i < plotPoints[(int)PercentColumns.PercentColumnA].Count; i++)
				{
					flattenedYCoordinates.Add(plotRect.Y + plotRect.Height);
				}

				// D is stacked first and A last, so A sits on top. With the bottom at 105 and
				// heights D 20, C 30, B 10, A 40, the tops come out at 85, 55, 45 and 5; with C
				// hidden, B tops at 75 instead. Hidden columns keep raw heights but are not drawn.
				for (int i = (int)PercentColumns.PercentColumnD ; i >= (int)PercentColumns.PercentColumnA ; i--)
				{
					if (visibleColumn[i])
					{
						for (int j = 0; j < plotPoints[i].Count; j++)
						{
							PointF q = plotPoints[i][j];
							q.Y = flattenedYCoordinates[j] - q.Y;
							plotPoints[i][j] = q;
							flattenedYCoordinates[j] = q.Y;
						}
					}
				}

				// Every A to D list, visible or not, becomes a closed polygon. The second-last
				// sample takes the last one's Y, then points go straight down to the bottom, back
				// along the bottom to the left edge, and up to the first sample. This needs at
				// least two samples, so the plot must be at least one pixel wide.
				for (int i = (int)PercentColumns.PercentColumnA; i <= (int)PercentColumns.PercentColumnD; i++)
				{
					plotPoints[i][plotPoints[i].Count - 2] = new PointF(plotPoints[i][plotPoints[i].Count - 2].X, plotPoints[i][plotPoints[i].Count - 1].Y);
					plotPoints[i].Add(new PointF(plotPoints[i][plotPoints[i].Count - 1].X, plotRect.Y + plotRect.Height));
					plotPoints[i].Add(new PointF(plotRect.X, plotRect.Y + plotRect.Height));
					plotPoints[i].Add(plotPoints[i][0]);
				}

				// X and Y are lines, not stacked: each height is flipped to screen Y with a one
				// pixel lift. With their factor of (height - 1) / 100, a value of 100 lands on the
				// plot top and 0 lands one pixel above the bottom. The last sample is then
				// dropped.
				for (int i = (int)PercentColumns.PercentColumnX ; i <= (int)PercentColumns.PercentColumnY ; i++)
				{
					for (int j = 0; j < plotPoints[i].Count; j++)
					{
						PointF q = plotPoints[i][j];
						q.Y = plotRect.Y + plotRect.Height - 1 - plotPoints[i][j].Y;
						plotPoints[i][j] = q;
					}

					plotPoints[i].RemoveAt(plotPoints[i].Count - 1);
				}
			}

			// Brushes and pens are indexed by PercentColumns, so brush k fills column k. Only A to
			// D are filled; pens 4 and 5 draw X and Y, with X two pixels wide.
			List<LinearGradientBrush> brushes = new List<LinearGradientBrush>();
			brushes.Add(new LinearGradientBrush(plotRect, Color.FromArgb(247, 233, 3), Color.FromArgb(237, 218, 3), LinearGradientMode.Vertical));
			brushes.Add(new LinearGradientBrush(plotRect, Color.FromArgb(66, 96, 194), Color.FromArgb(59, 88, 181), LinearGradientMode.Vertical));
			brushes.Add(new LinearGradientBrush(plotRect, Color.FromArgb(197, 56, 53), Color.FromArgb(181, 49, 49), LinearGradientMode.Vertical));
			brushes.Add(new LinearGradientBrush(plotRect, Color.FromArgb(57, 199, 67), Color.FromArgb(53, 183, 62), LinearGradientMode.Vertical));

			List<Pen> pens = new List<Pen>();
			pens.Add(new Pen(Color.FromArgb(237, 218, 3)));
			pens.Add(new Pen(Color.FromArgb(59, 88, 181)));
			pens.Add(new Pen(Color.FromArgb(181, 49, 49)));
			pens.Add(new Pen(Color.FromArgb(53, 183, 62)));
			pens.Add(new Pen(Color.FromArgb(255, 255, 255)));
			pens.Add(new Pen(Color.FromArgb(0, 0, 0)));
			pens[(int)PercentColumns.PercentColumnX].Width = 2;

			for (int i = 0; i < (int)PercentColumns.PercentColumnCount; i++)
			{
				// FillPolygon relies on the closing points added during stacking, and lists with
				// no points are skipped.
				if (visibleColumn[i] && plotPoints[i].Count > 0)
				{
					if (i >= (int)PercentColumns.PercentColumnA && i <= (int)PercentColumns.PercentColumnD)
					{
						e.Graphics.FillPolygon(brushes[i], plotPoints[i].ToArray());
					}
					else
					{
						e.Graphics.DrawLines(pens[i], plotPoints[i].ToArray());
					}
				}
			}

			// Grid lines reuse the tick positions from the unshifted rectangle and are drawn over
			// the filled areas.
			if (gridLinesCheckBox.Checked)
			{
				for (int i = 1; i <= 9; i++)
				{
					Pen p = new Pen(Color.FromArgb(100, 100, 100));
					p.DashStyle = DashStyle.Dash;
					e.Graphics.DrawLine(p, xPosition[i - 1], plotRect.Y, xPosition[i - 1], plotRect.Y + plotRect.Height);
					e.Graphics.DrawLine(p, plotRect.X, yPosition[i - 1], plotRect.X + plotRect.Width, yPosition[i - 1]);
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// If SALT/ORG, draw labels for X and Y columns
			//////////////////////////////////////////////////////////////////////////

			if (gradientTableType == GradientTableTypes.GradientTableTypeQuaternaryPhSalt || gradientTableType == GradientTableTypes.GradientTableTypeQuaternaryPhOrganic)
			{
				// For the pH types, the X label shows its range with two decimals. The Y label
				// reads Salt in mM or Organic in percent with default number formatting, and each
				// label is drawn right of its check box.
				string xColumnLabel = Resources.GetString("Ph");
				xColumnLabel += @": " + xColumnMinimumValue.ToString(@"F2") + @" " + Resources.GetString("To") + @" " + xColumnMaximumValue.ToString(@"F2");
				e.Graphics.DrawString(xColumnLabel, controlFont, SystemBrushes.WindowText, xCheckBox.Location.X + xCheckBox.Size.Width + 4, xCheckBox.Location.Y);
				string yColumnLabel = @"";

				if (gradientTableType == GradientTableTypes.GradientTableTypeQuaternaryPhSalt)
				{
					yColumnLabel = Resources.GetString("Salt");
				}
				else
				{
					yColumnLabel = Resources.GetString("Organic");
				}

				string mmString = Resources.GetString("mM");
				string percentSign = Resources.GetString("PercentSign");
				yColumnLabel += @": " + yColumnMinimumValue.ToString() + @" " + Resources.GetString("To") + @" " + yColumnMaximumValue.ToString() + @" " + (gradientTableType == GradientTableTypes.GradientTableTypeQuaternaryPhSalt ? mmString : percentSign);
				e.Graphics.DrawString(yColumnLabel, controlFont, SystemBrushes.WindowText, yCheckBox.Location.X + yCheckBox.Size.Width + 4, yCheckBox.Location.Y);
			}

			//////////////////////////////////////////////////////////////////////////
			// If all the columns are invisible, we're done
			//////////////////////////////////////////////////////////////////////////

			bool skipOut = true;
			// When no column is visible, the selection highlight is skipped as well.
			for (int i = (int)PercentColumns.PercentColumnA ; i < (int)PercentColumns.PercentColumnCount; i++)
			{
				if (visibleColumn[i])
				{
					skipOut = false;
					break;
				}
			}
			if (skipOut)
			{
				return;
			}

			//////////////////////////////////////////////////////////////////////////
			// If the rows are selected, highlight them
			//////////////////////////////////////////////////////////////////////////

			if (gradientTableRowsSelectionStart != -1 && gradientTableRowsSelectionEnd != -1)
			{
				// Time maps to pixels as plot width over run time. For a 362 pixel plot and a run
				// time of 20, a segment from 5 to 10 becomes x offsets 90 and 181, a 91 pixel
				// band.
				float xPerSecond = plotRect.Width / GetGradientTableRunTime();
				Rectangle highlightRect = new Rectangle();
				SolidBrush highlightBrush = new System.Drawing.SolidBrush(Color.FromArgb(50, 0, 0, 0));
				Pen highlightPen = new System.Drawing.Pen(Color.FromArgb(0, 0, 0));

				// The row at sorted index i shades the segment from the previous row's time to its
				// own, so a selected row that sorts first adds no band. The match uses rowNumbers,
				// the order in which rows were added.
				for (int i = 1; i < this.times.Count; i++)
				{
					if (rowNumbers[i] >= gradientTableRowsSelectionStart && rowNumbers[i] <= gradientTableRowsSelectionEnd)
					{
						float start = times[i - 1];
						float end = times[i];
						int x0 = (int)(start * xPerSecond);
						int x1 = (int)(end * xPerSecond);
						highlightRect.X = plotRect.X + x0;
						// The band rises 3 pixels above the plot top, and a solid line is drawn a
						// further 3 pixels above it, across the band's width.
						highlightRect.Y = plotRect.Y - 3;
						highlightRect.Width = x1 - x0;
						highlightRect.Height = plotRect.Height + 3;
						e.Graphics.FillRectangle(highlightBrush, highlightRect);
						e.Graphics.DrawLine(highlightPen, highlightRect.X, highlightRect.Y - 3, highlightRect.X + highlightRect.Width - 1, highlightRect.Y - 3);
					}
				}
			}
		}

		/// <summary>
		/// Child controls, including the check boxes added to Controls, are disposed by the base
		/// class, so only the designer container is disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicalGradientTableControl));
            this.SuspendLayout();
            // 
            // GraphicalGradientTableControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Name = "GraphicalGradientTableControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalGradientTableControl_Paint);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Marks the points stale and repaints, then resizes the control to 438 by 130, or 438 by
		/// 147 for the pH types so the X and Y row at y 127 fits. It shows only the check boxes for
		/// that type's columns, and hiding a box also drops its column from the plot.
		/// </summary>
		public void SetGradientTableType(GradientTableTypes value)
		{
			this.gradientTableType = value;
			this.plotPointsOutOfSync = true;
			this.Invalidate();

			switch (this.gradientTableType)
			{
				case GradientTableTypes.GradientTableTypeBinary:
					this.Size = new Size(438, 130);
						aCheckBox.Show();
						bCheckBox.Show();
						cCheckBox.Hide();
						dCheckBox.Hide();
						gridLinesCheckBox.Show();
						xCheckBox.Hide();
						yCheckBox.Hide();
					break;

				case GradientTableTypes.GradientTableTypeQuaternary:
					this.Size = new Size(438, 130);
					aCheckBox.Show();
					bCheckBox.Show();
					cCheckBox.Show();
					dCheckBox.Show();
					gridLinesCheckBox.Show();
					xCheckBox.Hide();
					yCheckBox.Hide();
					break;

				case GradientTableTypes.GradientTableTypeQuaternaryPhSalt:
				case GradientTableTypes.GradientTableTypeQuaternaryPhOrganic:
					this.Size = new Size(438, 147);
					aCheckBox.Show();
					bCheckBox.Show();
					cCheckBox.Show();
					dCheckBox.Show();
					gridLinesCheckBox.Show();
					xCheckBox.Show();
					yCheckBox.Show();
					break;
			}
		}

		/// <summary>
		/// Stores the X range for the label only; the new text appears at the next paint.
		/// </summary>
		public void SetXColumnRange(float minimumValue, float maximumValue)
		{
			xColumnMinimumValue = minimumValue;
			xColumnMaximumValue = maximumValue;
		}

		/// <summary>
		/// Works like SetXColumnRange for the Y label, whose values print with default formatting
		/// rather than two decimals.
		/// </summary>
		public void SetYColumnRange(float minimumValue, float maximumValue)
		{
			yColumnMinimumValue = minimumValue;
			yColumnMaximumValue = maximumValue;
		}

		/// <summary>
		/// Empties every parallel list together, so their lengths stay equal. The selection and the
		/// screen are left unchanged until the next paint or selection call, and false is returned
		/// only if clearing throws.
		/// </summary>
		public bool ClearGradientTable()
		{
			try
			{
				plotPointsOutOfSync = true;
				times.Clear();

				for (int i = 0; i < (int)PercentColumns.PercentColumnCount; i++)
				{
					percents[i].Clear();
				}

				for (int i = 0; i < (int)CurveColumns.CurveColumnCount; i++)
				{
					curves[i].Clear();
				}

				rowNumbers.Clear();
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Two-solvent row: C, D, X and Y are 0, and the X and Y curves are 6 for times above zero
		/// and 0 otherwise. This matches the validity rule that the first row, normally at time 0,
		/// has all curves 0.
		/// </summary>
		public bool AddGradientTableRow(float time, float percentA, float percentB, int curve)
		{
			return AddGradientTableRow(time, percentA, percentB, 0.0f, 0.0f, curve, 0.0f, time > 0.0f ? 6 : 0, 0.0f, time > 0.0f ? 6 : 0);
		}

		/// <summary>
		/// Four-solvent row, with the same X and Y defaults as the two-solvent form.
		/// </summary>
		public bool AddGradientTableRow(float time, float percentA, float percentB, float percentC, float percentD, int curve)
		{
			return AddGradientTableRow(time, percentA, percentB, percentC, percentD, curve, 0.0f, time > 0.0f ? 6 : 0, 0.0f, time > 0.0f ? 6 : 0);
		}

		/// <summary>
		/// Both shorter forms end here. Any exception during the updates makes this return false.
		/// </summary>
		public bool AddGradientTableRow(float time, float percentA, float percentB, float percentC, float percentD, int curve, float percentX, int curveX, float percentY, int curveY)
		{
			try
			{
				// No repaint is requested here; the stale flag makes the next paint rebuild the
				// points.
				plotPointsOutOfSync = true;

				int i;
				// Finds the first row with a later time, so an equal time goes after existing
				// ones. The table then fails validation until the duplicate is removed.
				for (i = 0; i < times.Count; i++)
				{
					if (time < times[i])
					{
						break;
					}
				}

				// Every list is inserted at the same index to stay parallel, and the row number is
				// the new count. Adding times 0, 10 and 5 gives times 0, 5, 10 with row numbers 1,
				// 3, 2.
				if (i < times.Count)
				{
					this.times.Insert(i, time);
					this.percents[(int)PercentColumns.PercentColumnA].Insert(i, percentA);
					this.percents[(int)PercentColumns.PercentColumnB].Insert(i, percentB);
					this.percents[(int)PercentColumns.PercentColumnC].Insert(i, percentC);
					this.percents[(int)PercentColumns.PercentColumnD].Insert(i, percentD);
					this.percents[(int)PercentColumns.PercentColumnX].Insert(i, percentX);
					this.percents[(int)PercentColumns.PercentColumnY].Insert(i, percentY);
					this.curves[(int)CurveColumns.CurveColumnABCD].Insert(i, curve);
					this.curves[(int)CurveColumns.CurveColumnX].Insert(i, curveX);
					this.curves[(int)CurveColumns.CurveColumnY].Insert(i, curveY);
					this.rowNumbers.Insert(i, this.times.Count);
				}
				else
				{
					this.times.Add(time);
					this.percents[(int)PercentColumns.PercentColumnA].Add(percentA);
					this.percents[(int)PercentColumns.PercentColumnB].Add(percentB);
					this.percents[(int)PercentColumns.PercentColumnC].Add(percentC);
					this.percents[(int)PercentColumns.PercentColumnD].Add(percentD);
					this.percents[(int)PercentColumns.PercentColumnX].Add(percentX);
					this.percents[(int)PercentColumns.PercentColumnY].Add(percentY);
					this.curves[(int)CurveColumns.CurveColumnABCD].Add(curve);
					this.curves[(int)CurveColumns.CurveColumnX].Add(curveX);
					this.curves[(int)CurveColumns.CurveColumnY].Add(curveY);
					this.rowNumbers.Add(this.times.Count);
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// IsGradientTableValid()
		/////////////////////////////////////////////////////////

		private bool IsGradientTableValid()
		{
			// For callers that have no use for the failing row.
			int row;
			return IsGradientTableValid(out row);
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// IsGradientTableValid()
		////////////////////////////////////////////////////////////////////////
		private bool IsGradientTableValid(out int row)
		{
			//////////////////////////////////////////////////////////////////////////
			// If no rows, it's invalid
			//////////////////////////////////////////////////////////////////////////

			row = -1;

			// row reports where validation stopped: -1 for an empty table or duplicate times, the
			// failing index for a per-row check, and the row count when everything passes.
			if (this.times.Count == 0)
			{
				return false;
			}

			//////////////////////////////////////////////////////////////////////////
			// If any times are equal, it's invalid
			//////////////////////////////////////////////////////////////////////////

			for (int i = 0; i < this.times.Count - 1; i++)
			{
				// Checks every pair once, because the rule is exact float equality anywhere in the
				// list.
				for (int j = i + 1; j < this.times.Count; j++)
				{
					if (this.times[i] == this.times[j])
					{
						return false;
					}
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// Loop over all rows
			//////////////////////////////////////////////////////////////////////////

			for (row = 0; row < this.times.Count; row++)
			{
				//////////////////////////////////////////////////////////////////////////
				// If any time value is less than zero, it's invalid
				//////////////////////////////////////////////////////////////////////////

				if (this.times[row] < 0)
				{
					return false;
				}

				//////////////////////////////////////////////////////////////////////////
				// If any percent value is less than zero or greater than 100, it's invalid
				//////////////////////////////////////////////////////////////////////////

				for (int i = 0; i < (int)PercentColumns.PercentColumnCount; i++)
				{
					// Each percent is truncated to int before the range test, so 100.7 passes as
					// 100 and -0.5 passes as 0. X and Y are range-checked here too.
					if ((int)this.percents[i][row] < 0 || (int)this.percents[i][row] > 100)
					{
						return false;
					}
				}

				//////////////////////////////////////////////////////////////////////////
				// If the four percent values don't add up to 100, it's invalid
				//////////////////////////////////////////////////////////////////////////

				float percentSum = this.percents[(int)PercentColumns.PercentColumnA][row] + this.percents[(int)PercentColumns.PercentColumnB][row] + this.percents[(int)PercentColumns.PercentColumnC][row] + this.percents[(int)PercentColumns.PercentColumnD][row];

				// A to D must sum to within 0.01 of 100, exclusive. X and Y are not in the sum, so
				// a binary row of 60 and 40, with C and D at 0, passes.
				if (percentSum <= 99.99f || percentSum >= 100.01f)
				{
					return false;
				}

				//////////////////////////////////////////////////////////////////////////
				// If any curve is less than one or greater than eleven, it's invalid
				//////////////////////////////////////////////////////////////////////////

				if (row == 0)
				{
					// A curve describes the segment ending at its row, and row 0 ends none, so all
					// three curves must be 0 there. Later rows need 1 to 11 in every curve list,
					// including X and Y on non-pH tables.
					for (int i = 0; i < (int)CurveColumns.CurveColumnCount; i++)
					{
						if (this.curves[i][0] != 0)
						{
							return false;
						}
					}
				}
				else
				{
					for (int i = 0; i < (int)CurveColumns.CurveColumnCount; i++)
					{
						if (this.curves[i][row] < 1 || this.curves[i][row] > 11)
						{
							return false;
						}
					}
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// If all values are valid, it's valid
			//////////////////////////////////////////////////////////////////////////

			return true;
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// GetGradientTableRunTime()
		////////////////////////////////////////////////////////////////////////
		private float GetGradientTableRunTime()
		{
			// An invalid table yields 0. Otherwise the largest time is the run time, and with rows
			// kept sorted it equals the last time.
			if (!this.IsGradientTableValid())
			{
				return 0;
			}

			float maxTime = 0.0f;

			for (int row = 0; row < this.times.Count; row++)
			{
				if (this.times[row] > maxTime)
				{
					maxTime = this.times[row];
				}
			}

			return maxTime;
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// GetGradientTableRunTimeString()
		////////////////////////////////////////////////////////////////////////
		private string GetGradientTableRunTimeString()
		{
			float runTime = GetGradientTableRunTime();

			// Zero means an invalid table or a single row at time 0; a space is returned then, so
			// no maximum is printed.
			if (runTime > 0)
			{
				return runTime.ToString(@"F2");
			}
			else
			{
				return @" ";
			}
		}
	
		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// ConvertGradientTableToPlotPoints()
		////////////////////////////////////////////////////////////////////////
		private void ConvertGradientTableToPlotPoints(Rectangle plotRect)
		{
			//////////////////////////////////////////////////////////////////////////
			// Clear plot points
			//////////////////////////////////////////////////////////////////////////

			for (int column = (int)PercentColumns.PercentColumnA; column < (int)PercentColumns.PercentColumnCount; column++)
			{
				// Clearing first matters, because the paint handler appends closing points and
				// rewrites the Y values in these lists.
				this.plotPoints[column].Clear();
			}

			//////////////////////////////////////////////////////////////////////////
			// If gradient table invalid, plot a flat line along 0%
			//////////////////////////////////////////////////////////////////////////

			if (!this.IsGradientTableValid())
			{
				for (int column = (int)PercentColumns.PercentColumnA; column < (int)PercentColumns.PercentColumnCount; column++)
				{
					for (int i = 0; i <= plotRect.Width; i++)
					{
						plotPoints[column].Add(new PointF(plotRect.X + i, 0));
					}
				}

				plotPointsOutOfSync = false;
				return;
			}

			//////////////////////////////////////////////////////////////////////////
			// Resize Ys
			//////////////////////////////////////////////////////////////////////////

			float runTime = GetGradientTableRunTime();
			// Pixel i samples time i times runTime / width, so with a run time of 10 over 200
			// pixels, pixel 100 samples time 5. Heights are percent times height / 100, so 50
			// percent of a 97 pixel plot is 48.5.
			float mapTimeToX = runTime / plotRect.Width;
			float factor = plotRect.Height / (float)100.0;

			for (int column = (int)PercentColumns.PercentColumnA; column < (int)PercentColumns.PercentColumnCount; column++)
			{
				// Columns are visited in order, so from X onward the factor stays at (height - 1)
				// / 100. This keeps the X and Y lines inside the plot after the paint handler
				// flips them.
				if (column >= (int)PercentColumns.PercentColumnX && column <= (int)PercentColumns.PercentColumnY)
				{
					factor = (plotRect.Height - 1) / (float)100.0;
				}

				int thisRow = 0;
				int lastRow = 0;

				//////////////////////////////////////////////////////////////////////////
				// Loop over all columns
				//////////////////////////////////////////////////////////////////////////

				for (int i = 0; i <= plotRect.Width; i++)
				{
					PointF p = new PointF();

					// Pixel 0, and every pixel of a one-row table, takes the first row's value, so
					// a single row draws as a flat level.
					if (i == 0 || this.times.Count == 1)
					{
						//////////////////////////////////////////////////////////////////////////
						// Special-case first and only columns
						//////////////////////////////////////////////////////////////////////////

						p.X = plotRect.X + i;
						p.Y = this.percents[column][0] * factor;
						plotPoints[column].Add(p);
					}
					else
					{
						// Advances to the first row whose time is at least the sample time, never
						// past the last row, with lastRow as the row before it. Both only move
						// forward, because the sample time grows with i.
						while (thisRow < this.times.Count - 1 && this.times[thisRow] < i * mapTimeToX)
						{
							thisRow++;
							if (thisRow == this.times.Count)
							{
								thisRow = this.times.Count - 1;
							}

							lastRow = thisRow - 1;
						}

						// top is the segment's length and bottom the time elapsed in it. When the
						// first row's time is above 0, earlier samples keep both rows at 0, top is
						// 0, and curve 0 falls to the step case, which returns the first row's
						// value.
						float top = this.times[thisRow] - this.times[lastRow];
						float bottom = i * mapTimeToX - this.times[lastRow];
						int curve = 0;

						// The curve is taken from the row that ends the segment, from the list for
						// this column.
						if (column >= (int)PercentColumns.PercentColumnA && column <= (int)PercentColumns.PercentColumnD)
						{
							curve = this.curves[(int)CurveColumns.CurveColumnABCD][thisRow];
						}
						else if (column == (int)PercentColumns.PercentColumnX)
						{
							curve = this.curves[(int)CurveColumns.CurveColumnX][thisRow];
						}
						else
						{
							curve = this.curves[(int)CurveColumns.CurveColumnY][thisRow];
						}

						//////////////////////////////////////////////////////////////////////////
						// Compute curve based on the current curve type
						//////////////////////////////////////////////////////////////////////////

						double curveValue = 0;

						// With r = bottom / top, curves 2 to 5 are 1 - (1 - r)^n with n = 8, 5, 3,
						// 2, and 6 is linear. Curves 7 to 10 are r^n with n = 2, 3, 5, 8, 1 jumps
						// at once, and 11 or any other value holds until the segment ends. At r =
						// 0.5, curve 5 gives 0.75 and curve 7 gives 0.25.
						switch (curve)
						{
							case 1:
								curveValue = 1.0;
								break;

							case 2:
								curveValue = 1.0 - Math.Pow(1.0 - bottom / top, 8);
								break;

							case 3:
								curveValue = 1.0 - Math.Pow(1.0 - bottom / top, (double)5.0);
								break;

							case 4:
								curveValue = 1.0 - Math.Pow(1.0 - bottom / top, 3);
								break;

							case 5:
								curveValue = 1.0 - Math.Pow(1.0 - bottom / top, 2);
								break;

							case 6:
								curveValue = bottom / top;
								break;

							case 7:
								curveValue = Math.Pow(bottom / top, 2);
								break;

							case 8:
								curveValue = Math.Pow(bottom / top, 3);
								break;

							case 9:
								curveValue = Math.Pow(bottom / top, 5);
								break;

							case 10:
								curveValue = Math.Pow(bottom / top, 8);
								break;

							case 11:
							default:
								curveValue = bottom < top ? 0 : 1;
								break;
						}

						//////////////////////////////////////////////////////////////////////////
						// Compute percent corresponding to current time
						//////////////////////////////////////////////////////////////////////////

						float percent = this.percents[column][lastRow] + (this.percents[column][thisRow] - this.percents[column][lastRow]) * (float)curveValue;

						//////////////////////////////////////////////////////////////////////////
						// Add the computed percent and current time to the plot points
						//////////////////////////////////////////////////////////////////////////

						p.X = plotRect.X + i;
						// The percent blends from the start row to the end row by the curve value:
						// from 20 to 60 with curve 5 at mid segment gives 20 + 40 * 0.75 = 50. It
						// is stored as an unflipped height that the paint handler turns into
						// screen Y.
						p.Y = percent * factor;
						plotPoints[column].Add(p);
					}
				}
			}

			// Clearing the flag here means the paint handler's stacking runs once per rebuild.
			plotPointsOutOfSync = false;
		}

		public void ClearGradientTableRowsSelection()
		{
			// Skips the repaint when nothing is selected.
			if (gradientTableRowsSelectionStart == -1 && gradientTableRowsSelectionEnd == -1)
			{
				return;
			}

			gradientTableRowsSelectionStart = -1;
			gradientTableRowsSelectionEnd = -1;
			this.Invalidate();
			return;
		}

		public void SelectGradientTableRows(int start, int end)
		{
			// Bounds are one-based row numbers, and a bad range or an invalid table clears any
			// selection instead. An end past the row count is clamped, so selecting 2 to 99 in a
			// five-row table keeps 2 to 5.
			if (!IsGradientTableValid() || start < 1 || start > times.Count || end < 1 || start > end)
			{
				ClearGradientTableRowsSelection();
				return;
			}

			if (end > times.Count)
			{
				end = times.Count;
			}

			// An unchanged selection causes no repaint.
			if (gradientTableRowsSelectionStart == start && gradientTableRowsSelectionEnd == end)
			{
				return;
			}

			gradientTableRowsSelectionStart = start;
			gradientTableRowsSelectionEnd = end;
			this.Invalidate();
			return;
		}
	
		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void aCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Showing or hiding A changes which lists are stacked, so the cached points must be
			// rebuilt before the next paint.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}
		
		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void bCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Hiding B moves A down by B's height at each sample, so the points are rebuilt.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}
		
		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void cCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Hiding C moves B and A down, so the points are rebuilt.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}
		
		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void dCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// D is stacked first, so hiding it moves every column above it down, and the points
			// are rebuilt.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void gridLinesCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Grid lines do not change the plot points, so only a repaint is requested.
			this.Invalidate();
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void xCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Marks the whole cache stale, like the A to D toggles, so it is rebuilt on the next
			// paint.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}

		////////////////////////////////////////////////////////////////////////
		// GraphicalGradientTableControl
		// Event handler for the CheckedChanged event.
		// Refer to the documentation for the EventHandler delegate in the
		// .NET Framework Class Library.
		////////////////////////////////////////////////////////////////////////
		private void yCheckBox_CheckChanged(object sender, System.EventArgs e)
		{
			// Same as the X toggle: the next paint rebuilds every column's points.
			this.plotPointsOutOfSync = true;
			this.Invalidate();
		}
	}
}
