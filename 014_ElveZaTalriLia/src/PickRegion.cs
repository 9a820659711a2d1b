/*
 * Carries one pick request; GrCurve.Picked compares region with curve x values and may narrow it
 * in place.
 */
using System.Drawing;

namespace ElveZa.TalriLia
{
    public class PickRegion
    {
        public RectangleF region;
        public PointF point;
        public Point logicalPt;
        public bool controlKeyPressed = false;
        public bool shiftKeyPressed = false;
        public bool leftButtonPressed = false;

        public PickRegion() { }
    }//class
}//ElveZa.TalriLia namespace
