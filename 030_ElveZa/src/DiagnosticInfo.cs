/*
 * Builds diagnostic reports as indented XML fragment strings with no XML declaration, so callers
 * can embed them in a larger document. Three of the reports wrap a console version, the machine
 * name and usually a source file path around content copied from machine.config, a components
 * file, or a listing of the GAC folders. GACAssemblies gets its file lists from GetAssemblies.
 * AntivirusXml instead queries WMI on a named machine. Failures come back as an exception element
 * carrying the message, or as null where a method says so.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using System.Management;

namespace ElveZa
{
  /// <summary>
  /// Summary description for DiagnosticInfo.
  /// </summary>
  public class DiagnosticInfo
  {
    /// <summary>
    /// Get the machine config redirect strategy defined for App Server or the Console
    /// </summary>
    /// <param name="version">Console version</param>
    /// <returns>Xml in string format</returns>
    public static string MachineConfigRedirection(string version)
    {
      string windows = Environment.ExpandEnvironmentVariables("%WinDir%");
      // The path is fixed to the .NET Framework 2.0 runtime folder under the Windows directory;
      // machine.config files of other framework versions are not read.
      string machineConfigPath = String.Format("{0}\\Microsoft.NET\\Framework\\v2.0.50727\\CONFIG\\machine.config", windows);
      string result = null;

      try
      {
        using ( FileStream fs = File.OpenRead(machineConfigPath) )
        {
          if ( fs != null && fs.CanRead )
          {
            string content = null;
            XmlDocument config = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // while it loads.
            config.XmlResolver = null;
            config.Load(fs);

            // Takes the first runtime element anywhere in the document; if there is none, result
            // stays null rather than becoming an exception string.
            XmlNode redirection = config.DocumentElement.SelectSingleNode("//runtime");

            if ( redirection != null )
            {
              content = redirection.OuterXml;
              StringBuilder sb = new StringBuilder();
              XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
              xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
              xmlWriterSettings.OmitXmlDeclaration = true;
              xmlWriterSettings.Indent = true;

              XmlWriter writer = XmlWriter.Create(sb, xmlWriterSettings);
              writer.WriteStartElement("MachineConfig");
              writer.WriteElementString("Version", version);
              writer.WriteElementString("Machine", Environment.MachineName);
              writer.WriteElementString("File", machineConfigPath);
              // WriteRaw copies the runtime element's markup unchanged into the wrapper after the
              // three metadata elements.
              writer.WriteRaw(content);
              writer.WriteEndElement();
              writer.Flush();
              // Closing the writer pushes all buffered output into sb; reading sb before this
              // could return incomplete XML.
              writer.Close();

              result = sb.ToString();
            }
          }
        }
      }
      catch ( Exception ex )
      {
        // A missing or unreadable file, or malformed XML, ends up here as a single exception
        // element holding only the message.
        result = String.Format("<exception>{0}</exception>", ex.Message);
      }

      return result;
    }

    /// <summary>
    /// Get the Acquity components file in the local system
    /// </summary>
    /// <param name="version">Console version</param>
    /// <returns>Xml in string format</returns>
    public static string AcquityComponents(string version)
    {
      string result = null;
            
      try
      {
        // load the configuration file as an xml 
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        // A missing file makes Load throw, which the catch below turns into an exception string.
        string filename = AcquitySettings.AcquityComponentsFile;
        doc.Load(filename);
        string content = doc.DocumentElement.OuterXml;

        // If the content is empty, nothing is written and null is returned.
        if ( !String.IsNullOrEmpty(content) )
        {
          StringBuilder sb = new StringBuilder();
          XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
          xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
          xmlWriterSettings.OmitXmlDeclaration = true;
          xmlWriterSettings.Indent = true;

          XmlWriter writer = XmlWriter.Create(sb, xmlWriterSettings);
          writer.WriteStartElement("ServerComponents");
          writer.WriteElementString("Version", version);
          writer.WriteElementString("Machine", Environment.MachineName);
          writer.WriteElementString("File", filename);
          writer.WriteRaw(content);
          writer.WriteEndElement();
          writer.Flush();
          writer.Close();

          result = sb.ToString();
        }
      }
      catch ( Exception ex )
      {
        result = String.Format("<exception>{0}</exception>", ex.Message);
      }

      return result;
    }

    /// <summary>
    /// Get all assemblies in the GAC in the local system
    /// </summary>
    /// <param name="version">Console version</param>
    /// <returns>Xml in string format</returns>
    public static string GACAssemblies(string version)
    {
      string windir = Environment.ExpandEnvironmentVariables("%WinDir%");
      string result = null;

      try
      {
        StringBuilder sb = new StringBuilder();
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
        xmlWriterSettings.OmitXmlDeclaration = true;
        xmlWriterSettings.Indent = true;

        XmlWriter writer = XmlWriter.Create(sb, xmlWriterSettings);
        writer.WriteStartElement("GACAssemblies");
        writer.WriteElementString("Version", version);
        writer.WriteElementString("Machine", Environment.MachineName);

        // If %WinDir% does not expand to an existing directory, the parent of the system folder is
        // used as the Windows directory instead.
        if (!Directory.Exists(windir))
          windir = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName;

        // Each of the three GAC roots is listed on its own; a root that is missing or unreadable
        // makes GetAssemblies return null.
        ArrayList GACAssemblies = DiagnosticInfo.GetAssemblies(Path.Combine(windir, "assembly\\GAC"));
        ArrayList GAC_32Assemblies = DiagnosticInfo.GetAssemblies(Path.Combine(windir, "assembly\\GAC_32"));
        ArrayList GAC_MSILAssemblies = DiagnosticInfo.GetAssemblies(Path.Combine(windir, "assembly\\GAC_MSIL"));

        // A null or empty list omits that section entirely, so the report can contain only Version
        // and Machine.
        if ( GACAssemblies != null && GACAssemblies.Count > 0 )
        {
          writer.WriteStartElement("GAC");

          foreach ( string path in GACAssemblies )
            writer.WriteElementString("Assembly", path);

          writer.WriteEndElement();
        }

        if ( GAC_32Assemblies != null && GAC_32Assemblies.Count > 0 )
        {
          writer.WriteStartElement("GAC_32");

          foreach ( string path in GAC_32Assemblies )
            writer.WriteElementString("Assembly", path);

          writer.WriteEndElement();
        }

        if ( GAC_MSILAssemblies != null && GAC_MSILAssemblies.Count > 0 )
        {
          writer.WriteStartElement("GAC_MSIL");

          foreach ( string path in GAC_MSILAssemblies )
            writer.WriteElementString("Assembly", path);

          writer.WriteEndElement();
        }

        writer.WriteEndElement();
        writer.Flush();
        writer.Close();

        result = sb.ToString();
      }
      catch ( Exception ex )
      {
        result = String.Format("<exception>{0}</exception>", ex.Message);
      }

      return result;
    }

    /// <summary>
    /// Get all assemblies
    /// </summary>
    /// <param name="GACDirectory">GAC directory path</param>
    /// <returns>array of strings</returns>
    public static ArrayList GetAssemblies(string GACDirectory)
    {
      // Walks exactly three levels: the folders under GACDirectory, their subfolders, then the
      // *.dll files directly inside those subfolders. DLLs at any other depth are not listed.
      ArrayList result = new ArrayList();

      try
      {
        // first level
        string[] directories = Directory.GetDirectories(GACDirectory);

        foreach ( string dir in directories )
        {
          // second level
          string[] subdirs = Directory.GetDirectories(dir);

          foreach ( string subdir in subdirs )
          {
            // third level
            string[] assemblies = Directory.GetFiles(subdir, "*.dll");

            foreach ( string assembly in assemblies )
              result.Add(assembly);
          }
        }

        return result;
      }
      catch ( System.Exception )
      {
        // Any failure at any level discards the entries already collected and returns null, not a
        // partial list.
        return null;
      }
    }

    /// <summary>
    /// Get Antiviru information through 3rd party software using managment tool function
    /// </summary>
    public static string AntivirusXml(string machineName)
    {
      // Unlike the other reports, a failure of the whole method returns null instead of an
      // exception element.
      string result = null;
      try
      {
        StringBuilder sb = new StringBuilder();
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
        xmlWriterSettings.OmitXmlDeclaration = true;
        xmlWriterSettings.Indent = true;

        XmlWriter writer = XmlWriter.Create(sb, xmlWriterSettings);
        writer.WriteStartElement("Antivirus");
        writer.WriteAttributeString("machine", machineName);
        writer.WriteStartElement("Product");

        try
        {
          // Queries the SecurityCenter WMI namespace on the named machine for name, company and
          // version.
          string vs_path = "\\\\" + machineName + "\\root\\SecurityCenter";
          ManagementObjectSearcher vs_query = new ManagementObjectSearcher(vs_path, "SELECT * FROM AntivirusProduct");
          ManagementObjectCollection vs_objCol = vs_query.Get();

          if ( vs_objCol.Count > 0 )
          {
            foreach ( ManagementObject av in vs_objCol )
            {
              // Reading each property happens before its element is written, so if one throws, the
              // catch leaves only the elements already written.
              writer.WriteElementString("CompanyName", av["companyName"].ToString());
              writer.WriteElementString("DisplayName", av["displayName"].ToString());
              writer.WriteElementString("Version", av["versionNumber"].ToString());
              // Only the first product returned is reported from each namespace.
              break;
            }
          }
        }
        catch ( System.Exception )
        {
        }

        try
        {
          // The second query reads the product path and state from SecurityCenter2. It runs even
          // if the first query failed, and its elements go into the same Product element.
          string vs6_path = "\\\\" + machineName + "\\root\\SecurityCenter2";
          ManagementObjectSearcher vs6_query = new ManagementObjectSearcher(vs6_path, "SELECT * FROM AntivirusProduct");
          ManagementObjectCollection vs6_objCol = vs6_query.Get();

          if ( vs6_objCol.Count > 0 )
          {
            foreach ( ManagementObject av in vs6_objCol )
            {
              writer.WriteElementString("Path", av["pathToSignedProductExe"].ToString());

              string productState = av["productState"].ToString();
              writer.WriteElementString("State", productState);

              // productState is a decimal string. Bits 8 to 15 give the scanner byte and bits 0 to
              // 7 the up-to-date byte. For example, 266240 is 0x41000, so scanner is 0x10 and
              // uptodate is 0x00; the report then says Enabled and Yes.
              uint state = System.Convert.ToUInt32(productState);
              uint scanner = (state & 0xff00) >> 8;
              uint uptodate = state & 0xff;

              string s_str = "Disabled";
              if ( scanner == 0x10 || scanner == 0x11 )
                // 0x10 => enabled and up to date, 0x11 => enabled but out of date
                s_str = "Enabled";

              writer.WriteElementString("Scanner", s_str);

              string u_str = "Unknown";

              // Only 0x00 and 0x10 are mapped; for example, 0x41010 gives uptodate 0x10, which
              // becomes No, and any other byte value becomes Unknown.
              if ( uptodate == 0x0 )
                u_str = "Yes";
              else if ( uptodate == 0x10 )
                u_str = "No";

              writer.WriteElementString("Uptodate", u_str);
              break;
            }
          }
        }
        catch ( System.Exception )
        {
        }

        // Closes Product and then Antivirus, so the fragment is well formed even when both queries
        // failed and Product is empty.
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.Flush();
        writer.Close();

        result = sb.ToString();
      }
      catch ( System.Exception )
      {
        result = null;
      }

      return result;
    }

  }
}
