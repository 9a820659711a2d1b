using System ;

namespace ElveZa
{
	/// <summary>
	/// Raised through ChangesMade when the flow settings are edited.
	/// </summary>
	public delegate void FlowModifiedEventHandler(object sender, EventArgs e) ;

	//
	// For the sake of allowing the FlowControl to set instrument
	// independent aspects of the flow form, with the
	// IAMTFlowModule as the intermediary, the interface below is
	// at least superficially provided.
	//
	public interface IFlowControlAMT
	{
		bool ReadOnly { get ; set ; }
		bool HasError { get ; }
		void BeginEdit() ;
		void EndEdit() ;
		bool ColumnCatalogMode { get ; set ; }

		/// <summary>
		/// Composition and SolventSelect are arrays, presumably indexed by solvent line, so their
		/// lengths should match.
		/// </summary>
		float FlowRate { get ; set ; }
		float[] Composition { get ; set ; }
		int[] SolventSelect { get ; set ; }
		float FlowRamp { get ; set ; }
		float MaxPressure { get ; set ; }
		float Duration { get ; set ; }
		FlowParameters.VolumeMode VolumeMode { get ; set ; }

		event FlowModifiedEventHandler ChangesMade ;
	}
}
