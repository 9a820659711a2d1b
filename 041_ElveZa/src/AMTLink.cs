using Northwoods.Go;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElveZa
{
	// The AMTLink represents all links in the automation model (portdef.xml), and it is modified 
	// (context menu and double click editing) to reflect the simulation of the Acquity automation
	// model.
	
	// Don't include Straight style lines because the spotting algorithms assume rounded
	// corners on paths.
	[Serializable]
	public class AMTLink : GoLink
	{
		public enum LinkStyle
		{
			Interconnect,
			Plastic,
			label
		}
		public AMTLink(IAMTInstrument i, string s)
		{
			// Info and Name rely on UserObject remaining an AMTUserInfo; otherwise Info is null
			// and Name is empty.
			UserObject = new AMTUserInfo(i, s);
			// No rescaling and adjusting only the ends keep a hand-edited route when instruments
			// move.
			AutoRescales = false;
			AdjustingStyle = GoLinkAdjustingStyle.End;
			Orthogonal = true;
			Style = GoStrokeStyle.Bezier;
			AvoidsNodes = false;
			Relinkable = false;
		}

		#region Public Properties
		public AMTUserInfo Info { get { return UserObject as AMTUserInfo; } }
		public string Name { get { if (Info != null) return Info.Name; else return string.Empty; } }
		public void SetLinkStyle(LinkStyle style)
		{
			switch (style)
			{
				case LinkStyle.Interconnect:
					Highlight = true;
					HighlightPenColor = Color.White;
					HighlightPenWidth = 4f;
					PenColor = Color.DimGray;
					break;
			}
		}
		#endregion

		#region Overrides
		public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			// Returning true marks the click as handled, even when selection is not allowed.
			if (Document.AllowSelect) view.Selection.Select(this);
			return true;
		}

		public override bool OnDoubleClick(GoInputEventArgs evt, GoView view)
		{
			// A double click adds a bend point at the mouse position, but only when the document
			// allows selection.
			if (Document.AllowSelect) InsertPoint(view);
			return true;
		}

		// Add points to the link's stroke
		public void InsertPoint(GoView v)
		{
			PointF pt = v.LastInput.DocPoint;  // location of context menu mouse click
			int index = GetSegmentNearPoint(pt);
			// With more than 3 points the new point is kept off the first and last segments.
			// Example: 6 points restrict index to 1..3.
			if (PointsCount > 3)
			{
				if (index < 1) index = 1;
				else if (index >= PointsCount - 2) index = PointsCount - 3;
			}
			PointF newpt;
			if (NearestPointOnLine(GetPoint(index), GetPoint(index + 1), pt, out newpt))
			{
				v.StartTransaction();
				InsertPoint(index + 1, newpt);
				// Orthogonal links get the point twice, keeping horizontal and vertical segments
				// alternating.
				if (Orthogonal) InsertPoint(index + 1, newpt);
				this.AddSelectionHandles(v.Selection, this);
				v.FinishTransaction("inserted point into link stroke");
			}
		}

		// Tool tips that show highlighted link name
		public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
		{
			// The tooltip is set on the link being entered, and only in development mode.
			if (to is AMTLink)
			{
				if (AMTFlowModule.AMTDevelopmentMode)
				{
					AMTLink l = to as AMTLink;
					if (Info != null) l.ToolTipText = string.Format("{0}", Info.Name);
				}
			}
			return base.OnEnterLeave(from, to, view);
		}

		#endregion

		#region Link flow simulation
		// Enables offline interactive run through by hiliting parts of link
		bool flowing = false;
		public bool Flowing
		{
			get { return flowing; }
			set { flowing = value; }
		}
		#endregion

		#region Link does not rescale or recalculate after an instrument moves (or for other reasons)
		// Set to true to allow the next CalculateStroke; it is reset afterwards.
		public bool allowCalculateStroke = false;
		public override void CalculateStroke()
		{
			// The stroke is recalculated only when allowCalculateStroke was set. The flag is
			// cleared either way, so each permission covers a single recalculation.
			if (allowCalculateStroke) base.CalculateStroke();
			allowCalculateStroke = false;
		}
		protected override void AddOrthoPoints(PointF startFrom, float fromDir, PointF endTo, float toDir)
		{
			base.AddOrthoPoints(startFrom, fromDir, endTo, toDir);
		}
		public Nullable<PointF> offset = null;
		#endregion
	}
}
