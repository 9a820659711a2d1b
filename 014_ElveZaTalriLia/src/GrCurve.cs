using System;
using System.Drawing;
using System.Xml;

namespace ElveZa.TalriLia
{
    // <summary>
    // A Grob decorated with Data2D. This is one of the intermediate objects that encapsulates Grob.
    // </summary>
    // 
    public class GrCurve : Grob
    {
        public Data2D data2D;
        public Rectangle viewport;
        public RectangleF fullAxis;
        public RectangleF currentAxis;
        public bool isIndividualZoomed;
        public int drawingFilter;
        public string infoLabel;
        public ScalingType yAxisIndividualScaling;
        public float yAxisIndividualScalingMinY;
        public float yAxisIndividualScalingMaxY;
        public bool inStackView = true;
        public bool addFluff = true;
        public RectangleF fullAnnotationView = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);

        [NonSerialized]
        public ElveZa.Remote.IRemote iRemote;

        public enum ScalingType
        {
            AutoScaled,
            ManualScaled
        }

        public GrCurve()
        {
            infoLabel = "";
        }

        // <summary>
        // Returns the minimum and maximum x, y values of data2d in this grob.
        // The input RectangleF r is used as a hint to set the minima and maxima
        // </summary>
        // 
        // <param name="r">If any member data is NaN, it is ignroed, otherwise passed on
        // as a hint.  In particular, if any field is NaN, GrCurve generates a hint</param>
        // 
        // <returns>RectangleF containing minimum x,y top left, and maximum x,y bottom left</returns>
        public override RectangleF GetMinMax(RectangleF r)
        {
            float xMin = r.Left;
            float xMax = r.Right;
            // convention for winforms coords
            float yMin = r.Top;
            float yMax = r.Bottom;
            // With fewer than two points no line can be drawn, so a unit view is used for any
            // bound the hint leaves NaN.
            if (data2D == null || data2D.Count <= 1)
            { 
                // return a defalt side of 1 centered at 0,0 but flipped in winforms coords 0-->-1
                if (float.IsNaN(xMin))
                    xMin = 0;
                if (float.IsNaN(xMax))
                    xMax = 1;
                if (float.IsNaN(yMin))
                    yMin = 0;
                if (float.IsNaN(yMax))
                    yMax = 1;
                RectangleF defaultSansDataView = new RectangleF(xMin, yMax, xMax - xMin, yMax - yMin);
                autoscaleView = defaultSansDataView;
                base.GetMinMax(defaultSansDataView);
                currentView = autoscaleView;
            }
            else
            {
                int numPoints = data2D.Count;

                if (float.IsNaN(r.Left))
                    xMin = data2D.XMin;
                if (float.IsNaN(r.Right))
                    xMax = data2D.XMax;
                // Y range gets 5 percent padding on each side; e.g. data 10 to 30 gives 9 to 31,
                // and a flat line is widened by 0.01 each way first.
                if (float.IsNaN(r.Top) || float.IsNaN(r.Bottom))
                {
                    float dataYMin = 0;
                    dataYMin = data2D.YMin;
                    float dataYMax = 0;
                    // When the annotation view's top is set, dataYMax stays 0 instead of the data
                    // maximum.
                    if (float.IsNaN(fullAnnotationView.Top))
                        dataYMax = data2D.YMax;
                    if (dataYMax - dataYMin == 0)
                    {
                        dataYMin -= .01f;
                        dataYMax += .01f;
                    }
                    float dataYHeight = dataYMax - dataYMin;
                    if (float.IsNaN(r.Top))
                    {
                        if (this.addFluff)
                            yMin = dataYMin - dataYHeight * .05f;
                        else yMin = dataYMin;
                    }
                    if (float.IsNaN(r.Bottom))
                        yMax = dataYMax + dataYHeight * .05f;
                }


                autoscaleView = new RectangleF(xMin, yMin, xMax - xMin, yMax - yMin);
                base.GetMinMax(r);
                currentView = autoscaleView;
                // NaN forces the Y-at-X readout to be recomputed against the new view.
                yAtX = Double.NaN;// force Y for X recalc
            }
            return autoscaleView;
        }

        // <summary>
        // This is the drawing command. This is called by Grob.Render() which is
        // in turn called by Figure.Render(). It takes in a drawing terminal (Graphics),
        // translation/dilation/trigonometry function (ConvertCoordinates) and a drawing directive (XmlNode).
        // NOTE: This is invariably called from within Figure.Render().
        // NOTE: This has no knowledge of to which Figure it belongs, just its coordinate conversion.
        // </summary>
        // 
        // <param name="g">Grpahics terminal on which to draw</param>
        // <param name="convert">Conversion functionality between logical to winform points</param>
        // <param name="drawDef">XML node containing drawing directions for this curve</param>
        // 
        public override void Draw(Graphics g, ConvertCoordinates convert, XmlNode drawDef)
        {
            if (data2D != null)
            {
                int count = data2D.Count;
                // A single point is counted as two so that the count matches what GetMinMax
                // expects.
                if (data2D.Count == 1)
                    count++;

                Point[] points = new Point[2];
                int numberOfPoints = 0;
                Pen pen4Drawing;
                if (selected)
                    pen4Drawing = penSelected;
                else
                    pen4Drawing = pen;

                System.Drawing.RectangleF r = g.ClipBounds;

                int boundsLeft = (int)r.Left;
                int boundsRight = (int)Math.Ceiling(r.Right);
                int boundsTop = (int)r.Top;
                int boundsBottom = (int)Math.Ceiling(r.Bottom);

                try
                {
                    for (int i = 0; i < data2D.Count; i++)
                    {
                        // A NaN Y breaks the line, so no segment is drawn across a gap.
                        if (float.IsNaN(data2D[i].Y))
                        {
                            numberOfPoints = 0;
                        }
                        else
                        {
                            if (numberOfPoints < 2)
                            {
                                points[numberOfPoints] = convert.WPtoLP(data2D[i]);
                                numberOfPoints++;
                            }
                        }
                        if (numberOfPoints >= 2)
                        {
                            // test if any point is within bounds
                            if ((points[0].X >= boundsLeft) || (points[1].X >= boundsLeft))
                            {
                                if ((points[0].X <= boundsRight) || (points[1].X <= boundsRight))
                                {
                                    if ((points[0].Y >= boundsTop) || (points[1].Y >= boundsTop))
                                    {
                                        if ((points[0].Y <= boundsBottom) || (points[1].Y <= boundsBottom))
                                        {
                                            g.DrawLine(pen4Drawing, points[0], points[1]);
                                        }
                                    }
                                }
                            }
                            // The end of this segment becomes the start of the next, giving a
                            // continuous polyline.
                            points[0] = points[1];
                            numberOfPoints = 1;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void Init(Data2D d)
        {
            data2D = d;
        }

        public override bool Picked(Graphics g, ConvertCoordinates convert, PickRegion pr, bool doRealPick)
        {
            if (data2D == null || data2D.Count < 2)
                return false;

            float minX = data2D.X(0);
            float maxX = data2D.X(data2D.Count - 1);
            // Handles curves whose x decreases with index.
            if (minX > maxX)
            {
                float temp = minX;
                minX = maxX;
                maxX = temp;
            }
            if (pr.region.Right < minX ||
              pr.region.Left > maxX) return false;

            //constrain but don't return false if only partial, e.g., in middle, overlap
            if (pr.region.Left < minX)
                pr.region.X = minX;
            if (pr.region.Right > maxX)
                pr.region.Width = maxX - pr.region.Left;

            int lowIndexOfRect = data2D.LowIndexOfValue((double)pr.region.Left);
            int highIndexOfRect = data2D.HighIndexOfValue((double)pr.region.Right);
            int indexOfPoints;
            for (indexOfPoints = lowIndexOfRect;
              indexOfPoints < highIndexOfRect; )
            {
                PointF p1 = new PointF(data2D.X(indexOfPoints), data2D.Y(indexOfPoints));
                PointF p2 = new PointF(data2D.X(++indexOfPoints), data2D.Y(indexOfPoints));
                // Any NaN gap inside the picked span ends the search with no hit.
                if (float.IsNaN(p1.Y) || float.IsNaN(p2.Y)) return false;
                if (convert.Clipped(ref p1, ref p2, pr.region)) // that is, the line segment overlaps (that is, "is clipped") into the region
                    return true;
            }
            return false; // no curve in region
        }

    } // GrCurve class
} // ElveZa.TalriLia
