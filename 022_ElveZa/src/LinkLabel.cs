namespace ElveZa
{
    using System;
    using System.Drawing;
	using Northwoods.Go;
	using Northwoods.Go.Xml;

	#region LinkLabel
	/** Named child for GoLabeledLink.
	*/
    [Serializable]
	public class LinkLabel : GoText, IGoLinkLabel
	{
		// changed hint constants

		/** Hint used for change events involving the
		Offset property.
		*/
        public const int ChangedOffset = 13214;
		/** Hint used for change events involving the
		Segment property.
		*/
        public const int ChangedSegment = 13215;
		/** Hint used for change events involving the
		SegmentPercentage property.
		*/
        public const int ChangedSegmentPercentage = 13216;
		/** Hint used for change events involving the
		ConnectionColor property.
		*/
        public const int ChangedConnectionColor = 13217;

		/// <summary>
		/// These defaults place the connector at the middle of segment 3, clamped to the last
		/// segment on shorter links.
		/// </summary>
		private SizeF myOffset = new SizeF(0f, 0f);
		private int mySegment = 3;
		private float mySegmentPercentage = 50f;
		private Color myConnectionColor = Color.Gray;

		/** Create a label with its default appearance.
		*/
		public LinkLabel() : base()
		{
			{ // initialize
				Alignment = GoObject.Middle;
				Bordered = true;
				// The label cannot be copied or deleted on its own, but its text can be edited in
				// place.
				Copyable = false;
				Deletable = false;
				Editable = true;

				this.Text = "label";
				this.TextColor = System.Drawing.Color.DarkGreen;
				this.TransparentBackground = false;
			}
		}

		/** Draw a line connecting the LinkLabel
		with the GoLabeledLink.
		*/
		public override void Paint(System.Drawing.Graphics g, GoView view)
		{
			GoLabeledLink parent = this.LabeledLink;
			System.Drawing.Color col = this.ConnectionColor;
			// Color.Empty turns off the connector, and nothing is drawn unless the label sits
			// inside a GoLabeledLink.
			if ((parent != null) && (col != Color.Empty))
			{
				Pen p = new Pen(col);
				PointF end = this.LinkLabelConnectionPoint;
				PointF start = this.Center;
				GoShape.DrawLine(g, view, p, start.X, start.Y, end.X, end.Y);
				p.Dispose();
			}
			// The line is drawn before the text so the label's opaque background covers the end
			// that starts at Center.
			base.Paint(g, view);
		}

		/** Gets a new rectangle that encompasses the drawn object plus any decorations such
		as shadows and focus indicators.
		*/
		public override System.Drawing.RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
		{
			Color col = this.ConnectionColor;
			// The bounds grow to include the connection point so that repainting the label also
			// refreshes its connecting line.
			rect = base.ExpandPaintBounds(rect, view);
			if (col != Color.Empty)
			{ // include the LinkLabelConnectionPoint
				PointF pt = this.LinkLabelConnectionPoint;
				rect = RectangleF.Union(rect, new RectangleF(pt.X, pt.Y, 1, 1));
			}
			return rect;
		}

		/** Gets the actual mid-point of the Segment indicated by the
		Segment and SegmentPercentage properties.
		<p>
		The result will depend upon the current size and shape of the
		target link.  If there is no link or it has fewer than two points,
		this will just return this label's
		Center position.
		@see #Offset
		@see #Segment
		*/
		public PointF LinkLabelConnectionPoint
		{
			get
			{
				GoLabeledLink l = this.LabeledLink;
				if ((l != null) && (l.RealLink != null))
				{
					GoLink link = l.RealLink;
					int count = link.PointsCount;
					// With fewer than two points there is no segment to measure along.
					if (count < 2) return this.Center;
					int i = this.Segment;
					// A link with 3 points has segments 0 and 1, so a Segment of 3 clamps to 1 and
					// a negative one clamps to 0.
					if (i >= count-1) i = count-2;
					if (i < 0) i = 0;
					PointF start = link.GetPoint(i);
					PointF end = link.GetPoint(i + 1);
					float percent = this.SegmentPercentage;
					// This interpolates linearly: start (0,0), end (100,40) at 50 percent gives
					// (50,20). Percentages outside 0 to 100 land beyond the segment ends.
					return new PointF(start.X + (end.X - start.X) * percent / 100,
										start.Y + (end.Y - start.Y) * percent / 100);
				}
				else
				{
					return this.Center;
				}
			}
		}

		/** Gets the parent link; may return null if this object was
		not a child of a GoLabeledLink.
		*/
		public GoLabeledLink LabeledLink
		{
			get { return this.Parent as GoLabeledLink; }
		}

		// data properties

		/** Gets or sets the desired Offset amount for this LinkLabel.
		<p>
		It is up to the user to update the value of this property as
		the parent GoLabeledLink moves.
		@see #Segment
		@see #SegmentPercentage
		*/
		public SizeF Offset
		{
			get { return this.myOffset; }
			set
			{
				SizeF old = this.myOffset;
				if (old != value)
				{
					this.myOffset = value;
					// The size is packed into rectangles so that ChangeValue can read it back with
					// GetSize on undo or redo.
					this.Changed(LinkLabel.ChangedOffset, 0, null, GoObject.MakeRect(old), 0, null, GoObject.MakeRect(value));
				}
			}
		}

		/** Gets or sets the desired Segment for this LinkLabel.
		<p>
		It is up to the user to update the value of this property based on mouse
		motions as the link is edited.
		@see #SegmentPercentage
		@see #Offset
		*/
		public int Segment
		{
			get { return this.mySegment; }
			set
			{
				int old = this.mySegment;
				if (old != value)
				{
					this.mySegment = value;
					// Segment uses the integer slots, which ChangeValue reads with GetInt.
					this.Changed(LinkLabel.ChangedSegment, old, null, GoObject.NullRect, value, null, GoObject.NullRect);
				}
			}
		}

		/** Gets or sets the desired SegmentPercentage for this LinkLabel.
		<p>
		It is up to the user to update the value of this property based on mouse
		motions as the link is edited.
		@see #Segment
		@see #Offset
		*/
		public float SegmentPercentage
		{
			get { return this.mySegmentPercentage; }
			set
			{
				float old = this.mySegmentPercentage;
				if (old != value)
				{
					this.mySegmentPercentage = value;
					// The float travels inside a rectangle and is read back with GetFloat.
					this.Changed(LinkLabel.ChangedSegmentPercentage, 0, null, GoObject.MakeRect(old), 0, null, GoObject.MakeRect(value));
				}
			}
		}

		/** Gets or sets the color for the line that will be drawn connecting this LinkLabel
		with the LabeledLink's RealLink.
		<p>
		This is drawn using a call to GoShape.DrawLine.
		*/
		public System.Drawing.Color ConnectionColor
		{
			get { return this.myConnectionColor; }
			set
			{
				Color old = this.myConnectionColor;
				if (old != value)
				{
					this.myConnectionColor = value;
					// The colour goes in the object slots and is cast back from GetValue.
					this.Changed(LinkLabel.ChangedConnectionColor, 0, old, GoObject.NullRect, 0, value, GoObject.NullRect);
				}
			}
		}

		/** Undo or redo a Changed event.
		<p>
		This method handles all of the specialized
		Changed events that LinkLabels understands.  If you need to specialize the
		LinkLabel in some way you probably will override this method.
		You must call GoText.ChangeValue
		if you do not handle the change.
		@param e the GoChangedEventArgs
		@param undo true if "e.OldValue" is the new value; otherwise "e.NewValue" is the new value
		*/
		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			// Each case must use the same hint its setter raises. Unknown hints fall through to
			// GoText.
			switch (e.SubHint)
			{
				case LinkLabel.ChangedOffset: Offset = e.GetSize(undo); break;
				case LinkLabel.ChangedSegment: Segment = e.GetInt(undo); break;
				case LinkLabel.ChangedSegmentPercentage: SegmentPercentage = e.GetFloat(undo); break;
				case LinkLabel.ChangedConnectionColor: ConnectionColor = (System.Drawing.Color)e.GetValue(undo); break;
				default: base.ChangeValue(e, undo); break;
			}
		}

	}
	#endregion
}
