namespace ElveZa
{
	using System.Web.Services;
	using System.Web.Services.Protocols;

	/// <summary>
	/// Base class for the PDA web services
	/// </summary>
	public abstract class CorePDAService : InstrWebControl
	{

		/// <summary>
		/// Reset the instrument
		/// </summary>
		[SoapDocumentMethod]
		[WebMethod]
		public void ResetInstrument(string systemname)
		{
			((CorePDACom)BaseInstrCom).ResetInstrument(systemname);
		}
		/// <summary>
		/// Turn the lamp on or off
		/// </summary>
		/// <param name="systemname">computer name of instrument</param>
		/// <param name="on">true to turn lamp on, false to turn off</param>
		[SoapDocumentMethod]
		[WebMethod]
		public void LampOn(string systemname, bool on)
		{
			((CorePDACom)BaseInstrCom).LampOn(systemname, on);
		}
	}
}
