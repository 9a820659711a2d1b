/*
 * Lays out and draws a two-dimensional plot with GDI+. It sizes the margins around a data viewport
 * for tick labels, axis titles and scrollbars, builds tick scales for each curve, and paints
 * ticks, grid lines, titles and the curves. Settings come from the XML draw-definition node and
 * from the iFlags feature bits. ArrangeElements and ArrangeOnePlotElements fill the leftScales,
 * rightScales, topScales, bottomScales and scrollbar rectangles that the drawing methods later
 * read. In stack mode each visible curve gets its own horizontal band: Draw and ArrangeElements
 * empty the grobs list, load one curve at a time so CalculateScale fills the shared cFormat for
 * it, and then refill the list. Because cFormat and convert are shared, a curve's scale must be
 * calculated and convert built before its ticks are drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa.TalriLia
{
    /// <summary>
    /// Draw 2D plots.
    /// 
    /// iFlags values:
    ///    Calling SetFlags, will cause the values to be saved in the saveFlags value.
    ///    When the scrollbarFlags match any bit set in iFlags, the scrollbarFlags
    ///     value will over-write GFF_XXX_SCROLLBAR values of iFlags.
    ///
    ///  The following values are related to the Scrollbars of the plot area.
    ///  iFlags::GFF_RIGHT_ALT_SCALES, causes drawing of the Alt axis on the
    ///  right side of the plot. If not TRUE, the Alt axis drawn on the left of
    ///  the plot.
    ///
    ///  Because some flag values are not compatible with Scroll bar style, this
    ///  data member is used to save true style flags and restore these flags if
    ///  scroll bar is removed.
    /// </summary>
    public class PlotDrawable2D : PlotDrawable
    {
        // Draw 2D plots

        // ================================================================

        //
        // Draw 2D plots
        //
        // iFlags values:
        //    Calling SetFlags, will cause the values to be saved in the saveFlags value.
        //    When the scrollbarFlags match any bit set in iFlags, the scrollbarFlags
        //     value will over-write GFF_XXX_SCROLLBAR values of iFlags.
        //
        //  The following values are related to the Scrollbars of the plot area.
        //  iFlags::GFF_RIGHT_ALT_SCALES, causes drawing of the Alt axis on the
        //  right side of the plot. If not TRUE, the Alt axis drawn on the left of
        //  the plot.
        //
        //  Because some flag values are not compatible with Scroll bar style, this
        //  data member is used to save true style flags and restore these flags if
        //  scroll bar is removed.

        // ================================================================

        //
        // iFlags values
        //
        //  left ticks and scales are drawn left of viewport.
        public const int GFF_LEFT_TICKS = 1;

        // left labels are drawn left of viewport.
        public const int GFF_LEFT_SCALES = 2;

        // top ticks and scales are drawn above viewport.
        public const int GFF_TOP_TICKS = 4;

        /// <summary>
        /// Top scale labels: ArrangeOnePlotElements reserves the label height plus a large tick
        /// above the viewport, and this bit, like GFF_TOP_TICKS, makes DrawHorizontalScales draw
        /// the top scale.
        /// </summary>
        public const int GFF_TOP_SCALES = 8;

        // right ticks are drawn right of viewport.
        public const int GFF_RIGHT_TICKS = 16;

        // right scales are drawn right of viewport.
        public const int GFF_RIGHT_SCALES = 32;

        // bottom ticks are drawn below viewport.
        public const int GFF_BOTTOM_TICKS = 64;

        // bottom scales are drawn below viewport.
        public const int GFF_BOTTOM_SCALES = 128;

        // a non-confusing grid is drawn
        public const int GFF_GRID = 256;

        // scroll bar on left
        public const int GFF_LEFT_SCROLLBAR = 512;

        // scroll bar on top
        public const int GFF_TOP_SCROLLBAR = 1024;

        // scroll bar on right
        public const int GFF_RIGHT_SCROLLBAR = 2048;

        // scroll bar on bottom
        public const int GFF_BOTTOM_SCROLLBAR = 4096;

        // zoom is disabled in both directions
        public const int GFF_NO_ZOOM = 8192;

        // rubber band is disabled
        public const int GFF_NO_RUBBERBAND = 16384;

        // scroll drag is disabled
        public const int GFF_NO_SCROLL_DRAG = 32768;

        // XY coordinates display is enabled
        public const int GFF_XY_COORD = 65536;

        // don't show the X scalling numbers in the scale. (Normally off, so they are shown by default)
        public const int GFF_NO_X_LABELS = 131072;

        // don't show the Y scalling numbers in the scale. (Normally off, so they are shown by default)
        public const int GFF_NO_Y_LABELS = 262144;

        // don't show the right label. (Normally off, so they are shown by default)
        public const int GFF_NO_RIGHT_LABELS = 524288;

        // don't show the top label. (Normally off, so they are shown by default)
        public const int GFF_NO_TOP_LABELS = 1048576;

        // Draws the ALT scale on the right.
        public const int GFF_RIGHT_ALT_SCALES = 2097152;

        // Draws the ALT scale on the top.
        public const int GFF_TOP_ALT_SCALES = 4194304;

        // Draws the ALT scale on the left.
        public const int GFF_LEFT_ALT_SCALES = 8388608;

        // Draws the ALT scale on the bottom.
        public const int GFF_BOTTOM_ALT_SCALES = 16777216;

        public const int GL_LEFT_LABEL = 0;
        public const int GL_TOP_LABEL = 1;
        public const int GL_RIGHT_LABEL = 2;
        public const int GL_BOTTOM_LABEL = 3;

        public const int GLF_INTEGER = 0;
        public const int GLF_FLOAT_1 = 1;
        public const int GLF_FLOAT_2 = 2;
        public const int GLF_FLOAT_3 = 3;
        public const int GLF_FLOAT_4 = 4;
        public const int GLF_FLOAT_5 = 5;

        public const int DARK_BORDER = 0;
        public const int LITE_BORDER = 0;
        public const int SCROLLBAR_WIDTH = 150;
        public const int XY_COORD_HEIGHT = 100;
            
        public class ZoomAxisInfo
        {
            public RectangleF axis;
            public RectangleF axisAlt;
            public String id;
        }

        public const int SCROLL_BAR_WIDTH = 15;
        /// <summary>
        /// Scrollbar thickness in pixels used by layout. ArrangeOnePlotElements resets it to
        /// SCROLL_BAR_WIDTH when the draw def's useScrollbars is true and to 0 otherwise.
        /// DrawScaleLabel subtracts it when placing the bottom title and the pointer text.
        /// </summary>
        public int iScrollBarWidth = SCROLL_BAR_WIDTH;
        /// <summary>
        /// Indent seeds for ArrangeOnePlotElements, which sets all four to 1 before it builds its
        /// indent rectangle from them.
        /// </summary>
        protected int iInLeft;
        protected int iInRight;
        protected int iInBottom;
        protected int iInTop;
        /// <summary>
        /// Tick lengths in pixels, 6 and 2 from the constructor. Major ticks use largeTick and
        /// minor ticks use smallTick, and largeTick is also added to each scale margin during
        /// layout.
        /// </summary>
        protected int largeTick;
        protected int smallTick;
        public bool useStripChartAxis;
        /// <summary>
        /// Set by AddGrob or RemoveGrob with rescale, or by Rescale. The next Draw then reruns
        /// ArrangeElements and CalculateScale and clears the flag.
        /// </summary>
        public bool grobFlag;
        public const int INDENT_SPACE = 1;

        public Rectangle rectControl;
        /// <summary>
        /// Optional extra clip. While it equals Rectangle.Empty, SetClippingRegion replaces the
        /// clip outright; otherwise the clip is also intersected with this rectangle.
        /// </summary>
        public Rectangle rClipRect = Rectangle.Empty;
        /// <summary>
        /// Scrollbar rectangles computed by ArrangeScales; each one is Rectangle.Empty when its
        /// GFF_*_SCROLLBAR bit is clear.
        /// </summary>
        public Rectangle rLeftsb;
        public Rectangle rRightsb;
        public Rectangle rTopsb;
        public Rectangle rBottomsb;
        /// <summary>
        /// Margin strips around the viewport that hold ticks and tick labels. ArrangeScales sets
        /// them, and DrawTick and DrawTickLabel measure from their inner edges. Stack drawing in
        /// Draw narrows them to each pane and restores them afterwards.
        /// </summary>
        public Rectangle leftScales;
        public Rectangle rightScales;
        public Rectangle topScales;
        public Rectangle bottomScales;

        /// <summary>
        /// Autoscale request rectangle: AddGrob sets it to all NaN before calling GetMinMax, and
        /// ArrangeElements saves it and puts it back around its layout passes.
        /// </summary>
        public RectangleF scalingRect;
        /// <summary>
        /// grobs holds the curves that are drawn, and it is emptied and refilled one curve at a
        /// time during stack layout and drawing. grobsScaling gathers each added curve, keeping one
        /// entry per id.
        /// </summary>
        public Grobs grobs = new Grobs();
        public Grobs grobsScaling = new Grobs();
        /// <summary>
        /// Scale built by CalculateScale for whichever curve was calculated last. Tick drawing and
        /// label-width measuring read it, so what they show depends on which CalculateScale call
        /// ran most recently.
        /// </summary>
        public PlotScale cFormat = new PlotScale();
        public PlotScale cFormatAlt = new PlotScale();

        /// <summary>
        /// iFlags holds the live GFF_* feature bits, and saveFlags copies it after every
        /// SetFeatures, AddFeature or SubtractFeature call. scrollbarFlags keeps only the four
        /// scrollbar bits and is refreshed only when the flags passed in include a scrollbar bit.
        /// </summary>
        public long iFlags;
        public long scrollbarFlags;
        public long saveFlags;
        public XmlNode xmlDrawDefPlot2D = null;
        /// <summary>
        /// rightSBScrollRange is the number of visible curves beyond those the stack view holds;
        /// rightSBScrollPos is the index, among visible curves, of the first one shown.
        /// ArrangeStack sets the range and reads the position.
        /// </summary>
        public int rightSBScrollRange;
        public int rightSBScrollPos;
        public bool useZAxisPlotting = false;
        public bool useZAxisGridLines = false;
        public int zAxisAngle = 0;
        public int zAxisSpacing = 0;
        public bool inStackScroll;
        /// <summary>
        /// When true, ArrangeElements first lets ArrangeStack decide which curves are in the stack
        /// view.
        /// </summary>
        public bool inPlotControl;
        public Rectangle rectMouseCoordinateString;
        public Point mousePositionPoint = new Point(0, 0);
        public string sPlotControlStatusString = null;
        public bool isZoomed = false;
        /// <summary>
        /// Maps world coordinates to pixels for the curve being drawn. Draw rebuilds it before any
        /// scale or curve drawing, and the tick, grid and curve drawing methods all read it, so it
        /// must match the current curve's viewport and axis.
        /// </summary>
        public ConvertCoordinates convert = null;
        /// <summary>
        /// Pointer position text. DrawScaleLabel prints it and, when it is non-empty, places the
        /// bottom title higher to leave room for it.
        /// </summary>
        public string mousePositionString = null;
        /// <summary>
        /// Passed to FormatLabel as the exponential threshold whenever tick labels are formatted
        /// from values.
        /// </summary>
        public const int exponentialThreshold = 7;

        /// <summary>
        /// Font and color sources for tick numbers, axis titles and curve captions, each chosen by
        /// a font style type.
        /// </summary>
        private ConsoleFont axisStyle = new ConsoleFont(FontStyleType.PlotAxisNumberTick);
        private ConsoleFont unitsStyle = new ConsoleFont(FontStyleType.PlotAxisUnit);
        private ConsoleFont captionStyle = new ConsoleFont(FontStyleType.PlotCaption);

        /// <summary>
        /// topStackY is the top of the first stacked pane and bottomStackY the bottom-scale top of
        /// the last, both set by ArrangeElements. int.MaxValue means not set yet; while topStackY
        /// is unset, ArrangeScales starts the side scrollbars at the viewport top.
        /// </summary>
        private int topStackY = int.MaxValue;
        private int bottomStackY = int.MaxValue;

        /// <summary>
        /// Axis title strings and sizes per side. ArrangeScales adds a size to a margin only when
        /// the matching string differs from "" and that side's flags allow a title.
        /// </summary>
        public struct PlotLabelInfo
        {
            public string rLabel;
            public string lLabel;
            public string bLabel;
            public string tLabel;
            public Size lLabelSz;
            public Size tLabelSz;
            public Size rLabelSz;
            public Size bLabelSz;
        }

        /// <summary>
        /// Space reserved for tick labels: the H fields are for horizontal-axis labels and the V
        /// fields for vertical-axis labels. GetScaleLabelInfo fills it.
        /// </summary>
        public struct ScaleLabelInfo
        {
            public int widthH;

            public int heightH;

            public int widthV;

            public int heightV;
        }

        /// <summary>
        /// Last non-empty first and last vertical-axis labels seen by ArrangeElements.
        /// GetScaleLabelWidthV falls back to them when the current scale has no labels.
        /// </summary>
        private string firstYLabel = "";
        private string lastYLabel = "";
        public enum ScaleType { ScaleLeft, ScaleRight, ScaleBottom, ScaleTop }
        /// <summary>
        /// Axis scaling modes. SetAxisRects replaces the x range with the curve's autoscale range
        /// only for Normalized, and replaces the y range for any mode other than Autoscaled.
        /// </summary>
        public enum ScalingType { Normalized = 1, Autoscaled, AtX }
        public ScalingType xaxisScaling = ScalingType.Autoscaled;
        public ScalingType yaxisScaling = ScalingType.Autoscaled;
        public double scaleAtX = double.NaN;

		/// <summary>
		/// Starts with left and bottom scales, a grid, left and bottom scrollbars and pointer
		/// coordinates. Because AddFeature is called with scrollbar bits, scrollbarFlags ends up
		/// holding the left and bottom scrollbar bits.
		/// </summary>
		public PlotDrawable2D()
		{
            largeTick = 6;
            smallTick = 2;
            useStripChartAxis = false;
            // Set features.
            SetFeatures(GFF_LEFT_SCALES | GFF_BOTTOM_SCALES | GFF_GRID);

            iInLeft = iInRight = iInBottom = iInTop = 0;

            AddFeature(GFF_LEFT_SCROLLBAR | GFF_BOTTOM_SCROLLBAR);
            AddFeature(GFF_XY_COORD);
            grobFlag = false;
            isZoomed = false;

            rightSBScrollRange = 0;
            rightSBScrollPos = 0;
            inPlotControl = false;
            inStackScroll = false;
        }

        ~PlotDrawable2D()
        {
        }

        /// <summary>
        /// Sets the root xml node for the draw defs at the [G]2D level.
        /// </summary>
        /// <param name="xmlDrawDefPlot2DIn"></param>
        public virtual void SetDrawDef(XmlNode xmlDrawDefPlot2DIn)
        {
            // Most settings, such as rotation, overlay type, grid style, labels and stacking, are
            // read from child elements of this node each time they are used. With no node, the
            // methods fall back to built-in defaults. With a node, many readers index the named
            // child directly, so that child is expected to exist.
            xmlDrawDefPlot2D = xmlDrawDefPlot2DIn;
        }

        /// <summary>
        /// Replaces the whole flag set. For example, SetFeatures(GFF_LEFT_SCALES | GFF_GRID) sets
        /// iFlags and saveFlags to 258 but leaves scrollbarFlags as it was, because no scrollbar
        /// bit was passed.
        /// </summary>
        public void SetFeatures(long flags)
        {
            // Sets all features for class to flags.

            iFlags = flags;
            saveFlags = iFlags;
            long scrollbarValues = GFF_LEFT_SCROLLBAR | GFF_RIGHT_SCROLLBAR |
                GFF_BOTTOM_SCROLLBAR | GFF_TOP_SCROLLBAR;

            if ((flags & scrollbarValues) != 0)
            {
                scrollbarFlags = iFlags & scrollbarValues;
            }
        }
        /// <summary>
        /// ORs bits into the set. For example, with iFlags 130 (left and bottom scales),
        /// AddFeature(GFF_RIGHT_SCROLLBAR) gives 2178, and scrollbarFlags becomes 2048.
        /// </summary>
        public void AddFeature(long flags)
        { 
            // Adds flags to current set of features.

            iFlags |= flags;
            saveFlags = iFlags;

            long scrollbarValues = GFF_LEFT_SCROLLBAR | GFF_RIGHT_SCROLLBAR |
                GFF_BOTTOM_SCROLLBAR | GFF_TOP_SCROLLBAR;

            if ((flags & scrollbarValues) != 0)
            {
                scrollbarFlags = iFlags & scrollbarValues;
            }
        }

        /// <summary>
        /// Clears bits; ArrangeStack uses it to drop the right scrollbar. Removing a scrollbar bit
        /// refreshes scrollbarFlags from the bits that remain, so removing 2048 from left and right
        /// scrollbars leaves 512.
        /// </summary>
        public void SubtractFeature(long flags)
        {
            // Removes flags from current set of features.

            iFlags &= ~flags;
            saveFlags = iFlags;

            long scrollbarValues = GFF_LEFT_SCROLLBAR | GFF_RIGHT_SCROLLBAR |
                GFF_BOTTOM_SCROLLBAR | GFF_TOP_SCROLLBAR;

            if ((flags & scrollbarValues) != 0)
            {
                scrollbarFlags = iFlags & scrollbarValues;
            }
        }

        /// <summary>
        /// Fetches the value of a label, base on the XmlName
        /// </summary>
        /// <param name="xmlElementName">Name of the Xml Element the label is stored in.</param>
        /// <returns></returns>
        public string GetLabel(string xmlElementName)
        {
            // Returns an empty string when no draw def is set. Otherwise the named child is read
            // directly, so it must exist.
            string label = "";

            // Get the x label on the left of the plot.
            if (xmlDrawDefPlot2D != null)
            {
                label = xmlDrawDefPlot2D[xmlElementName].InnerText;
            }

            return label;
        }

        /// <summary>
        /// Writes a label back only when a draw def exists and the label is non-empty, so an empty
        /// saved value never overwrites the element. The drawing methods use it to put back the
        /// labels they read at their start.
        /// </summary>
        private void SetLabel(string xmlElementName, string label)
        {
            // Get the x label on the left of the plot.
            if (xmlDrawDefPlot2D != null && label != "")
            {
                xmlDrawDefPlot2D[xmlElementName].InnerText = label;
            }
        }


        /// <summary>
        /// Paints the whole plot into the given viewport and returns the same Graphics. The draw
        /// def's rotation is applied first, and a pending rescale reruns layout and scaling. With
        /// no visible stacked curves, or an overlay type other than STACK, one set of scales is
        /// drawn against a unit axis; otherwise each visible stacked curve is drawn in its own pane
        /// with its own scale.
        /// </summary>
        public override Graphics Draw(Graphics g, Rectangle viewport)
        {
            // create a black pen
            Pen p = new Pen(Color.Black, 0.0f);
            // Rotation pivot computed as (X + Width) / 2 and (Y + Height) / 2; a viewport at 0,0
            // sized 400 by 300 gives 200,150.
            int xCenter = (viewport.X + viewport.Width) / 2;
            int yCenter = (viewport.Y + viewport.Height) / 2;

            Matrix matrix = new Matrix();
            float rotationAngle = 0.0f;
            if (xmlDrawDefPlot2D != null)
            {
                if (xmlDrawDefPlot2D["rotationAngle"].InnerText == "RA_0")
                {
                    rotationAngle = 0.0f;
                }
                else if (xmlDrawDefPlot2D["rotationAngle"].InnerText == "RA_90")
                {
                    rotationAngle = 90.0f;
                }
                else if (xmlDrawDefPlot2D["rotationAngle"].InnerText == "RA_180")
                {
                    rotationAngle = 180.0f;
                }
                else if (xmlDrawDefPlot2D["rotationAngle"].InnerText == "RA_270")
                {
                    rotationAngle = 270.0f;
                }
            }
            // RA_0 to RA_270 map to 0 to 270 degrees, and any other text keeps 0. Assigning
            // g.Transform replaces whatever transform g held.
            matrix.RotateAt(rotationAngle, new Point(xCenter, yCenter), MatrixOrder.Append);
            g.Transform = matrix;

            int nVisible = 0;

            // The STACK default applies only when there is no draw def; with one, overlayType must
            // be present.
            string overlayType = "STACK";
            if (xmlDrawDefPlot2D != null)
            {
                overlayType = xmlDrawDefPlot2D["overlayType"].InnerText;
            }

            // Counts curves that are both visible and in the stack view; a count of zero sends
            // drawing down the single-scale branch below.
            if (overlayType == "STACK")
            {
                for (int i = 0; i < grobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)grobs[i];

                    if (grob.visible && grob.inStackView)
                    {
                        nVisible += 1;
                    }
                }
            }
            // Dummy curve with a unit axis, used for layout when no real curve is being scaled.
            GrCurve gScale = new GrCurve();
            gScale.viewport = viewport;
            gScale.fullAxis = new RectangleF(0, 0, 1, 1);
            gScale.currentAxis = new RectangleF(0, 0, 1, 1);

            // Pending rescale: rearrange the margins, which may change viewport, then scale the
            // dummy and clear the flag so the next Draw skips this step.
            if (grobFlag)
            {
                ArrangeElements(g, ref viewport);
                gScale.viewport = viewport;
                CalculateScale(gScale);
                grobFlag = false;
            }

            // Built before any scale drawing because the tick and grid methods read the shared
            // convert field.
            convert = new ConvertCoordinates(viewport, gScale.currentAxis);

            // The scales are drawn before the size check, so the tick margins appear even when the
            // data area has collapsed. Only DrawViewport, which draws the frame and clips and
            // draws the curve, is skipped when width or height is zero or less.
            if (overlayType != "STACK" || nVisible == 0)
            {
                GrCurve gScaleTemp = new GrCurve();
                gScaleTemp.viewport = viewport;
                gScaleTemp.fullAxis = new RectangleF(0, 0, 1, 1);
                gScaleTemp.currentAxis = new RectangleF(0, 0, 1, 1);
                
                DrawVerticalScales(g, gScaleTemp);
                DrawHorizontalScales(g, gScaleTemp, true);

                if (viewport.Width <= 0 || viewport.Height <= 0)
                {
                    return g;
                }
                DrawViewport(g, gScaleTemp);
            }
            else
            {
                int i;
                Grobs oldGrobs = new Grobs();


                // Snapshots of the margin strips and of the full curve list. The loop below
                // narrows the strips for each pane and uses grobs as a one-curve scratch list, and
                // both are restored after the loop.
                Rectangle oldViewport = new Rectangle(viewport.Location, viewport.Size);
                Rectangle oldLeftScales = leftScales;
                Rectangle oldRightScales = rightScales;
                Rectangle oldTopScales = topScales;
                Rectangle oldBottomScales = bottomScales;

                oldGrobs.AddRange(grobs);
                grobs.Clear();

                // Read here and written back after the loop, so the draw-def labels end the same
                // way they began.
                String leftLabel = GetLabel("leftLabel");
                String topLabel = GetLabel("topLabel");
                String rightLabel = GetLabel("rightLabel");
                String bottomLabel = GetLabel("bottomLabel");

                // Index of the last visible stacked curve. Only that pane draws the horizontal
                // scale's ticks and labels; the panes above it draw its grid lines only.
                int lastVisible = 0;
                for (i = 0; i < oldGrobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)oldGrobs[i];

                    if (grob.visible && grob.inStackView)
                    {
                        lastVisible = i;
                    }
                }

                for (i = 0; i < oldGrobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)(oldGrobs)[i];
                    // A null entry makes Draw return at once, leaving grobs and the margin strips
                    // as they stand at that point.
                    if (grob == null)
                    {
                        return g;
                    }
                    if (grob.visible && grob.inStackView)
                    {
                        // Fit the four margin strips to this pane. The left and right strips take
                        // its height and end one pixel outside its sides, and the top and bottom
                        // strips take its width. For example, leftScales.Left 20 and a pane Left
                        // of 80 give a left strip 59 pixels wide.
                        leftScales.Width = grob.viewport.Left - 1 - leftScales.Left;
                        leftScales.Y = grob.viewport.Y;
                        leftScales.Height = grob.viewport.Height;
                        rightScales.Width = rightScales.Right - (grob.viewport.Right + 1);
                        rightScales.Y = grob.viewport.Y;
                        rightScales.Height = grob.viewport.Height;
                        topScales.Height = grob.viewport.Top - 1 - topScales.Top;
                        topScales.X = grob.viewport.X;
                        topScales.Width = grob.viewport.Width;
                        bottomScales.Height = bottomScales.Bottom - (grob.viewport.Bottom + 1);
                        bottomScales.X = grob.viewport.X;
                        bottomScales.Width = grob.viewport.Width;

                        // Clip to boundingLP, the outer rectangle recorded by SetBoundingRect.
                        SetClippingRegion(g, ref boundingLP);

                        // With this curve alone in grobs, CalculateScale fills cFormat for it, and
                        // convert is rebuilt from its own viewport and axis. The ticks, grid and
                        // curve therefore all use this pane's scaling.
                        AddGrob(grob, false);
                        CalculateScale(grob);

                        String scaleType = "AUTOSCALE";
                        if (xmlDrawDefPlot2D != null)
                        {
                            scaleType = xmlDrawDefPlot2D["scaleType"].InnerText;
                        }

                        convert = new ConvertCoordinates(grob.viewport, grob.currentAxis);

                        DrawVerticalScales(g, grob);
                        DrawHorizontalScales(g, grob, i == lastVisible);

                        DrawViewport(g, grob);
                        grobs.Clear();
                    }
                    else
                    {
                        // A hidden or off-stack curve resets the strips to their saved sizes.
                        leftScales = oldLeftScales;
                        rightScales = oldRightScales;
                        topScales = oldTopScales;
                        bottomScales = oldBottomScales;
                    }
                }
                leftScales = oldLeftScales;
                rightScales = oldRightScales;
                topScales = oldTopScales;
                bottomScales = oldBottomScales;

                SetLabel("leftLabel", leftLabel);
                SetLabel("rightLabel", rightLabel);
                SetLabel("topLabel", topLabel);
                SetLabel("bottomLabel", bottomLabel);
                // Refill grobs with every curve in its original order. Passing false for rescale
                // keeps the autoscale ranges and grobFlag as they are.
                for (i = 0; i < oldGrobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)(oldGrobs)[i];
                    if (grob == null)
                    {
                        return g;
                    }
                    AddGrob(grob, false);
                }
            }
            p.Dispose();

            return g;
        }

        /// <summary>
        /// Draws the curve's caption just above the top-left corner of its viewport, in the curve's
        /// pen color. The text top is placed at Top - height + 1, so a 14-pixel caption over a pane
        /// at Top 100 starts at Y 87.
        /// </summary>
        public void DrawLabelString(System.Drawing.Graphics g, ConvertCoordinates convertLocal, GrCurve grob)
        {
            if (grob.infoLabel != "")
            {
                Point middlePoint = new Point();

                middlePoint.X = grob.viewport.Left;
                middlePoint.Y = grob.viewport.Top;

                Font fontConsole = captionStyle.Font;
                int height = GetLabelHeight(g, grob.infoLabel, fontConsole);

                middlePoint.Y = middlePoint.Y - height + 1;

                SolidBrush pBrush = new SolidBrush(grob.pen.Color);

                g.DrawString(grob.infoLabel, fontConsole, pBrush, middlePoint.X, middlePoint.Y);
            }
        }

        /// <summary>
        /// Returns black when no draw def is set or the element is missing. Otherwise the text goes
        /// through ColorConverter, which accepts color names such as Red; text it cannot parse
        /// raises an exception from the converter.
        /// </summary>
        public Color ConvertDrawDefColor(String hexColorXmlField)
        {
            Color color = Color.Black;
            if (xmlDrawDefPlot2D != null)
            {
                string strColor = "";
                XmlElement field = xmlDrawDefPlot2D[hexColorXmlField];
                if (field != null)
                {
                    strColor = field.InnerText;
                    ColorConverter cConverter = new ColorConverter();
                    color = (Color)cConverter.ConvertFromString(strColor);
                }
            }
            return color;
        }

        /// <summary>
        /// Draws the left and bottom frame lines when useXYBox is true (read with XmlConvert, so
        /// true, false, 1 or 0), then the caption of the first curve in grobs, then the given curve
        /// clipped to its viewport. The curve draws through the shared convert field, so Draw must
        /// have set it for this curve first.
        /// </summary>
        public void DrawViewport(Graphics g, GrCurve grob)
		{
            bool drawBox = true;

            if (xmlDrawDefPlot2D != null)
            {
                drawBox = XmlConvert.ToBoolean(xmlDrawDefPlot2D["useXYBox"].InnerText);
            }
            if (drawBox)
            {
                // create a black pen
                Pen p = new Pen(Color.Black, 0.0f);

                g.DrawLine(p, grob.viewport.Left, grob.viewport.Bottom, grob.viewport.Left, grob.viewport.Top);
                g.DrawLine(p, grob.viewport.Left, grob.viewport.Bottom, grob.viewport.Right, grob.viewport.Bottom);

            }

            GrCurve g2 = new GrCurve();
            if (grobs.Count > 0)
            {
                g2 = (GrCurve)grobs[0];

                if (g2 != null)
                {
                    if (g2.infoLabel != "")
                    {
                        ConvertCoordinates convertLocal = new ConvertCoordinates(grob.viewport, grob.currentAxis);
                        DrawLabelString(g, convertLocal, g2);
                    }
                }
            }

            // The clip keeps the viewport's size but moves one pixel right and down, so the
            // leftmost column, where the left frame line lies, is excluded.
            Rectangle drawArea = new Rectangle(grob.viewport.Location, grob.viewport.Size);
            drawArea.X++;
            drawArea.Y++;

            SetClippingRegion(g, ref drawArea);
            grob.Draw(g, convert, xmlDrawDefPlot2D);
        }

        /// <summary>
        /// Records the outer rectangle in boundingLP, which every layout step measures from. It
        /// then arranges the margins, shrinking viewport to the data area, and scales a unit-axis
        /// dummy. It always returns true.
        /// </summary>
        public bool SetBoundingRect(ref Rectangle viewport, Graphics g)
        {
            boundingLP = viewport;

            ArrangeElements(g, ref viewport);

            GrCurve g2 = new GrCurve();
            g2.viewport = viewport;
            g2.fullAxis = new RectangleF(0, 0, 1, 1);
            g2.currentAxis = new RectangleF(0, 0, 1, 1);

            CalculateScale(g2);

            return true;
        }

        /// <summary>
        /// With rClipRect empty the clip becomes rect alone; otherwise the current clip is
        /// intersected with the overlap of rect and rClipRect. For example, rect 0,0,100,100 and
        /// rClipRect 50,20,200,50 overlap from left 50 and top 20 to right 100 and bottom 70, so
        /// the clip narrows to 50,20 sized 50 by 50.
        /// </summary>
        public void SetClippingRegion(Graphics g, ref Rectangle rect)
        {
            if (this.rClipRect == Rectangle.Empty)
            {
                GraphicsPath p = new GraphicsPath();
                p.AddRectangle(rect);
                g.SetClip(p);
            }
            else
            {
                int newLeft = Math.Max(rect.Left, rClipRect.Left);
                int newRight = Math.Min(rect.Right, rClipRect.Right);
                int newTop = Math.Max(rect.Top, rClipRect.Top);
                int newBottom = Math.Min(rect.Bottom, rClipRect.Bottom);

                Rectangle clipToRect = new Rectangle(newLeft, newTop, newRight - newLeft, newBottom - newTop);
                g.IntersectClip(clipToRect);
            }
        }

        /// <summary>
        /// Draws the horizontal-axis titles and the bottom and top scales. When drawLabels is
        /// false, as for each stacked pane except the last, bGridOnly becomes true, so the scales
        /// draw only grid lines, with no ticks or tick labels. The left, right and top labels are
        /// saved first and written back at the end.
        /// </summary>
        public void DrawHorizontalScales(Graphics g, GrCurve grob, bool drawLabels)
        {
            if (drawLabels)
            {
                DrawBottomLabel(g, grob.viewport);
            }

            String leftLabel = GetLabel("leftLabel");
            String rightLabel = GetLabel("rightLabel");
            String topLabel = GetLabel("topLabel");

            // New logic: don't draw top label unless explicitly requested.
            // This goes against the code's current understanding because
            // "topLabel" gets set to the x-axis title when a user calls
            // Scale::labelStrings and when the Console calls 
            // Plot::displayReplaceableElement to print a title, axis title, right y-axis title.
            string topLabel2 = "";
            // The top label text is read only while GFF_NO_TOP_LABELS is clear.
            if ((iFlags & GFF_NO_TOP_LABELS) == 0)
            {
                topLabel2 = GetLabel("topLabel");
            }

            if (drawLabels && topLabel2.Length == 0 && (iFlags & GFF_TOP_SCALES) != 0)
            {
                DrawScaleLabel(g, topLabel2, ScaleType.ScaleTop, grob.viewport);
            }

            bool bAxisText = drawLabels;
            // Either the scale bit or the tick bit for a side is enough to draw that side.
            if ((iFlags & (GFF_BOTTOM_SCALES | GFF_BOTTOM_TICKS)) != 0)
            {
                DrawHorizontalScale(g, ScaleType.ScaleBottom, bAxisText, drawLabels == false, cFormat, grob);
            }
            if ((iFlags & (GFF_TOP_SCALES | GFF_TOP_TICKS)) != 0)
            {
                DrawHorizontalScale(g, ScaleType.ScaleTop, bAxisText, drawLabels == false, cFormat, grob);
            }

            SetLabel("leftLabel", leftLabel);
            SetLabel("rightLabel", rightLabel);
            SetLabel("topLabel", topLabel);

        }

        /// <summary>
        /// Draws the bottom title only when it is non-empty, GFF_NO_X_LABELS is clear and
        /// GFF_BOTTOM_SCALES is set. It then writes all four labels back as they were read.
        /// </summary>
        public void DrawBottomLabel(Graphics g, Rectangle viewport)
        {
            String leftLabel = GetLabel("leftLabel");
            String rightLabel = GetLabel("rightLabel");
            String topLabel = GetLabel("topLabel");
            String bottomLabel = GetLabel("bottomLabel");

            string bottomLabel2 = "";
            if ((iFlags & GFF_NO_X_LABELS) == 0)
            {
                bottomLabel2 = GetLabel("bottomLabel");
            }

            if (bottomLabel2.Length != 0 && (iFlags & GFF_BOTTOM_SCALES) != 0)
            {
                DrawScaleLabel(g, bottomLabel2, ScaleType.ScaleBottom, viewport);
            }

            SetLabel("leftLabel", leftLabel);
            SetLabel("topLabel", topLabel);
            SetLabel("rightLabel", rightLabel);
            SetLabel("bottomLabel", bottomLabel);
        }

        /// <summary>
        /// Draws one axis title in the units font and then, depending on mousePositionDisplayType
        /// (CORNER by default), the pointer text. Left and right titles anchor at the outer edge of
        /// their scale strip, halfway down the viewport, and are drawn rotated. Bottom and top
        /// titles anchor at the viewport's horizontal middle.
        /// </summary>
        public void DrawScaleLabel(Graphics g, string label, ScaleType type, Rectangle viewport)
        {
            String mousePositionDisplayType = "CORNER";
            if (xmlDrawDefPlot2D != null)
            {
                XmlElement element = xmlDrawDefPlot2D["mousePositionDisplayType"];
                if (element != null)
                {
                    mousePositionDisplayType = element.InnerText;
                }
            }

            int length = label.Length;
            int xLoc = 0;
            int yLoc = 0;

            switch (type)
            {
                case ScaleType.ScaleLeft:
                    xLoc = leftScales.Left;
                    yLoc = viewport.Top + viewport.Height / 2;
                    break;
                case ScaleType.ScaleRight:
                    xLoc = rightScales.Right;
                    yLoc = viewport.Top + viewport.Height / 2;
                    break;
                case ScaleType.ScaleBottom:
                    xLoc = viewport.Left + viewport.Width / 2;
                    // The bottom title moves up a further 10 points when pointer text is shown,
                    // leaving room for that text under it. The plot draws in pixels, so the 10 and
                    // 20 points of the offsets are converted at the screen's resolution.
                    if (mousePositionString == null || mousePositionString == "" || mousePositionDisplayType == "NONE")
                    {
                        // At 96 DPI the offsets come to 13 and 26 pixels: 10 * 96 / 72 is 13.3 and
                        // 20 * 96 / 72 is 26.7, both truncated by the int cast.
                        yLoc = rectControl.Bottom - iScrollBarWidth - (int)(10 * g.DpiY / 72);
                    }
                    else
                    {
                        yLoc = rectControl.Bottom - iScrollBarWidth - (int)(20 * g.DpiY / 72);
                    }
                    break;
                case ScaleType.ScaleTop:
                    xLoc = viewport.Left + viewport.Width / 2;
                    yLoc = topScales.Top;
                    break;
            }

            Font font = unitsStyle.Font;
            SolidBrush pBrush = new SolidBrush(unitsStyle.ForeColor);

            // A -90 degree rotation about the anchor makes the title read from bottom to top.
            // While the title is drawn, this rotation replaces the previous transform, including
            // Draw's rotation, and the previous transform is restored afterwards.
            if (type == ScaleType.ScaleLeft || type == ScaleType.ScaleRight)
            {
                Matrix saveMatrix = new Matrix();
                saveMatrix = g.Transform;
                Matrix matrix = new Matrix();
                matrix.RotateAt(-90, new Point(xLoc, yLoc));

                g.Transform = matrix;
                g.DrawString(label, font, pBrush, xLoc, yLoc);
                g.Transform = saveMatrix;
            }
            else
            {
                g.DrawString(label, font, pBrush, xLoc, yLoc);
            }
            // The pointer text is drawn on each call, whichever title was drawn. CORNER puts it at
            // the control's left edge, iScrollBarWidth plus SCROLL_BAR_WIDTH above the control's
            // bottom. TOOLTIP_SEDONA puts it at mousePositionPoint, and any other value draws no
            // pointer text.
            if (mousePositionDisplayType == "CORNER")
            {
                int YLocationMouseStr;
                YLocationMouseStr = rectControl.Bottom - iScrollBarWidth - SCROLL_BAR_WIDTH;
                g.DrawString(mousePositionString, font, pBrush, rectControl.Left, YLocationMouseStr);
            }
            else if (mousePositionDisplayType == "TOOLTIP_SEDONA")
            {
                g.DrawString(mousePositionString, font, pBrush, mousePositionPoint.X, mousePositionPoint.Y);
            }
        }

        /// <summary>
        /// Draws the left and right axis titles and the left and right scales from cFormat. A
        /// curve's own non-empty leftLabel takes the place of the draw def's left title, so each
        /// stacked pane can show its own y title. The labels are saved at the start and written
        /// back at the end.
        /// </summary>
        public void DrawVerticalScales(Graphics g, GrCurve grob)
        {
            String leftLabel = GetLabel("leftLabel");
            String rightLabel = GetLabel("rightLabel");
            String topLabel = GetLabel("topLabel");
            String bottomLabel = GetLabel("bottomLabel");

            string leftLabel2 = "";
            if ((iFlags & GFF_NO_Y_LABELS) == 0)
            {
                leftLabel2 = GetLabel("leftLabel");
            }

            if (leftLabel2.Length != 0 && (iFlags & GFF_LEFT_SCALES) != 0)
            {
                if (grob != null)
                {
                    if (grob.leftLabel != null)
                    {
                        if (grob.leftLabel != "")
                            leftLabel2 = grob.leftLabel;
                    }
                }

                DrawScaleLabel(g, leftLabel2, ScaleType.ScaleLeft, grob.viewport);
            }

            string rightLabel2 = "";
            if ((iFlags & GFF_NO_RIGHT_LABELS) == 0)
            {
                rightLabel2 = GetLabel("rightLabel");
            }

            if (rightLabel2.Length != 0 && (iFlags & GFF_RIGHT_SCALES) != 0)
            {
                DrawScaleLabel(g, rightLabel2, ScaleType.ScaleRight, grob.viewport);
            }

            bool bAxisText = true;
            if ((iFlags & (GFF_LEFT_SCALES | GFF_LEFT_TICKS)) != 0)
            {
                DrawVerticalScale(g, ScaleType.ScaleLeft, bAxisText, cFormat, grob);
            }
            if ((iFlags & (GFF_RIGHT_SCALES | GFF_RIGHT_TICKS)) != 0)
            {
                DrawVerticalScale(g, ScaleType.ScaleRight, bAxisText, cFormat, grob);
            }

            SetLabel("leftLabel", leftLabel);
            SetLabel("rightLabel", rightLabel);
            SetLabel("topLabel", topLabel);
            SetLabel("bottomLabel", bottomLabel);
        }

        /// <summary>
        /// Draws ticks, tick labels and horizontal grid lines for one vertical side. Grid style
        /// names match without regard to case: NONE turns grid lines off, and a name not in the
        /// list keeps solid lines. Ticks are first copied into compact arrays, skipping any that
        /// GetTickAt rejects, so index counts only the accepted ticks.
        /// </summary>
        public void DrawVerticalScale(Graphics g, ScaleType type, bool bAxisText, PlotScale scaleInfo, GrCurve grob)
		{
            String gridLineStyle = "NONE";
            bool gridLinesPerMinorTick = false;
            bool yAxisLabelsShowAll = true;
            if (xmlDrawDefPlot2D != null)
            {
                XmlElement field = xmlDrawDefPlot2D["gridLineStyle"];
                if (field != null)
                {
                    gridLineStyle = field.InnerText;
                }
                field = xmlDrawDefPlot2D["gridLinesPerMinorTick"];
                if (field != null)
                {
                    gridLinesPerMinorTick = Convert.ToBoolean(field.InnerText);
                }
                // When yAxisLabelsShowAll is false, only the first and last accepted ticks get
                // labels.
                yAxisLabelsShowAll = XmlConvert.ToBoolean(xmlDrawDefPlot2D["yAxisLabelsShowAll"].InnerText);
            }
            DashStyle gridLineStyleInfo = DashStyle.Solid;
            bool drawGridLines = true;
            if (String.Compare(gridLineStyle, "NONE", true) == 0)
            {
                drawGridLines = false;
            }
            else if (String.Compare(gridLineStyle, "DASH", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Dash;
            }
            else if (String.Compare(gridLineStyle, "Solid", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Solid;
            }
            else if (String.Compare(gridLineStyle, "DashDot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.DashDot;
            }
            else if (String.Compare(gridLineStyle, "DashDotDot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.DashDotDot;
            }
            else if (String.Compare(gridLineStyle, "Dot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Dot;
            }

            Point pLocal = new Point(0, 0);
            String label = "";

            PlotScale localScaleInfo = scaleInfo;

            // A tick count of zero or less draws nothing for this side.
            int iNumTicks = localScaleInfo.VertAxis().NumTicks();

            if (iNumTicks > 0)
            {
                double[] ticks = new double[iNumTicks];
                Boolean[] islabelDisplayedTics = new Boolean[iNumTicks];
                bool[] isGridLine = new bool[iNumTicks];
                int index = 0;

                // If all labels must be displayed, save the first and last
                // labels and always show them.  
                for (int i = 0; i < iNumTicks; i++)
                {
                    if (localScaleInfo.VertAxis().GetTickAt(
                               i,
                               ref ticks[index],
                               ref islabelDisplayedTics[index],
                               ref isGridLine[index]))
                    {
                        index++;
                    }
                }

                // A tick is minor only when it has neither a label nor a grid line and is not the
                // first or last accepted tick, so the end ticks are always drawn as major. For
                // example, with 5 accepted ticks and yAxisLabelsShowAll false, the major ticks at
                // 0 and 4 show labels and any majors between them show only their tick mark.
                for (int i = 0; i < index; i++)
                {
                    if ((islabelDisplayedTics[i] == false) && (isGridLine[i] == false) &&
                                                 (i != 0 && i != index - 1))
                    {
                        // Just draw tick mark.
                        pLocal = convert.WPtoLP(new PointF(grob.currentAxis.Left, (float)ticks[i]));
                        // A minor tick gets a grid line only when gridLinesPerMinorTick is on and
                        // the style is not NONE.
                        DrawTick(g, type, smallTick, pLocal.Y);

                        if (gridLinesPerMinorTick && drawGridLines)
                        {
                            DrawGridLine(
                                g,
                                type,
                                grob.viewport.Left,
                                grob.viewport.Right,
                                pLocal.Y,
                                gridLineStyleInfo);
                        }
                    }
                    else
                    {
                        // Possibly draw axis format label and major tick.
                        bool bAxisLabelText = bAxisText &&
                            (yAxisLabelsShowAll || i == 0 || i == index - 1);
                        DrawMajorVerticalTick(
                            g,
                            scaleInfo,
                            type,
                            bAxisLabelText,
                            grob.currentAxis,
                            ticks[i],
                            label);

                        if (drawGridLines)
                        {
                            // The grid line runs across the viewport's full width at the tick's
                            // pixel row.
                            pLocal = convert.WPtoLP(new PointF(grob.currentAxis.Left, (float)ticks[i]));
                            DrawGridLine(
                                g,
                                type,
                                grob.viewport.Left,
                                grob.viewport.Right,
                                pLocal.Y,
                                gridLineStyleInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a large tick at the pixel row of tickLabel and, if bAxisText is true, its label.
        /// The vertical axis formats the label when userLabel is empty. Only the y value matters
        /// for the mapping, so x is passed as 0.
        /// </summary>
        public void DrawMajorVerticalTick(
			Graphics g,
            PlotScale scaleInfo,
            ScaleType type,
            bool bAxisText,
            RectangleF axisRect,
            double tickLabel,
            String userLabel)
		{
            Point pLocal = new Point(0, 0);
            int yFormat = scaleInfo.iFormatV;

            pLocal = convert.WPtoLP(new PointF(0, (float)tickLabel));
            DrawTick(g, type, largeTick, pLocal.Y);

            string label = "";
            // if no label specified, calculate on as alias
            if (userLabel == "")
            {
                PlotScale localCopy = scaleInfo;
                localCopy.VertAxis().FormatLabel(tickLabel, ref label, 0, exponentialThreshold);
            }
            else
            {
                label = userLabel;
            }
            if (bAxisText)
            {
                DrawTickLabel(g, label, type, largeTick, pLocal.Y);
            }
        }

        /// <summary>
        /// Draws a tick label anchored at the outer end of its tick. Left labels end tickSize left
        /// of leftScales.Right and are right-aligned, and right labels start tickSize right of
        /// rightScales.Left; bottom labels hang below their tick and top labels sit above it, both
        /// centered. A label in scientific form with a sign and three-digit exponent is redrawn as
        /// the mantissa followed by x10 and a raised exponent.
        /// </summary>
        private void DrawTickLabel(Graphics g, string label, ScaleType type, int tickSize, int tickPos)
        {
            int xLoc = 0;
            int yLoc = 0;

            // A copy: under Mono GenericDefault is the one default every DrawString without a format uses.
            StringFormat sf = (StringFormat)StringFormat.GenericDefault.Clone();
            sf.Alignment = StringAlignment.Far; // Right text alignment
            sf.LineAlignment = StringAlignment.Center;

            if (type == ScaleType.ScaleLeft)
            {
                xLoc = leftScales.Right - tickSize;
                yLoc = tickPos;
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (type == ScaleType.ScaleRight)
            {
                xLoc = rightScales.Left + tickSize;
                yLoc = tickPos;
                sf.Alignment = StringAlignment.Near; // Left text alignment
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (type == ScaleType.ScaleBottom)
            {
                xLoc = tickPos;
                yLoc = bottomScales.Top + tickSize;
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (type == ScaleType.ScaleTop)
            {
                xLoc = tickPos;
                yLoc = topScales.Bottom - tickSize;
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Far;
            }

            Font font = axisStyle.Font;
            SolidBrush pBrush = new SolidBrush(axisStyle.ForeColor);

            // Uses the last 'e'; 'E' is tried only when no 'e' exists past the first character.
            int index = label.LastIndexOf("e");
            if (index <= 0)
            {
                index = label.LastIndexOf("E");
            }

            // For now we only have abilities to handle numbers with exponents
            // that are three digits wide.  In other words, 4.5E+123, but not
            // 4.5E+4 and not 4.5E+1234.
            if (index <= 0 || label.Length - 1 - index != 4)
            {
                g.DrawString(label, font, pBrush, xLoc, yLoc, sf);
                return;
            }

            // See if there aer the characters E- or E+ following the
            // string at the specified index position.
            string charsAfterIndex = label.Substring(index + 1, 1);
            if (charsAfterIndex != "+" && charsAfterIndex != "-")
            {
                g.DrawString(label, font, pBrush, xLoc, yLoc, sf);
                return;
            }

            // Create a sensible value to show for the exponent, checking
            // first for out of bound and extraneous conditions.
            int exponent = -1;
            // For example, 4.5E+123 has its E at index 3 with four characters after it. The sign
            // is +, and the last three characters give exponent 123, so it is drawn as 4.5x10 with
            // 123 raised. For 1.5E-005 the leading zeros are trimmed to 5, and the raised text
            // becomes -5.
            string exponentStr = label.Substring(label.Length - 3);
            exponentStr = exponentStr.TrimStart('0');
            // All-zero exponent digits, as in 2.0E+000, give exponent 0, which later draws the
            // mantissa alone.
            if (exponentStr == "")
            {
                exponent = 0;
            }
            else
            {
                exponent = Convert.ToInt32(exponentStr);
                if (exponent <= 0 || exponent > 999)
                {
                    exponent = -1;
                }
            }
            if (exponent < 0)
            {
                g.DrawString(label, font, pBrush, xLoc, yLoc, sf);
                return;
            }

            // Fetch the base for the exponent.
            string baseStr = label.Substring(0, index);
            // The mantissa is parsed with the invariant culture, so a period is expected as the
            // decimal separator. A mantissa of 10 or more in magnitude, or 0 with a nonzero
            // exponent, makes the label draw unchanged.
            float baseFloat = Convert.ToSingle(baseStr, NumberFormatInfo.InvariantInfo);
            if (Math.Abs(baseFloat) >= 10)
            {
                g.DrawString(label, font, pBrush, xLoc, yLoc, sf);
                return;
            }

            if (baseFloat == 0)
            {
                if (exponent != 0)
                {
                    g.DrawString(label, font, pBrush, xLoc, yLoc, sf);
                    return;
                }
                else
                {
                    g.DrawString(baseStr, font, pBrush, xLoc, yLoc, sf);
                    return;
                }
            }

            if (exponent == 0)
            {
                g.DrawString(baseStr, font, pBrush, xLoc, yLoc, sf);
                return;
            }

            // A negative exponent keeps its minus sign, while a positive one drops the plus.
            if (charsAfterIndex == "-")
            {
                charsAfterIndex += exponentStr;
            }
            else
            {
                charsAfterIndex = exponentStr;
            }

            // Massage the strings on both sides of 'E' so that they could
            // be printed in superscripted manner.
            baseStr += "x10";

            // Measure the distance from the left coordinate that the baseStr
            // would take up.
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = StringAlignment.Far; // Right text alignment
            stringFormat.LineAlignment = StringAlignment.Center;

            // Superscript lift: a base string 15 pixels tall raises the exponent by 5 pixels.
            SizeF theSizeBaseStr = g.MeasureString(baseStr, font, new PointF(0, 0), stringFormat);

            // Superscript is raised by roughly 1/3 of the vertical size
            // of the base.
            int superscriptOffset = (int)(theSizeBaseStr.Height / 3.0f);

            // Measure the distance from the left coordinate that the charsAfterIndex
            // would take up.
            SizeF theSizeCharsAfterIndex = g.MeasureString(
                charsAfterIndex,
                font,
                new PointF(0, 0),
                stringFormat);

            // On the left side both parts are right-aligned. The mantissa is shifted left by the
            // exponent's width to leave room, and the exponent is anchored the base's height to
            // the right of that point.
            if (type == ScaleType.ScaleLeft)
            {
                xLoc -= (int)theSizeCharsAfterIndex.Width;

                g.DrawString(baseStr, font, pBrush, xLoc, yLoc, sf);

                g.DrawString(
                    charsAfterIndex,
                    font,
                    pBrush,
                    xLoc + theSizeBaseStr.Height,
                    yLoc - superscriptOffset,
                    sf);
            }
            else
            {
                // On the other sides the exponent is anchored half the base width plus half its
                // own width right of xLoc. With centered text, as on the bottom and top, that puts
                // it just after the mantissa's right edge.
                g.DrawString(baseStr, font, pBrush, xLoc, yLoc, sf);

                g.DrawString(
                    charsAfterIndex,
                    font,
                    pBrush,
                    xLoc + theSizeBaseStr.Width / 2.0f + theSizeCharsAfterIndex.Width / 2.0f,
                    yLoc - superscriptOffset,
                    sf);
            }
            return;
        }

        /// <summary>
        /// Horizontal counterpart of DrawMajorVerticalTick. The pixel position arrives already
        /// converted in tickPt, and the horizontal axis formats the label unless userLabel is
        /// non-empty.
        /// </summary>
        public void DrawMajorHorizontalTick(
			Graphics g,
            PlotScale scaleInfo,
            ScaleType type,
            bool bAxisText,
            RectangleF axisRect,
            Point tickPt,
            double tickLabel, 
            String userLabel)
		{
            int xFormat = scaleInfo.iFormatH;

            DrawTick(g, type, largeTick, tickPt.X);

            string label = "";
            // If no label specified, calculate on as alias.
            if (userLabel == "")
            {
                PlotScale localCopy = scaleInfo;
                localCopy.HorzAxis().FormatLabel(tickLabel, ref label, 0, exponentialThreshold);
            }
            else
            {
                label = userLabel;
            }
            if (bAxisText)
            {
                DrawTickLabel(g, label, type, largeTick, tickPt.X);
            }
        }

        /// <summary>
        /// Draws a one-pixel line across the data area; GDI+ draws a pen of width 0 one device
        /// pixel wide. For left and right scales the line is horizontal at y = tickPos, and for
        /// bottom and top it is vertical at x = tickPos, running from startPos to endPos.
        /// </summary>
        private void DrawGridLine(
            Graphics g, 
            ScaleType type, 
            int startPos, 
            int endPos,
            int tickPos, 
            System.Drawing.Drawing2D.DashStyle gridLineStyle)
        {
            Pen p = new Pen(Color.Black, 0.0f);
            p.DashStyle = gridLineStyle;

            int xStart = 0, xEnd = 0, yStart = 0, yEnd = 0;

            switch (type)
            {
                case ScaleType.ScaleLeft:
                    xStart = startPos;
                    yStart = tickPos;
                    xEnd = endPos;
                    yEnd = tickPos;
                    break;
                case ScaleType.ScaleRight:
                    xStart = startPos;
                    yStart = tickPos;
                    xEnd = endPos;
                    yEnd = tickPos;
                    break;
                case ScaleType.ScaleBottom:
                    xStart = tickPos;
                    yStart = startPos;
                    xEnd = tickPos;
                    yEnd = endPos;
                    break;
                case ScaleType.ScaleTop:
                    xStart = tickPos;
                    yStart = startPos;
                    xEnd = tickPos;
                    yEnd = endPos;
                    break;
            }
            g.DrawLine(p, xStart, yStart, xEnd, yEnd);
        }

        /// <summary>
        /// Draws a tick of tickSize pixels pointing out of the viewport from the inner edge of its
        /// side's scale strip. For example, with leftScales.Right at 60 and a large tick of 6, a
        /// left tick runs from x 60 to x 54 at row tickPos.
        /// </summary>
        private void DrawTick(Graphics g, ScaleType type, int tickSize, int tickPos)
        {
            Pen p = new Pen(Color.Black, 0.0f);

            int xStart = 0, xEnd = 0, yStart = 0, yEnd = 0;

            switch (type)
            {
                case ScaleType.ScaleLeft:
                    xStart = leftScales.Right;
                    yStart = tickPos;
                    xEnd = leftScales.Right - tickSize;
                    yEnd = tickPos;
                    break;
                case ScaleType.ScaleRight:
                    xStart = rightScales.Left;
                    yStart = tickPos;
                    xEnd = rightScales.Left + tickSize;
                    yEnd = tickPos;
                    break;
                case ScaleType.ScaleBottom:
                    xStart = tickPos;
                    yStart = bottomScales.Top;
                    xEnd = tickPos;
                    yEnd = bottomScales.Top + tickSize;
                    break;
                case ScaleType.ScaleTop:
                    xStart = tickPos;
                    yStart = topScales.Bottom;
                    xEnd = tickPos;
                    yEnd = topScales.Bottom - tickSize;
                    break;
            }
            g.DrawLine(p, xStart, yStart, xEnd, yEnd);
        }

        /// <summary>
        /// Draws the ticks, labels and vertical grid lines of one horizontal side. Unlike the
        /// vertical version, ticks are handled one at a time without compact arrays, and a tick
        /// whose last GetTickAt flag is false is always minor. With bGridOnly, ticks and labels are
        /// skipped but grid lines are still drawn.
        /// </summary>
        public void DrawHorizontalScale(Graphics g, ScaleType type, bool bAxisText, bool bGridOnly, PlotScale scaleInfo, GrCurve grob)
        {
            String gridLineStyle = "NONE";
            bool gridLinesPerMinorTick = false;
            if (xmlDrawDefPlot2D != null)
            {
                XmlElement field = xmlDrawDefPlot2D["gridLineStyle"];
                if (field != null)
                {
                    gridLineStyle = field.InnerText;
                }
                field = xmlDrawDefPlot2D["gridLinesPerMinorTick"];
                if (field != null)
                {
                    gridLinesPerMinorTick = Convert.ToBoolean(field.InnerText);
                }
            }
            DashStyle gridLineStyleInfo = DashStyle.Solid;
            bool drawGridLines = true;
            if (String.Compare(gridLineStyle, "NONE", true) == 0)
            {
                drawGridLines = false;
            }
            else if (String.Compare(gridLineStyle, "DASH", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Dash;
            }
            else if (String.Compare(gridLineStyle, "Solid", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Solid;
            }
            else if (String.Compare(gridLineStyle, "DashDot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.DashDot;
            }
            else if (String.Compare(gridLineStyle, "DashDotDot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.DashDotDot;
            }
            else if (String.Compare(gridLineStyle, "Dot", true) == 0)
            {
                gridLineStyleInfo = DashStyle.Dot;
            }

            Point pLocal = new Point(0, 0);
            string leftLabel = "";

            PlotScale localScaleInfo = scaleInfo;
            Boolean showLabel = false;
            double tickLabel = 0;

            // A tick count of zero or less draws nothing for this side.
            int iNumTicks = localScaleInfo.HorzAxis().NumTicks();

            if (iNumTicks > 0)
            {
                for (int i = 0; i < iNumTicks; i++)
                {
                    Boolean isGridLine = false;
                    if (localScaleInfo.HorzAxis().GetTickAt(
                        i, ref tickLabel, ref isGridLine, ref showLabel) == false)
                    {
                        continue;
                    }
                    if (showLabel == false)
                    {
                        // A minor tick is mapped with the axis top as its y, since only the pixel
                        // X is used.
                        pLocal = convert.WPtoLP(new PointF((float)tickLabel, grob.currentAxis.Top));
                        if (bGridOnly == false)
                        {
                            DrawTick(g, type, smallTick, pLocal.X);
                        }
                        if (gridLinesPerMinorTick && drawGridLines)
                        {
                            DrawGridLine(
                                g,
                                type,
                                grob.viewport.Bottom,
                                grob.viewport.Top,
                                pLocal.X,
                                gridLineStyleInfo);
                        }
                        continue;
                    }
                    else
                    {
                        Point tickPt = new Point(0, 0);
                        // A major tick is mapped with y 0, and only its X is read afterwards.
                        tickPt = convert.WPtoLP(new PointF((float)tickLabel, 0));

                        if (bGridOnly == false)
                        {
                            // leftLabel stays empty, so each label is formatted from tickLabel by
                            // the horizontal axis.
                            DrawMajorHorizontalTick(g, scaleInfo, type, bAxisText, grob.currentAxis, tickPt, tickLabel, leftLabel);
                        }
                        if (drawGridLines)
                        {
                            DrawGridLine(
                                g,
                                type,
                                grob.viewport.Bottom,
                                grob.viewport.Top,
                                tickPt.X,
                                gridLineStyleInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the shift between successive z-axis layers. The spacing is zAxisSpacing percent
        /// of the viewport height. A nonzero multiple of 90 degrees gives a purely vertical offset;
        /// any other angle splits the spacing by cosine and sine. For example, height 200 and
        /// spacing 10 give 20 pixels; at 30 degrees that is about 17.3 across and 10 down, and at 0
        /// degrees it is 20 across.
        /// </summary>
        public void CalculateZAxisOffsets(ref SizeF theOffset, Rectangle viewport)
        {
            double spacing = viewport.Height * .01 * zAxisSpacing;
            theOffset.Height = 0;
            theOffset.Width = 0;

            double angle = zAxisAngle % 90;

            if (zAxisAngle / 90 != 0 && angle == 0)
            {
                theOffset.Height = (float)spacing;
            }
            else
            {
                // 57.29577 is the number of degrees in one radian.
                double radians = angle / 57.29577;
                theOffset.Width = (float)(spacing * Math.Cos(radians));
                theOffset.Height = (float)(spacing * Math.Sin(radians));
            }
        }

        /// <summary>
        /// Lays out the margins and, in STACK mode, splits the data area into one band per stacked
        /// curve, writing each curve's viewport. With another overlay type, every visible curve is
        /// put in the stack view and a single plot is arranged. In STACK mode the curves are walked
        /// in several passes, with grobs used as a one-curve scratch list and refilled at the end.
        /// </summary>
        public void ArrangeElements(Graphics g, ref Rectangle viewport)
        {
            String overlayType = "STACK";
            if (xmlDrawDefPlot2D != null)
            {
                overlayType = xmlDrawDefPlot2D["overlayType"].InnerText;
            }
            if (overlayType != "STACK")
            {
                int i;
                for (i = 0; i < grobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)grobs[i];
                    if (grob.visible)
                    {
                        grob.inStackView = true;
                    }
                }
                GrCurve gScale = new GrCurve();
                gScale.viewport = viewport;
                gScale.fullAxis = new RectangleF(0, 0, 1, 1);
                gScale.currentAxis = new RectangleF(0, 0, 1, 1);

                CalculateScale(gScale);

                ArrangeOnePlotElements(g, ref viewport);
                return;
            }
            String leftLabel = GetLabel("leftLabel");

            int nVisible = 0, nStackCount = 0;

            // ArrangeStack decides which curves are in the stack view before they are counted.
            if (inPlotControl)
            {
                ArrangeStack();
            }

            int grobIndex;
            for (grobIndex = 0; grobIndex < grobs.Count; grobIndex++)
            {
                GrCurve grob = (GrCurve)(grobs)[grobIndex];
                if (grob == null)
                {
                    return;
                }
                // Each call overwrites cFormat, so the label capture below sees each curve's scale
                // in turn and keeps only non-empty labels.
                CalculateScale(grob);
                if (grob.visible)
                {
                    nVisible += 1;

                    if (grob.inStackView)
                    {
                        nStackCount += 1;
                    }
                }
                if (cFormat.VertAxis().FirstLabel != "")
                {
                    firstYLabel = cFormat.VertAxis().FirstLabel;
                }
                if (cFormat.VertAxis().LastLabel != "")
                {
                    lastYLabel = cFormat.VertAxis().LastLabel;
                }
            }
            // A layout with all curves present sets the overall margins and the data viewport.
            ArrangeOnePlotElements(g, ref viewport);

            if (nVisible == 0)
            {
                return;
            }

            // Vertical gap between stacked bands: at least 5 pixels, raised to the first curve's
            // caption height when it has a caption. In that case the viewport also grows by that
            // height.
            int iCaptionFlags = 1;
            int iUnitsFlags = 1;

            iCaptionFlags = Math.Max(5, iCaptionFlags);
            iUnitsFlags = Math.Max(5, iUnitsFlags);

            if (grobs.Count > 0)
            {
                GrCurve gNew = (GrCurve)grobs[0];
                if (gNew.infoLabel != "")
                {
                    Font fontConsole = captionStyle.Font;
                    int infoLabelHeight = GetLabelHeight(g, gNew.infoLabel, fontConsole);

                    iCaptionFlags = Math.Max(infoLabelHeight, iCaptionFlags);
                    iUnitsFlags = Math.Max(infoLabelHeight, iUnitsFlags);
                    viewport.Height += infoLabelHeight;
                }
            }
            // For example, a 400-pixel data area with 3 stacked curves and no caption gives 400 -
            // 5 * 2 + 25 = 415 pixels to share among the bands.
            viewport.Height = viewport.Height - iCaptionFlags * (nStackCount - 1);
            viewport.Height += 25;
            Grobs oldGrObs = new Grobs();
            RectangleF oldScalingRect = new RectangleF(scalingRect.Location, scalingRect.Size);
            Rectangle oldView = new Rectangle(viewport.Location, viewport.Size);
            Rectangle oldLeftScales = new Rectangle(leftScales.Location, leftScales.Size);
            Rectangle oldRightScales = new Rectangle(rightScales.Location, rightScales.Size);
            Rectangle oldTopScales = new Rectangle(topScales.Location, topScales.Size);
            Rectangle oldBottomScales = new Rectangle(bottomScales.Location, bottomScales.Size);
            Rectangle oldBoundingLP = new Rectangle(viewport.Location, viewport.Size);

            int maxFormatV = 1, maxFormatH = 1;
            // first, initialize the grob views, while
            // currently accumulating, the scale format size

            oldGrObs.AddRange(grobs);
            grobs.Clear();
            // Pass one lays out each visible curve alone to find the largest label formats. It
            // narrows the shared band rectangle to the horizontal overlap of all those layouts.
            for (int i = 0; i < oldGrObs.Count; i++)
            {
                GrCurve grob = (GrCurve)(oldGrObs)[i];
                if (grob == null)
                {
                    return;
                }
                if (grob.visible)
                {
                    AddGrob(grob, false);
                    ArrangeOnePlotElements(g, ref viewport);
                    CalculateScale(grob);
                    if (maxFormatV != 0)
                    {
                        maxFormatV = Math.Max(cFormat.iFormatV, maxFormatV);
                    }
                    if (maxFormatH != 0)
                    {
                        maxFormatH = Math.Max(cFormat.iFormatH, maxFormatH);
                    }

                    // For example, oldView at x 10 with width 300 and a layout at x 20 with width
                    // 280 give x 20 and width min(310, 300) - 20 = 280.
                    oldView.X = Math.Max(oldView.Left, viewport.Left);
                    oldView.Width = Math.Min(oldView.Right, viewport.Right) - oldView.Left;

                    grobs.Clear();
                }
            }

            // Each band gets an equal share of the height; 415 over 3 bands gives 138 pixels.
            if (nStackCount > 1)
            {
                oldView.Height = oldView.Top + (oldView.Height / nStackCount) - oldView.Top;
            }

            bool recalcTop = true;

            int j = 0;
            // secondly initialize all scale structures
            for (int i = 0; i < oldGrObs.Count; i++)
            {
                GrCurve grob = (GrCurve)(oldGrObs)[i];
                if (grob == null)
                {
                    return;
                }

                // Pass two gives every visible curve the same maximum label formats. Stacked
                // curves receive the current band and advance it; curves outside the stack view
                // are placed one bounding height plus the gap lower, below boundingLP.
                if (grob.visible)
                {
                    viewport = oldView;
                    AddGrob(grob, false);
                    CalculateScale(grob);
                    cFormat.iFormatV = maxFormatV;
                    cFormat.iFormatH = maxFormatH;

                    bool stackView = false;
                    if (grob.inStackView == false)
                    {
                        Rectangle newView = viewport;
                        newView.Offset(0, boundingLP.Height + iCaptionFlags);

                        grob.viewport = newView;
                    }
                    else
                    {
                        grob.viewport = viewport;
                        stackView = true;
                        rightScales.X = viewport.Right + 1;
                        bottomScales.Y = viewport.Bottom + 1;

                        // bottomStackY ends as the bottom-scale top of the last stacked band and
                        // topStackY as the first band's top. ArrangeScales uses them to span the
                        // side scrollbars over the stack.
                        bottomStackY = bottomScales.Y;
                        if (recalcTop)
                        {
                            topStackY = grob.viewport.Top;
                            recalcTop = false;
                        }
                    }
                    ++j;
                    grobs.Clear();

                    if (stackView)
                    {
                        // The next band starts below this one plus the gap: with height 138 and
                        // gap 5, a band at y 30 is followed by one at y 173.
                        oldView.Y = oldView.Y + (oldView.Height + iCaptionFlags);
                    }
                }
            }


            // The caller gets back the adjusted overall viewport, not the last band. The left
            // label is written straight into the draw def, so that element must exist.
            viewport = oldBoundingLP;
            if (xmlDrawDefPlot2D != null)
            {
                xmlDrawDefPlot2D["leftLabel"].InnerText = leftLabel;
            }

            scalingRect = oldScalingRect;

            // Refill grobs in the original order; a null entry ends the method.
            for (int i = 0; i < oldGrObs.Count; i++)
            {
                GrCurve grob = (GrCurve)(oldGrObs)[i];
                if (grob == null)
                {
                    return;
                }
                grobs.Add(grob);
            }
        }

        /// <summary>
        /// Measures the text height in the given font and rounds it to the nearest integer;
        /// Convert.ToInt32 rounds ties to even for floating values.
        /// </summary>
        private static int GetLabelHeight(System.Drawing.Graphics g, string infoLabel, Font font)
        {
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            return Convert.ToInt32(g.MeasureString(infoLabel, font, new PointF(0, 0), stringFormat).Height);
        }

        /// <summary>
        /// Replaces parts of axisRect with the curve's autoscale range, following the axis scaling
        /// modes. When the entry at grobIndex is null, axisRect is left unchanged.
        /// </summary>
        public void SetAxisRects(int grobIndex, ref RectangleF axisRect, ref RectangleF zoomAxisRect)
        {
            object oGrob = grobs[grobIndex];
            if (oGrob == null)
            {
                return;
            }
            GrCurve grob = (GrCurve)oGrob;
            if (this.xaxisScaling == ScalingType.Normalized)
            {
                axisRect.X = grob.autoscaleView.Left;
                axisRect.Width = grob.autoscaleView.Right - axisRect.X;
            }
            if (this.yaxisScaling != ScalingType.Autoscaled)
            {
                axisRect.Y = grob.autoscaleView.Top;
                axisRect.Height = grob.autoscaleView.Bottom - axisRect.Y;
            }
        }

        /// <summary>
        /// Paints parts of one scale strip white before it is redrawn. The clip is reset to
        /// boundingLP, replacing any earlier clip, and two rectangles are filled. For the left side
        /// the second one covers the tick band from largeTick inside leftScales.Right to that edge,
        /// between the top and bottom strips; for the top side both are the whole topScales.
        /// </summary>
        public void EraseScaleRect(System.Drawing.Graphics g, ScaleType type, Rectangle viewport)
        {
            Rectangle eraseRect = new Rectangle(0, 0, 0, 0);
            Rectangle eraseRect2 = new Rectangle(0, 0, 0, 0);

            switch (type)
            {
                case ScaleType.ScaleLeft:
                    eraseRect = eraseRect2 = leftScales;
                    int inset = leftScales.Right - largeTick;
                    eraseRect.Width = eraseRect2.Width - eraseRect.Width;
                    eraseRect.Height = eraseRect2.Height - eraseRect.Height;


                    int right = viewport.Bottom + largeTick;
                    int left = viewport.Top - largeTick;
                    int top = topScales.Bottom;
                    int bottom = bottomScales.Top;

                    Rectangle oldErase = new Rectangle(eraseRect.Left, left, eraseRect.Right - eraseRect.Left, right - left);

                    Rectangle oldErase02 = new Rectangle(inset, top, eraseRect2.Right - inset, bottom - top);

                    eraseRect2 = oldErase02;
                    eraseRect = oldErase;
                    break;

                case ScaleType.ScaleRight:
                    eraseRect = eraseRect2 = rightScales;
                    // For the right side, the tick band runs from rightScales.Left to largeTick
                    // beyond it, between the top and bottom strips.
                    int inset2 = rightScales.Left + largeTick;
                    eraseRect.Width = eraseRect2.Width - eraseRect.Width;
                    eraseRect.Height = eraseRect2.Height - eraseRect.Height;

                    right = viewport.Bottom + largeTick;
                    left = viewport.Top - largeTick;
                    top = topScales.Bottom;
                    bottom = bottomScales.Top;

                    oldErase = new Rectangle(eraseRect.Left, left, eraseRect.Right - eraseRect.Left, right - left);

                    Rectangle oldErase03 = new Rectangle(eraseRect2.Left, top, inset2 - eraseRect2.Left, bottom - top);

                    eraseRect2 = oldErase03;
                    eraseRect = oldErase;
                    break;

                case ScaleType.ScaleBottom:
                    eraseRect = eraseRect2 = bottomScales;
                    // For the bottom side, the band starts at bottomScales.Top and is largeTick
                    // deep; its width is the gap from leftScales.Right to rightScales.Left.
                    int inset4 = bottomScales.Top + largeTick;
                    eraseRect.Width = eraseRect2.Width - eraseRect.Width;
                    eraseRect.Height = eraseRect2.Height - eraseRect.Height;
                    left = leftScales.Right;
                    right = rightScales.Left;
                    Rectangle oldErase05 = new Rectangle(eraseRect.Left, eraseRect.Top, eraseRect.Right - eraseRect.Left, eraseRect.Bottom - eraseRect.Top);

                    Rectangle oldErase06 = new Rectangle(eraseRect2.Left, eraseRect2.Top, right - left, inset4 - eraseRect2.Top);

                    eraseRect2 = oldErase06;
                    eraseRect = oldErase05;
                    break;

                case ScaleType.ScaleTop:
                    eraseRect = eraseRect2 = topScales;
                    break;
            }
            g.SetClip(boundingLP);
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, eraseRect2);
            g.FillRectangle(brush, eraseRect);
        }

        /// <summary>
        /// This adds a grob to the set of grobs associated with this plot.
        /// It will recalculate scale values as necessary.
        /// </summary>
        /// <param name="grobToAdd">The grob to be added.</param>
        /// <param name="rescale">Flag to indicate that the plot should be rescaled after adding a grob.</param>
        public virtual void AddGrob(GrCurve grobToAdd, bool rescale)
        {
            // The curve is appended to grobs on every call, even when it is already there, but
            // added to grobsScaling only when no entry there is null or shares its id. With
            // rescale, its autoscale range comes from GetMinMax over an all-NaN request,
            // optionally overridden in y, and becomes both its current and full axis; grobFlag
            // then makes the next Draw redo the layout.
            if (rescale)
            {
                this.scalingRect = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);
                grobToAdd.autoscaleView = grobToAdd.GetMinMax(this.scalingRect);

                // Manual y scaling: a minimum of -1 and a maximum of 3 give Y -1 and Height 4.
                if (grobToAdd.yAxisIndividualScaling == GrCurve.ScalingType.ManualScaled)
                {
                    grobToAdd.autoscaleView.Y = grobToAdd.yAxisIndividualScalingMinY;
                    grobToAdd.autoscaleView.Height = grobToAdd.yAxisIndividualScalingMaxY - grobToAdd.autoscaleView.Y;
                }
                grobToAdd.currentAxis = grobToAdd.autoscaleView;
                grobToAdd.fullAxis = grobToAdd.autoscaleView;
                grobFlag = true;
            }
            grobs.Add(grobToAdd);

            // Add the grob to the scaling group if required.
            if (grobsScaling != null)
            {
                bool bAddGrobToScaling = true;

                for (int i = 0; i < grobsScaling.Count; i++)
                {
                    GrCurve grob = (GrCurve)grobsScaling[i];
                    if (grob == null)
                    {
                        bAddGrobToScaling = false;
                    }
                    else if (grob.id == grobToAdd.id)
                    {
                        bAddGrobToScaling = false;
                    }
                }
                if (bAddGrobToScaling)
                {
                    grobsScaling.Add(grobToAdd);
                }
            }
        }

        /// <summary>
        /// Chooses which visible curves are in the stack view and whether the right scrollbar is
        /// shown. When every curve can have at least autoStackSize pixels, all are shown; otherwise
        /// a window of curves starting at rightSBScrollPos is shown and the right scrollbar is
        /// turned on. Flag changes go through AddFeature and SubtractFeature, so saveFlags and
        /// scrollbarFlags follow them.
        /// </summary>
        public void ArrangeStack()
        {
            int nVisible = 0;
            int nStackCount = 0;

            String overlayType = "STACK";
            if (xmlDrawDefPlot2D != null)
            {
                overlayType = xmlDrawDefPlot2D["overlayType"].InnerText;
            }

            if (overlayType != "STACK" || grobs.Count <= 1)
            {
                SubtractFeature(GFF_RIGHT_SCROLLBAR);

                for (int i = 0; i < grobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)grobs[i];

                    if (grob.visible)
                    {
                        grob.inStackView = true;
                    }
                }
                return;
            }

            {
                for (int i = 0; i < grobs.Count; i++)
                {
                    GrCurve grob = (GrCurve)grobs[i];
                    if (grob.visible)
                    {
                        nVisible++;
                        if (grob.inStackView)
                        {
                            nStackCount += 1;
                        }
                    }
                }

                Boolean ShowAutoStack = true;
                if (xmlDrawDefPlot2D != null)
                {
                    // Convert.ToBoolean accepts True or False in any case. When a draw def is set,
                    // autoStack and autoStackSize must exist in it.
                    ShowAutoStack = Convert.ToBoolean(xmlDrawDefPlot2D["autoStack"].InnerText);
                }
                int spectrumHeight = 0;
                if (xmlDrawDefPlot2D != null)
                {
                    spectrumHeight = XmlConvert.ToInt32(xmlDrawDefPlot2D["autoStackSize"].InnerText);
                }

                if (nVisible == 0)
                {
                    SubtractFeature(GFF_RIGHT_SCROLLBAR);
                    return;
                }

                // For example, boundingLP 600 high, autoStackSize 200 and 5 visible curves give
                // 120 per curve. That is under 200, so the scrolling branch runs with 600 / 200 =
                // 3 curves shown and a scroll range of 2.
                int heightPerOverlay = boundingLP.Height / nVisible;

                if (heightPerOverlay < spectrumHeight || ShowAutoStack == false)
                {
                    AddFeature(GFF_RIGHT_SCROLLBAR);
                    int stackCount = spectrumHeight != 0 ? boundingLP.Height / spectrumHeight : 1;
                    if (stackCount < 1)
                    {
                        stackCount = 1;
                    }
                    // With autoStack off, the draw def's stackCount sets how many curves are
                    // shown; a stackCount of 0 shows none.
                    if (ShowAutoStack == false)
                    {
                        int forcedSpecStackCount = 0;
                        if (xmlDrawDefPlot2D != null)
                        {
                            forcedSpecStackCount = XmlConvert.ToInt32(xmlDrawDefPlot2D["stackCount"].InnerText);
                        }
                        stackCount = forcedSpecStackCount;
                    }
                    rightSBScrollRange = nVisible - stackCount;

                    int index = 0;
                    for (int i = 0; i < grobs.Count; i++)
                    {
                        GrCurve grob = (GrCurve)grobs[i];

                        if (grob.visible)
                        {
                            // Visible curves from index rightSBScrollPos onward are taken until
                            // stackCount runs out. With scroll position 1 and 3 slots, visible
                            // indices 1 to 3 are shown and 0 and 4 are not.
                            if (index >= rightSBScrollPos && stackCount > 0)
                            {
                                grob.inStackView = true;
                                stackCount--;
                            }
                            else
                            {
                                grob.inStackView = false;
                            }
                            index++;
                        }
                    }
                }
                else
                {
                    SubtractFeature(GFF_RIGHT_SCROLLBAR);
                    for (int i = 0; i < grobs.Count; i++)
                    {
                        GrCurve grob = (GrCurve)grobs[i];

                        if (grob.visible)
                        {
                            grob.inStackView = true;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the curve from both grobs and grobsScaling; with rescale, the next Draw reruns
        /// the layout.
        /// </summary>
        public void RemoveGrob(GrCurve grobToRemove, bool rescale)
        {
            grobs.Remove(grobToRemove);
            // Remove the grob to the scaling group if required.
            grobsScaling.Remove(grobToRemove);
            if (rescale)
            {
                grobFlag = true;
            }
        }

        /// <summary>
        /// Requests layout and scaling on the next Draw without changing any curve.
        /// </summary>
        public void Rescale()
        {
            this.grobFlag = true;
        }

        /// <summary>
        /// Fills the shared cFormat with tick positions for one curve's axis range and viewport
        /// size. Both bAuto flags are true, so the last branch runs for each axis: it formats from
        /// the curve's currentAxis extents, the viewport's pixel size, 10, and -1, -1. The extents
        /// are copied into locals before being passed by reference, so the curve's currentAxis is
        /// left as it was.
        /// </summary>
        public void CalculateScale(GrCurve grob)
        {
            // Set a convenience variable, so that we can easily
            // change the scale without changing the underling
            // implementation of the PlotDrawable2D class.
            PlotScale cFormatInternal = cFormat;

            cFormatInternal.SetRotation();

            int iVPWidth = grob.viewport.Right - grob.viewport.Left;
            int iVPHeight = grob.viewport.Bottom - grob.viewport.Top;

            // Determine whether or not to autoscale.
            bool bAutoXAxis = true;
            bool bAutoYAxis = true;
            int XAxisMinTicks = int.MinValue;
            int XAxisMaxTicks = int.MinValue;
            int YAxisMinTicks = int.MinValue;
            int YAxisMaxTicks = int.MinValue;
            Double XAxisAtX = int.MinValue;
            Double YAxisAtX = int.MinValue;

            RectangleF axis = grob.currentAxis;
            UInt32 flags = 0;

            if (bAutoXAxis == false && double.IsNaN(XAxisAtX) == true)
            {
                if (XAxisMinTicks != int.MinValue || XAxisMaxTicks != int.MinValue)
                {
                    flags = 33554432;
                    double left = axis.Left;
                    double right = axis.Right;
                    cFormatInternal.xAxis.Format(ref left, ref right, Math.Abs(iVPWidth),
                        10, XAxisMinTicks, XAxisMaxTicks, flags);
                }
            }
            else if (bAutoXAxis == false)
            {
                flags = 33554432;
                double left = axis.Left;
                double right = axis.Right;

                cFormatInternal.xAxis.Format(ref left, ref right, Math.Abs(iVPWidth), 10,
                    XAxisAtX, XAxisMaxTicks, flags);
            }
            else
            {
                double left = axis.Left;
                double right = axis.Right;
                cFormatInternal.xAxis.Format(ref left, ref right, grob.viewport.Width, 10, -1, -1, 0);
            }
            if (bAutoYAxis == false && double.IsNaN(YAxisAtX) == true)
            {
                if (YAxisMinTicks != int.MinValue || YAxisMaxTicks != int.MinValue)
                {
                    flags = 33554432;
                    double bottom = axis.Bottom;
                    double top = axis.Top;
                    cFormatInternal.yAxis.Format(ref bottom, ref top, Math.Abs(iVPHeight),
                         10, YAxisMinTicks, YAxisMaxTicks, 0);
                }
            }
            else if (bAutoYAxis == false)
            {
                flags = 33554432;
                double bottom = axis.Bottom;
                double top = axis.Top;
                cFormatInternal.yAxis.Format(ref bottom, ref top, Math.Abs(iVPHeight),
                    10, YAxisAtX, YAxisMaxTicks, 0);
            }
            else
            {
                double bottom = axis.Bottom;
                double top = axis.Top;
                int maxTicks = 10;
                if (xmlDrawDefPlot2D != null)
                {
                    maxTicks = XmlConvert.ToInt32(xmlDrawDefPlot2D["yAxisMinorTicks"].InnerText);
                }

                cFormatInternal.yAxis.Format(ref bottom, ref top, grob.viewport.Height, 10,
                    -1, -1, 0);
            }
        }

        /// <summary>
        /// Always reports that no alternate scales exist.
        /// </summary>
        public bool HasAltScales()
        {
            return false;
        }

        /// <summary>
        /// Sizes the margins, writes the data viewport measured from boundingLP, and then lets
        /// ArrangeScales place the strips and scrollbars. indentRect's X and Y collect the left and
        /// top margins, and its Height collects the bottom margin. Example with default flags,
        /// scrollbars on, 30-pixel y labels, 5-character x labels, an empty bottom title and
        /// boundingLP 0,0,800,600: X = 1 + 16 + 40 + 6 = 63, Y is clamped to 20, and Height = -5 +
        /// 46 + 28 = 69. The viewport then runs from 63,20 to 784,511.
        /// </summary>
        public void ArrangeOnePlotElements(
            Graphics g,
            ref Rectangle viewport)
        {
            bool biscalingvisible = true;

            iInLeft = iInRight = 1;
            iInBottom = iInTop = 1;

            // The indent starts at X 1, Y 1, Width 0 and Height 0, since right minus left and top
            // minus bottom are both 0.
            Rectangle indentRect = new Rectangle(iInLeft, iInTop, iInRight - iInLeft, iInTop - iInBottom);

            bool useScrollbars = false;

            if (xmlDrawDefPlot2D != null)
            {
                XmlElement field = xmlDrawDefPlot2D["useScrollbars"];
                if (field != null)
                {
                    useScrollbars = XmlConvert.ToBoolean(field.InnerText.ToLower());
                }
            }

            // Without useScrollbars the left, top and bottom scrollbars take no width, though
            // their flag bits still add INDENT_SPACE; the right scrollbar reserve always uses
            // SCROLL_BAR_WIDTH.
            if (useScrollbars)
            {
                iScrollBarWidth = SCROLL_BAR_WIDTH;
            }
            else
            {
                iScrollBarWidth = 0;
            }
            Size scrollSize = new Size(iScrollBarWidth, iScrollBarWidth);
            Size scrollSizeRight = new Size(PlotDrawable2D.SCROLL_BAR_WIDTH, PlotDrawable2D.SCROLL_BAR_WIDTH);

            if ((this.iFlags & PlotDrawable2D.GFF_LEFT_SCROLLBAR) != 0)
            {
                indentRect.X += scrollSize.Width + INDENT_SPACE;
                indentRect.Width -= scrollSize.Width + INDENT_SPACE;
            }
            if ((iFlags & PlotDrawable2D.GFF_TOP_SCROLLBAR) != 0)
            {
                indentRect.Y += scrollSize.Height + INDENT_SPACE;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCROLLBAR) != 0)
            {
                indentRect.Height -= 5;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_SCROLLBAR) != 0)
            {
                indentRect.Width += scrollSizeRight.Width + PlotDrawable2D.INDENT_SPACE;
            }

            PlotLabelInfo labelInfo = new PlotLabelInfo();
            AddLabelExtents(g, ref indentRect, ref labelInfo);

            ScaleLabelInfo scaleLabel = new ScaleLabelInfo();
            GetScaleLabelInfo(g, biscalingvisible, ref indentRect, ref scaleLabel);

            int iMaxTick = Math.Max(largeTick, smallTick);

            // A scale bit adds the label width plus a large tick, while a tick-only bit sets that
            // margin to the longer tick length, replacing what had been collected.
            if ((this.iFlags & PlotDrawable2D.GFF_LEFT_SCALES) != 0)
            {
                indentRect.X += scaleLabel.widthV + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_LEFT_TICKS) != 0)
            {
                indentRect.X = iMaxTick;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_SCALES) != 0)
            {
                indentRect.Width += scaleLabel.widthV + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_TICKS) != 0)
            {
                indentRect.Width = iMaxTick;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_TOP_SCALES) != 0)
            {
                indentRect.Y += scaleLabel.heightH + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_TOP_TICKS) != 0)
            {
                indentRect.Y = iMaxTick;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCALES) != 0)
            {
                indentRect.Height += scaleLabel.heightH + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_TICKS) != 0)
            {
                indentRect.Height = iMaxTick;
            }

            // Keep half a label height above and below the viewport, and half a label width beside
            // it, so end labels centered on the viewport edges stay inside the bounds.
            if ((this.iFlags & (PlotDrawable2D.GFF_LEFT_SCALES |
                PlotDrawable2D.GFF_RIGHT_SCALES)) != 0)
            {
                if (indentRect.Top < scaleLabel.heightV / 2)
                {
                    indentRect.Y = scaleLabel.heightV / 2;
                }
                if (indentRect.Bottom < scaleLabel.heightV / 2)
                {
                    indentRect.Height = scaleLabel.heightV / 2 - indentRect.Top;
                }
            }
            if ((this.iFlags & (PlotDrawable2D.GFF_BOTTOM_SCALES |
                PlotDrawable2D.GFF_TOP_SCALES)) != 0)
            {
                if (indentRect.Left < scaleLabel.widthH / 2)
                {
                    indentRect.X = scaleLabel.widthH / 2;
                }
                if (indentRect.Right < scaleLabel.widthH / 2)
                {
                    indentRect.Width = scaleLabel.widthH / 2 - indentRect.Left;
                }
            }

            // Pointer coordinates reserve 28 more pixels at the bottom when the bottom title will
            // not be drawn.
            if ((this.iFlags & PlotDrawable2D.GFF_XY_COORD) != 0)
            {
                int minY = 8;
                if ((GetLabel("bottomLabel") == "")  ||
                    ((this.iFlags & PlotDrawable2D.GFF_NO_X_LABELS) != 0) ||
                    ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCALES) == 0))
                {
                    Boolean bottomAlt = true, bottomVisible = true, leftVisible = true, leftAlt = true;

                    if (bottomAlt || bottomVisible || leftVisible || leftAlt)
                    {
                        indentRect.Height += minY + 20;
                    }
                }
            }

            // The right edge ignores indentRect and always leaves SCROLL_BAR_WIDTH plus one pixel.
            int iLeft = boundingLP.Left + indentRect.Left;
            int iTop = boundingLP.Top + indentRect.Top;
            int iRight = boundingLP.Right - scrollSizeRight.Width - 1;
            int sbHeight = 0;
            if ((scrollSize.Height == 0) && useScrollbars)
            {
                sbHeight = SCROLL_BAR_WIDTH;
            }
            int iBottom = boundingLP.Bottom - indentRect.Bottom + sbHeight;

            viewport.X = iLeft;
            viewport.Y = iTop;
            viewport.Width = iRight - iLeft;
            viewport.Height = iBottom - iTop;

            ArrangeScales(
                g,
                ref labelInfo,
                ref scaleLabel,
                ref scrollSize,
                ref scrollSizeRight,
                viewport);
        }

        /// <summary>
        /// Places the four scale strips around the viewport and the scrollbar rectangles outside
        /// them. oldScales starts empty, and its Left, Top, Right and Bottom are built up as margin
        /// sizes, not as a position, then used as strip widths and heights.
        /// </summary>
        public void ArrangeScales(
            Graphics g,
            ref PlotLabelInfo labelInfo,
            ref ScaleLabelInfo scaleLabel,
            ref Size scrollSize,
            ref Size scrollSizeRight,
            Rectangle viewport)
        {
            Rectangle oldScales = Rectangle.Empty;

            int iMaxTick = Math.Max(largeTick, smallTick);

            if ((this.iFlags & PlotDrawable2D.GFF_LEFT_SCALES) != 0)
            {
                oldScales.X += scaleLabel.widthV + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_LEFT_TICKS) != 0)
            {
                oldScales.X = iMaxTick;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_TOP_SCALES) != 0)
            {
                oldScales.Y += scaleLabel.heightH + largeTick;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_TOP_TICKS) != 0)
            {
                oldScales.Y = iMaxTick;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_SCALES) != 0)
            {
                oldScales.Width = scaleLabel.widthV + largeTick + oldScales.Right - oldScales.Left;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_TICKS) != 0)
            {
                oldScales.Width = iMaxTick - oldScales.Left;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCALES) != 0)
            {
                oldScales.Height = oldScales.Bottom + scaleLabel.heightH + largeTick - oldScales.Top;
            }
            else if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_TICKS) != 0)
            {
                oldScales.Height = iMaxTick - oldScales.Top;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_NO_Y_LABELS) == 0 &&
                labelInfo.lLabel != "" &&
                (this.iFlags & PlotDrawable2D.GFF_LEFT_SCALES) != 0)
            {
                oldScales.X += labelInfo.lLabelSz.Height;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_NO_X_LABELS) == 0 &&
                labelInfo.bLabel != "" &&
                (this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCALES) != 0)
            {
                // This is where the plot title, mouse position and scrollbar text gets drawn.
                // We might want to make the y-coordinates more fine-grained
                oldScales.Height = oldScales.Bottom + labelInfo.bLabelSz.Height - oldScales.Top;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_NO_RIGHT_LABELS) == 0 &&
                labelInfo.rLabel != "" &&
                (this.iFlags & PlotDrawable2D.GFF_RIGHT_SCALES) != 0)
            {
                oldScales.Width = oldScales.Right + labelInfo.rLabelSz.Height - oldScales.Left;
            }
            if ((this.iFlags & PlotDrawable2D.GFF_NO_TOP_LABELS) == 0 &&
                labelInfo.tLabel != "" &&
                (this.iFlags & PlotDrawable2D.GFF_TOP_SCALES) != 0)
            {
                oldScales.Y += labelInfo.tLabelSz.Height;
            }

            // The left strip ends one pixel left of the viewport and is oldScales.Left wide. Left
            // and right strips extend heightH above and below the viewport, and top and bottom
            // strips extend widthH past each side, giving end labels room.
            int left = viewport.Left - 1;
            int top = viewport.Top - scaleLabel.heightH;
            int new_inset = left - oldScales.Left;
            int bottom = viewport.Bottom + scaleLabel.heightH;
            leftScales.X = new_inset;
            leftScales.Y = top;
            leftScales.Width = left - new_inset;
            leftScales.Height = bottom - top;

            left = viewport.Right;
            int right = left + oldScales.Right;
            top = viewport.Top - scaleLabel.heightH;
            bottom = viewport.Bottom + scaleLabel.heightH;
            rightScales.X = left;
            rightScales.Y = top;
            rightScales.Width = right - left;
            rightScales.Height = bottom - top;

            left = viewport.Left - scaleLabel.widthH;
            right = viewport.Right + scaleLabel.widthH;
            top = viewport.Bottom;
            bottom = top + oldScales.Bottom;
            bottomScales.X = left;
            bottomScales.Y = top;
            bottomScales.Width = right - left;
            bottomScales.Height = bottom - top;

            left = viewport.Left - scaleLabel.widthH;
            right = viewport.Right + scaleLabel.widthH;
            top = viewport.Top;
            int y = top - oldScales.Top;
            topScales.X = left;
            topScales.Y = y;
            topScales.Width = right - left;
            topScales.Height = top - y;

            // All scrollbars are reset first, so a cleared bit leaves its rectangle empty.
            rLeftsb = Rectangle.Empty;
            rRightsb = Rectangle.Empty;
            rBottomsb = Rectangle.Empty;
            rTopsb = Rectangle.Empty;

            int buttonX = 0;

            if ((this.iFlags & PlotDrawable2D.GFF_LEFT_SCROLLBAR) != 0)
            {
                int tempLeft = leftScales.Left - 1 - scrollSize.Width;
                int tempTop = viewport.Top;
                // Once a stack has been laid out, the side scrollbars start at the first band's
                // top instead of the viewport's.
                if (this.topStackY != int.MaxValue)
                {
                    tempTop = this.topStackY;
                }
                int tempRight = leftScales.Left - 1;
                int tempBottom = bottomScales.Top;

                rLeftsb.X = tempLeft;
                rLeftsb.Y = tempTop;
                rLeftsb.Width = tempRight - tempLeft;
                rLeftsb.Height = tempBottom - tempTop;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCROLLBAR) != 0)
            {
                int tempLeft = viewport.Left;
                int tempTop = bottomScales.Bottom + buttonX + 1;
                int tempRight = viewport.Right;
                int tempBottom = bottomScales.Bottom + buttonX + 1 + scrollSize.Height;

                rBottomsb.X = tempLeft;
                rBottomsb.Y = tempTop;
                rBottomsb.Width = tempRight - tempLeft;
                rBottomsb.Height = tempBottom - tempTop;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_RIGHT_SCROLLBAR) != 0)
            {
                int tempLeft = viewport.Right + 1;
                int tempTop = viewport.Top;
                if (this.topStackY != int.MaxValue)
                {
                    tempTop = this.topStackY;
                }
                int tempRight = viewport.Right + 1 + scrollSizeRight.Width;
                // The right scrollbar ends at bottomStackY, the bottom-scale top of the last
                // stacked band.
                int tempBottom = this.bottomStackY;

                rRightsb.X = tempLeft;
                rRightsb.Y = tempTop;
                rRightsb.Width = tempRight - tempLeft;
                rRightsb.Height = tempBottom - tempTop;
            }

            if ((this.iFlags & PlotDrawable2D.GFF_TOP_SCROLLBAR) != 0)
            {
                int tempLeft = viewport.Left;
                int tempTop = topScales.Top - 1 - scrollSize.Height;
                int tempRight = viewport.Right;
                int tempBottom = topScales.Top - 1;

                rTopsb.X = tempLeft;
                rTopsb.Y = tempTop;
                rTopsb.Width = tempRight - tempLeft;
                rTopsb.Height = tempBottom - tempTop;
            }
        }

        /// <summary>
        /// Reserves tick-label space. widthV is the wider of the first and last vertical labels
        /// plus 30 and then minus 20, so the measured width plus 10; a 30-pixel label gives 40.
        /// widthH is the character-count estimate from GetScaleLabelWidthH, and both heights end
        /// fixed at 40.
        /// </summary>
        private void GetScaleLabelInfo(
            Graphics g,
            bool bVertical,
            ref Rectangle indentRect,
            ref ScaleLabelInfo scaleLabel)
        {
            Size minSize = new Size(8, 8);
            scaleLabel.heightH = scaleLabel.heightV = minSize.Height;

            int minY = minSize.Height + largeTick + 4;

            if (((this.iFlags & PlotDrawable2D.GFF_BOTTOM_SCALES) != 0) &&
                ((this.iFlags & PlotDrawable2D.GFF_TOP_SCALES) != 0))
            {
                minY += minY;
            }

            int maxHeight = boundingLP.Height - indentRect.Top - indentRect.Bottom - minY;

            int iWidthV = GetScaleLabelWidthV(g, this.cFormat);
            int iWidthV_Alt = iWidthV;     // currently there is no alt for the left axis
            scaleLabel.widthV = Math.Max(iWidthV, iWidthV_Alt);
            scaleLabel.widthV += 30;

            int minX = scaleLabel.widthV + largeTick + 4;

            if (((this.iFlags & PlotDrawable2D.GFF_LEFT_SCALES) != 0) &&
                ((this.iFlags & PlotDrawable2D.GFF_RIGHT_SCALES) != 0))
            {
                minX += minX;
            }

            int maxWidth = boundingLP.Width - indentRect.Left - indentRect.Right - minX;
            int iWidthH = GetScaleLabelWidthH(g, this.cFormat);
            int iWidthH_ALT = iWidthH;
            scaleLabel.widthH = Math.Max(iWidthH, iWidthH_ALT);

            scaleLabel.heightH = 40;
            scaleLabel.widthV = scaleLabel.widthV - 20;
            scaleLabel.heightV = 40;
        }

        /// <summary>
        /// Measures the first and last vertical-axis labels in the axis font and returns the wider
        /// one, rounded to whole pixels. Empty labels fall back to those saved by ArrangeElements,
        /// so the width holds steady while cFormat has a scale without labels.
        /// </summary>
        public int GetScaleLabelWidthV(
            Graphics g,
            PlotScale scaleInfo)
	{
            string first = scaleInfo.VertAxis().FirstLabel;
            string last = scaleInfo.VertAxis().LastLabel;

            if (first == "")
            {
                first = firstYLabel;
            }
            if (last == "")
            {
                last = lastYLabel;
            }

            Font font = axisStyle.Font;
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            SizeF size = g.MeasureString(first, font, new PointF(0, 0), stringFormat);

            int iFirst = Convert.ToInt32(size.Width);

            SizeF size2 = g.MeasureString(last, font, new PointF(0, 0), stringFormat);

            int iLast = Convert.ToInt32(size2.Width);

            return Math.Max(iFirst, iLast);
        }

        /// <summary>
        /// For example, labels 0 and -10.5 give 8 and 40, so 40 is returned.
        /// </summary>
        public int GetScaleLabelWidthH(
            Graphics g,
            PlotScale scaleInfo)
	{
            string first = scaleInfo.HorzAxis().FirstLabel;
            string last = scaleInfo.HorzAxis().LastLabel;

            // This is not a particularly good way to determin the font
            // width, especially since we are moving to using vector fonts,
            // however since this is the way things worked in the past, I've
            // decided to try to mimic the old behavior, and later to change
            // on a wider scale.
            int iFirst = first.Length * 8;
            int iLast = last.Length * 8;

            return Math.Max(iFirst, iLast);

        }

        /// <summary>
        /// Changes neither argument, so the titles and sizes that ArrangeScales reads from
        /// labelInfo keep their default values and add no margin.
        /// </summary>
        public void AddLabelExtents(
            Graphics g,
            ref Rectangle indentRect, 
            ref PlotLabelInfo labelInfo)
	    {
        }
    }
}
