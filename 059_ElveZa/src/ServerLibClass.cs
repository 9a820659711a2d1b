namespace ElveZa
{
	using PL = AcquityELSDServerLib;
	using IPL = AcquityELSDServerLib.IELSDDiagnostics;
	
	using IInstrument = INSTRUMENTIFCLib.IInstrument;
	using IInstrument3 = INSTRUMENTIFCLib.IInstrument3;	
	using IDetector_ = INSTRUMENTIFCLib.IDetector;
	
	/// <summary>   Server library class. </summary>
	public class ServerLibClass : IServerLib
    {
    	/// <summary>   The guid control panel. </summary>
    	public const string GUID_CONTROL_PANEL  = "F22627AC-45D6-4288-827C-FDDD0B60BF1C";
	
	    /// <summary>   The diag. </summary>
	    ///
	    /// <value> The ELSD diagnostics. </value>
	    public IPL IDiag {
    		// This returns the same server instance that every other property exposes; it is
    		// created once with this object and never replaced by the shown code.
    		get { return this.serverClass; }
    	}
	
		
	/// <summary>   Gets the elsd server class. </summary>
	///
	/// <value> The elsd server class. </value>
	public PL.ELSDServerClass ELSDServerClass {
    		get { return this.serverClass; }
    	}
		
		/// <summary>   The instr. </summary>
		///
		/// <value> The instrument. </value>
		public IInstrument IInstr
		{
			// The "as" cast yields null rather than throwing when the server object does not
			// support this interface, so callers must check for null before use.
			get {return serverClass as IInstrument;}
		}
		
		/// <summary>   The instr 3. </summary>
		///
		/// <value> The instrument 3. </value>
		public IInstrument3 IInstr3
		{
			get {return serverClass as IInstrument3;}
		}

		/// <summary>   The detector. </summary>
		///
		/// <value> The detector. </value>
    	public IDetector_ IDetector
    	{
    		// Like the instrument views, this is null if the detector interface is unsupported.
    		get{ return serverClass as IDetector_;}
    	}
    	
    	/// <summary>   The server class. </summary>
	    protected PL.ELSDServerClass serverClass = new PL.ELSDServerClass();
    }
}
