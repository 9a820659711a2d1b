/*
 * Extends ISolventManager with a print call that takes solvent XML and returns a string.
 */
using System.Runtime.InteropServices;

namespace ElveZa
{
    [Guid("CCC80C0C-5B4B-4a65-B5DA-17C20D753DD4")]
	public interface ISolventManager2 : ISolventManager
	{
        string PrintSolvent(string solventXml);
	}
}
