namespace ElveZa
{
	/// <summary>
	///  UV/VIS Startup configuration parameters.
	/// </summary>
	public class PDAStartupParameters
	{
		/// <summary>
		/// The lamp is on at startup unless the settings say otherwise.
		/// </summary>
		public bool	lampOn = true;

		public PDAStartupParameters()
		{
		}

		public PDAStartupParameters(PDAStartupParameters src)
		{
			this.lampOn = src.lampOn;
		}
	}
}
