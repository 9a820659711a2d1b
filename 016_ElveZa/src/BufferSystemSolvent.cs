/*
 * Models a buffer-system solvent built from four named components (acid, base, salt-or-organic,
 * aqueous). Its pH comes either from a single pKa or from a table of calibration rows. Property
 * setters stamp the inherited date field only when a value differs. WriteToXml writes the base
 * elements first, then this class's names, pKa settings and a table packed as 20-byte binary rows
 * in Base64; ReadFromXml reverses this only after base.ReadFromXml succeeds. Printing looks up
 * each component by name through a fresh SolventManager and writes nested Table elements, adding
 * the calibration table only when the pKa is not used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;


namespace ElveZa
{
/// <summary>
/// Adds buffer components and pH calibration to Solvent; every override here calls the base member
/// first so the shared fields stay in step.
/// </summary>
public class BufferSystemSolvent : Solvent
{
    protected string acidName = "";
    protected string baseName = "";
    protected string saltOrOrganicName = "";
    protected string aqueousName = "";
    /// <summary>
    /// True selects pKa mode (the pka field); false selects the calibration table for both the
    /// summary and printing.
    /// </summary>
    protected bool usePka = true;
    protected float pka = 7.0f;
    protected List<PhCalibrationTableRow> phCalibrationTable = new List<PhCalibrationTableRow>();
    /// <summary>
    /// False means the third component is treated as a salt; true treats it as an organic. It also
    /// falls back to deciding the printed gradient type when the component cannot be found by name.
    /// </summary>
    protected bool useOrganic = false;

    /// <summary>
    /// One calibration point: four component percentages and the pH they give. In binary form it is
    /// always five 4-byte floats, 20 bytes in all.
    /// </summary>
    public class PhCalibrationTableRow : ICloneable
    {
        public float percentAcid = 0;
        public float percentBase = 0;
        public float percentSalt = 0;
        public float percentAqueous = 0;
        public float ph = 0;

        public PhCalibrationTableRow()
        {
        }

        /// <summary>
        /// Writes the five floats in field order at bytes[bytesEncoded] and advances bytesEncoded
        /// by 20. For example, starting at offset 40 leaves it at 60. The byte order is the
        /// machine's own, as BitConverter gives it.
        /// </summary>
        public bool ToBytes(ref byte[] bytes, ref int bytesEncoded)
        {
            // If the array runs out, the exception is swallowed and false is returned, with
            // bytesEncoded already past the bytes written before the failure.
            try
            {
                Byte[] numBytes = BitConverter.GetBytes(this.percentAcid);
                for (int i = 0; i < numBytes.Length; i++)
                    bytes[bytesEncoded++] = numBytes[i];

                numBytes = BitConverter.GetBytes(this.percentBase);
                for (int i = 0; i < numBytes.Length; i++)
                    bytes[bytesEncoded++] = numBytes[i];

                numBytes = BitConverter.GetBytes(this.percentSalt);
                for (int i = 0; i < numBytes.Length; i++)
                    bytes[bytesEncoded++] = numBytes[i];

                numBytes = BitConverter.GetBytes(this.percentAqueous);
                for (int i = 0; i < numBytes.Length; i++)
                    bytes[bytesEncoded++] = numBytes[i];

                numBytes = BitConverter.GetBytes(this.ph);
                for (int i = 0; i < numBytes.Length; i++)
                    bytes[bytesEncoded++] = numBytes[i];

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Mirror of ToBytes: it reads the fields in the same order, 4 bytes each, and advances
        /// bytesDecoded by 20 so consecutive calls walk row after row.
        /// </summary>
        public bool FromBytes(ref byte[] bytes, ref int bytesDecoded)
        {
            // A read past the end of the array throws inside BitConverter.ToSingle. Fields read
            // before that point keep their new values, and false is returned.
            try
            {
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
            catch (Exception)
            {
            }

            return false;
        }

        public virtual object Clone()
        {
            // The row holds only value-type floats, so copying the five fields through the
            // protected constructor gives a fully independent row.
            return new PhCalibrationTableRow(this);
        }

        protected PhCalibrationTableRow(PhCalibrationTableRow original)
        {
            percentAcid = original.percentAcid;
            percentBase = original.percentBase;
            percentSalt = original.percentSalt;
            percentAqueous = original.percentAqueous;
            ph = original.ph;
        }
    }


    /// <summary>
    /// Sets the inherited type tag used to tell this solvent kind apart, and a default
    /// concentration of 20.
    /// </summary>
    public BufferSystemSolvent()
        : base()
    {
        this.type = "BufferSystem";
        concentration = 20;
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
        get
        {
            // Picks one resource string for salt versus organic and one for pKa versus table. Both
            // are then slotted into the Summary_BufferSystem format as arguments {0} and {1}.
            string summary = Resources.GetString(this.useOrganic ? "Summary_BufferSystem_pHOrganic" : "Summary_BufferSystem_pHSalt");
            string cal = Resources.GetString(this.usePka ? "Summary_BufferSystem_pKa" : "Summary_BufferSystem_table");
            return string.Format(Resources.GetString("Summary_BufferSystem"), summary, cal);
        }
    }

    public virtual string AcidName
    {
        set
        {
            // The date stamp happens only on an actual change, so reassigning the same name leaves
            // the inherited date untouched; the other setters follow the same rule.
            if (acidName != value)
                date = DateTime.Now;

            acidName = value;
        }
        get
        {
            return acidName;
        }
    }

    public virtual string BaseName
    {
        set
        {
            if (baseName != value)
                date = DateTime.Now;

            baseName = value;
        }
        get
        {
            return baseName;
        }
    }

    public virtual string SaltOrOrganicName
    {
        set
        {
            if (saltOrOrganicName != value)
                date = DateTime.Now;

            saltOrOrganicName = value;
        }
        get
        {
            return saltOrOrganicName;
        }
    }

    public virtual string AqueousName
    {
        set
        {
            if (aqueousName != value)
                date = DateTime.Now;

            aqueousName = value;
        }
        get
        {
            return aqueousName;
        }
    }

    public virtual bool UsePka
    {
        set
        {
            if (usePka != value)
                date = DateTime.Now;

            usePka = value;
        }
        get
        {
            return usePka;
        }
    }

    public virtual float Pka
    {
        set
        {
            // This is exact float comparison, so even a tiny difference such as 7.0 versus 7.0001
            // counts as a change.
            if (pka != value)
                date = DateTime.Now;

            pka = value;
        }
        get
        {
            return pka;
        }
    }

    public virtual List<PhCalibrationTableRow> PhCalibrationTable
    {
        set
        {
            // A different row count is a change; otherwise rows are compared field by field and
            // the first mismatch stamps the date.
            if (phCalibrationTable.Count != value.Count)
                date = DateTime.Now;
            else
            {
                for (int row = 0; row < phCalibrationTable.Count; row++)
                {
                    if (phCalibrationTable[row].percentAcid != value[row].percentAcid ||
                       phCalibrationTable[row].percentBase != value[row].percentBase ||
                       phCalibrationTable[row].percentSalt != value[row].percentSalt ||
                       phCalibrationTable[row].percentAqueous != value[row].percentAqueous ||
                       phCalibrationTable[row].ph != value[row].ph)
                    {
                        date = DateTime.Now;
                        break;
                    }
                }
            }

            // Copying value first matters when the caller passes back the list from the getter:
            // Clear would otherwise empty the source before it is copied.
            List<PhCalibrationTableRow> rows = new List<PhCalibrationTableRow>(value);
            phCalibrationTable.Clear();

            // Each row is cloned, so later edits to the caller's row objects do not reach the
            // stored table.
            foreach (PhCalibrationTableRow phCalibrationTableRow in rows)
                phCalibrationTable.Add((PhCalibrationTableRow)phCalibrationTableRow.Clone());
        }
        get
        {
            // Returns the live internal list; changes made through it bypass the setter and its
            // date stamp.
            return phCalibrationTable;
        }
    }

    public virtual bool UseOrganic
    {
        set
        {
            if (useOrganic != value)
                date = DateTime.Now;

            useOrganic = value;
        }
        get
        {
            return useOrganic;
        }
    }

    public override bool ReadFromXml(string xml)
    {
	   try
        {
		  if (String.IsNullOrEmpty(xml))
                return false;

            // Base fields are read first; if that fails, this class's fields are left unchanged.
            if (base.ReadFromXml(xml) == false)
                return false;

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external entities and DTD references in the text are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
		  xmlDocument.LoadXml(xml);

            XmlElement xRoot = xmlDocument.DocumentElement;

            // Read but not used below; every format is parsed the same way.
            int versionNumber = Convert.ToInt32(xRoot.GetAttribute("version"));

            // xRoot["AcidName"] takes the first child element with that name, so reading does not
            // depend on element order. A missing required element throws and makes the method
            // return false.
            acidName = xRoot["AcidName"].InnerText;
            // A leading '*' marks a resource key. For example, "*WaterName" is replaced by
            // Resources.GetString("WaterName"), and TrimStart drops every leading '*', not just
            // one.
            if (acidName.Length > 0 && acidName[0] == '*')
                acidName = Resources.GetString(acidName.TrimStart(new char[] { '*' }));
            baseName = xRoot["BaseName"].InnerText;
            if (baseName.Length > 0 && baseName[0] == '*')
                baseName = Resources.GetString(baseName.TrimStart(new char[] { '*' }));
            saltOrOrganicName = xRoot["SaltName"].InnerText;
            if (saltOrOrganicName.Length > 0 && saltOrOrganicName[0] == '*')
                saltOrOrganicName = Resources.GetString(saltOrOrganicName.TrimStart(new char[] { '*' }));
            aqueousName = xRoot["AqueousName"].InnerText;
            if (aqueousName.Length > 0 && aqueousName[0] == '*')
                aqueousName = Resources.GetString(aqueousName.TrimStart(new char[] { '*' }));

            usePka = Convert.ToBoolean(xRoot["UsePka"].InnerText);
            // Parsed with en-US number format to match the writer, so "7.50" reads as 7.5 whatever
            // the current culture is.
            pka = Convert.ToSingle(xRoot["Pka"].InnerText, new System.Globalization.CultureInfo("en-US", false).NumberFormat);

            // The table is rebuilt from scratch, so rows from an earlier state never survive a
            // reload.
            phCalibrationTable = new List<PhCalibrationTableRow>();
            
            // Files without UseOrganic read as salt mode (false).
            if (xRoot["UseOrganic"] != null)
                useOrganic = Convert.ToBoolean(xRoot["UseOrganic"].InnerText);
            else
                useOrganic = false;

            // "//RowCount" searches the whole document, not just the root's children; if it is
            // absent the count is 0 and the table stays empty.
            XmlNode xRowCount = xmlDocument.SelectSingleNode("//RowCount");

            int rowCount = xRowCount != null ? Convert.ToInt32(xRowCount.InnerText) : 0;

            if (rowCount > 0)
            {
                // RowData holds rowCount rows of 20 bytes back to back. For example, 3 rows decode
                // from 60 bytes, with row i starting at offset 20*i.
                byte[] encodedBytes = System.Convert.FromBase64String(xmlDocument.SelectSingleNode("//RowData").InnerText);

                int bytesDecoded = 0;
                for (int i = 0; i < rowCount; i++)
                {
			    PhCalibrationTableRow phCalibrationRow = new PhCalibrationTableRow();
                    phCalibrationRow.FromBytes(ref encodedBytes, ref bytesDecoded);

                    phCalibrationTable.Add(phCalibrationRow);
                }
            }

            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }

    public override bool WriteToXml(ref XmlWriter xmlWriter, bool writeStartElement, bool writeEndElement)
    {
        try
        {
		  // The start and end flags let a caller wrap several writers in one element. The base
		  // call passes false for both, so everything lands inside the same Solvent element.
		  if (writeStartElement)
                xmlWriter.WriteStartElement("Solvent");

            if (base.WriteToXml(ref xmlWriter, false, false) == false)
                return false;

		  xmlWriter.WriteElementString("AcidName", acidName);
            xmlWriter.WriteElementString("BaseName", baseName);
            xmlWriter.WriteElementString("SaltName", saltOrOrganicName);
            xmlWriter.WriteElementString("AqueousName", aqueousName);

            xmlWriter.WriteElementString("UsePka", usePka ? "true" : "false");
		  // Written with two decimals in en-US format, so 4.756 becomes "4.76". A reload returns
		  // that rounded value rather than the exact float.
		  xmlWriter.WriteElementString("Pka", pka.ToString("F2", new System.Globalization.CultureInfo("en-US", false).NumberFormat));

            xmlWriter.WriteStartElement("PhCalibrationTable");

            // RowCount is always written, even when it is 0, so the reader can tell how many
            // 20-byte rows to expect; RowData appears only for a non-empty table.
            xmlWriter.WriteElementString("RowCount", phCalibrationTable.Count.ToString());

            if (phCalibrationTable.Count > 0)
            {
                xmlWriter.WriteStartElement("RowData");

                byte[] encodedBytes = new byte[64000];

                int bytesEncoded = 0;
                foreach (PhCalibrationTableRow phCalibrationRow in phCalibrationTable)
                    phCalibrationRow.ToBytes(ref encodedBytes, ref bytesEncoded);

                // Only the first bytesEncoded bytes are encoded, not the whole buffer. For
                // example, 2 rows write 40 bytes.
                xmlWriter.WriteBase64(encodedBytes, 0, bytesEncoded);

                xmlWriter.WriteEndElement();
            }

            // Closes PhCalibrationTable. UseOrganic follows as a sibling, and the reader finds it
            // by name.
            xmlWriter.WriteEndElement();

            xmlWriter.WriteElementString("UseOrganic", useOrganic ? "true" : "false");

            if (writeEndElement)
                xmlWriter.WriteEndElement();

            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// Compares base fields, then every field here including each table row in order, using exact
    /// float equality. Tables with the same rows in a different order count as different.
    /// </summary>
    public virtual bool IsEquivalent(BufferSystemSolvent bufferSystemSolvent)
    {
        try
        {
            // The exception handler covers a null argument, which makes the result false.
            if (base.IsEquivalent(bufferSystemSolvent) == false)
                return false;

            if (acidName != bufferSystemSolvent.acidName)
                return false;

            if (baseName != bufferSystemSolvent.baseName)
                return false;

            if (saltOrOrganicName != bufferSystemSolvent.saltOrOrganicName)
                return false;

            if (aqueousName != bufferSystemSolvent.aqueousName)
                return false;

            if (usePka != bufferSystemSolvent.usePka)
                return false;

            if (pka != bufferSystemSolvent.pka)
                return false;

            if (phCalibrationTable.Count != bufferSystemSolvent.phCalibrationTable.Count)
                return false;

            for (int row = 0; row < phCalibrationTable.Count; row++)
            {
                if (phCalibrationTable[row].percentAcid != bufferSystemSolvent.phCalibrationTable[row].percentAcid)
                    return false;
                if (phCalibrationTable[row].percentBase != bufferSystemSolvent.phCalibrationTable[row].percentBase)
                    return false;
                if (phCalibrationTable[row].percentSalt != bufferSystemSolvent.phCalibrationTable[row].percentSalt)
                    return false;
                if (phCalibrationTable[row].percentAqueous != bufferSystemSolvent.phCalibrationTable[row].percentAqueous)
                    return false;
                if (phCalibrationTable[row].ph != bufferSystemSolvent.phCalibrationTable[row].ph)
                    return false;
            }

            if (useOrganic != bufferSystemSolvent.useOrganic)
                return false;

            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }

    public override object Clone()
    {
        return new BufferSystemSolvent(this);
    }

    /// <summary>
    /// Copies base state through base(original), then copies the names, pKa settings and a new row
    /// object for each calibration row, so the two solvents share no rows.
    /// </summary>
    protected BufferSystemSolvent(BufferSystemSolvent original) : base(original)
    {
        acidName = (string)original.acidName.Clone();
        baseName = (string)original.baseName.Clone();
        saltOrOrganicName = (string)original.saltOrOrganicName.Clone();
        aqueousName = (string)original.aqueousName.Clone();

        usePka = original.usePka;
        pka = original.pka;

        foreach (PhCalibrationTableRow phCalibrationRow in original.phCalibrationTable)
        {
            PhCalibrationTableRow row = new PhCalibrationTableRow();
            row.percentAcid = phCalibrationRow.percentAcid;
            row.percentBase = phCalibrationRow.percentBase;
            row.percentSalt = phCalibrationRow.percentSalt;
            row.percentAqueous = phCalibrationRow.percentAqueous;
            row.ph = phCalibrationRow.ph;

            phCalibrationTable.Add(row);
        }

        useOrganic = original.useOrganic;
    }

    /// <summary>
    /// Writes this solvent's own summary table: gradient type, buffer concentration with units,
    /// calibration mode (with the pKa filled in when used), and the comment only when it is
    /// non-empty.
    /// </summary>
    internal override void PrintSolventInfo(System.Xml.XmlWriter xw)
    {
        xw.WriteStartElement("Table");
        xw.WriteAttributeString("fixed", "25");
        xw.WriteAttributeString("boldheaders", "false");
        xw.WriteAttributeString("prefix", SolventTypes.GetLocalizedSolventType(Type));
        xw.WriteElementString("Title", Name);
        SolventManager solventManager = new SolventManager();
        Solvent saltOrOrganicSolvent = solventManager.GetSolventByName(SaltOrOrganicName);
        // The salt or organic gradient label comes from IsSaltComponent. It uses the looked-up
        // solvent's type when the name resolves, and the UseOrganic setting otherwise.
        AddPrintRow(xw, Resources.GetString("PrintSolvent_GradientType"), Resources.GetString(IsSaltComponent(saltOrOrganicSolvent) ? "PrintSolvent_SaltGradient" : "PrintSolvent_OrganicGradient"));
        AddPrintRow(xw, Resources.GetString("PrintSolvent_BufferConc"), Concentration.ToString(), false, Resources.GetString("PrintSolvent_UnitsConc"));
        string calibration = UsePka ? String.Format(Resources.GetString("PrintSolvent_UsepKa"), Pka) : Resources.GetString("PrintSolvent_CalTable");
        AddPrintRow(xw, Resources.GetString("PrintSolvent_Calibration"), calibration);
        if (Comment.Length > 0) AddPrintRow(xw, Resources.GetString("PrintSolvent_Comment"), Comment);
        xw.WriteEndElement();

    }

    /// <summary>
    /// Whether the salt-or-organic component, as printed, is a salt: by the found solvent's type, or by the gradient
    /// setting when GetSolventByName found none (null).
    /// </summary>
    private bool IsSaltComponent(Solvent saltOrOrganicSolvent)
    {
        return saltOrOrganicSolvent != null ? saltOrOrganicSolvent.Type.Equals("Salt") : !UseOrganic;
    }

    /// <summary>
    /// Prints an info table for each component that resolves by name, in the order acid, base,
    /// salt-or-organic, aqueous, and silently skips any name that is not found.
    /// </summary>
    protected override void PrintSpecializedTables(System.Xml.XmlWriter xw)
    {
        SolventManager solventManager = new SolventManager();
        Solvent acidSolvent = solventManager.GetSolventByName(AcidName);
        Solvent baseSolvent = solventManager.GetSolventByName(BaseName);
        Solvent saltOrOrganicSolvent = solventManager.GetSolventByName(SaltOrOrganicName);
        Solvent aqueousSolvent = solventManager.GetSolventByName(AqueousName);
        if (acidSolvent != null) acidSolvent.PrintSolventInfo(xw);
        if (baseSolvent != null) baseSolvent.PrintSolventInfo(xw);
        if (saltOrOrganicSolvent != null) saltOrOrganicSolvent.PrintSolventInfo(xw);
        if (aqueousSolvent != null) aqueousSolvent.PrintSolventInfo(xw);
        // The calibration table is printed only in table mode; in pKa mode the value already
        // appears in PrintSolventInfo.
        if (UsePka == false)
        {
            // put in the calibration table as a subtable.
            xw.WriteStartElement("Table");
            xw.WriteAttributeString("fixed", "0");
            xw.WriteAttributeString("boldheaders", "true");
            xw.WriteAttributeString("option", "full");
            xw.WriteAttributeString("rowNumbers", "true");
            xw.WriteElementString("Title", Resources.GetString("PrintSolvent_CalTable"));
            //headings
            xw.WriteStartElement("Row");
            xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctAcid"));
            xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctBase"));
            xw.WriteElementString("Value", Resources.GetString(IsSaltComponent(saltOrOrganicSolvent) ? "PrintSolvent_PctSalt" : "PrintSolvent_PctOrganic"));
            xw.WriteElementString("Value", Resources.GetString("PrintSolvent_PctAqueous"));
            xw.WriteElementString("Value", Resources.GetString("PrintSolvent_pH"));
            xw.WriteEndElement();

            foreach (PhCalibrationTableRow row in PhCalibrationTable)
                AddPrintRow(xw, row);
            xw.WriteEndElement(); // table
        }
    }

    /// <summary>
    /// Writes one calibration row as five cells in header order. Percentages use one decimal, so
    /// 12.345 prints as "12.3".
    /// </summary>
    private void AddPrintRow(System.Xml.XmlWriter xw, PhCalibrationTableRow row)
    {
        xw.WriteStartElement("Row");
        xw.WriteElementString("Value", row.percentAcid.ToString("F1",AcquityResources.NumericFormat));
        xw.WriteElementString("Value", row.percentBase.ToString("F1", AcquityResources.NumericFormat));
        xw.WriteElementString("Value", row.percentSalt.ToString("F1", AcquityResources.NumericFormat));
        xw.WriteElementString("Value", row.percentAqueous.ToString("F1", AcquityResources.NumericFormat));
        // A negative pH prints as an empty cell (for example -1 gives ""); otherwise it uses two
        // decimals, so 6.8 prints as "6.80".
        xw.WriteElementString("Value", row.ph<0.0?"":row.ph.ToString("F2",AcquityResources.NumericFormat));
        xw.WriteEndElement();
    }
}
}
