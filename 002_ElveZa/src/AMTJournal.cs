using System;
using System.Xml;
using IO = System.IO;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using ElveZa.Remote;

namespace ElveZa {
  /// <summary>
  /// Implement a journal for the AMT remote control script.
  /// </summary>
  public class AMTJournal : IAutomationJournal, IDisposable {
    private object syncRoot = new object();                   //lock the journal file between threads in this AppDomain
    private IRemoteAutomation iAutomation = null;             //only needed for access to AutomationServer.IsActive
    private Thread maintainerThread = null;                   //automatic journal maintenance per Configurator settings
    private List<string> suppressionList = new List<string>(); //list of suppressed messages Resource ID
    private IRemote iRemote = null;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="r"></param>
    public AMTJournal(ElveZa.Remote.IRemote r)
    {
      iRemote = r;
      iAutomation = iRemote as IRemoteAutomation;
      if (!IO.File.Exists(AMT.JournalFilePath)) Initialize();
      if (iRemote != null)
      {
        //create a background thread to maintain the journal per the repository settings--
        //because OFFICE_ACQUITY housekeeping is synchronous with each instrument 
        //registering and unregistering
        maintainerThread = new Thread(new ThreadStart(MaintainerProc));
        // The neutral culture keeps DateTime.Parse day strings consistent on this thread.
        maintainerThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);
        maintainerThread.Start();
        // The name is set after Start, so the thread already runs while it is unnamed.
        maintainerThread.Name = "JournalMaintainer";
        ((IRemoteAutomation)iRemote).KeepThread(maintainerThread);
      }
    }

    public void ClearSuppressionList() { suppressionList.Clear(); }

    public void Suppress(string msgResID, bool sw)
    {
      // Adding is skipped for IDs already listed, so the list holds no duplicates and one Remove
      // fully unsuppresses.
      if (sw && !IsSuppressed(msgResID)) suppressionList.Add(msgResID);
      else if (!sw) suppressionList.Remove(msgResID);
    }

    public bool IsSuppressed(string msgResID)
    {
      foreach (string s in suppressionList)
        if (s == msgResID) return true;
      return false;
    }

    /// <summary>
    /// Background thread procedure to maintain the journal, running in the AMTServer AppDomain.
    /// The thread is kept by the IRemoteAutomation interface of this AppDomain.
    /// </summary>
    private void MaintainerProc()
    {
      // Never exits. The thread ends only with the process or the keeper.
      while (true)  //thread kept by IRemoteAutomation when thread.Start called, will not terminate with Main as with foreground threads
      {
        JournalMaintenance jm = new JournalMaintenance();
        // Maintenance is skipped while the automation server is active, to avoid competing with
        // live journaling. Settings are reread on each pass.
        if (iAutomation.AutomationServer != null && !iAutomation.AutomationServer.IsActive)
        {
          switch (jm.criterion)
          {
            case JournalMaintenance.Criterion.Day: TrimByDays(jm.maxDays, jm.margin, jm.backup); break;
            case JournalMaintenance.Criterion.Lines: TrimByLines(jm.maxLines, jm.margin, jm.backup); break;
            case JournalMaintenance.Criterion.Size: TrimBySize(jm.maxMB, jm.margin, jm.backup); break;
            default: break;
          }
        }
        // Splits pollSeconds for TimeSpan. Example: 3725 becomes 1h 2m 5s.
        int hours = jm.pollSeconds / 3600;
        int minutes = (jm.pollSeconds - hours * 3600) / 60;
        int seconds = jm.pollSeconds - hours * 3600 - minutes * 60;
        Thread.Sleep(new TimeSpan(hours, minutes, seconds));  //poll the journal at the user defined interval
      }
    }

    private void Initialize()
    {
      using (new AMTJournalAccess())
      {
        IO.FileStream fs = new IO.FileStream(AMT.JournalFilePath, IO.FileMode.Create, IO.FileAccess.Write);
        XmlWriterSettings xws = new XmlWriterSettings();
        xws.ConformanceLevel = ConformanceLevel.Document;
        xws.Indent = true;
        using (XmlWriter xtw = XmlWriter.Create(fs, xws))
        {
          xtw.WriteStartDocument();
          xtw.WriteStartElement("AutomationJournal");
          xtw.WriteEndElement();
          xtw.WriteEndDocument();
        }
        fs.Close();
      }
    }

    public void ClearJournal()
    {
      try
      {
        JournalMaintenance jm = new JournalMaintenance();
        using (new AMTJournalAccess())
        {
          if (jm.backup)
          {
            XmlDocument doc = new XmlDocument();
            doc.Load(AMT.JournalFilePath);
            // The backup file is named after the first entry. If there are no entries, no move
            // happens and Initialize below replaces the file.
            XmlNode backupTo = doc.SelectSingleNode("//Entry");
            if (backupTo != null)
            {
              string backupFile = BackupDoc.BackupFilePath(backupTo);
              IO.File.Move(AMT.JournalFilePath, backupFile);
            }
          }
          else IO.File.Delete(AMT.JournalFilePath);
        }
        // This runs outside AMTJournalAccess and rewrites an empty journal either way.
        Initialize();
      }
      catch (Exception) { }
    }

    private void TrimByLines(int lines, int margin, bool doBackup)
    {
      try
      {
        using (new AMTJournalAccess())
        {
          XmlDocument doc = new XmlDocument();
          doc.Load(AMT.JournalFilePath);
          XmlNodeList nl = doc.DocumentElement.SelectNodes("//Entry");

          // The trim starts only once the count passes the limit plus margin percent, then cuts
          // back to the bare limit. Example: 1000 lines with a 10 margin gives 1100 as the
          // trigger, and 1100 entries drop to 1000.
          int marginLines = lines + margin * lines / 100;
          if (nl.Count >= marginLines)
          {
            BackupDoc backupTo = null;
            if (doBackup) backupTo = new BackupDoc(nl[0]);

            int i = 0, nr = nl.Count;
            // Entries are removed from the front, oldest first, so the newest `lines` entries
            // stay. Each removed node is still a valid XmlNode and can be written to the backup.
            while (nr > lines) 
            { 
              XmlNode n = doc.DocumentElement.RemoveChild(nl[i++]); 
              if (doBackup) backupTo.AddEntry(n);
              nr--;
            }
            doc.Save(AMT.JournalFilePath);
            if (doBackup) backupTo.Finish();
          }
        }
      }
      catch (Exception) { }
    }

    //day based trimming is complicated by the need to delete messages on day boundaries.

    //return the DateTime object represented by this modified Universal time string,
    //or DateTime.MinValue if not valid.
    private DateTime ParseUTC(XmlNode entry)
    {
      try
      {
        DateTime dt;
        string s = entry["UTC"].InnerText.TrimEnd('*');
        if (DateTime.TryParse(s, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dt))
          return dt;
      }
      catch (Exception) { }
      return DateTime.MinValue;
    }

    //given a DateTime.Now value, return the correct day string in this modified Universal time format
    //where day changes at midnight instead of arbitrary time. Day changes are detected by using 
    //the nodes selected by the XPath query "//Entry[not(substring(./UTC,1,10)=substring(preceding-sibling::*[1]/UTC,1,10))]/UTC"
    private string GetPriorDay(XmlDocument doc, DateTime oldest)
    {
      // Selects only the UTC of each entry whose date differs from the preceding sibling, giving
      // one node per day change. Duplicates can still appear because separators are siblings too,
      // so the loop below dedupes consecutive days.
      string xpath = "//Entry[not(substring(./UTC,1,10)=substring(preceding-sibling::*[1]/UTC,1,10))]/UTC";
      XmlNodeList nl = doc.DocumentElement.SelectNodes(xpath);
      ArrayList al = new ArrayList(); 
      // Throws if the document has no entries. The callers' catch-all absorbs this.
      string priorDay = nl[0].InnerText.Substring(0, 10); //first day in XML
      al.Add(priorDay);
      for (int i = 1; i < nl.Count; i++)
      {
        string day = nl[i].InnerText.Substring(0, 10);
        if (day != priorDay)
        {
          al.Add(day);
          priorDay = day;
        }
      }
      // Scans from newest to oldest and returns the latest day strictly older than the cutoff. If
      // none is older, it falls back to the first day.
      for (int i = al.Count - 1; i >= 0; i--)
      {
        string day = (string)al[i];
        DateTime dt = DateTime.Parse(day);
        if (dt < oldest) return day;
      }
      return (string)al[0];
    }

    private void TrimByDays(int days, int margin, bool doBackup)
    {
      try
      {
        using (new AMTJournalAccess())
        {
          XmlDocument doc = new XmlDocument();
          doc.Load(AMT.JournalFilePath);
          XmlNodeList nl = doc.DocumentElement.SelectNodes("//Entry");
          if (nl.Count > 0)  //there are messages, and the earliest message is the first node of the XML doc
          {
            DateTime present = DateTime.Now;
            DateTime oldest = ParseUTC(nl[0]);
            // Ages are measured from the first entry, which is assumed to be the oldest. An
            // unparsable UTC yields DateTime.MinValue, which makes the age huge and forces a trim.
            int daysActual = (int)(present - oldest).TotalDays;
            // Example: 30 days with a 20 margin gives 36. The trim runs at 36 days and cuts back
            // to 30.
            int daysMargin = days + margin * days / 100;

            if (daysActual >= daysMargin)
            {
              BackupDoc backupTo = null;
              if (doBackup) backupTo = new BackupDoc(nl[0]);

              //get the date we wish to trim to
              oldest = present - new TimeSpan(days, 0, 0, 0);
              //XML document contains an entry for each change of day, which includes the 
              //first day. Get the day we want, and delete up to the last matching entry!
              string tdayStr = GetPriorDay(doc, oldest);  //latest day in XML to delete entries beyond
              // Chooses the last entry whose date, the first 10 chars of UTC, equals the chosen
              // day. Removal then runs through whole days and never splits one.
              string destination = string.Format(@"//Entry[substring(./UTC,1,10)='{0}'][last()]", tdayStr);
              XmlNodeList nloc = doc.DocumentElement.SelectNodes(destination);

              foreach (XmlNode n in nl)
              {
                doc.DocumentElement.RemoveChild(n);
                if (doBackup) backupTo.AddEntry(n);
                XmlNode u = n["UTC"];
                // Removal is inclusive. Matching is on the UTC text, so an earlier entry with an
                // identical timestamp ends the loop at that earlier entry.
                if (u != null && u.InnerText == nloc[0]["UTC"].InnerText) //remove up to and including this node
                  break;
              }
              doc.Save(AMT.JournalFilePath);
              if (doBackup) backupTo.Finish();
            }
          }
        }
      }
      catch (Exception) { }
    }

    //highly inefficient implementation with multiple reads and writes of the journal file
    private void TrimBySize(float mBytes, int margin, bool doBackup)
    {
      try
      {
        using (new AMTJournalAccess())
        {
          XmlDocument doc = new XmlDocument();
          doc.Load(AMT.JournalFilePath);
          XmlNodeList nl = doc.DocumentElement.SelectNodes("//Entry");
          bool done = false;
          IO.FileInfo fi = new IO.FileInfo(AMT.JournalFilePath);
          long kBytesActual = fi.Length / 1024L;
          // Whole kilobytes are converted to megabytes, so sizes under 1 KB count as zero and the
          // result is always a multiple of 1/1024 MB.
          float mBytesActual = kBytesActual / 1024.0f;
          float mBytesMargin = mBytes + margin * mBytes / 100.0f;
          BackupDoc backupTo = null;

          //loop until doc.Save always results in a file smaller than the margin value
          while (!done)
          {
            if (nl.Count > 0 && mBytesActual >= mBytesMargin)
            {
              if (doBackup && backupTo == null) backupTo = new BackupDoc(nl[0]);

              // Sizes the kept count in proportion to the target size, minus one to undershoot.
              // Example: 10000 entries, 3.0 MB actual, 2.0 MB target gives 10000*2/3-1 = 6665
              // kept. A value of zero or less removes every entry.
              int newCount = (int)(nl.Count * mBytes / mBytesActual) - 1;
              int i = 0, nr = nl.Count;
              while (nr > newCount) 
              { 
                XmlNode n = nl[i++]; 
                doc.DocumentElement.RemoveChild(n);
                if (doBackup) backupTo.AddEntry(n);
                nr--;
              }
              doc.Save(AMT.JournalFilePath);
              fi = new IO.FileInfo(AMT.JournalFilePath);
              kBytesActual = fi.Length / 1024L;
              mBytesActual = kBytesActual / 1024.0f;
              // Stops only when the saved file is at or under the limit. Otherwise the file is
              // reloaded so that nl indexes the entries of the rewritten document.
              if (mBytesActual <= mBytes) done = true;
              else
              {
                doc = new XmlDocument();
                doc.Load(AMT.JournalFilePath);
                nl = doc.DocumentElement.SelectNodes("//Entry");
                // Later passes test against the bare limit, so a file left between the limit and
                // the margin is trimmed again instead of being accepted.
                mBytesMargin = mBytes;  //never any margin on final test iteration
              }
            }
            else done = true;
          }
          if (doBackup && backupTo != null) backupTo.Finish();
        }
      }
      catch (Exception) { }
    }

    //remote AMT instrument events. Alarms are posted to the shared AMT Journal.
    public void JournalAlarm(string instrument, string msg)
    {
      lock (syncRoot)
      {
        try
        {
          Assembly caller = Assembly.GetCallingAssembly();
          using (new AMTJournalAccess())
          {
            XmlDocument doc = new XmlDocument();
            doc.Load(AMT.JournalFilePath);
            // Only the text before the first tab or newline is journaled.
            string[] lines = msg.Split('\t', '\n');
            PostMessage(doc, caller, lines[0], Journal.Group.Error, 
              Journal.Detail(null, new string[] { instrument }));
            // Create truncates the existing file, so a failure during the write can leave the
            // journal partial.
            IO.FileStream fs = new IO.FileStream(AMT.JournalFilePath, IO.FileMode.Create, IO.FileAccess.Write);
            using (XmlWriter xtw = XmlWriter.Create(fs))
            { doc.WriteTo(xtw); }
            fs.Close();
          }
        }
        catch (Exception) { }
      }
    }

    //remote AMT instrument raw string events. Text is posted to the Journal.
    public void JournalRaw(string msg)
    {
      lock (syncRoot)
      {
        try
        {
          Assembly caller = Assembly.GetCallingAssembly();
          using (new AMTJournalAccess())
          {
            XmlDocument doc = new XmlDocument();
            doc.Load(AMT.JournalFilePath);
            PostRawText(doc, msg);
            IO.FileStream fs = new IO.FileStream(AMT.JournalFilePath, IO.FileMode.Create, IO.FileAccess.Write);
            using (XmlWriter xtw = XmlWriter.Create(fs))
            { doc.WriteTo(xtw); }
            fs.Close();
          }
        }
        catch (Exception) { }
      }
    }
  
    public void JournalAdd(string msgResID)
    {
      if (!IsSuppressed(msgResID)) JournalAdd(null, msgResID, Journal.Group.General, null);
    }

    public void JournalAdd(string msgResID, Journal.Group icon)
    {
      if (!IsSuppressed(msgResID)) JournalAdd(null, msgResID, icon, null);
    }

    public void JournalAdd(string msgResID, Journal.Group icon, string xml)
    {
      if (!IsSuppressed(msgResID)) JournalAdd(null, msgResID, icon, xml);
    }

    public void JournalAdd(IRemoteAMT iRemoteAMT, string msgResID, Journal.Group icon)
    {
      if (!IsSuppressed(msgResID)) JournalAdd(iRemoteAMT, msgResID, icon, null);
    }

    public void JournalAdd(IRemoteAMT iRemoteAMT, string msgResID, Journal.Group icon, string xml)
    {
      lock (syncRoot)
      {
        try
        {
          // Checked again under the lock because the overloads check outside it, and the full
          // overload is public and can be called directly.
          if (IsSuppressed(msgResID)) return;
          Assembly caller = Assembly.GetCallingAssembly();
          // When a remote AMT is passed, its type's assembly is recorded in place of the direct
          // caller.
          if (iRemoteAMT != null) caller = iRemoteAMT.GetType().Assembly;
          using (new AMTJournalAccess())
          {
            XmlDocument doc = new XmlDocument();
            doc.Load(AMT.JournalFilePath);
            //special case where "Message Received" messages follow one another with no intervening events. The
            //new message is regarded as a continuation with no new full inner XML ntry and is counted as a
            //separate entry to account for every automation command. to keep track of the number and frequency of
            //commands at a cost of duplication of XML code, which is kept to a minimum. 
            if (msgResID == "Journal_ReceivedMethod")
            {
              XmlNode lastEntry = doc.DocumentElement.SelectSingleNode("//AutomationJournal/Entry[last()]");
              if (lastEntry != null)
              {
                XmlNode last = lastEntry["Message"];
                if (last != null && last.InnerText != "Journal_ReceivedMethod")
                  PostSeparator(doc);
              }
            }
            else //messages list, main and Manual run messages are followed by a separation line
            if (msgResID.StartsWith("Journal_Manual") || msgResID.StartsWith("Journal_Scheduled") ||
              msgResID.StartsWith("Journal_Batch")) PostSeparator(doc);

            //post the new entry to the journal collection
            PostMessage(doc, caller, msgResID, icon, xml);
                         
            //save the journal
            IO.FileStream fs = new IO.FileStream(AMT.JournalFilePath, IO.FileMode.Create, IO.FileAccess.Write);
            using (XmlWriter xtw = XmlWriter.Create(fs))
            { doc.WriteTo(xtw); }
            fs.Close();
          }
        }
        catch (Exception) { }
      }
    }

    //insert raw text message into XML document
    private void PostRawText(XmlDocument doc, string text)
    {
      DateTime now = DateTime.Now;
      XmlNode entry = doc.CreateElement("Entry");
      doc.DocumentElement.AppendChild(entry);
      XmlAttribute attr = doc.CreateAttribute("group");
      // Raw text and separators use group 8, which is not taken from Journal.Group.
      attr.InnerText = 8.ToString();
      entry.Attributes.Append(attr);
      XmlNode utc = doc.CreateElement("UTC");
      utc.InnerText = now.ToUniversalTime().ToString("u");
      entry.AppendChild(utc);
      XmlNode msg = doc.CreateElement("Message");
      msg.InnerText = text;
      entry.AppendChild(msg);
    }

    //insert message separator into XML document
    private void PostSeparator(XmlDocument doc)
    {
      string sepLine = "::::::::::::::::";
      DateTime now = DateTime.Now;
      XmlNode entry = doc.CreateElement("Entry");
      doc.DocumentElement.AppendChild(entry);
      XmlAttribute attr = doc.CreateAttribute("group");
      attr.InnerText = 8.ToString();
      entry.Attributes.Append(attr);
      XmlNode utc = doc.CreateElement("UTC");
      utc.InnerText = now.ToUniversalTime().ToString("u");
      entry.AppendChild(utc);
      XmlNode msg = doc.CreateElement("Message");
      msg.InnerText = sepLine;
      entry.AppendChild(msg);
    }

    private bool IsSimulated(string msgResID)
    {
      bool emptyOK = (msgResID == "Journal_ReceivedMethod" || msgResID == "Journal_InitialConditions");
      // Received-method and initial-conditions messages never get the simulation mark, even in
      // simulation mode.
      return iAutomation.AutomationServer != null && iAutomation.AutomationServer.SimulationMode && !emptyOK;
    }

    //insert new message into XML document
    private void PostMessage(XmlDocument doc, Assembly caller, string msgResID, Journal.Group icon, string xml)
    {
      DateTime now = DateTime.Now;
      XmlNode entry = doc.CreateElement("Entry");
      doc.DocumentElement.AppendChild(entry);
      XmlAttribute attr = doc.CreateAttribute("group");
      attr.InnerText = ((int)icon).ToString();
      entry.Attributes.Append(attr);
      XmlNode utc = doc.CreateElement("UTC");
      utc.InnerText = now.ToUniversalTime().ToString("u");
      // A trailing "*" marks simulated entries. ParseUTC and the 10-char day substrings still work
      // with it, but exact UTC comparisons include the marker.
      if (IsSimulated(msgResID)) utc.InnerText += "*";
      entry.AppendChild(utc);

      if (caller != null)
      {
        XmlNode callerName = doc.CreateElement("Assembly");
        callerName.InnerText = caller.FullName;
        entry.AppendChild(callerName);
      }

      //insert new message resource id into journal collection
      if (msgResID != null)
      {
        XmlNode message = doc.CreateElement("Message");
        message.InnerText = msgResID;
        entry.AppendChild(message);
      }

      //insert new message XML document fragment into journal collection
      if (xml != null)
      {
        XmlDocumentFragment fragment = doc.CreateDocumentFragment();
        // xml must be a well-formed fragment. A parse failure throws before the save, and the
        // catch-all drops the whole entry.
        fragment.InnerXml = xml;
        entry.AppendChild(fragment);
      }
    }

    public void Dispose() { }
  }
  
  //backup XML journal utility class
  class BackupDoc
  {
    private XmlWriter xtw;

    /// <summary>
    /// Constructor is passed the event with earliest timestamp
    /// </summary>
    /// <param name="entry"></param>
    public BackupDoc(XmlNode entry)
    {
      XmlWriterSettings xws = new XmlWriterSettings();
      xws.ConformanceLevel = ConformanceLevel.Document;
      xws.Indent = true;
      xtw = XmlWriter.Create(BackupFilePath(entry), xws);
      xtw.WriteStartDocument();
      xtw.WriteStartElement("AutomationJournal");
    }

    /// <summary>
    /// Name backup file as AutomationJournal[YYYY-MM-DD_HH-MM-SS][.tilde].xml
    /// tilde ranges from 0 and is incremented when previous tilde entries exist.
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    public static string BackupFilePath(XmlNode entry)
    {
      string prefix = entry["UTC"].InnerText.TrimEnd('*');
      prefix = prefix.Replace(' ', '_');
      prefix = prefix.Replace(':', '-');
      IO.Directory.CreateDirectory(AMT.JournalBackupFolder);
      string p = string.Format(@"{0}\AutomationJournal[{1}]", AMT.JournalBackupFolder, prefix);
      // Collisions append ~1, ~2 and so on. This relies on '~' never appearing in the folder path
      // or timestamp.
      while (IO.File.Exists(p + ".xml"))
      {
        int tidx = p.IndexOf('~');
        if (tidx > 0)
        {
          int tnum = System.Convert.ToInt32(p.Substring(tidx + 1));
          p = p.Substring(0, tidx) + "~" + (tnum + 1).ToString();
        }
        else p += "~1";
      }
      return p + ".xml";
    }

    /// <summary>
    /// Writes raw outer XML, so entries keep their original markup without re-escaping.
    /// </summary>
    public void AddEntry(XmlNode n) { xtw.WriteRaw(n.OuterXml); }

    /// <summary>
    /// Must be called to close the root and release the file. Otherwise the backup stays
    /// unterminated and open.
    /// </summary>
    public void Finish() 
    { 
      xtw.WriteEndElement();
      xtw.WriteEndDocument();
      xtw.Close(); 
    }
  }
}
