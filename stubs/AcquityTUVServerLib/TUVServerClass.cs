// Stand-in for the ACQ-TUV detector's COM server library (AcquityTUVServerLib), written from its only caller,
// the ACQ-TUV control-panel container's ServerLibClass (068+067), which creates the server object and hands it
// out as ITUVDiagnostics and, by cast, as the instrument-interface types. No code in the tree calls a member of
// either (there is no ACQ-TUV driver), so they have none here.
namespace AcquityTUVServerLib
{
	/// <summary>
	/// The ACQ-TUV detector's own commands (none is called).
	/// </summary>
	public interface ITUVDiagnostics
	{
	}

	/// <summary>
	/// The ACQ-TUV detector server object.
	/// </summary>
	public class TUVServerClass : ITUVDiagnostics
	{
	}
}
