namespace ElveZa
{
	/// <summary>
	/// Help context IDs passed to F1HelpFilter.SetContextID.
	/// </summary>
	public static class HelpTags
	{
		public const string Configuration_InstrumentScan = "HelpID_InstrumentScan";
	}
}
