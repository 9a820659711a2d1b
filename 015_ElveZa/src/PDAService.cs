namespace ElveZa
{
	using System.Web.Services;

	/// <summary>
	/// Web service interface to the instrument driver
	/// </summary>
	public class PDAService : CorePDAService
	{
		/// <summary>
		/// Get the status of the instrument as a control
		/// </summary>
		/// <returns>string of XML representing the instrument status</returns>
		[WebMethod]
		public string GetControlStatusXml(string systemname)
		{
			// The cast holds because this class's BaseInstrCom always returns a PDACom.
			return ((PDACom)BaseInstrCom).GetControlStatusXml(systemname);
		}		private PDACom com; /*Using Remoting for communication between web service and driver*/
		/// <summary>
		/// Get the remoting object to communicate with the Instrument Driver
		/// </summary>
		protected override InstrCom BaseInstrCom
		{
			get
			{
				// The proxy is created on first use and then reused. GetObject does not contact
				// the driver, so a driver that is not listening fails on the first call instead.
				if (com == null)
				{
					com = (PDACom)System.Activator.GetObject(typeof(PDACom),"Tcp://localhost:8584/PDACom");
				}
				return com;
			}
		}
	}
}
