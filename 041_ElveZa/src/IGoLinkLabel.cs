using System.Drawing ;
using NorthwoodsGo = Northwoods.Go ;

namespace ElveZa
{
	//
	// This interface is used by the AMTLabel to mimic, on a general basis, the
	// functionality of the eGO.Preview.RichLinkLabel.  The Termination references
	// are and could be to multiple link sources, the AMT choice is to use two, one
	// which receives all the details of the termination (beginning) portion and the
	// other which receives only the terminations' spatial references as well as those
	// labels that are stored on the IAMTObject.
	//
	// Added SegmentPercentage because Default placement of label onto link line was
	// undesirable.
	//
	public interface IGoLinkLabel
	{
		// See: IAMTObject for explanation of required references (Termination, Connection)
		PointF LinkLabelConnectionPoint { get; }
		/// <summary>
		/// Offset shifts the label from its attachment point. Segment and SegmentPercentage choose
		/// which link segment the label sits on and how far along it, which overrides the default
		/// placement on the link line.
		/// </summary>
		SizeF Offset { get; set; }
		int Segment { get; set; }
		float SegmentPercentage { get; set; }
	}
}
