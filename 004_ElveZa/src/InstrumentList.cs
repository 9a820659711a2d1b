/*
 * Tracks networked instruments by IP address and decides, for each one, whether its running
 * firmware matches the firmware file installed on disk. AddInstrument builds each entry from an
 * XML listing, registry names and the firmware loader AutoLoader holds for that address, with
 * several fallbacks for the instrument type. It then locates the default firmware file and calls
 * IsCurrent to set the current and update flags. Entries are value-type records stored in an
 * ArrayList, so each edit removes the stored copy and re-adds the changed one at the end. The
 * UpdateGuiScannedList overloads render the entries into a ListView, and XMLHeaderInfo supplies
 * per-address header XML for a last-resort type lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Talrelor;
using System.Collections.Specialized;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Maps IP addresses to header XML using two parallel arrays of 30 slots, of which only the
    /// first count slots are live.
    /// </summary>
    public class XMLHeaderInfo
    {
        string[] _ipaddress;
        string[] _headerxml;
        int count;

        public XMLHeaderInfo()
        {
            _ipaddress = new string[30];
            _headerxml = new string[30];
            count = 0;
        }
        /// <summary>
        /// Only the count is zeroed; the old strings stay in the arrays and are overwritten by
        /// later adds.
        /// </summary>
        public void reset()
        {
            count = 0;
        }
        public void add(string ipaddress, string headerxml)
        {
            for (int i = 0; i < count; i++)
            {
                // if it exists, replace the value
                if(_ipaddress[i] == ipaddress)
                {
                    _headerxml[i] = headerxml;
                    return;
                }
                // if it doesn't go ahead and add it to the end of the list
            }
            // No live slot matched, so the pair goes into slot count; the arrays never grow, so at
            // most 30 distinct addresses fit.
            _ipaddress[this.count] = ipaddress;
            _headerxml[this.count] = headerxml;
            this.count++;
        }
        /// <summary>
        /// Addresses are compared with string ==, an ordinal match. An unknown address gets a
        /// template whose elements are all empty, so reading ProductID from it yields an empty
        /// string.
        /// </summary>
        public string getHeaderXML(string ipaddress)
        {
            for (int i = 0; i < count; i++)
            {
                // if it exists, return the data
                if (_ipaddress[i] == ipaddress)
                {
                    return _headerxml[i];
                }
            }
            // if it doesn't go ahead and return a generic header xml doc
            return @"<?xml version='1.0'?><HeaderInformation><SerialNumber></SerialNumber>" +
                "<Version></Version><ProductID></ProductID><CPUID></CPUID><ProductName></ProductName>"+
                "<IMGcheckField></IMGcheckField><FILEcheckField></FILEcheckField></HeaderInformation>";
        }
    }
    public class InstrumentList
    {
        /// <summary>
        /// Starts null and is shared by every instance; getBackupInstrumentType dereferences it, so
        /// it must be assigned before that fallback runs.
        /// </summary>
        public static XMLHeaderInfo HeaderInfo = null;
        /// <summary>
        /// The string indexer of this list returns the first entry whose ipaddress matches.
        /// </summary>
        instrumentslist instruments;
        public InstrumentList()
        {
            instruments = new instrumentslist();
        }

        /// <summary>
        /// Needs both an entry and a firmware loader for the address. The loader's FilePath is set
        /// first, and its checksum and version are then read to recompute the flags.
        /// </summary>
        public void setSFTFilename(string ipaddress, string filename)
        {
            InstrumentInformation i = (InstrumentInformation)instruments[ipaddress];
            // The unboxed struct is a copy, so it must be removed while it still equals the stored
            // value field for field. If it were edited first, Remove would match nothing and the
            // Add below would leave two entries.
            this.instruments.Remove(i);

            i.sftfilename = filename;

            ILoaderBase l = (ILoaderBase)AutoLoader.FirmwareLoaders[ipaddress];
            l.FilePath = filename;
            i.filechecksum = l.FileChecksum;
            i.fileversion = l.FileVersion;
            i.current = IsCurrent(i);
            // update is always the negation of current.
            if (i.current == false)
            {
                i.update = true;
            }
            else
            {
                i.update = false;
            }

            // Re-adding puts the entry at the end, so list order shifts after every edit.
            this.instruments.Add(i);
        }
        public int Count
        {
            get
            {
                return this.instruments.Count;
            }
        }
        /// <summary>
        /// Always returns true; failures inside the XML parsing or the registry read propagate as
        /// exceptions. Without a loader for the address, the entry keeps only the listing fields, a
        /// null sftfilename, and false for current and update.
        /// </summary>
        public bool AddInstrument(string ipaddress, string instrumentlistXML)
        {
            InstrumentInformation i;
            i = new InstrumentInformation();
            i.ipaddress = ipaddress;

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(instrumentlistXML);
            
            // Each child is expected to have Address, Name, SerialNumber and ShortName elements; a
            // missing one makes the indexer return null and the call throws.
            XmlNodeList xnl = xd.DocumentElement.ChildNodes;
            i.instrumenttype = "";
            foreach (XmlNode xn in xnl)
            {
                
                // If several children share the address, the later one overwrites the fields set
                // by the earlier one.
                if (xn["Address"].InnerText.Equals(ipaddress))
                {
                    string setupKey = xn["Name"].InnerText;
                    string localeName = null;

                    // A LocaleName value under Setup\<Name> replaces the listing's Name as the
                    // display name.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Talrelor\Instruments\Setup\{0}", setupKey)))
                    {
                        if (key != null)
                            localeName = (string)key.GetValue("LocaleName");
                    }

                    
                    i.serialnumber = xn["SerialNumber"].InnerText;
                    i.instrumentname = (localeName == null) ? setupKey : localeName;
                    i.instrumenttype = xn["ShortName"].InnerText;
                    // Only this one setup name gets a type assigned when the listing's ShortName
                    // is empty.
                    if (i.instrumenttype == "" && setupKey == "ACQUITY Sample Organizer")
                    {
                        i.instrumenttype = "ACQ-SO";
                    }
                }
            }
            if (AutoLoader.FirmwareLoaders.Contains(i.ipaddress))
            {
                ILoaderBase l = (ILoaderBase)AutoLoader.FirmwareLoaders[i.ipaddress];
                // A non-empty serial number from the loader takes priority over the listing's.
                if (l.SerialNumber != "")
                    i.serialnumber = l.SerialNumber;
                if (i.serialnumber == "")
                    i.serialnumber = Resources.GetString("Status_Unknown");

                i.imagechecksum = l.InstrumentChecksum;
                if (i.imagechecksum == "")
                    i.imagechecksum = Resources.GetString("Status_Unknown");

                i.imageversion = l.InstrumentVersion;
                if (i.imageversion == "")
                    i.imageversion = Resources.GetString("Status_Unknown");

               

                // The type comes from the first non-empty of these sources: listing ShortName,
                // loader type, MAC address table, header ProductID. The last step can show a
                // message box.
                if (i.instrumenttype.Equals(""))
                    i.instrumenttype = l.InstrumentType;

                if (i.instrumenttype.Equals(""))
                    i.instrumenttype = GetInstrumentTypeFromMAC(ipaddress);
                if (i.instrumenttype.Equals(""))
                    i.instrumenttype = getBackupInstrumentType(ipaddress);

                // find the file on disk
                try
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\");
                    string productname = i.instrumenttype;
                    // A slash is not allowed in an XML element name, so 'A/B' is looked up as
                    // element 'A_B' in the configuration.
                    productname = productname.Replace('/','_');
                    // A missing Instruments or product element yields null here, and the resulting
                    // NullReferenceException lands in the catch below as not found.
                    string configFilename = AutoLoader.AutoLoaderConfig.DocumentElement["Instruments"][productname]["DefaultFileName"].InnerText;
                    string installDir = AutoLoader.InstallDirectory + "Firmware\\";
                    FileFind ff = new FileFind();
                    System.Collections.Specialized.StringCollection filenames;
                    // The search only decides whether the file exists; the stored path is always
                    // the Firmware directory joined with the configured name.
                    filenames = ff.FindFiles(installDir, configFilename);

                    if (filenames.Count == 0)
                    {
                        // A leading underscore marks the path as not found; both the check below
                        // and the ListView code test the first character.
                        i.sftfilename = "_" + Resources.GetString("Status_NOTFOUND");
                    }
                    else
                    {
                        i.sftfilename = installDir + configFilename;
                        l.FilePath = i.sftfilename;
                    }
                }
                catch
                {
                    i.sftfilename = "_" + Resources.GetString("Status_NOTFOUND");
                }

                // Both branches above set sftfilename, so a leading underscore is the only sign of
                // a missing file here.
                if (i.sftfilename[0] != '_')
                {
                    i.filechecksum = l.FileChecksum;
                    i.fileversion = l.FileVersion;
                    i.current = IsCurrent(i);
                    if (i.current == false)
                    {
                        i.update = true;
                    }
                    else
                    {
                        i.update = false;
                    }
                }
                else
                {
                    i.filechecksum = Resources.GetString("Status_Unknown");
                    i.fileversion = Resources.GetString("Status_Unknown");
                    // With no file to compare against, the instrument is treated as current and
                    // left out of updates.
                    i.current = true;
                    i.update = false;
                }
            }

            // Contains is not checked first, so adding the same address twice leaves two entries,
            // and lookups by address find the first.
            this.instruments.Add(i);
            return true;
        }
        public bool Contains(string ipaddress)
        {
            foreach (InstrumentInformation i in this.instruments)
            {
                if (i.ipaddress.Equals(ipaddress))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The break is required: removing an item during foreach invalidates the ArrayList
        /// enumerator, and continuing would throw InvalidOperationException. Only the first match
        /// is removed.
        /// </summary>
        public void Remove(string ipaddress)
        {
            foreach (InstrumentInformation i in this.instruments)
            {
                if (i.ipaddress.Equals(ipaddress))
                {
                    this.instruments.Remove(i);
                    break;
                }
            }
        }

        /// <summary>
        /// An entry with no listing match and no loader keeps a null serial number, and reaching it
        /// here throws NullReferenceException.
        /// </summary>
        public string getIPAddress(string serialnumber)
        {
            foreach (InstrumentInformation i in this.instruments)
            {
                if (i.serialnumber.Equals(serialnumber))
                    return i.ipaddress;
            }
            return "";
        }
        public void VisualIdentify(string ipaddress)
        {

        }
        /// <summary>
        /// Used when the listing, loader and MAC table give no type; ProductID "9" is the only
        /// value that yields a type here.
        /// </summary>
        public string getBackupInstrumentType(string ipaddress)
        {
            // for backup detection purposes.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(InstrumentList.HeaderInfo.getHeaderXML(ipaddress));
            if (xml.GetElementsByTagName("ProductID")[0].InnerText.Equals("9"))
            {
                return "ACQ-SO";
            }
            else
            {
                MessageBox.Show(Resources.GetString("Dialog_Msg_NoInstrumentType"));
            }
            return "";
        }

        /// <summary>
        /// Matches subkey names exactly and case-sensitively. If the key is absent, OpenSubKey
        /// returns null and the call throws.
        /// </summary>
        public bool InstrumentInstalled(string instrumenttype)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\");
            string[] productnames = rk.GetSubKeyNames();
            foreach (string s in productnames)
            {
                if (s.Equals(instrumenttype))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Finds the first run of one or two digits followed by '.' within the first 8 characters
        /// of each version and parses from there up to two characters past the '.'. For example,
        /// "V1.23b" gives index 1 and the value 1.23.
        /// If no such digit is found, the index stays 0.
        /// </summary>
        public bool IsCurrent(InstrumentInformation ii)
        {
            float fileversion, imageversion;
            int fileversionindex = 0;
            int imageversionindex = 0;
            try
            {
                // Indexing past the end throws into the outer catch, which returns false. For
                // "V1", the check at i=1 reads index 2 and fails this way.
                for (int i = 0; i < 8; i ++)
                {
                    if (Char.IsNumber(ii.imageversion[i]) && (ii.imageversion[i + 1] == '.' || (Char.IsNumber(ii.imageversion[i + 1]) && ii.imageversion[i + 2] == '.')))
                    {
                        imageversionindex = i;
                        break;
                    }
                }
                for (int i = 0; i < 8; i++)
                {
                    if (Char.IsNumber(ii.fileversion[i]) && (ii.fileversion[i + 1] == '.' || (Char.IsNumber(ii.fileversion[i + 1]) && ii.fileversion[i + 2] == '.')))
                    {
                        fileversionindex = i;
                        break;
                    }
                }

                try
                {
                    // The length is the dot position minus the start plus 3, covering the leading
                    // digits, the dot and two more characters. "2.5" gives Substring(0, 4) on
                    // three characters, which throws, so only the checksums decide.
                    fileversion = float.Parse(ii.fileversion.Substring(fileversionindex, ii.fileversion.IndexOf('.', fileversionindex) - fileversionindex + 3));
                    imageversion = float.Parse(ii.imageversion.Substring(imageversionindex, ii.imageversion.IndexOf('.', imageversionindex) - imageversionindex + 3));
                }
                catch (Exception exp)
                {
                    // if fileversion or imageversion has failed
                    if (ii.imagechecksum.Equals(ii.filechecksum))
                        return true;
                    else
                        return false;
                }

                // The image is older than the file, but matching checksums still count as current.
                if (imageversion < fileversion)
                {
                    if (ii.imagechecksum.Equals(ii.filechecksum))
                        return true;
                    else
                        return false;
                }
                else if (imageversion == fileversion)
                {
                    // With equal versions, this one type is always current. An empty, null or
                    // literal "Unknown" checksum on either side also counts as current; otherwise
                    // the two checksums decide.
                    if (ii.instrumenttype == "W2707")
                    {
                        return true;
                    }
                    if (ii.imagechecksum == null || ii.imagechecksum == "" || ii.imagechecksum.Equals("Unknown"))
                        return true;
                    if (ii.filechecksum == null || ii.filechecksum == "" || ii.filechecksum.Equals("Unknown"))
                        return true;
                    if (!ii.imagechecksum.Equals(ii.filechecksum))
                        return false;
                    else
                        return true;
                }

            }
            catch (Exception exp)
            {
                return false;
            }
            // Reached when the instrument reports a higher version than the file, which counts as
            // current.
            return true;

        }
        /// <summary>
        /// Collects the flagged entries through a buffer sized to the whole list. The returned
        /// array is sized to the actual number.
        /// </summary>
        public InstrumentInformation[] InstrumentsToUpdate
        {
            get
            {
                InstrumentInformation[] flagged = new InstrumentInformation[this.instruments.Count];
                int i = 0;
                foreach (InstrumentInformation s in this.instruments)
                {
                    // Results follow list order, which changes as edits move entries to the end.
                    if (s.update)  flagged[i++] = s;
                }
                InstrumentInformation[] toUpdate = new InstrumentInformation[i];
                for (int j = 0; j < i; j++)
                {
                    toUpdate[j] = flagged[j];
                }
                return toUpdate;
            }
        }
        public void UpdateSerialNumber(string ipaddress, string serialnumber)
        {
            // This follows the same remove, edit and re-add pattern as setSFTFilename. An unknown
            // address makes the cast throw InvalidCastException.
            InstrumentInformation i = (InstrumentInformation)instruments[ipaddress];
            instruments.Remove(i);
            i.serialnumber = serialnumber;
            instruments.Add(i);
        }
        public void UpdateInstrument(string ipaddress, bool update)
        {
            // This also uses the remove, edit and re-add pattern. Passing false lets a caller drop
            // an out-of-date instrument from InstrumentsToUpdate.
            InstrumentInformation i = (InstrumentInformation)instruments[ipaddress];
            instruments.Remove(i);
            i.update = update;
            instruments.Add(i);
        }
        public void UpdateGuiScannedList(ref ListView lv, string ipaddress)
        {
            // Finds the item by its Name key, which the full rebuild sets to the IP address. If no
            // item has that key, lvi is null and the overload below throws.
            ListViewItem lvi = lv.Items[ipaddress];
            this.UpdateGuiScannedList(ref lv, lvi);
        }
        /// <summary>
        /// Unlike the full rebuild, the status column here is chosen from current alone, without
        /// the not-found check.
        /// </summary>
        public void UpdateGuiScannedList(ref ListView lv, ListViewItem lvi)
        {
            int index = lv.Items.IndexOf(lvi);
            lvi.SubItems[0].Text = ((InstrumentInformation)instruments[lvi.Name]).instrumentname;
            if (((InstrumentInformation)instruments[lvi.Name]).current == true)
                lvi.SubItems[1].Text = Resources.GetString("Status_Current");
            else
                lvi.SubItems[1].Text = Resources.GetString("Status_UpdateRequired");

            lvi.SubItems[2].Text = ((InstrumentInformation)instruments[lvi.Name]).serialnumber;
            lvi.SubItems[3].Text = ((InstrumentInformation)instruments[lvi.Name]).ipaddress;
            lvi.SubItems[4].Text = ((InstrumentInformation)instruments[lvi.Name]).imageversion;
            lvi.SubItems[5].Text = ((InstrumentInformation)instruments[lvi.Name]).fileversion;
            lvi.SubItems[6].Text = ((InstrumentInformation)instruments[lvi.Name]).imagechecksum;
            lvi.SubItems[7].Text = ((InstrumentInformation)instruments[lvi.Name]).filechecksum;
            if (((InstrumentInformation)instruments[lvi.Name]).current == false)
            {
                lvi.Checked = true;
                lvi.ForeColor = System.Drawing.Color.Red;
            }
            lvi.ToolTipText = ((InstrumentInformation)instruments[lvi.Name]).sftfilename;
            // Assigns the same item back at its own index.
            lv.Items[index] = lvi;
        }
        
        /// <summary>
        /// Clears and rebuilds every row from a snapshot array. The columns are: name, status,
        /// serial, IP, image version, file version, image checksum, file checksum.
        /// </summary>
        public void UpdateGuiScannedList(ref ListView lv)
        {
            lv.Items.Clear();
            foreach (InstrumentInformation i in this.instruments.ToArray())
            {
                string[] arr = new string[8];
                arr[0] = i.instrumentname;
                // The null test comes first so the first character is read only from a non-null
                // path; entries without a loader have no path.
                if (i.sftfilename == null || i.sftfilename[0] == '_')
                {
                    arr[1] = Resources.GetString("Status_Unknown");
                }
                else if (i.current == true)
                    arr[1] = Resources.GetString("Status_Current");
                else
                    arr[1] = Resources.GetString("Status_UpdateRequired");

                arr[2] = i.serialnumber;
                arr[3] = i.ipaddress;
                arr[4] = i.imageversion;
                arr[5] = i.fileversion;
                arr[6] = i.imagechecksum;
                arr[7] = i.filechecksum;

                ListViewItem lvi = new ListViewItem(arr);

                // current defaults to false, so an entry without a loader shows up checked and red
                // with an Unknown status.
                if (i.current == false)
                {
                    lvi.Checked = true;
                    lvi.ForeColor = System.Drawing.Color.Red;
                }
                // Naming the item by IP address is what lets the keyed overload find it later.
                lvi.Name = i.ipaddress;
                lvi.ToolTipText = i.sftfilename;
                lv.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Maps the instrument's MAC address to a type through MACAddresses.xml. Any failure (no
        /// MAC, no registry value, unreadable file) returns an empty string.
        /// </summary>
        public string GetInstrumentTypeFromMAC(string ipaddress)
        {
            try
            {
                string macaddress = GetMACAddress(ipaddress);
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\");
                // TrimEnd removes any trailing run of the characters H, T, M and L. For example,
                // "C:\X\HTML" becomes "C:\X\" and then "C:\X\Bin\MACAddresses.xml".
                string instrumentshtmldir = ((string)rk.GetValue("HTMLDirectory")).TrimEnd("HTML".ToCharArray()) + @"Bin\MACAddresses.xml";
                XmlDocument xd = new XmlDocument();
                xd.Load(instrumentshtmldir);

                foreach (XmlNode xn in xd.DocumentElement.ChildNodes)
                {
                    // The first entry with the same MAC string wins.
                    if (xn["MACAddress"].InnerText == macaddress)
                    {
                        return xn["ShortName"].InnerText;
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Records a MAC-to-type pair in the same file used by GetInstrumentTypeFromMAC. Returns
        /// true only after a new pair is saved, and false for an empty ShortName, no MAC, an
        /// already recorded MAC, or any exception.
        /// </summary>
        public bool AddMACAddress(string ipaddress, XmlNode xn)
        {
            try
            {
                if (xn["ShortName"].InnerText != "")
                {
                    string macaddress = GetMACAddress(ipaddress);
                    if (macaddress != "")
                    {
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\");
                        string instrumentshtmldir = ((string)rk.GetValue("HTMLDirectory")).TrimEnd("HTML".ToCharArray()) + @"Bin\MACAddresses.xml";
                        XmlDocument xd = new XmlDocument();
                        try
                        {
                            xd.Load(instrumentshtmldir);
                        }
                        catch (Exception ex)
                        {
                            // If the file cannot be loaded, a new document with an
                            // InstrumentHistory root is started; saving it later replaces the
                            // file.
                            xd.AppendChild(xd.CreateXmlDeclaration("1.0", "UTF-8", "yes"));
                            xd.AppendChild(xd.CreateElement("InstrumentHistory"));
                        }
                        // An existing record for this MAC is kept as is, and nothing is saved.
                        foreach (XmlNode xnode in xd.DocumentElement.ChildNodes)
                        {
                            if (xnode["MACAddress"].InnerText == macaddress)
                            {
                                return false;
                            }
                        }
                        XmlNode newInstrument = xd.CreateElement("Instrument");
                        newInstrument.AppendChild(xd.CreateElement("MACAddress"));
                        newInstrument["MACAddress"].InnerText = macaddress;
                        newInstrument.AppendChild(xd.CreateElement("ShortName"));
                        newInstrument["ShortName"].InnerText = xn["ShortName"].InnerText;
                        xd.DocumentElement.AppendChild(newInstrument);
                        xd.Save(instrumentshtmldir);
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Looks at the first digit within the first 8 characters, which must be followed by '.' or
        /// by one digit and then '.'. "V12.3" passes; "V123" fails. No digit in range, or a string
        /// too short, gives false.
        /// </summary>
        private bool verifyInstrumentInformation(InstrumentInformation ii)
        {
            try
            {
                for (int i = 0; i < 8; i++)
                {
                    if (Char.IsNumber(ii.imageversion[i]))
                    {
                        if (Char.IsNumber(ii.imageversion[i + 1]))
                        {
                            if (ii.imageversion[i + 2] == '.')
                                return true;
                            return false;
                        }
                        else if (ii.imageversion[i + 1] == '.')
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }
        string GetMACAddress(string ipaddress)
        {
            try
            {
                System.Net.IPAddress parsedAddress;
                // Anything that does not parse as an IP address returns an empty string without
                // running arp.
                if (!System.Net.IPAddress.TryParse(ipaddress, out parsedAddress))
                    return "";
                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.StartInfo.FileName = "arp.exe";
                pProcess.StartInfo.WorkingDirectory = System.Environment.SystemDirectory;
                pProcess.StartInfo.Arguments = "-a " + ipaddress;
                pProcess.StartInfo.UseShellExecute = false;
                pProcess.StartInfo.RedirectStandardOutput = true;
                pProcess.StartInfo.CreateNoWindow = true;
                pProcess.Start();
                System.IO.StreamReader resultsReader = pProcess.StandardOutput;
                string macaddress = "";
                string result;
                // The whole output is read before anything is parsed; the process is not waited on
                // or disposed.
                result = resultsReader.ReadToEnd();
                if (result.Contains(ipaddress))
                {
                    int ipindex = result.IndexOf(ipaddress);
                    // Searches only the 40 characters starting at the IP address. If fewer
                    // characters remain, IndexOf throws; if "00-" is absent, Substring gets -1 and
                    // throws. Both cases reach the catch and return an empty string.
                    int macindex = result.IndexOf("00-", ipindex, 40);
                    // 17 characters is the length of six two-digit hex groups joined by hyphens,
                    // such as 00-1a-2b-3c-4d-5e.
                    macaddress = result.Substring(macindex, 17);
                }

                // Only a result containing "00-" is returned; otherwise the method falls through
                // to an empty string.
                if (macaddress.Contains("00-"))
                {
                    return macaddress;
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
        /// <summary>
        /// A value type, so every read from the list is a copy; changes only stick when the copy is
        /// stored back. A leading underscore in sftfilename marks a firmware file that was not
        /// found.
        /// </summary>
        public struct InstrumentInformation
        {
            public string ipaddress;
            public string serialnumber;
            public string instrumentname;
            public string instrumenttype;
            public string imagechecksum;
            public string filechecksum;
            public string sftfilename;
            public string imageversion;
            public string fileversion;
            public bool current;
            public bool update;
        }
        /// <summary>
        /// Adds a lookup by IP address to ArrayList; every element is expected to be a boxed
        /// InstrumentInformation.
        /// </summary>
        class instrumentslist : ArrayList
        {
            public object this[string ipaddress]
            {
                get
                {
                    int index;
                    foreach (InstrumentInformation i in this)
                    {
                        if (i.ipaddress.Equals(ipaddress))
                        {
                            index = IndexOf(i);
                            // The int argument selects ArrayList's own indexer, returning the
                            // stored boxed value.
                            return this[index];
                        }
                    }
                    // When nothing matches, a plain object comes back, so callers that cast it to
                    // InstrumentInformation throw InvalidCastException.
                    return new object();
                }
            }
        }
    }
}
