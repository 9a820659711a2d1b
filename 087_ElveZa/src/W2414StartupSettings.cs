using System.Xml;

namespace ElveZa
{
  /// <summary>
  /// Startup settings of the RI detector, kept in the settings store.
  /// </summary>
  public class W2414StartupSettings : W2414StartupSettingsBase
  {
    /// <summary>
    /// Hide - private default constructor
    /// </summary>
    private W2414StartupSettings() : base(false, false, null)
    {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_id">Configuration name</param>
    /// <param name="_isAMT">True if an AMT type</param>
    public W2414StartupSettings(string _id, bool _isAMT) : base(_isAMT, false, _id)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_id">Configuration name</param>
    /// <param name="_isAMT">True if an AMT type</param>
    /// <param name="_xml">Restored with this xml string if present</param>
    public W2414StartupSettings(string _id, bool _isAMT, string _xml) : base(_isAMT, false, _id)
    {
      // A null or malformed string is ignored by the parser, leaving both temperatures at 0.0.
      Set(_xml);
    }

    #region Public accessors

    public W2414StartupParameters Parameters { get { return parameters; } }
    public W2414StartupParameters Defaults { get { return defaults; } }

    #endregion

    #region Persistence functions

    /// <summary>
    /// Use Xml Persistence class to restore startup settings from the Xml store.
    /// </summary>
    /// <returns>Settings, as an xml formatted string</returns>
    public override string Restore()
    {
      // Held for the whole read so a concurrent Store cannot rewrite the settings file mid-load.
      AcquitySettingsLock myLock = new AcquitySettingsLock();
      XmlDocument doc;

      try
      {
        doc = new XmlDocument();
        doc.Load(AcquitySettings.SettingsFilePath);

        // Missing entries fall back to the default value, so a settings file without these keys
        // still restores.
        parameters.flowCellTemperature = GetFloat(doc, "FlowCellTemperature", defaults.flowCellTemperature);
        parameters.extColumnTemperature = GetFloat(doc, "ExtColumnTemperature", defaults.extColumnTemperature);

      }
      finally
      {
        // Released in finally so a load or parse exception never leaves the store locked.
        if (myLock != null) myLock.Dispose();
      }

      return parameters.ToString();
    }

    /// <summary>
    /// Use Xml Persistence class to store startup settings in the Xml store.
    /// </summary>
    /// <returns>Settings, as an xml formatted string</returns>
    public override string Store()
    {
      // Held across load, modify and save; without it two writers could each save and lose the
      // other's change.
      AcquitySettingsLock myLock = new AcquitySettingsLock();
      XmlDocument doc;

      try
      {
        doc = new XmlDocument();
        doc.Load(AcquitySettings.SettingsFilePath);

        // Values are written rounded to one decimal, so 37.25 is stored as 37.3 and reads back
        // that way.
        StoreFloat(doc, "FlowCellTemperature", parameters.flowCellTemperature, W2414StartupParameters.temperaturePrecision);
        StoreFloat(doc, "ExtColumnTemperature", parameters.extColumnTemperature, W2414StartupParameters.temperaturePrecision);

        // Saves the whole document back, keeping every other entry that was loaded from the file.
        doc.Save(AcquitySettings.SettingsFilePath);
      }
      finally
      {
        if (myLock != null) myLock.Dispose();
      }

      return parameters.ToString();
    }

    #endregion

  }

}
