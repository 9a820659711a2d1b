using System.Xml;

namespace ElveZa
{
  /// <summary>
  /// Base class for the RI detector startup settings.
  /// </summary>
  public abstract class W2414StartupSettingsBase : SysStartupSettings2
  {
    protected string configName;
    protected W2414StartupParameters parameters = new W2414StartupParameters();
    protected readonly W2414StartupParameters defaults = new W2414StartupParameters();

    /// <summary>
    /// Hide - private default constructor
    /// </summary>
    private W2414StartupSettingsBase() : base(false, false)
    {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_isAMT">True if an AMT type</param>
    /// <param name="_isShutdown">not used in RI</param>
    /// <param name="_configName">Name of the configuration</param>
    protected W2414StartupSettingsBase(bool _isAMT, bool _isShutdown, string _configName) : base(_isAMT, _isShutdown)
    {
      configName = _configName;
    }

    public override void SetDefaults()
    {
      // Replaces the working parameters with a fresh copy, so later edits never reach the readonly
      // defaults object.
      parameters = new W2414StartupParameters(defaults);
    }

    /// <summary>
    /// Nothing to apply for nano defaults here; the override exists only to satisfy the base
    /// contract.
    /// </summary>
    public override void SetNanoDefaults() { }

    /// <summary>
    /// Delegates to the parameters parser, which swallows malformed XML and leaves earlier values
    /// in place.
    /// </summary>
    public override void Set(string xml)
    {
      parameters.Set(xml);
    }
    
    /// <summary>
    /// ToString override
    /// </summary>
    /// <returns>Xml, as a string.  This XML string contains all of the
    /// parameters in the startup settings object, but does NOT contain
    /// any XML Declaration, PI's, processing instructions, etc</returns>
    /// <example>
    /// Sample string output:
    /// <Startup>
    ///  <FlowCellTemperature>0.0</FlowCellTemperature>
    ///  <ExtColumnTemperature>0.0</ExtColumnTemperature>
    /// </Startup>
    /// </example>
    public override string ToString()
    {
      return parameters.ToString();
    }

    public override string ConfigName { get { return configName; } }

  }

}
