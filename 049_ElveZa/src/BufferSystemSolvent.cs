/*
 * Describes a buffer-system solvent: four named component solvents (acid, base, salt-or-organic,
 * aqueous), a flag choosing a salt or an organic gradient, and a pH calibration that uses either a
 * single pKa or a table of mixture rows. Property setters update the inherited date only when the
 * value actually changes, so that timestamp tracks real edits. ReadFromXml and WriteToXml
 * round-trip the same element names, with calibration rows packed as base64 bytes through
 * PhCalibrationTableRow.ToBytes and FromBytes. The print methods look up the named components
 * through SolventManager and emit their info tables, followed by the calibration table when pKa is
 * not used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace ElveZa
{
  /// <summary>
  /// Extends Solvent with buffer-specific fields; Clone, IsEquivalent and the XML methods each call
  /// the base first and then handle the fields declared here.
  /// </summary>
  public class BufferSystemSolvent : Solvent
  {
    protected string acidName = "";
    protected string baseName = "";
    protected string saltOrOrganicName = "";
    protected string aqueousName = "";
    protected bool usePka = true;
    protected float pka = 7f;
    /// <summary>
    /// Holds the calibration rows in order; the setter, copy constructor and IsEquivalent compare
    /// or copy them index by index.
    /// </summary>
    protected List<BufferSystemSolvent.PhCalibrationTableRow> phCalibrationTable = new List<BufferSystemSolvent.PhCalibrationTableRow>();
    protected bool useOrganic = false;

    /// <summary>
    /// A fresh instance reports type "BufferSystem" with a concentration of 20, which
    /// PrintSolventInfo prints in the concentration units.
    /// </summary>
    public BufferSystemSolvent()
    {
      this.type = "BufferSystem";
      this.concentration = 20f;
    }

    public override string Type
    {
      get
      {
        return base.Type;
      }
    }

    public override string Summary
    {
      // Chooses one phrase for the gradient kind and one for the calibration mode, then fills them
      // into the summary template as arguments 0 and 1.
      get
      {
        string gradient = Resources.GetString(!this.useOrganic ? "Summary_BufferSystem_pHSalt" : "Summary_BufferSystem_pHOrganic");
        string calibration = Resources.GetString(!this.usePka ? "Summary_BufferSystem_table" : "Summary_BufferSystem_pKa");
        return string.Format(Resources.GetString("Summary_BufferSystem"), gradient, calibration);
      }
    }

    public virtual string AcidName
    {
      get
      {
        return this.acidName;
      }
      set
      {
        // Comparing before assigning means that setting an identical name leaves the modification
        // date untouched.
        if (this.acidName != value)
          this.date = DateTime.Now;
        this.acidName = value;
      }
    }

    public virtual string BaseName
    {
      get
      {
        return this.baseName;
      }
      set
      {
        if (this.baseName != value)
          this.date = DateTime.Now;
        this.baseName = value;
      }
    }

    public virtual string SaltOrOrganicName
    {
      get
      {
        return this.saltOrOrganicName;
      }
      set
      {
        if (this.saltOrOrganicName != value)
          this.date = DateTime.Now;
        this.saltOrOrganicName = value;
      }
    }

    public virtual string AqueousName
    {
      get
      {
        return this.aqueousName;
      }
      set
      {
        if (this.aqueousName != value)
          this.date = DateTime.Now;
        this.aqueousName = value;
      }
    }

    public virtual bool UsePka
    {
      get
      {
        return this.usePka;
      }
      set
      {
        if (this.usePka != value)
          this.date = DateTime.Now;
        this.usePka = value;
      }
    }

    public virtual float Pka
    {
      get
      {
        return this.pka;
      }
      set
      {
        if (this.pka != value)
          this.date = DateTime.Now;
        this.pka = value;
      }
    }

    public virtual List<BufferSystemSolvent.PhCalibrationTableRow> PhCalibrationTable
    {
      get
      {
        return this.phCalibrationTable;
      }
      set
      {
        // A change in row count alone marks the object as modified; with equal counts, the first
        // row differing in any of its five fields does, and the loop then stops.
        if (this.phCalibrationTable.Count != value.Count)
          this.date = DateTime.Now;
        else {
          for (int index = 0; index < this.phCalibrationTable.Count; ++index) {
            if (this.phCalibrationTable[index].percentAcid != value[index].percentAcid || this.phCalibrationTable[index].percentBase != value[index].percentBase || this.phCalibrationTable[index].percentSalt != value[index].percentSalt || this.phCalibrationTable[index].percentAqueous != value[index].percentAqueous || this.phCalibrationTable[index].ph != value[index].ph) {
              this.date = DateTime.Now;
              break;
            }
          }
        }
        // The rows are snapshotted before Clear, because the caller may pass this same list back
        // in, and clearing it first would leave nothing to copy.
        BufferSystemSolvent.PhCalibrationTableRow[] newRows = value.ToArray();
        this.phCalibrationTable.Clear();
        foreach (BufferSystemSolvent.PhCalibrationTableRow phCalibrationTableRow in newRows)
          this.phCalibrationTable.Add((BufferSystemSolvent.PhCalibrationTableRow) phCalibrationTableRow.Clone());
      }
    }

    public virtual bool UseOrganic
    {
      get
      {
        return this.useOrganic;
      }
      set
      {
        if (this.useOrganic != value)
          this.date = DateTime.Now;
        this.useOrganic = value;
      }
    }

    public override bool ReadFromXml(string xml)
    {
      try {
        // The base class parses the common solvent fields first, and a false result from it aborts
        // the read before any field here is touched.
        if (string.IsNullOrEmpty(xml) || !base.ReadFromXml(xml))
          return false;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        XmlElement documentElement = xmlDocument.DocumentElement;
        // The version attribute is parsed, so a missing or non-numeric attribute throws and the
        // method returns false.
        int version = Convert.ToInt32(documentElement.GetAttribute("version"));
        this.acidName = documentElement["AcidName"].InnerText;
        // A leading '*' marks the stored name as a resource key; for example, "*Key" becomes
        // Resources.GetString("Key"), while names without the marker are kept verbatim.
        if (this.acidName.Length > 0 && this.acidName[0] == '*')
          this.acidName = Resources.GetString(this.acidName.TrimStart('*'));
        this.baseName = documentElement["BaseName"].InnerText;
        if (this.baseName.Length > 0 && this.baseName[0] == '*')
          this.baseName = Resources.GetString(this.baseName.TrimStart('*'));
        this.saltOrOrganicName = documentElement["SaltName"].InnerText;
        if (this.saltOrOrganicName.Length > 0 && this.saltOrOrganicName[0] == '*')
          this.saltOrOrganicName = Resources.GetString(this.saltOrOrganicName.TrimStart('*'));
        this.aqueousName = documentElement["AqueousName"].InnerText;
        if (this.aqueousName.Length > 0 && this.aqueousName[0] == '*')
          this.aqueousName = Resources.GetString(this.aqueousName.TrimStart('*'));
        this.usePka = Convert.ToBoolean(documentElement["UsePka"].InnerText);
        // Parsing with the en-US format means a decimal point is expected regardless of the
        // current culture, matching the way WriteToXml formats the value.
        this.pka = Convert.ToSingle(documentElement["Pka"].InnerText, new CultureInfo("en-US", false).NumberFormat);
        // The table is replaced with a new list rather than cleared, so rows decoded below never
        // mix with the previous ones.
        this.phCalibrationTable = new List<BufferSystemSolvent.PhCalibrationTableRow>();
        // UseOrganic is optional, so XML lacking that element reads as a salt gradient.
        if (documentElement["UseOrganic"] != null)
          this.useOrganic = Convert.ToBoolean(documentElement["UseOrganic"].InnerText);
        else
          this.useOrganic = false;
        // The XPath searches the whole document, and a missing RowCount means zero rows, leaving
        // the table empty.
        XmlNode node = xmlDocument.SelectSingleNode("//RowCount");
        int rowCount = node != null ? Convert.ToInt32(node.InnerText) : 0;
        if (rowCount > 0) {
          // RowData is decoded only when rows are expected; each row consumes 20 bytes, so 3 rows
          // read bytes 0 to 59 in order through the shared offset.
          byte[] rowData = Convert.FromBase64String(xmlDocument.SelectSingleNode("//RowData").InnerText);
          int bytesDecoded = 0;
          for (int index = 0; index < rowCount; ++index) {
            BufferSystemSolvent.PhCalibrationTableRow calibrationTableRow = new BufferSystemSolvent.PhCalibrationTableRow();
            calibrationTableRow.FromBytes(ref rowData, ref bytesDecoded);
            this.phCalibrationTable.Add(calibrationTableRow);
          }
        }
        return true;
      }
      catch (Exception) {
        // Any parse error returns false, but fields assigned before the failing step keep their
        // newly read values.
        return false;
      }
    }

    public override bool WriteToXml(ref XmlWriter xmlWriter, bool writeStartElement, bool writeEndElement)
    {
      try {
        if (writeStartElement)
          xmlWriter.WriteStartElement("Solvent");
        // Passing false for both flags keeps the base from opening or closing the element, so the
        // base fields and these fields share one Solvent element.
        if (!base.WriteToXml(ref xmlWriter, false, false))
          return false;
        xmlWriter.WriteElementString("AcidName", this.acidName);
        xmlWriter.WriteElementString("BaseName", this.baseName);
        xmlWriter.WriteElementString("SaltName", this.saltOrOrganicName);
        xmlWriter.WriteElementString("AqueousName", this.aqueousName);
        xmlWriter.WriteElementString("UsePka", this.usePka ? "true" : "false");
        // The pKa is written with two decimals, so 4.756 is stored as "4.76" and reads back as
        // 4.76.
        xmlWriter.WriteElementString("Pka", this.pka.ToString("F2", new CultureInfo("en-US", false).NumberFormat));
        xmlWriter.WriteStartElement("PhCalibrationTable");
        // RowCount is always written, even as "0", so ReadFromXml can find it; RowData is written
        // only when rows exist.
        xmlWriter.WriteElementString("RowCount", this.phCalibrationTable.Count.ToString());
        if (this.phCalibrationTable.Count > 0) {
          xmlWriter.WriteStartElement("RowData");
          // The scratch buffer holds 64000 bytes, which is room for 3200 rows at 20 bytes each;
          // only the first bytesEncoded bytes are emitted.
          byte[] bytes = new byte[64000];
          int bytesEncoded = 0;
          foreach (BufferSystemSolvent.PhCalibrationTableRow phCalibrationTableRow in this.phCalibrationTable)
            phCalibrationTableRow.ToBytes(ref bytes, ref bytesEncoded);
          xmlWriter.WriteBase64(bytes, 0, bytesEncoded);
          xmlWriter.WriteEndElement();
        }
        // This closes PhCalibrationTable, so UseOrganic is written as a sibling after the table.
        xmlWriter.WriteEndElement();
        xmlWriter.WriteElementString("UseOrganic", this.useOrganic ? "true" : "false");
        if (writeEndElement)
          xmlWriter.WriteEndElement();
        return true;
      }
      catch (Exception) {
        return false;
      }
    }

    public virtual bool IsEquivalent(BufferSystemSolvent bufferSystemSolvent)
    {
      try {
        // Cheap scalar comparisons and the row count are checked before the row-by-row loop, so
        // tables of different lengths are never indexed past their end.
        if (!base.IsEquivalent(bufferSystemSolvent) || this.acidName != bufferSystemSolvent.acidName || this.baseName != bufferSystemSolvent.baseName || this.saltOrOrganicName != bufferSystemSolvent.saltOrOrganicName || this.aqueousName != bufferSystemSolvent.aqueousName || this.usePka != bufferSystemSolvent.usePka || this.pka != bufferSystemSolvent.pka || this.phCalibrationTable.Count != bufferSystemSolvent.phCalibrationTable.Count)
          return false;
        for (int index = 0; index < this.phCalibrationTable.Count; ++index) {
          // Rows are equal only when all five floats match exactly, compared in table order.
          if (this.phCalibrationTable[index].percentAcid != bufferSystemSolvent.phCalibrationTable[index].percentAcid || this.phCalibrationTable[index].percentBase != bufferSystemSolvent.phCalibrationTable[index].percentBase || this.phCalibrationTable[index].percentSalt != bufferSystemSolvent.phCalibrationTable[index].percentSalt || this.phCalibrationTable[index].percentAqueous != bufferSystemSolvent.phCalibrationTable[index].percentAqueous || this.phCalibrationTable[index].ph != bufferSystemSolvent.phCalibrationTable[index].ph)
            return false;
        }
        return this.useOrganic == bufferSystemSolvent.useOrganic;
      }
      catch (Exception) {
        return false;
      }
    }

    public override object Clone()
    {
      // The copy constructor duplicates the calibration rows, so the clone and the original never
      // share row objects.
      return new BufferSystemSolvent(this);
    }

    protected BufferSystemSolvent(BufferSystemSolvent original)
      : base((Solvent) original)
    {
      this.acidName = (string) original.acidName.Clone();
      this.baseName = (string) original.baseName.Clone();
      this.saltOrOrganicName = (string) original.saltOrOrganicName.Clone();
      this.aqueousName = (string) original.aqueousName.Clone();
      this.usePka = original.usePka;
      this.pka = original.pka;
      // Rows are copied field by field into new objects, which gives the same result as calling
      // each row's Clone.
      foreach (BufferSystemSolvent.PhCalibrationTableRow calibrationTableRow in original.phCalibrationTable) {
        BufferSystemSolvent.PhCalibrationTableRow rowCopy = new BufferSystemSolvent.PhCalibrationTableRow();
        rowCopy.percentAcid = calibrationTableRow.percentAcid;
        rowCopy.percentBase = calibrationTableRow.percentBase;
        rowCopy.percentSalt = calibrationTableRow.percentSalt;
        rowCopy.percentAqueous = calibrationTableRow.percentAqueous;
        rowCopy.ph = calibrationTableRow.ph;
        this.phCalibrationTable.Add(rowCopy);
      }
      this.useOrganic = original.useOrganic;
    }

    internal override void PrintSolventInfo(XmlWriter xw)
    {
      xw.WriteStartElement("Table");
      xw.WriteAttributeString("fixed", "25");
      xw.WriteAttributeString("boldheaders", "false");
      // The table prefix is the localized solvent type, and the printed title is this solvent's
      // Name.
      xw.WriteAttributeString("prefix", SolventTypes.GetLocalizedSolventType(this.Type));
      xw.WriteElementString("Title", this.Name);
      // When GetSolventByName does not find the salt or organic solvent, the gradient setting
      // decides the printed type.
      Solvent solventByName = new SolventManager().GetSolventByName(this.SaltOrOrganicName);
      this.AddPrintRow(xw, Resources.GetString("PrintSolvent_GradientType"), Resources.GetString((solventByName != null ? solventByName.Type == "Salt" : !this.UseOrganic) ? "PrintSolvent_SaltGradient" : "PrintSolvent_OrganicGradient"));
      this.AddPrintRow(xw, Resources.GetString("PrintSolvent_BufferConc"), this.Concentration.ToString(), false, Resources.GetString("PrintSolvent_UnitsConc"));
      // In pKa mode the value is formatted into the localized template; otherwise only a label
      // pointing to the calibration table is printed.
      string str = !this.UsePka ? Resources.GetString("PrintSolvent_CalTable") : string.Format(Resources.GetString("PrintSolvent_UsepKa"), this.Pka);
      this.AddPrintRow(xw, Resources.GetString("PrintSolvent_Calibration"), str);
      // An empty comment produces no comment row.
      if (this.Comment.Length > 0)
        this.AddPrintRow(xw, Resources.GetString("PrintSolvent_Comment"), this.Comment);
      xw.WriteEndElement();
    }

    protected override void PrintSpecializedTables(XmlWriter xw)
    {
      // Each component is looked up by its stored name, and a component that is not found is
      // skipped without a table.
      SolventManager solventManager = new SolventManager();
      Solvent acidSolvent = solventManager.GetSolventByName(this.AcidName);
      Solvent baseSolvent = solventManager.GetSolventByName(this.BaseName);
      Solvent saltOrOrganicSolvent = solventManager.GetSolventByName(this.SaltOrOrganicName);
      Solvent aqueousSolvent = solventManager.GetSolventByName(this.AqueousName);
      if (acidSolvent != null)
        acidSolvent.PrintSolventInfo(xw);
      if (baseSolvent != null)
        baseSolvent.PrintSolventInfo(xw);
      if (saltOrOrganicSolvent != null)
        saltOrOrganicSolvent.PrintSolventInfo(xw);
      if (aqueousSolvent != null)
        aqueousSolvent.PrintSolventInfo(xw);
      // With pKa calibration the table is unused, so printing ends after the component tables.
      if (this.UsePka)
        return;
      xw.WriteStartElement("Table");
      xw.WriteAttributeString("fixed", "0");
      xw.WriteAttributeString("boldheaders", "true");
      xw.WriteAttributeString("option", "full");
      xw.WriteAttributeString("rowNumbers", "true");
      xw.WriteElementString("Title", Resources.GetString("PrintSolvent_CalTable"));
      // The header row lists five columns in the same order AddPrintRow writes the values: acid,
      // base, salt or organic, aqueous, pH.
      xw.WriteStartElement("Row");
      xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctAcid"));
      xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctBase"));
      // The column header follows the component's stored type; a type of "Salt" selects the salt
      // label and every other type the organic label. A component that is not found falls back
      // to the gradient setting.
      xw.WriteElementString("Value", Resources.GetString((saltOrOrganicSolvent != null ? saltOrOrganicSolvent.Type == "Salt" : !this.UseOrganic) ? "PrintSolvent_PctSalt" : "PrintSolvent_PctOrganic"));
      xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctAqueous"));
      xw.WriteElementString("Value", Resources.GetString("PrintSolvent_pH"));
      xw.WriteEndElement();
      foreach (BufferSystemSolvent.PhCalibrationTableRow row in this.PhCalibrationTable)
        this.AddPrintRow(xw, row);
      xw.WriteEndElement();
    }

    /// <summary>
    /// Writes one calibration row as five Value cells, with percentages to one decimal and pH to
    /// two, using the shared numeric format.
    /// </summary>
    private void AddPrintRow(XmlWriter xw, BufferSystemSolvent.PhCalibrationTableRow row)
    {
      xw.WriteStartElement("Row");
      xw.WriteElementString("Value", row.percentAcid.ToString("F1", AcquityResources.NumericFormat));
      xw.WriteElementString("Value", row.percentBase.ToString("F1", AcquityResources.NumericFormat));
      xw.WriteElementString("Value", row.percentSalt.ToString("F1", AcquityResources.NumericFormat));
      xw.WriteElementString("Value", row.percentAqueous.ToString("F1", AcquityResources.NumericFormat));
      // A negative pH prints as an empty cell, so -1 shows blank while 7.5 shows "7.50".
      xw.WriteElementString("Value", row.ph < 0f ? "" : row.ph.ToString("F2", AcquityResources.NumericFormat));
      xw.WriteEndElement();
    }

    /// <summary>
    /// One calibration point: component percentages for acid, base, salt or organic, and aqueous,
    /// together with the pH measured for that mix.
    /// </summary>
    public class PhCalibrationTableRow : ICloneable
    {
      public float percentAcid = 0.0f;
      public float percentBase = 0.0f;
      public float percentSalt = 0.0f;
      public float percentAqueous = 0.0f;
      public float ph = 0.0f;

      public PhCalibrationTableRow()
      {
      }

      /// <summary>
      /// Appends the five floats as 4-byte BitConverter values in field order at the shared offset,
      /// advancing it by 20; it returns false if the buffer is too small.
      /// </summary>
      public bool ToBytes(ref byte[] bytes, ref int bytesEncoded)
      {
        try {
          foreach (byte acidByte in BitConverter.GetBytes(this.percentAcid))
            bytes[bytesEncoded++] = acidByte;
          foreach (byte baseByte in BitConverter.GetBytes(this.percentBase))
            bytes[bytesEncoded++] = baseByte;
          foreach (byte saltByte in BitConverter.GetBytes(this.percentSalt))
            bytes[bytesEncoded++] = saltByte;
          foreach (byte aqueousByte in BitConverter.GetBytes(this.percentAqueous))
            bytes[bytesEncoded++] = aqueousByte;
          foreach (byte phByte in BitConverter.GetBytes(this.ph))
            bytes[bytesEncoded++] = phByte;
          return true;
        }
        catch (Exception) {
          return false;
        }
      }

      /// <summary>
      /// Reads the five floats in the same order ToBytes wrote them, advancing the offset by 4
      /// each; it returns false when fewer than the needed bytes remain.
      /// </summary>
      public bool FromBytes(ref byte[] bytes, ref int bytesDecoded)
      {
        try {
          this.percentAcid = BitConverter.ToSingle(bytes, bytesDecoded);
          bytesDecoded += 4;
          this.percentBase = BitConverter.ToSingle(bytes, bytesDecoded);
          bytesDecoded += 4;
          this.percentSalt = BitConverter.ToSingle(bytes, bytesDecoded);
          bytesDecoded += 4;
          this.percentAqueous = BitConverter.ToSingle(bytes, bytesDecoded);
          bytesDecoded += 4;
          this.ph = BitConverter.ToSingle(bytes, bytesDecoded);
          bytesDecoded += 4;
          return true;
        }
        catch (Exception) {
          return false;
        }
      }

      /// <summary>
      /// Every field is a float, so a field-by-field copy yields a fully independent row.
      /// </summary>
      public virtual object Clone()
      {
        return new BufferSystemSolvent.PhCalibrationTableRow(this);
      }

      protected PhCalibrationTableRow(BufferSystemSolvent.PhCalibrationTableRow original)
      {
        this.percentAcid = original.percentAcid;
        this.percentBase = original.percentBase;
        this.percentSalt = original.percentSalt;
        this.percentAqueous = original.percentAqueous;
        this.ph = original.ph;
      }
    }
  }
}
