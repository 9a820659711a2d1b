/*
 * Link between ports that carries an AMTUserInfo for its name, is drawn as an orthogonal Bezier
 * stroke that cannot be relinked, and reroutes only when asked. CalculateStroke runs the library's
 * routing only if allowCalculateStroke is set, then clears it, so each permission covers one
 * recalculation. Clicks select the link, and double-clicks insert a bend point, when the document
 * allows selection. offset holds the translation that the XML transformer subtracts when saving
 * points and adds back when restoring them.
 */
using System;
using System.Drawing;
using Northwoods.Go;
using ElveZa;

namespace ElveZa
{
	public class AMTLink: GoLink
	{
		private bool flowing						= false;

		public AMTLink(IAMTInstrument i, string s)
		{
			UserObject				= new AMTUserInfo(i, s);
			AutoRescales			= false;
			AdjustingStyle			= GoLinkAdjustingStyle.End;
			Orthogonal				= true;
			Style					= GoStrokeStyle.Bezier;
			AvoidsNodes				= false;
			Relinkable				= false;
		}

		public AMTUserInfo Info
		{
			get {return UserObject as AMTUserInfo;}
		}

		public string Name
		{
			get
			{
				if(Info != null)
					return Info.Name;
				else
					return string.Empty;
			}
		}

		public enum LinkStyle
		{
			Interconnect
		}

		public void SetLinkStyle(LinkStyle style)
		{
			switch(style)
			{
				case LinkStyle.Interconnect:
					{
						Highlight					= true;
						HighlightPenColor			= Color.White;
						HighlightPenWidth			= 4;
						PenColor					= Color.DimGray;
						break;
					}
			}
		}

		public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			if (Document.AllowSelect)
				view.Selection.Select(this);

			return true;
		}

		public override bool OnDoubleClick(GoInputEventArgs evt, GoView view)
		{
			if(Document.AllowSelect)
				InsertPoint(view);

			return true;
		}

		/// <summary>
		/// With more than three points, the segment is clamped to avoid the first and last ones:
		/// with six points, segment 0 becomes 1 and segment 5 becomes 3. With three points or
		/// fewer, the nearest segment is used as found.
		/// </summary>
		public void InsertPoint(GoView v)
		{
			PointF point				= v.LastInput.DocPoint;
			int segment					= GetSegmentNearPoint(point);
			if (PointsCount > 3)
			{
				if (segment < 1)
					segment				= 1;
				else if (segment >= PointsCount - 2)
					segment				= PointsCount - 3;
			}

			PointF closest;
			if (GoStroke.NearestPointOnLine(GetPoint(segment), GetPoint(segment + 1), point, out closest))
			{
				// The transaction wraps the insertion so that it is recorded as one named change.
				v.StartTransaction();
				InsertPoint(segment + 1, closest);
				if (Orthogonal) // if the link is orthogonal, an extra point is needed for the selection to be retained
					InsertPoint(segment + 1, closest);
				AddSelectionHandles(v.Selection, this);
				v.FinishTransaction("inserted point into link stroke");
			}
		}

		public bool Flowing
		{
			get {return flowing;}
			set {flowing = value;}
		}

		public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
		{
			if(to is AMTLink)
			{
				if(AMTFlowModule.AMTDevelopmentMode)
				{
					AMTLink l = (AMTLink)to;
					if(this.Info != null)
						l.ToolTipText = string.Format("{0}", this.Info.Name);
				}
			}

			return base.OnEnterLeave(from, to, view);
		}

		/// <summary>
		/// Reset to false after every CalculateStroke call, so a caller must set it again before
		/// each change that should reroute the stroke.
		/// </summary>
		public bool allowCalculateStroke = false;
		public override void CalculateStroke()
		{
			if(allowCalculateStroke)
				base.CalculateStroke();

			allowCalculateStroke = false;
		}

		protected override void AddOrthoPoints(PointF startFrom, float fromDir, PointF endTo, float toDir)
		{
			base.AddOrthoPoints (startFrom, fromDir, endTo, toDir);
		}

		public System.Nullable<PointF> offset	= null;
	}
}
