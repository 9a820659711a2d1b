using Northwoods.Go ;

namespace ElveZa
{
	//
	// For the sake of centralizing the flow of the initializations but
	// not robbing the implementers of their control of their instrument
	// specific intializations, all the components involved in creating
	// the current syle of instrument visualizations will need to
	// implement this interface.
	//
	/// <summary>
	/// This interface is used to identify an instrument implementor (a child of
	/// AMTFormInstrumentBase) as being capable of supporting a modular
	/// instrument representations by exposing lists of nodes and links.
	/// </summary>
	public interface IAMTInstrument
	{
		// Used to indicate memembers of AMT enabled instrument
		MultiPortNodeList AMTNodes { get ; }
		// Connections between said nodes
		ConnectionList AMTConnections { get ; }
	}
}
