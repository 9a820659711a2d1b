// Written for the TUV plug-in from its caller (TUVFormManager's IStartup jobs), after the PDA's startup settings:
// the TUV's one startup parameter (lamp on), kept in the shared settings file.
using System.Xml;

namespace ElveZa
{
	/// <summary>
	///  UV/VIS Startup configuration parameters.
	/// </summary>
	public class TUVStartupParameters
	{
		/// <summary>
		/// The lamp is on at startup unless the settings say otherwise.
		/// </summary>
		public bool	lampOn = true;

		public TUVStartupParameters()
		{
		}

		public TUVStartupParameters(TUVStartupParameters src)
		{
			this.lampOn = src.lampOn;
		}
	}

	/// <summary>
	///  The TUV's startup settings (the LampOn entry of the settings file).
	/// </summary>
	internal class TUVStartupSettings : SysStartupSettings2
	{
		public const string lampOnName = "TUVLampOn";

		public TUVStartupParameters parameters = new TUVStartupParameters();
		public readonly TUVStartupParameters defaults = new TUVStartupParameters();
		private string configName;

		public TUVStartupSettings(string id)
			: base(false, false)
		{
			configName = id;
		}

		public override void SetDefaults()
		{
			parameters = new TUVStartupParameters(defaults);
		}

		public override void SetNanoDefaults()
		{
			SetDefaults();
		}

		public override void Set(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			parameters.lampOn = XmlConvert.ToBoolean(doc.DocumentElement["LampOn"].InnerText);
		}

		public override string ToString()
		{
			return "<Startup><LampOn>" + XmlConvert.ToString(parameters.lampOn) + "</LampOn></Startup>";
		}

		public override string Restore()
		{
			using (new AcquitySettingsLock())
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(AcquitySettings.SettingsFilePath);
				parameters.lampOn = GetBoolean(doc, lampOnName, true);
			}
			return ToString();
		}

		public override string Store()
		{
			using (new AcquitySettingsLock())
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(AcquitySettings.SettingsFilePath);
				StoreBoolean(doc, lampOnName, parameters.lampOn);
				doc.Save(AcquitySettings.SettingsFilePath);
			}
			return ToString();
		}

		public override string ConfigName
		{
			get { return configName; }
		}
	}
}
