namespace ElveZa
{
	// Helper class that holds some status information
	internal class ControlPanelInfo
	{
		/// <summary>
		/// Xml stays null when only a message is supplied.
		/// </summary>
		public string Msg = null ;
		public string Xml = null;

		public ControlPanelInfo (string msg)
		{
			Msg = msg ;
			Xml = null;
		}

		public ControlPanelInfo (string msg, string xml)
		{
			Msg = msg ;
			Xml = xml;
		}
	}
}
