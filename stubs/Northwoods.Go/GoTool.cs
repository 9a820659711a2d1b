// Stand-in for the outside diagram library's mouse tools (Northwoods.Go.GoTool, GoToolLinking,
// GoToolRelinking), written from how the callers use them: a view hands a mouse gesture to the
// first of its tools that can start; the relinking tool reconnects an end of a selected link.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Northwoods.Go
{
    /// <summary>Handles one mouse gesture in a view.</summary>
    [Serializable]
    public abstract class GoTool
    {
        [NonSerialized] private readonly GoView view;

        protected GoTool(GoView view)
        {
            this.view = view;
        }

        public GoView View { get { return view; } }
        public GoDocument Document { get { return view.Document; } }
        public GoSelection Selection { get { return view.Selection; } }
        public GoInputEventArgs LastInput { get { return view.LastInput; } }
        public GoInputEventArgs FirstInput { get { return view.FirstInput; } }

        /// <summary>Whether the tool takes the gesture that starts with FirstInput.</summary>
        public virtual bool CanStart() { return true; }
        public virtual void Start() { }
        public virtual void Stop() { }
        public virtual void DoMouseDown() { }
        public virtual void DoMouseMove() { }
        public virtual void DoMouseUp() { }

        /// <summary>Paints the tool's feedback over the diagram.</summary>
        public virtual void Paint(Graphics g) { }

        /// <summary>The port (an object that is an IGoPort) at the point, if any.</summary>
        protected IGoPort PickPort(PointF p)
        {
            for (GoObject o = view.PickDeepest(p); o != null; o = o.Parent)
                if (o is IGoPort) return (IGoPort)o;
            return null;
        }
    }

    /// <summary>Drags from one port to another; the base of the tools that make and change links.</summary>
    [Serializable]
    public abstract class GoToolLinking : GoTool
    {
        private PointF anchor;
        private bool tracking;

        protected GoToolLinking(GoView view) : base(view) { }

        /// <summary>Whether a link may go from fromPort to toPort.</summary>
        public virtual bool IsValidLink(IGoPort fromPort, IGoPort toPort)
        {
            if (fromPort == null || toPort == null || fromPort == toPort) return false;
            return fromPort.IsValidFrom && toPort.IsValidTo;
        }

        protected void StartTracking(PointF from)
        {
            anchor = from;
            tracking = true;
        }

        public override void DoMouseMove()
        {
            if (tracking) View.Invalidate();
        }

        public override void Stop()
        {
            tracking = false;
            View.Invalidate();
        }

        public override void Paint(Graphics g)
        {
            if (!tracking) return;
            using (Pen p = new Pen(Color.Gray, 1))
            {
                p.DashStyle = DashStyle.Dash;
                g.DrawLine(p, anchor, LastInput.DocPoint);
            }
        }
    }

    /// <summary>Drags an end of the selected link to another port.</summary>
    [Serializable]
    public class GoToolRelinking : GoToolLinking
    {
        private GoLink link;
        private bool fromEnd;

        public GoToolRelinking(GoView view) : base(view) { }

        public override bool CanStart()
        {
            if (FirstInput.Buttons != MouseButtons.Left || !Document.AllowLink) return false;
            PointF p = FirstInput.DocPoint;
            foreach (GoObject o in Selection)
            {
                GoLink l = o as GoLink ?? (o is GoLabeledLink ? ((GoLabeledLink)o).RealLink : null);
                if (l == null || !l.Relinkable || l.PointsCount < 2) continue;
                if (Near(l.GetPoint(0), p)) { link = l; fromEnd = true; return true; }
                if (Near(l.GetPoint(l.PointsCount - 1), p)) { link = l; fromEnd = false; return true; }
            }
            return false;
        }

        private static bool Near(PointF a, PointF b)
        {
            return Math.Abs(a.X - b.X) <= 4 && Math.Abs(a.Y - b.Y) <= 4;
        }

        public override void Start()
        {
            StartTracking(link.GetPoint(fromEnd ? link.PointsCount - 1 : 0));
        }

        public override void DoMouseUp()
        {
            IGoPort port = PickPort(LastInput.DocPoint);
            if (port == null) return;
            IGoPort from = fromEnd ? port : link.FromPort;
            IGoPort to = fromEnd ? link.ToPort : port;
            if (!IsValidLink(from, to)) return;
            View.StartTransaction();
            if (fromEnd) link.FromPort = port; else link.ToPort = port;
            link.CalculateStroke();
            View.FinishTransaction("relinked");
        }

        public override void Stop()
        {
            link = null;
            base.Stop();
        }
    }
}
