using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// ELSD startup settings
	/// </summary>
	internal class ElsdStartupSettings : SysStartupSettings2
	{
		/// <summary>
		/// ELSD settings object.
		/// </summary>
		public ElsdStartupParameters parameters = new ElsdStartupParameters();

		/// <summary>
		/// The configuration name.
		/// </summary>
		private string configName = string.Empty;

		/// <summary>
		/// Both flags are ignored: the base always gets false, false, and configName stays empty.
		/// </summary>
		private ElsdStartupSettings(bool _isAMT, bool _isShutdown)
			: base(false, false)
		{
		}

		/// <summary>
		/// Create a new ElsdStartupSettings object.
		/// </summary>
		/// <param name="id">The ID of the detector.</param>
		public ElsdStartupSettings(string id)
            : base(false,false)
		{
			// The id is kept verbatim as ConfigName; the form manager passes its full instrument
			// id, e.g. "ELSD #Y27".
			configName = id;
		}

		/// <summary>
		/// Sets instrument defaults.
		/// </summary>
		public override void SetDefaults()
		{
			// This replaces the parameters object rather than resetting it, so a reference taken
			// to the old object keeps its old values.
			this.parameters = new ElsdStartupParameters();
		}

		/// <summary>
		/// Set nanoAcquity defaults
		/// </summary>
		public override void SetNanoDefaults()
		{
			// Nano defaults are the same fresh parameter set as SetDefaults.
			this.parameters = new ElsdStartupParameters();
		}
		
		/// <summary>
		/// Parse the specified xml for settings and get them.
		/// </summary>
		/// <param name="xml">The XML.</param>
		public override void Set(string xml)
		{
			this.parameters.Set(xml);
		}

		/// <summary>
		/// returns a string namevalue pairs of properties and values setup in this startup settings.
		/// </summary>
		/// <returns>The properties and values.</returns>
		public override string ToString()
		{
			return this.parameters.ToString();
		}

		/// <summary>
		/// Stores the ELSD settings to the system settings file.
		/// </summary>
		/// <returns>A crlf seperated string of the ELSD settings.</returns>
		public override string Store()
		{
			// Loads the existing settings file and rewrites only these keys, so other entries in
			// the same file are kept. If the file cannot be loaded, this throws and nothing is
			// saved.
			XmlDocument doc = new XmlDocument();
			doc.Load(AcquitySettings.SettingsFilePath);
			this.StoreBoolean(doc, "lampOn", parameters.lampOn);
			this.StoreBoolean(doc, "gasPressureOn", parameters.gasPressureOn);
			this.StoreFloat(doc, "gasPressure", parameters.gasPressure, 1);
			// The mode is stored as its int value, so renumbering NEBULIZER_MODE changes what
			// saved files restore to.
			this.StoreInt(doc, "nebulizerMode", (int)parameters.nebulizerMode);
			this.StoreFloat(doc, "nebulizerPowerLevel", parameters.nebulizerPowerLevel, 1);
			this.StoreBoolean(doc, "driftTubeOn", parameters.driftTubeOn);
			this.StoreFloat(doc, "driftTubeTemperature", parameters.driftTubeTemperature, 1);
			this.StoreFloat(doc, "driftTubeTemperatureLimit", parameters.driftTubeTemperatureLimit, 1);
			this.StoreBoolean(doc, "columnHeaterOn", parameters.columnHeaterOn);
			this.StoreFloat(doc, "columnHeaterTemperature", parameters.columnHeaterTemperature, 1);
			this.StoreFloat(doc, "columnHeaterTemperatureLimit", parameters.columnHeaterTemperatureLimit, 1);

			doc.Save(AcquitySettings.SettingsFilePath);
			return this.parameters.ToString();
		}

		/// <summary>
		/// Restores ELSD settings from the system settings file.
		/// </summary>
		/// <returns>a crlf seperated string of ELSD settings.</returns>
		public override string Restore()
		{
			// d supplies the fallback for each key that is missing from the file.
			ElsdStartupParameters d = new ElsdStartupParameters();
			XmlDocument doc = new XmlDocument();
			doc.Load(AcquitySettings.SettingsFilePath);
			this.parameters.lampOn = this.GetBoolean(doc, "lampOn", d.lampOn);
			this.parameters.gasPressureOn = this.GetBoolean(doc, "gasPressureOn", d.gasPressureOn);
			this.parameters.gasPressure = this.GetFloat(doc, "gasPressure", d.gasPressure);
			// Unlike the other keys, a missing nebulizerMode falls back to the current value, not
			// to d. An int outside the enum is cast through unchanged.
			this.parameters.nebulizerMode = (ElsdStartupParameters.NEBULIZER_MODE)this.GetInt(doc, "nebulizerMode", (int)this.parameters.nebulizerMode);
			this.parameters.nebulizerPowerLevel = this.GetFloat(doc, "nebulizerPowerLevel", d.nebulizerPowerLevel);
			this.parameters.driftTubeOn = this.GetBoolean(doc, "driftTubeOn", d.driftTubeOn);
			this.parameters.driftTubeTemperature = this.GetFloat(doc, "driftTubeTemperature", d.driftTubeTemperature);
			this.parameters.driftTubeTemperatureLimit = this.GetFloat(doc, "driftTubeTemperatureLimit", d.driftTubeTemperatureLimit);
			this.parameters.columnHeaterOn = this.GetBoolean(doc, "columnHeaterOn", d.columnHeaterOn);
			this.parameters.columnHeaterTemperature = this.GetFloat(doc, "columnHeaterTemperature", d.columnHeaterTemperature);
			this.parameters.columnHeaterTemperatureLimit = this.GetFloat(doc, "columnHeaterTemperatureLimit", d.columnHeaterTemperatureLimit);
			return this.parameters.ToString();
		}

		/// <summary>
		/// Gets the ID of the detector this startup settings object is for.
		/// </summary>
		public override string ConfigName
		{
			get
			{
				return configName;
			}
		}
	}
}
