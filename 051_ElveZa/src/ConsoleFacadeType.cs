using System;

namespace ElveZa
{
    /// <summary>
    /// <para>
    /// ConsoleFacadeType
    ///</para>
    /// <remarks>
    /// Note that the Console can support more facades than those listed
    /// here due to the Ambient Service. Those may be filled in externally.
    /// </remarks>
    /// </summary>
	public enum ConsoleFacadeType : int
	{
		/// <summary>
		/// Facade implementing the UPLC portion of the Trizaic system
		/// i.e. a traditional UPLC.  CodeName = 'THETA'.
		/// </summary>
        UPLC = 0,

		/// <summary>
		/// Facade implementing the HPLC portion of the system.
		/// </summary>
		HPLC,
		
		/// <summary>
		/// Module facade.  This is just a version of the UPLC that does not
		/// know that it's running on a Trizaic - i.e. the Picker and Syringe are
		/// missing.  The nice thing about this facade is that it can co-exist with
		/// the Trizaic facade since it does not also try to start the HPLC pump and 
		/// other devices that do not exist in the Module.
		/// CodeName = 'THETA_MATE'.
		/// </summary>
        Module,

        // Facade names the parts' control panels set: they take the UPLC facade's fonts and colours.
        Dynamics2 = UPLC,
        Alpha = UPLC,
        Beta = UPLC,
        Classic = UPLC,
        Facade3100 = UPLC,
        Flat = UPLC,
        Modern = UPLC,
        NewRig = UPLC,
        PTI = UPLC,
        Standard = UPLC,
        Tahoma = UPLC,
        TwoPointSeven = UPLC,
        Xevo = UPLC,
	}
}
