/*
 * Converts a buffer-system description between its XML text form and a set of public fields: four
 * component XML strings, a pKa flag and value, and a list of pH calibration rows.
 * LoadFromDetailXml fills the fields from the named children of a document's root. SaveToDetailXml
 * writes them back under a BufferSystem root. Each of the four name properties parses one
 * component string to read its Name. Numbers pass through the shared NumericFormat provider in
 * both directions, so text written by one method parses in the other whatever the current culture
 * is.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;


namespace ElveZa
{
  public class BufferSystemDetailXmlHelper
  {
    /// <summary>
    /// One calibration point: the percentage of each component and the pH it gives. Every value
    /// starts at zero.
    /// </summary>
    public class PhCalibrationTableRow
    {
      public float percentAcid = 0.0f;
      public float percentBase = 0.0f;
      public float percentSalt = 0.0f;
      public float percentAqueous = 0.0f;
      public float ph = 0.0f;
    }

    public string acidXml = "";
    public string baseXml = "";
    public string saltXml = "";
    public string aqueousXml = "";
    public bool usePka = true;
    public float pka = 0.0f;
    public List<PhCalibrationTableRow> phCalibrationTable = new List<PhCalibrationTableRow>();

    public BufferSystemDetailXmlHelper()
    {
    }

    /// <summary>
    /// Returns false for null or empty input and for any exception. This covers malformed XML, a
    /// missing child element (indexing gives null, so InnerText throws) and an unparsable number.
    /// Fields assigned before the failing step keep their new values.
    /// </summary>
    public bool LoadFromDetailXml(string detailXml)
    {
      try
      {
        if (string.IsNullOrEmpty(detailXml)) return false;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(detailXml);

        XmlElement root = doc.DocumentElement;

        // The root's own element name is not checked; only its direct children with these names
        // are read.
        acidXml = root["AcidXml"].InnerText;
        baseXml = root["BaseXml"].InnerText;
        saltXml = root["SaltXml"].InnerText;
        aqueousXml = root["AqueousXml"].InnerText;
        // Convert.ToBoolean accepts "True" and "False" in any case, so the text bool.ToString
        // writes in SaveToDetailXml reads back.
        usePka = Convert.ToBoolean(root["UsePka"].InnerText);
        pka = Convert.ToSingle(root["Pka"].InnerText, AcquityResources.NumericFormat);

        phCalibrationTable.Clear();
        // The table is emptied first, so loading replaces rows rather than appending them. The
        // XPath searches the whole document, so a row is found wherever it sits, not only under
        // PhCalibrationTable.
        XmlNodeList phTableNodes = doc.SelectNodes("//PhCalibrationTableRow");
        foreach (XmlElement phTableRowNode in phTableNodes)
        {
          PhCalibrationTableRow phTableRow = new PhCalibrationTableRow();
          phTableRow.percentAcid = Convert.ToSingle(phTableRowNode["PercentAcid"].InnerText, AcquityResources.NumericFormat);
          phTableRow.percentBase = Convert.ToSingle(phTableRowNode["PercentBase"].InnerText, AcquityResources.NumericFormat);
          phTableRow.percentSalt = Convert.ToSingle(phTableRowNode["PercentSalt"].InnerText, AcquityResources.NumericFormat);
          phTableRow.percentAqueous = Convert.ToSingle(phTableRowNode["PercentAqueous"].InnerText, AcquityResources.NumericFormat);
          phTableRow.ph = Convert.ToSingle(phTableRowNode["Ph"].InnerText, AcquityResources.NumericFormat);

          phCalibrationTable.Add(phTableRow);
        }

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// detailXml is "" whenever false is returned. The writer runs in fragment mode, with
    /// indentation and no declaration, and the text is one BufferSystem element.
    /// </summary>
    public bool SaveToDetailXml(out string detailXml)
    {
      detailXml = "";
      try
      {
        StringBuilder sb = new StringBuilder();
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.ConformanceLevel = ConformanceLevel.Fragment;
        settings.Indent = true;
        settings.OmitXmlDeclaration = true;

        XmlWriter xmlWriter = XmlWriter.Create(sb, settings);

        xmlWriter.WriteStartElement("BufferSystem");

        xmlWriter.WriteElementString("AcidXml", acidXml);
        xmlWriter.WriteElementString("BaseXml", baseXml);
        xmlWriter.WriteElementString("SaltXml", saltXml);
        xmlWriter.WriteElementString("AqueousXml", aqueousXml);
        xmlWriter.WriteElementString("UsePka", usePka.ToString());
        // "F1" keeps one decimal, so values lose precision over a save and load: a pKa of 4.76 is
        // written as "4.8" and reads back as 4.8. The row values below are written the same way.
        xmlWriter.WriteElementString("Pka", pka.ToString("F1", AcquityResources.NumericFormat));       

        xmlWriter.WriteStartElement("PhCalibrationTable");
        foreach (PhCalibrationTableRow phTableRow in phCalibrationTable)
        {
          xmlWriter.WriteStartElement("PhCalibrationTableRow");

          xmlWriter.WriteElementString("PercentAcid", phTableRow.percentAcid.ToString("F1", AcquityResources.NumericFormat));
          xmlWriter.WriteElementString("PercentBase", phTableRow.percentBase.ToString("F1", AcquityResources.NumericFormat));
          xmlWriter.WriteElementString("PercentSalt", phTableRow.percentSalt.ToString("F1", AcquityResources.NumericFormat));
          xmlWriter.WriteElementString("PercentAqueous", phTableRow.percentAqueous.ToString("F1", AcquityResources.NumericFormat));
          xmlWriter.WriteElementString("Ph", phTableRow.ph.ToString("F1", AcquityResources.NumericFormat));

          xmlWriter.WriteEndElement();
        }
        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndElement();
        // Flush and Close push the writer's buffered output into sb; reading sb before this step
        // could miss the closing tags.
        xmlWriter.Flush();
        xmlWriter.Close();

        detailXml = sb.ToString();
        return true;
      }
      catch (Exception)
      {
      }
      return false;

    }

    /// <summary>
    /// Parses acidXml on every get. An empty string gives "" without parsing. Malformed XML, or a
    /// root without a Name child, throws to the caller because there is no catch here. The other
    /// three name properties follow the same steps on their own strings.
    /// </summary>
    public string AcidName
    {
      get
      {
        string acidName = "";

        if(!string.IsNullOrEmpty(acidXml))
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(acidXml);
          XmlElement root = xmlDoc.DocumentElement;
          acidName = root["Name"].InnerText;
        }
        return acidName;
      }
    }
    public string BaseName
    {
      get
      {
        string baseName = "";

        if(!string.IsNullOrEmpty(baseXml))
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(baseXml);
          XmlElement root = xmlDoc.DocumentElement;
          baseName = root["Name"].InnerText;
        }
        return baseName;
      }
    }
    public string SaltName
    {
      get
      {
        string saltName = "";

        if(!string.IsNullOrEmpty(saltXml))
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(saltXml);
          XmlElement root = xmlDoc.DocumentElement;
          saltName = root["Name"].InnerText;
        }
        return saltName;
      }
    }
    public string AqueousName
    {
      get
      {
        string aqueousName = "";

        if(!string.IsNullOrEmpty(aqueousXml))
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(aqueousXml);
          XmlElement root = xmlDoc.DocumentElement;
          aqueousName = root["Name"].InnerText;
        }
        return aqueousName;
      }
    }
  }
}
