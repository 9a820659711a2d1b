using System;
using System.Xml;
using System.Text;
using System.Globalization;

namespace ElveZa
{

  /// <summary>
  /// RI detector startup parameters.  Optional constructor form for Xml strings.
  /// </summary>
  public class W2414StartupParameters
  {
    #region Members

    // This class will enforce a naming convention for startup parameters.

    // Here is the definition
    //   <Startup>
    //     <FlowCellTemperature>0.0</FlowCellTemperature>
    //     <ExtColumnTemperature>0.0</ExtColumnTemperature>
    //   </Startup>


    // All name tags can be stored as constants here.
    
    public const string flowCellTemperatureName = "FlowCellTemperature";
    public const string extColumnTemperatureName = "ExtColumnTemperature";
    /// <summary>
    /// Digits after the decimal point for both temperatures; ToString builds the format "F1" from
    /// it.
    /// </summary>
    public const int temperaturePrecision = 1;
    
    public float flowCellTemperature = 0.0f;
    public float extColumnTemperature = 0.0f;

    #endregion

    #region Constructors

    public W2414StartupParameters() { }

    /// <summary>
    /// Copy constructor; a null source throws because the fields are read directly.
    /// </summary>
    public W2414StartupParameters(W2414StartupParameters src)
    {
      flowCellTemperature = src.flowCellTemperature;
      extColumnTemperature = src.extColumnTemperature;
    }

    /// <summary>
    /// Instance constructor. Extend this function to keep
    /// the member variables in sync
    /// </summary>
    /// <param name="xml">A startup configuration string, in XML format</param>
    public W2414StartupParameters(string xml)
    {
      Set(xml);
    }

    #endregion

    #region Persistence Methods

    public void Set(string xml)
    {
      try
      {
        XmlDocument doc = new XmlDocument();
        // Throws on null or malformed XML; the catch below then leaves both fields untouched.
        doc.LoadXml(xml);

        double val;

        XmlElement root = doc.DocumentElement;
        // A missing element makes the indexer return null, so this throws and the second
        // temperature is skipped as well.
        string tempStr = root[flowCellTemperatureName].InnerText;
        // Invariant culture so "35.0" parses the same on a comma-decimal locale.
        if (double.TryParse(tempStr, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out val))
          flowCellTemperature = (float)val;
        else
          flowCellTemperature = 0.0f;

        tempStr = root[extColumnTemperatureName].InnerText;
        if (double.TryParse(tempStr, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out val))
          extColumnTemperature = (float)val;
        else
          extColumnTemperature = 0.0f;
      }
      catch (Exception) { }
    }

    /// <summary>
    /// This function simply assembles the parameters into an xml string.
    /// Extended this function to capture new parameters.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      XmlWriterSettings settings = new XmlWriterSettings();
      // Fragment conformance lets the writer emit the element without a document prolog.
      settings.ConformanceLevel = ConformanceLevel.Fragment;
      settings.OmitXmlDeclaration = true;
      settings.Indent = true;
      XmlWriter w = XmlWriter.Create(sb, settings);

      w.WriteStartElement("Startup");

      string tempFormat = "F" + temperaturePrecision.ToString();
      // Invariant format keeps the dot separator, e.g. 30.04f is written as "30.0".
      w.WriteElementString(flowCellTemperatureName, flowCellTemperature.ToString(tempFormat, NumberFormatInfo.InvariantInfo));
      w.WriteElementString(extColumnTemperatureName, extColumnTemperature.ToString(tempFormat, NumberFormatInfo.InvariantInfo));

      w.WriteEndElement();
      w.Flush();
      w.Close();

      return sb.ToString();

    }

    public float GetFloat(string name)
    {
      // Unknown names return -1.0; no exception is thrown for them.
      float f = -1.0f;
      if (name.CompareTo(flowCellTemperatureName) == 0) f = flowCellTemperature;
      if (name.CompareTo(extColumnTemperatureName) == 0) f = extColumnTemperature;
      return f;
    }

    public void SetFloat(string name, float f)
    {
      // Unknown names are ignored and change nothing.
      if (name.CompareTo(flowCellTemperatureName) == 0) flowCellTemperature = f;
      else if (name.CompareTo(extColumnTemperatureName) == 0) extColumnTemperature = f;
    }

    #endregion
  }
}
