using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;
using Northwoods.Go ;

using ElveZa.Remote ;

namespace ElveZa
{
	/// <summary>
	/// This interface is used to expose the necessary properties for a class
	/// to mimic an instrument attached to a modular flow train.  With this
	/// much can be done, including a complete solvent delivery system,
	/// with associated injector and isocratic or gradient pumps; a complete
	/// LC system, complete with optional detector; or a system capable
	/// of separating two or more solvent types (i.e.: a modular blending
	/// system).
	/// </summary>
	public interface IAMTFlowModule
	{
		// Interface to our remote object
		ElveZa.Remote.IInstrumentBase iRemote       { get ; }

		// Is it recommended that platform-style logic be used in the implementation
		bool IsInitializing { get ; }

		// is this specific module in EditorMode
		bool ReadOnly       { get ; set ; }

		// Typical via recommended NodeNames.(Inlet, Outlet, Waste)
		MultiPortNodePort Inlet  { get ; }
		MultiPortNodePort Outlet { get ; }
		MultiPortNodePort Waste  { get ; }

		// To make it easier to find the flow module of it is necessary
		// to navigate the object tree
		AMTFlowModule FlowModule { get ; set ; }

		// First AbsoluteFlowPath available to the module
		// Can also use this to query which flow path is available to the module
		// Absolute flow paths will otherwise be registered via DriverSetTargetBegin/Complete
		int FlowPath { get ; set ; }

		// If not null, WasteLink.OnDataChange(obj) is called on Remote data callback
		AMTLink WasteLink  { get ; set ; }

		// If not null, OutletLink.OnDataChange(obj) is called on Remote data callback
		AMTLink OutletLink { get ; set ; }

		// If not null, InletLink.OnDataChange(obj) is called on Remote data callback
		AMTLink InletLink  { get ; set ; }

		// The detector is either connected to the Flow Module or not, the detector
		// connection is not a part of visio, control has been accomplished when this is set.
		bool WantsDetector { get ; set ; }

		// When set, flow is present through the module (Inlet to Outlet).  Twinned with
		// InstrumentState regarding instrument flow state.  InstrumentState will be Idle,
		// Running, or Missed (reset to idle on read, Start, or stop (expired)).
		bool HasFlow  { get ; set ; }

		// Needed by IAMTFlowModule just to be able to hide labels while graphics generating
		// AMTLabel.Hide does most of the work.  Note that the URL will return Box, Value, and
		// Text links for value labels (note .links[2] is valid as may be .links[1]).
		AMTLabel[] Labels { get ; }

		// Get ref to AMTGenInstrumentNode
		MultiPortNode InstrumentNode { get ; }

		// Solvent bottles array or whatever is needed to hook up the _config_.  Implementers
		// to return iSize an iSolvent motif or its config blocks to Bottles and iColumn to
		// Columns.
		MultiPortNode[] Bottles { get ; }
		/// <summary>
		/// Bottles and Columns return the nodes used to attach the configuration.
		/// </summary>
		MultiPortNode[] Columns { get ; }

		// AMT Images will all come from the Module's Resources.
		ImageList ColumnImageList { get ; }

		string AutomationStatusXml  { get ; set ; }

		// Protocol extension version 2 to accommodate multiple possible layouts
		string LayoutConfig { get ; set ; }

		// Image update for column(s)
		bool SweepSSV() ;
		bool ColumnStore() ;
		bool ColumnReactivate() ;
		bool ColumnEquil() ;
	}
}
