 
namespace ElveZa
{
	/// <summary>
	/// Summary description for ColumnGlobals.
	/// </summary>
	public class ColumnGlobals
	{
        #region Constructor
        // Hide the ctor
        private ColumnGlobals()
		{
		}
        #endregion
    }
}
