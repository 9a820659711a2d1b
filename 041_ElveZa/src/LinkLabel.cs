using System;
using System.Drawing;
using Northwoods.Go;

namespace ElveZa
{
	[Serializable()]
	public class LinkLabel : GoText, IGoLinkLabel {
		
		#region Constructor

		public LinkLabel() 
		{
			Alignment = MiddleCenter;
			Bordered = true;
			Copyable = false;
			Deletable = false;
			Editable = true;
			Text = "label";
			TextColor = Color.DarkGreen;
			TransparentBackground = false;
		}
		
		#endregion Constructor

		#region Painting
		
		/// <summary>
		/// Draws the line from the label centre to its point on the link before the text, so the
		/// text covers the line's end. Nothing is drawn when the parent is not a GoLabeledLink.
		/// </summary>
		public override void Paint(System.Drawing.Graphics g, GoView view)
		{
			GoLabeledLink link = LabeledLink;
			Color clr = ConnectionColor;
			if (link != null && clr != Color.Empty)
			{
				Pen pen = new Pen(clr);
				PointF p = LinkLabelConnectionPoint;
				PointF c = Center;
				GoShape.DrawLine(g, view, pen, c.X, c.Y, p.X, p.Y);
				pen.Dispose();
			}
			base.Paint(g, view);
		}
		
		/// <summary>
		/// Grows the paint bounds to include the connection point so the connector line is
		/// repainted when the label moves.
		/// </summary>
		public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
		{
			Color clr = ConnectionColor;
			rect = base.ExpandPaintBounds(rect, view);
			if (clr != Color.Empty)
			{
				PointF p = LinkLabelConnectionPoint;
				rect = RectangleF.Union(rect, new RectangleF(p.X, p.Y, 1, 1));
			}
			return rect;
		}

		#endregion Painting

		#region Public Properties

		public PointF LinkLabelConnectionPoint
		{
			get
			{
				GoLabeledLink link = LabeledLink;
				if (link != null && link.RealLink != null)
				{
					GoLink realLink = link.RealLink;
					int count = realLink.PointsCount;
					// With fewer than two points there is no segment, so the label centre is used.
					if (count < 2) return Center;
					int segment = Segment;
					// Clamps to a real segment. Example: with 4 points the segments are 0 to 2, so
					// the default Segment of 3 becomes 2.
					if (segment >= count - 1) segment = count - 2;
					if (segment < 0) segment = 0;
					PointF p1 = realLink.GetPoint(segment);
					PointF p2 = realLink.GetPoint(segment + 1);
					float nsegmentp = this.SegmentPercentage;
					// Interpolates along the segment. Example: p1 (0,0), p2 (100,20) and 25
					// percent gives (25,5). Values outside 0 to 100 extrapolate beyond the ends.
					return new PointF(p1.X + (p2.X - p1.X) * nsegmentp / 100,
						p1.Y + (p2.Y - p1.Y) * nsegmentp / 100);
				}
				return Center;
			}
		}

		public GoLabeledLink LabeledLink   // IGoLinkLabel implementation
		{
			get { return Parent as GoLabeledLink; }
		}

		/// <summary>
		/// These sub-hints must stay distinct and match the cases in ChangeValue, or undo and redo
		/// cannot restore the property.
		/// </summary>
		public const int ChangedOffset = 13214;
		private SizeF myOffset = new SizeF(0, 0);
		/// offset from the SpotLocation
		public SizeF Offset
		{
			get { return myOffset; }
			set
			{
				SizeF old = myOffset;
				if (old != value)
				{
					myOffset = value;
					// The size travels as a rectangle via MakeRect, and ChangeValue reads it back
					// with GetSize.
					Changed(LinkLabel.ChangedOffset, 0, null, MakeRect(old),
						0, null, MakeRect(value));
				}
			}
		}

		public const int ChangedSegment = 13215;
		private int mySegment = 3;
		/// <summary>
		/// Gets or sets which segment of a link the label will be on.
		/// </summary>
		/// <value>The value is clipped to positive integers in the range of the number of points
		/// in the link, minus two.</value>
		public int Segment
		{
			get { return mySegment; }
			set
			{
				int old = mySegment;
				if (old != value)
				{
					mySegment = value;
					Changed(LinkLabel.ChangedSegment, old, null, NullRect,
						value, null, NullRect);
				}
			}
		}

		public const int ChangedSegmentPercentage = 13216;
		private float mySegmentPercentage = 50;
		/// <summary>Gets or sets the percentage along the segment where there is a connection
		/// to the label.
		/// </summary>
		/// <remarks>
		/// The default value is 50, which is halfway along.
		/// Negative values are numbers that are before the start of the segment;
		/// values of more than 100 are points beyond the end of the segment.
		/// </remarks>
		public float SegmentPercentage
		{
			get { return mySegmentPercentage; }
			set
			{
				float old = mySegmentPercentage;
				if (old != value)
				{
					mySegmentPercentage = value;
					Changed(LinkLabel.ChangedSegmentPercentage, 0, null, MakeRect(old),
						0, null, MakeRect(value));
				}
			}
		}

		public const int ChangedConnectionColor = 13217;
		private Color myConnectionColor = Color.Gray;
		/// <summary>
		/// Gets or sets the color of the line from the label to the link.
		/// </summary>
		/// <remarks>
		/// Normally the color is Color.Gray.  In order to prevent the line from being drawn ever,
		/// set the property to Color.Empty.
		/// </remarks>
		public Color ConnectionColor
		{
			get { return myConnectionColor; }
			set
			{
				Color old = myConnectionColor;
				if (old != value)
				{
					myConnectionColor = value;
					Changed(LinkLabel.ChangedConnectionColor, 0, old, NullRect,
						0, value, NullRect);
				}
			}
		}
		
		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			// Undo and redo route through the property setters, so each restore raises its own
			// change. Unknown sub-hints go to GoText.
			switch (e.SubHint)
			{
				case ChangedOffset: Offset = e.GetSize(undo); break;
				case ChangedSegment: Segment = e.GetInt(undo); break;
				case ChangedSegmentPercentage: SegmentPercentage = e.GetFloat(undo); break;
				case ChangedConnectionColor: ConnectionColor = (Color)e.GetValue(undo); break;
				default: base.ChangeValue(e, undo); break;
			}
		}

		#endregion Public Properties

	}
}
