using Northwoods.Go;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElveZa
{
	// The FlowLink represents all links in the automation flow model (portdef.xml), 
	// @see AMTFlowModule.CreateFlowFromPortDefinitions()
	
	[Serializable]
	public class FlowLink : GoLabeledLink
	{
		public FlowLink()
		{
			// define default values for properties
			Orthogonal = true;
			Style = GoStrokeStyle.RoundedLineWithJumpOvers;
			PenColor = Color.Blue;
			PenWidth = 2f;
			HighlightPenColor = Color.White;
			HighlightPenWidth = 6f;
			Highlight = true;

			//define the label for the middle of the link
			LinkLabel label = new LinkLabel();
			this.Add(label);
		}

		//Pin link label to link 
		public override void LayoutChildren(GoObject childchanged)
		{
			// Skip layout while the link is still being built, so no label is positioned against a
			// stroke that isn't complete.
			if (this.Initializing) return;  // delay creation of new objects
			base.LayoutChildren(childchanged);
			foreach (GoObject o in this)
			{
				IGoLinkLabel l = o as IGoLinkLabel;
				// Children that are not labels come through as null and PositionLinkLabel ignores
				// them.
				PositionLinkLabel(l, childchanged);
			}
		}

		private void PositionLinkLabel(IGoLinkLabel l, GoObject childchanged)
		{
			if (l == null) return;  // Label is not initialized
			if (l == childchanged)
			{
				// The label was moved: find the nearest segment of the stroke and remember
				// the label's offset and relative position on that segment.
				PointF pt = childchanged.Center;
				GoStroke stroke = this.RealLink;
				// Starts far above any real distance, so the first segment tested always wins;
				// squared distances are compared, so no square root is needed.
				float dist = 999999999999999999999f;
				PointF newpt = new PointF();
				int index = -1;  // index of the nearest segment
				// A stroke of n points has n - 1 segments; with fewer than two points the loop
				// doesn't run, index stays -1 and the label is left alone.
				for (int i = 0, cnt = (stroke.PointsCount); i < cnt - 1; i++)
				{
					PointF p1 = stroke.GetPoint(i);
					PointF p2 = stroke.GetPoint(i + 1);
					PointF pchange;
					GoStroke.NearestPointOnLine(p1, p2, pt, out pchange);
					// find closest point on stroke to the child
					float d = ((pchange.X - pt.X) * (pchange.X - pt.X)) + ((pchange.Y - pt.Y) * (pchange.Y - pt.Y));
					if (d < dist)
					{
						dist = d;      // Found new closest point to stroke
						newpt = pchange;
						index = i;
					}
				}
				if (index > -1)
				{
					// Now figure out the percentage from point1 of the closest segment to point 2
					l.Offset = new SizeF(pt.X - newpt.X, pt.Y - newpt.Y);  // Offset new closest point so label is where it was dragged
					l.Segment = index;
					PointF p1 = stroke.GetPoint(index);
					PointF p2 = stroke.GetPoint(index + 1);
					PointF p3 = newpt;

					// Example: segment (0,0)-(100,0) with nearest point (25,0) gives t1 = 25, t2 =
					// 100, so 25 percent; a zero-length segment gives 0 to avoid dividing by zero.
					double t1 = Math.Sqrt((p1.X - p3.X) * (p1.X - p3.X) + (p1.Y - p3.Y) * (p1.Y - p3.Y));
					double t2 = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

					if (t2 <= 0) l.SegmentPercentage = 0;
					else l.SegmentPercentage = (float)(t1 * 100 / t2);
				}
			}
			else
			{
				// Something else changed, so re-position the label relative to its connection point
				SizeF size = l.Offset;
				// The stored Offset keeps the label at the same place relative to its connection
				// point when the stroke or nodes move.
				PointF pstart = l.LinkLabelConnectionPoint;
				((GoObject)l).Center = new PointF(pstart.X + size.Width, pstart.Y + size.Height);
			}
		}

		// Define some utility methods

		public string Text
		{
			get
			{
				GoText t = this.Label;
				if (t != null) return t.Text;
				else return "";
			}
			set
			{
				GoText t = Label;
				if (t != null) t.Text = value;
			}
		}
		public LinkLabel Label
		{
			get
			{
				foreach (GoObject o in this)
				{
					LinkLabel t = o as LinkLabel;
					if (t != null)
					{
						return t;
					}
				}
				return null;
			}
		}
		public override void OnGotSelection(GoSelection selection)
		{
			base.OnGotSelection(selection);
			// Switching off the undo manager keeps selection colouring out of the undo history; it
			// must be switched back on afterwards.
			base.SkipsUndoManager = true;
			Color c;
			if (selection.Primary == this)
				c = selection.View.PrimarySelectionColor;
			else
				c = selection.View.SecondarySelectionColor;
			this.HighlightPen = new Pen(c, 6);
			base.SkipsUndoManager = false;
		}

		public override void OnLostSelection(GoSelection selection)
		{
			base.OnLostSelection(selection);
			base.SkipsUndoManager = true;
			this.HighlightPen = new Pen(Color.White, 6);
			base.SkipsUndoManager = false;
		}

		// Publish menu functions

		public void Properties_Command(Object sender, EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Selection.Select(this);
				this.ShowProperties();
			}
		}
		public void ShowProperties()
		{
			MessageBox.Show("properties for FlowLink NYI");
		}

		// Change link points by adding and deleting points
		public void InsertPoint_Command(Object sender, System.EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				PointF pt = view.LastInput.DocPoint;  // location of context menu mouse click
				GoStroke stroke = this.RealLink;
				int index = stroke.GetSegmentNearPoint(pt);
				// With more than 3 points the new point is kept off the first and last segments.
				// Example: 6 points give segments 0..4, and index is clamped to 1..3.
				if (stroke.PointsCount > 3)
				{
					if (index < 1) index = 1;
					else if (index >= stroke.PointsCount - 2) index = stroke.PointsCount - 3;
				}
				PointF newpt;
				if (GoStroke.NearestPointOnLine(stroke.GetPoint(index), stroke.GetPoint(index + 1), pt, out newpt))
				{
					view.StartTransaction();
					stroke.InsertPoint(index + 1, newpt);
					// Orthogonal links get the point twice, adding a pair of points so horizontal
					// and vertical segments keep alternating.
					if (this.Orthogonal) stroke.InsertPoint(index + 1, newpt);
					stroke.AddSelectionHandles(view.Selection, this);
					view.FinishTransaction("inserted point into link stroke");
				}
			}
		}
		public bool CanRemovePoint()
		{
			// An orthogonal removal takes out two points, so more points must remain than for a
			// plain link.
			return RealLink.PointsCount > (Orthogonal ? 6 : 2);
		}
		public void RemoveSegment_Command(Object sender, System.EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				PointF pt = view.LastInput.DocPoint;
				GoStroke stroke = this.RealLink;
				int index = stroke.GetSegmentNearPoint(pt);
				view.StartTransaction();
				if (this.Orthogonal)
				{
					// make sure that we don't remove the end segments of the link
					index = Math.Max(index, 2);
					// Index stays within 2..count-5, so the two removed points never touch the end
					// segments. Example: 8 points allow index 2 or 3.
					index = Math.Min(index, RealLink.PointsCount - 5);
					PointF p1 = stroke.GetPoint(index);
					PointF p2 = stroke.GetPoint(index + 1);
					stroke.RemovePoint(index);
					stroke.RemovePoint(index);
					PointF p3 = stroke.GetPoint(index);
					// The point that now follows takes p1's coordinate on the removed segment's
					// axis. If the removed segment was vertical, the joined segment stays
					// horizontal, and the reverse.
					if (p1.X == p2.X)
					{
						p3.Y = p1.Y;
					}
					else
					{
						p3.X = p1.X;
					}
					stroke.SetPoint(index, p3);
				}
				else
				{
					index = Math.Max(index, 1);
					GoPort port = this.FromPort as GoPort;
					// A port with a fixed spot keeps the segment leaving that spot.
					if (port != null && port.FromSpot != GoObject.NoSpot) index = Math.Max(index, 2);
					index = Math.Min(index, RealLink.PointsCount - 2);
					port = this.ToPort as GoPort;
					if (port != null && port.ToSpot != GoObject.NoSpot) index = Math.Min(index, RealLink.PointsCount - 3);
					stroke.RemovePoint(index);
				}
				stroke.AddSelectionHandles(view.Selection, this);
				view.FinishTransaction("removed point from link stroke");
			}
		}
	}
}
