// Stand-in for the outside diagram library's strokes and links (Northwoods.Go.GoStroke, GoLink,
// GoLabeledLink), written from how the callers use them: a stroke is a list of points; a link is a
// stroke between two ports that follows them when they move.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
    public enum GoStrokeStyle
    {
        Line,
        Bezier,
        RoundedLine,
        RoundedLineWithJumpOvers,
        LineWithJumpOvers,
        RoundedLineWithJumpGaps,
        LineWithJumpGaps
    }

    /// <summary>How a link's route changes when a port moves.</summary>
    public enum GoLinkAdjustingStyle
    {
        /// <summary>The whole route is calculated again.</summary>
        Calculate,
        /// <summary>Only the end segments follow the ports; the middle of the route stays.</summary>
        End,
        /// <summary>The route is scaled between the new ends.</summary>
        Scale,
        /// <summary>The route is stretched between the new ends.</summary>
        Stretch
    }

    /// <summary>A line through a list of points.</summary>
    [Serializable]
    public class GoStroke : GoShape
    {
        private readonly List<PointF> points = new List<PointF>();
        private GoStrokeStyle style = GoStrokeStyle.Line;
        private bool highlight;
        [NonSerialized] private Pen highlightPen = new Pen(Color.White, 6);
        private bool updatingBounds;

        public const int ChangedPoints = 1201;

        public GoStroke()
        {
            Size = new SizeF(0, 0);
        }

        public int PointsCount { get { return points.Count; } }

        public PointF GetPoint(int i) { return points[i]; }

        public virtual void SetPoint(int i, PointF p)
        {
            PointF[] old = points.ToArray();
            points[i] = p;
            PointsChanged(old);
        }

        public virtual void InsertPoint(int i, PointF p)
        {
            PointF[] old = points.ToArray();
            points.Insert(i, p);
            PointsChanged(old);
        }

        public virtual void RemovePoint(int i)
        {
            PointF[] old = points.ToArray();
            points.RemoveAt(i);
            PointsChanged(old);
        }

        public virtual void SetPoints(PointF[] pts)
        {
            PointF[] old = points.ToArray();
            points.Clear();
            if (pts != null) points.AddRange(pts);
            PointsChanged(old);
        }

        public PointF[] CopyPointsArray() { return points.ToArray(); }

        /// <summary>Sets the points without telling anyone; for a link's own routing.</summary>
        internal void SetPointsQuietly(IList<PointF> pts)
        {
            points.Clear();
            points.AddRange(pts);
        }

        /// <summary>After the points changed: new bounds around them, repaint, tell the parent.</summary>
        protected void PointsChanged(PointF[] old)
        {
            Changed(ChangedPoints, 0, old, NullRect, 0, points.ToArray(), NullRect);
            updatingBounds = true;
            try
            {
                if (points.Count > 0)
                {
                    float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
                    foreach (PointF p in points)
                    {
                        minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
                        maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
                    }
                    RectangleF r = new RectangleF(minX, minY, maxX - minX, maxY - minY);
                    if (r == Bounds)
                    {
                        if (Parent != null) Parent.ChildBoundsChanged(this, r);
                    }
                    else Bounds = r;
                }
            }
            finally { updatingBounds = false; }
        }

        /// <summary>Moving or resizing the stroke moves or scales its points.</summary>
        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            if (updatingBounds || points.Count == 0) return;
            RectangleF now = Bounds;
            float sx = old.Width > 0 ? now.Width / old.Width : 1;
            float sy = old.Height > 0 ? now.Height / old.Height : 1;
            for (int i = 0; i < points.Count; i++)
            {
                PointF p = points[i];
                points[i] = new PointF(now.X + (p.X - old.X) * sx, now.Y + (p.Y - old.Y) * sy);
            }
            OnPointsMoved();
        }

        /// <summary>Called after the points were moved with the bounds.</summary>
        protected virtual void OnPointsMoved()
        {
        }

        public override void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            if (e.SubHint == ChangedPoints) SetPoints((PointF[])e.GetValue(undo));
            else base.ChangeValue(e, undo);
        }

        public virtual GoStrokeStyle Style
        {
            get { return style; }
            set { style = value; Changed(ChangedPen, 0, null, NullRect, 0, null, NullRect); }
        }

        /// <summary>Whether a wider highlight pen is drawn under the stroke.</summary>
        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; Changed(ChangedPen, 0, null, NullRect, 0, null, NullRect); }
        }

        public Pen HighlightPen
        {
            get { return highlightPen; }
            set { highlightPen = value; Changed(ChangedPen, 0, null, NullRect, 0, null, NullRect); }
        }

        public Color HighlightPenColor
        {
            get { return highlightPen == null ? Color.Empty : highlightPen.Color; }
            set { HighlightPen = new Pen(value, HighlightPenWidth); }
        }

        public float HighlightPenWidth
        {
            get { return highlightPen == null ? 0 : highlightPen.Width; }
            set { HighlightPen = new Pen(highlightPen == null ? Color.White : highlightPen.Color, value); }
        }

        /// <summary>The index of the segment nearest to p (0 for the first segment).</summary>
        public int GetSegmentNearPoint(PointF p)
        {
            int best = 0;
            float bestDist = float.MaxValue;
            for (int i = 0; i < points.Count - 1; i++)
            {
                PointF q;
                NearestPointOnLine(points[i], points[i + 1], p, out q);
                float d = (q.X - p.X) * (q.X - p.X) + (q.Y - p.Y) * (q.Y - p.Y);
                if (d < bestDist) { bestDist = d; best = i; }
            }
            return best;
        }

        /// <summary>The point of segment a-b nearest to p; true when p projects inside the segment.</summary>
        public static bool NearestPointOnLine(PointF a, PointF b, PointF p, out PointF result)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float len2 = dx * dx + dy * dy;
            if (len2 == 0)
            {
                result = a;
                return p == a;
            }
            float t = ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2;
            bool inside = t >= 0 && t <= 1;
            t = Math.Max(0, Math.Min(1, t));
            result = new PointF(a.X + t * dx, a.Y + t * dy);
            return inside;
        }

        public override bool ContainsPoint(PointF p)
        {
            float tol = Math.Max(PenWidth, highlight ? HighlightPenWidth : 0) / 2 + 3;
            for (int i = 0; i < points.Count - 1; i++)
            {
                PointF q;
                NearestPointOnLine(points[i], points[i + 1], p, out q);
                if ((q.X - p.X) * (q.X - p.X) + (q.Y - p.Y) * (q.Y - p.Y) <= tol * tol) return true;
            }
            return false;
        }

        internal override PointF[] GetHandlePoints()
        {
            return points.ToArray();
        }

        public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
        {
            float w = Math.Max(PenWidth, highlight ? HighlightPenWidth : 0) / 2 + 2;
            rect.Inflate(w, w);
            return rect;
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (points.Count < 2) return;
            PointF[] pts = points.ToArray();
            // Only Bezier gets special drawing in this stub. Every other style, including the
            // rounded and jump-over ones, is drawn as plain straight segments. GoDiagram's
            // GoStroke instead rounds the corners or draws the jumps and gaps for those styles.
            bool bezier = style == GoStrokeStyle.Bezier && pts.Length % 3 == 1;
            if (highlight && highlightPen != null) DrawPath(g, highlightPen, pts, bezier);
            if (Pen != null) DrawPath(g, Pen, pts, bezier);
        }

        private static void DrawPath(Graphics g, Pen pen, PointF[] pts, bool bezier)
        {
            if (bezier) g.DrawBeziers(pen, pts);
            else g.DrawLines(pen, pts);
        }
    }

    /// <summary>A connection between two ports.</summary>
    public interface IGoLink
    {
        GoObject GoObject { get; }
        IGoPort FromPort { get; set; }
        IGoPort ToPort { get; set; }
    }

    /// <summary>A stroke from one port to another; its route is made by CalculateStroke.</summary>
    [Serializable]
    public class GoLink : GoStroke, IGoLink
    {
        private IGoPort fromPort;
        private IGoPort toPort;
        private bool orthogonal;
        private bool avoidsNodes;
        private bool relinkable = true;
        private GoLinkAdjustingStyle adjustingStyle = GoLinkAdjustingStyle.Calculate;
        private readonly List<PointF> route = new List<PointF>();
        private const float EndSegmentLength = 10;

        public GoObject GoObject { get { return (GoObject)AbstractLink; } }

        /// <summary>The labeled link this link is the line of, or the link itself.</summary>
        public IGoLink AbstractLink
        {
            get { return Parent as GoLabeledLink ?? (IGoLink)this; }
        }

        public IGoPort FromPort
        {
            get { return fromPort; }
            set
            {
                if (fromPort == value) return;
                if (fromPort != null) fromPort.RemoveLink(this);
                fromPort = value;
                if (value != null) value.AddLink(this);
                OnPortChanged(value);
            }
        }

        public IGoPort ToPort
        {
            get { return toPort; }
            set
            {
                if (toPort == value) return;
                if (toPort != null) toPort.RemoveLink(this);
                toPort = value;
                if (value != null) value.AddLink(this);
                OnPortChanged(value);
            }
        }

        public bool Orthogonal { get { return orthogonal; } set { orthogonal = value; } }
        /// <summary>
        /// AvoidsNodes is only stored here, and CalculateStroke never reads it. In GoDiagram, an
        /// orthogonal link with AvoidsNodes set is routed around the nodes in its way.
        /// </summary>
        public bool AvoidsNodes { get { return avoidsNodes; } set { avoidsNodes = value; } }
        public bool Relinkable { get { return relinkable; } set { relinkable = value; } }

        public GoLinkAdjustingStyle AdjustingStyle
        {
            get { return adjustingStyle; }
            set { adjustingStyle = value; }
        }

        /// <summary>A port moved or was set: route the link again, or only its ends (AdjustingStyle End).</summary>
        internal void OnPortChanged(IGoPort port)
        {
            if (fromPort == null || toPort == null || Initializing) return;
            // Scale and Stretch are handled here exactly like End: only the ends move onto the
            // ports, and the middle of the route is kept. GoDiagram instead scales or stretches
            // the whole route to fit between the new ends.
            if (adjustingStyle == GoLinkAdjustingStyle.Calculate || PointsCount < 2)
                CalculateStroke();
            else
                AdjustEnds();
        }

        protected override void OnPointsMoved()
        {
            // The middle of the route moved with the link; its ends stay on the ports.
            if (fromPort != null && toPort != null && PointsCount >= 2) AdjustEnds();
        }

        /// <summary>Makes the route from the from-port to the to-port.</summary>
        public virtual void CalculateStroke()
        {
            GoPort from = fromPort as GoPort, to = toPort as GoPort;
            if (from == null || to == null) return;
            PointF start = from.GetLinkPoint(true), end = to.GetLinkPoint(false);
            route.Clear();
            route.Add(start);
            if (orthogonal)
            {
                float fromDir = from.GetLinkDir(true), toDir = to.GetLinkDir(false);
                if (fromDir < 0) fromDir = Math.Abs(end.X - start.X) >= Math.Abs(end.Y - start.Y) ? (end.X >= start.X ? 0 : 180) : (end.Y >= start.Y ? 90 : 270);
                if (toDir < 0) toDir = (fromDir + 180) % 360;
                PointF startFrom = Step(start, fromDir, EndSegmentLength);
                PointF endTo = Step(end, toDir, EndSegmentLength);
                route.Add(startFrom);
                AddOrthoPoints(startFrom, fromDir, endTo, toDir);
                route.Add(endTo);
            }
            route.Add(end);
            PointF[] old = CopyPointsArray();
            SetPointsQuietly(route);
            PointsChanged(old);
        }

        private static PointF Step(PointF p, float dir, float len)
        {
            double rad = dir * Math.PI / 180;
            return new PointF(p.X + (float)Math.Round(Math.Cos(rad) * len, 3), p.Y + (float)Math.Round(Math.Sin(rad) * len, 3));
        }

        /// <summary>Adds the corners of a horizontal/vertical route between the two end segments.</summary>
        protected virtual void AddOrthoPoints(PointF startFrom, float fromDir, PointF endTo, float toDir)
        {
            bool horizontal = fromDir == 0 || fromDir == 180;
            if (horizontal)
            {
                float midX = (startFrom.X + endTo.X) / 2;
                route.Add(new PointF(midX, startFrom.Y));
                route.Add(new PointF(midX, endTo.Y));
            }
            else
            {
                float midY = (startFrom.Y + endTo.Y) / 2;
                route.Add(new PointF(startFrom.X, midY));
                route.Add(new PointF(endTo.X, midY));
            }
        }

        /// <summary>Moves the end points onto the ports, keeping orthogonal end segments straight.</summary>
        private void AdjustEnds()
        {
            GoPort from = fromPort as GoPort, to = toPort as GoPort;
            if (from == null || to == null) return;
            PointF[] old = CopyPointsArray();
            List<PointF> pts = new List<PointF>(old);
            int n = pts.Count;
            PointF start = from.GetLinkPoint(true), end = to.GetLinkPoint(false);
            if (orthogonal && n >= 3)
            {
                pts[1] = KeepAxis(pts[0], pts[1], start);
                pts[n - 2] = KeepAxis(pts[n - 1], pts[n - 2], end);
            }
            pts[0] = start;
            pts[n - 1] = end;
            SetPointsQuietly(pts);
            PointsChanged(old);
        }

        private static PointF KeepAxis(PointF oldEnd, PointF next, PointF newEnd)
        {
            // A horizontal end segment keeps its y with the new end, a vertical one its x.
            if (oldEnd.Y == next.Y) return new PointF(next.X, newEnd.Y);
            if (oldEnd.X == next.X) return new PointF(newEnd.X, next.Y);
            return next;
        }
    }

    /// <summary>A link made of a line (RealLink) and labels that are laid out along it.</summary>
    [Serializable]
    public class GoLabeledLink : GoGroup, IGoLink
    {
        /// <summary>
        /// This stub holds no label objects, only the line. GoDiagram's GoLabeledLink also has
        /// FromLabel, MidLabel and ToLabel objects that it places along the line.
        /// </summary>
        private readonly GoLink realLink;

        public GoLabeledLink()
        {
            realLink = new GoLink();
            realLink.Selectable = false;
            Add(realLink);
        }

        public GoObject GoObject { get { return this; } }

        public GoLink RealLink { get { return realLink; } }

        public IGoPort FromPort { get { return realLink.FromPort; } set { realLink.FromPort = value; } }
        public IGoPort ToPort { get { return realLink.ToPort; } set { realLink.ToPort = value; } }

        public bool Orthogonal { get { return realLink.Orthogonal; } set { realLink.Orthogonal = value; } }
        public GoStrokeStyle Style { get { return realLink.Style; } set { realLink.Style = value; } }
        public GoLinkAdjustingStyle AdjustingStyle { get { return realLink.AdjustingStyle; } set { realLink.AdjustingStyle = value; } }
        public bool AvoidsNodes { get { return realLink.AvoidsNodes; } set { realLink.AvoidsNodes = value; } }
        public bool Relinkable { get { return realLink.Relinkable; } set { realLink.Relinkable = value; } }
        public Pen Pen { get { return realLink.Pen; } set { realLink.Pen = value; } }
        public Color PenColor { get { return realLink.PenColor; } set { realLink.PenColor = value; } }
        public float PenWidth { get { return realLink.PenWidth; } set { realLink.PenWidth = value; } }
        public bool Highlight { get { return realLink.Highlight; } set { realLink.Highlight = value; } }
        public Pen HighlightPen { get { return realLink.HighlightPen; } set { realLink.HighlightPen = value; } }
        public Color HighlightPenColor { get { return realLink.HighlightPenColor; } set { realLink.HighlightPenColor = value; } }
        public float HighlightPenWidth { get { return realLink.HighlightPenWidth; } set { realLink.HighlightPenWidth = value; } }

        public virtual void CalculateStroke() { realLink.CalculateStroke(); }

        internal override PointF[] GetHandlePoints()
        {
            return realLink.CopyPointsArray();
        }
    }
}
