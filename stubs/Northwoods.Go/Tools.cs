// Stand-in for the outside diagram library's standard mouse tools (Northwoods.Go.Tools), written
// from how the callers use the view: draw a new link between ports, drag the selection, click to
// select.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go.Tools
{
    /// <summary>Drags from a port to another port to make a new link.</summary>
    [Serializable]
    public class GoToolLinkingNew : GoToolLinking
    {
        private IGoPort fromPort;

        public GoToolLinkingNew(GoView view) : base(view) { }

        public override bool CanStart()
        {
            if (FirstInput.Buttons != MouseButtons.Left || !Document.AllowLink) return false;
            fromPort = PickPort(FirstInput.DocPoint);
            return fromPort != null && fromPort.IsValidFrom && fromPort.GoObject.Layer != null;
        }

        public override void Start()
        {
            StartTracking(fromPort.GoObject.Center);
        }

        public override void DoMouseUp()
        {
            IGoPort toPort = PickPort(LastInput.DocPoint);
            if (!IsValidLink(fromPort, toPort)) return;
            View.StartTransaction();
            GoLink link = new GoLink();
            fromPort.GoObject.Layer.Add(link);
            link.FromPort = fromPort;
            link.ToPort = toPort;
            link.CalculateStroke();
            View.FinishTransaction("new link");
            View.RaiseLinkCreated(link);
            if (link.CanSelect()) View.Selection.Select(link);
        }

        public override void Stop()
        {
            fromPort = null;
            base.Stop();
        }
    }

    /// <summary>Drags the selection; without a drag the gesture is a click.</summary>
    [Serializable]
    public class GoToolDragging : GoTool
    {
        private PointF last;
        private bool moved;

        public GoToolDragging(GoView view) : base(view) { }

        public override bool CanStart()
        {
            if (FirstInput.Buttons != MouseButtons.Left) return false;
            GoObject target = View.PickObject(FirstInput.DocPoint, true);
            return target != null && target.CanMove() && target.CanSelect();
        }

        public override void Start()
        {
            last = FirstInput.DocPoint;
            moved = false;
            GoObject target = View.PickObject(FirstInput.DocPoint, true);
            if (!Selection.Contains(target) && !FirstInput.Control && !FirstInput.Shift)
            {
                // The object is selected when the drag starts, so that it moves.
                Selection.Select(target);
            }
        }

        public override void DoMouseMove()
        {
            PointF p = LastInput.DocPoint;
            if (!moved && Math.Abs(p.X - FirstInput.DocPoint.X) < 3 && Math.Abs(p.Y - FirstInput.DocPoint.Y) < 3) return;
            moved = true;
            View.MoveSelection(new SizeF(p.X - last.X, p.Y - last.Y));
            last = p;
        }

        public override void DoMouseUp()
        {
            if (moved) View.RaiseSelectionFinished();
            else View.DoSingleClick();
        }
    }

    /// <summary>The last tool: a click selects the object under the mouse or clears the selection.</summary>
    [Serializable]
    public class GoToolSelecting : GoTool
    {
        public GoToolSelecting(GoView view) : base(view) { }

        public override void DoMouseUp()
        {
            if (LastInput.Buttons == MouseButtons.Left || FirstInput.Buttons == MouseButtons.Left)
                View.DoSingleClick();
        }
    }
}
