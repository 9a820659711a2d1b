using System.Xml;


namespace ElveZa
{
	/// <summary>
	///  Summary description for PDAStartupSettings.
	/// </summary>
	internal class PDAStartupSettings : SysStartupSettings2
	{
		public const string lampOnName = "LampOn";
		// The texts the startup XML writes for a flag.
		const string TrueStr = "true", FalseStr = "false";

		public PDAStartupParameters parameters =	new PDAStartupParameters();
		/// <summary>
		/// Never reassigned. SetDefaults copies it, so later edits to parameters leave the defaults
		/// intact.
		/// </summary>
		public readonly PDAStartupParameters defaults =	new PDAStartupParameters();
		private string configName;

		public PDAStartupSettings(string id)
			: base(false, false)
		{
            configName = id;
		}

		public override void SetDefaults()
		{
			parameters = new PDAStartupParameters(defaults);
		}

		public override void SetNanoDefaults()
		{
			SetDefaults();
		}

		public override void Set(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement rootElement = doc.DocumentElement;
			// A missing LampOn element gives a null element and throws. Any text other than
			// TrueStr reads as false.
			parameters.lampOn =	rootElement[lampOnName].InnerText == TrueStr;
		}

		public override string ToString()
		{
			string	output =
				"<Startup>" +
				"<LampOn>" + (parameters.lampOn ? TrueStr : FalseStr) + "</LampOn>" +
				"</Startup>";

			return (output);
		}

		public override string Restore()
		{
			// The lock spans load, change and save. Without it, another writer to the shared
			// settings file could be overwritten.
			using (new AcquitySettingsLock()) 
			{

				// Load the database into an XmlDocument object.
				XmlDocument	doc = new XmlDocument();
				doc.Load(AcquitySettings.SettingsFilePath);

				//Restore the data into the startup parameters
				parameters.lampOn = GetBoolean(doc, lampOnName, true);
			}
			return (ToString());
		}

		public override string Store()
		{
			// Only the LampOn entry is changed; the rest of the shared file is saved back as it
			// was loaded.
			using (new AcquitySettingsLock()) 
			{
                // Load the database into an XmlDocument object.
				XmlDocument	doc = new XmlDocument();
				doc.Load(AcquitySettings.SettingsFilePath);

				//  Store the update to the local XmlDocument.
				StoreBoolean(doc, lampOnName, parameters.lampOn);

				// Save modified document to database.
				doc.Save(AcquitySettings.SettingsFilePath);
			}

			return (ToString());
		}

        public override string ConfigName
        {
            get { return (configName); }
        }
    }//End Class
}//End Namespace
