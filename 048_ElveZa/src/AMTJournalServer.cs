using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Http;
using System.IO;
using System.Threading;
using System.Reflection;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// AMT Journal maintainer class. The actual journal doubles as the transport
	/// mechanism for postings meant for the journal. This permits the Client
	/// to be decoupled from the Server except for the journal file itself.  Postings
	/// made to the journal file not qualified with an icon are rendered with the
	/// default icon on client.
	/// 
	/// The maintainer is an object housed in the AMT remoting server which keeps
	/// an instance of the class alive and running by virtue of its own thread so
	/// that the journal file length is continually monitored for and maintained
	/// to comply with community settings.
	/// 
	/// The trimming algorithm parses the journal xml file using the DOM model.
	/// Trimming in this case basically means removing any Entry nodes in the Journal
	/// element that has the effect of truncating the file so it appears empty on
	/// the client when it refreshes.
	/// </summary>
	public class AMTJournal : IAutomationJournal, IDisposable
	{
        #region Fields

        private object syncRoot = new object();          // for exclusive file access

        private IRemoteAutomation iAutomation = null;    // AMT remote object housed in server
                                                                 // But will be null in Halo applications
                                                                 // since JournalMaintainer is used then.

        private Thread maintainerThread = null;          // Journal maintenance thread.

        private List<string> suppressionList = new List<string>();   // List of resource IDs that cause nothing to appear in journal

        private IRemote iRemote = null;

        #endregion

        #region Constructor

        public AMTJournal(IRemote r)
        {
            iRemote = r;
            // Null when r does not implement IRemoteAutomation; MaintainerProc then dereferences
            // it, and the cast below would throw.
            iAutomation = iRemote as IRemoteAutomation;

            // Create empty journal.  There must always be a journal file
            // available, otherwise some code of our own downstream (worker threads) 
            // might try to post to it altogether in the middle of its creation!  This
            // would be called "race condition"!

            if (!File.Exists(AMT.JournalFilePath))
                Initialize();

            // For Halo, just the journal is maintained, so no AMT object will exist.  Maintenance
            // in that case will be handled by MaintainerThread elsewhere.

            if (iRemote != null)
            {
                // Kick off maintenance thread within server

                maintainerThread = new Thread(this.MaintainerProc);
                // Set before Start, because the UI culture of a thread only takes effect when set
                // before it runs.
                maintainerThread.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
                maintainerThread.Start();
                // The thread is handed to the automation object so that it keeps the thread alive.
                maintainerThread.Name = "JournalMaintainer";
                ((IRemoteAutomation)iRemote).KeepThread(maintainerThread);
            }
        }

        #endregion

        #region Suppression

        public void ClearSuppressionList()
        {
            suppressionList.Clear();
        }

        public void Suppress(string msgResID, bool sw)
        {
            // Adds only when the ID is not already there, so each ID appears in the list once.
            if (sw && !IsSuppressed(msgResID))
                suppressionList.Add(msgResID);
            else if (!sw)
                suppressionList.Remove(msgResID);
        }

        public bool IsSuppressed(string msgResID)
        {
            foreach (string suppress in suppressionList)
                if (suppress == msgResID)
                    return true;
            return false;
        }

        #endregion

        #region MaintainerProc

        // Check every N seconds the status of the journal to maintain size.

        private void MaintainerProc()
        {
            // Runs for the whole life of the process; nothing in this class stops it.
            while (true)
            {
                // Settings are read again each round, so changes take effect at the next poll
                // without a restart.
                JournalMaintenance jm = new JournalMaintenance();

                // Prune only if the automation server exists and is idle

                if (iAutomation.AutomationServer != null &&
                   !iAutomation.AutomationServer.IsActive)
                {
                    switch (jm.criterion)
                    {
                        case JournalMaintenance.Criterion.Days:
                            TrimByDays(jm.maxDays, jm.margin, jm.backup);
                            break;

                        case JournalMaintenance.Criterion.Lines:
                            TrimByLines(jm.maxLines, jm.margin, jm.backup);
                            break;

                        case JournalMaintenance.Criterion.MBytes:
                            TrimBySize(jm.maxMB, jm.margin, jm.backup);
                            break;

                        case JournalMaintenance.Criterion.None:
                            break;
                    }
                }


                // Sleep

                int hh = jm.pollSeconds / 3600;
                // Splits the poll seconds into h/m/s. Example: 3725 s gives 1 h, 2 min, 5 s.
                int mm = (jm.pollSeconds - hh * 3600) / 60;
                int ss = jm.pollSeconds - hh * 3600 - mm * 60;

                Thread.Sleep(new TimeSpan(hh, mm, ss));
            }

        }

        #endregion

        #region Initialize

        // (Re)Create journal containing only root element.  Called from
        // C'tor and Clear().

        private void Initialize()
        {
            using (AMTJournalAccess jlock = new AMTJournalAccess())
            {
                // FileMode.Create truncates any existing journal, so every entry is lost.
                FileStream jr = new FileStream(AMT.JournalFilePath, FileMode.Create, FileAccess.Write);
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.ConformanceLevel = ConformanceLevel.Document;
                xws.Indent = true;
                using (XmlWriter xtw = XmlWriter.Create(jr, xws))
                {
                    xtw.WriteStartDocument();
                    xtw.WriteStartElement("AutomationJournal");
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                }
                jr.Close();
            }
        }
        #endregion

        #region ClearJournal

        // Use this with locks instead of calling Initialize() from outside.
        public void ClearJournal()
        {
            try
            {
                JournalMaintenance jm = new JournalMaintenance();
                using (AMTJournalAccess jlock = new AMTJournalAccess())
                {
                    if (jm.backup)
                    {
                        // Swap current journal out and rename on behalf of backup.

                        XmlDocument doc = new XmlDocument();
                        doc.Load(AMT.JournalFilePath);
                        // The first entry gives the timestamp used in the backup file name.
                        XmlNode oldest = doc.SelectSingleNode("//Entry");

                        // When there are no entries, the old file is left where it is and
                        // Initialize then overwrites it.
                        if (oldest != null)
                        {
                            string bupPath = BackupDoc.BackupFilePath(oldest);
                            File.Move(AMT.JournalFilePath, bupPath);        // This has effect of clearing what we see
                        }
                    }
                    else
                        File.Delete(AMT.JournalFilePath);
                }
                // Runs after the access lock has been released, and Initialize takes it again
                // itself.
                Initialize();
            }
            catch (Exception)
            {
                // Don't blow apart when called from Closed event handler!
            }
        }
        #endregion

        #region TrimByLines

        // Remove the first few entries plus configured margin so that journal entries
        // count equals desired document length.
        private void TrimByLines(int lines, int margin, bool doBackup)
        {
            try
            {
                using (AMTJournalAccess jlock = new AMTJournalAccess())
                {
                    // Load doc and enumerate Entry nodes.

                    XmlDocument doc = new XmlDocument();
                    doc.Load(AMT.JournalFilePath);
                    XmlNodeList entries = doc.DocumentElement.SelectNodes("//Entry");

                    // Compute entry cutoff based on line count plus margin.

                    int nCutOff = lines + (margin * lines) / 100;         //we know count >= 0

                    // If triggered, maintain by trimming 

                    if (entries.Count >= nCutOff)
                    {
                        BackupDoc backup = null;
                        if (doBackup)
                            backup = new BackupDoc(entries[0]);

                        // j counts the entries still left; the oldest are removed from the front
                        // until exactly 'lines' are left.
                        for (int i = 0, j = entries.Count; j > lines; )
                        {
                            // The list was taken before the removals, so entries[i] stays valid
                            // while the nodes are taken out of the document.
                            XmlNode removed = doc.DocumentElement.RemoveChild(entries[i++]);
                            if (doBackup)
                                backup.AddEntry(removed);
                            --j;
                        }
                        doc.Save(AMT.JournalFilePath);

                        if (doBackup)
                            backup.Finish();
                    }
                }
            }
            catch (Exception)
            {
                // Don't blow apart when called from Closed event handler!
            }
        }

        #endregion

        #region TrimByDays

        // Remove all the oldest entries whose date falls outside the
        // configured duration plus a margin so that new entries can accumulate 
        // before the next time the trimmer is called.

        // Parse yyyy-MM-dd HH:mm:ss from UTC element of Entry node
        private DateTime ParseUTC(XmlNode entry)
        {
            try
            {
                DateTime dt;
                string s = entry["UTC"].InnerText.TrimEnd('*');
                // Parsed with the invariant culture so that the "u" format written by PostMessage
                // reads the same whatever the culture of the thread. A trailing '*' on a simulated
                // entry is dropped before the parse.
                if (DateTime.TryParse(s, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dt))
                    return dt;
            }
            catch (Exception)
            {
            }
            // MinValue also covers an entry with no UTC element, because the indexer returns null
            // and the exception is caught above.
            return DateTime.MinValue;
        }

        // Go backwards in time from oldest to find the first yyyy-MM-dd < oldest param
        private string GetPriorDay(XmlDocument doc, DateTime oldest)
        {
            // Picks only the UTC of each Entry whose first 10 characters (the yyyy-MM-dd part)
            // differ from the element just before it, so the list holds one node per run of equal
            // dates, in file order.
            string s = "//Entry[not(substring(./UTC,1,10)=substring(preceding-sibling::*[1]/UTC,1,10))]/UTC";
            XmlNodeList yyyyMMdd = doc.DocumentElement.SelectNodes(s);

            ArrayList ymd = new ArrayList();    // contains all leading dates for distinct entries
            // Throws on a journal with no entries, or on a UTC shorter than 10 characters; the
            // exception is swallowed by TrimByDays, so nothing is trimmed that round.
            string last = yyyyMMdd[0].InnerText.Substring(0, 10);
            ymd.Add(last);
            // The XPath already skips repeats next to each other, so this loop only drops a date
            // that comes back after a different one in between.
            for (int i = 1; i < yyyyMMdd.Count; ++i)
            {
                string sCurrent = yyyyMMdd[i].InnerText.Substring(0, 10);
                if (sCurrent != last)
                {
                    ymd.Add(sCurrent);
                    last = sCurrent;
                }
            }

            // Now find the first date in the array before the oldest

            for (int i = ymd.Count - 1; i >= 0; --i)
            {
                string ymdCurrent = (string)ymd[i];
                // Parsed with the current culture as a local date, while the text came from a UTC
                // stamp; this is close enough at day granularity.
                DateTime dt = DateTime.Parse(ymdCurrent);       //local time
                if (dt < oldest)
                {
                    return ymdCurrent;
                }
            }

            // Every date is on or after the cutoff, so the earliest date in the file is used, and
            // trimming then stops at the end of that first day.
            return (string)ymd[0];      //first date in file
        }

        private void TrimByDays(int days, int margin, bool doBackup)
        {
            try
            {
                using (AMTJournalAccess jlock = new AMTJournalAccess())
                {
                    // Load doc and enumerate Entry nodes.  If no entries, there's
                    // nothing to do!

                    XmlDocument doc = new XmlDocument();
                    doc.Load(AMT.JournalFilePath);
                    XmlNodeList entries = doc.DocumentElement.SelectNodes("//Entry");

                    if (entries.Count > 0)
                    {
                        // Compute entry cutoff based on Duration plus margin.  The
                        // journal has grown to the point where we'll have to run the
                        // trimmer when we get to 'int total'.

                        DateTime now = DateTime.Now;
                        DateTime oldest = ParseUTC(entries[0]);
                        // Age in whole days of the first entry. A UTC that cannot be read gives
                        // DateTime.MinValue, which makes the age huge, so the trim fires.
                        int total = (int)(now - oldest).TotalDays;
                        // Example: 30 days with a 20% margin gives 36; trimming then cuts back to
                        // about 30 days.
                        int limit = days + (margin * days) / 100;

                        // now that we know a day cutoff crossover exists, figure out the exact
                        // entry where to cut based on time rather than entries.

                        // If triggered, maintain by trimming 

                        if (total >= limit)
                        {
                            BackupDoc backup = null;
                            if (doBackup)
                                backup = new BackupDoc(entries[0]);

                            // Doesn't really matter the part of day so ignore hh:mm:ss.
                            // This method will only trim well back in time anyway!

                            oldest = now - new TimeSpan(days, 0, 0, 0);

                            string ymd = GetPriorDay(doc, oldest);

                            // Last entry whose date is equal to last default selected

                            string xpath = string.Format("//Entry[substring(./UTC,1,10)='{0}'][last()]", ymd);
                            XmlNodeList after = doc.DocumentElement.SelectNodes(xpath);

                            // Scan along the journal from the first entry; trim as you go until
                            // the entry at the date threshold has been trimmed, then break out.

                            foreach (XmlNode old in entries)
                            {
                                // trim from journal

                                doc.DocumentElement.RemoveChild(old);
                                if (doBackup)
                                    backup.AddEntry(old);

                                // break?

                                XmlNode utc = old["UTC"];
                                // Matches on the UTC text, so the loop stops at the first entry
                                // that has the same timestamp as the stop entry. If no entry
                                // matches, every entry is removed.
                                if (utc != null && utc.InnerText == after[0]["UTC"].InnerText)
                                    break;
                            }

                            doc.Save(AMT.JournalFilePath);

                            if (doBackup)
                                backup.Finish();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Don't blow apart when called from Closed event handler!
            }
        }


        #endregion

        #region TrimBySize

        private void TrimBySize(float mBytes, int margin, bool doBackup)
        {
            try
            {
                using (AMTJournalAccess jlock = new AMTJournalAccess())
                {
                    // Load doc and enumerate Entry nodes.

                    XmlDocument doc = new XmlDocument();
                    doc.Load(AMT.JournalFilePath);
                    XmlNodeList entries = doc.DocumentElement.SelectNodes("//Entry");

                    // Get both file length and trim variable in MB's
					
					bool trimmedTruncated = false;		// nothing to trim if true!

                    FileInfo fi = new FileInfo(AMT.JournalFilePath);
                    // Integer division drops the partial kilobyte before the value is turned into
                    // megabytes, so a file up to 1023 bytes over the limit can still count as
                    // fitting.
                    long lKBytes = fi.Length / 1024;
                    float kbytes = (float)lKBytes / 1024;
                    float m = mBytes + (margin * mBytes) / 100;

                    BackupDoc backup = null;

                    // Keep going until journal is below the threshold or there's nothing left

                    while (!trimmedTruncated && entries.Count > 0 && kbytes >= m)
                    {
                        // Prepare the first time only
                        if (doBackup && backup == null)
                            backup = new BackupDoc(entries[0]);

                        // Figure out the cutout and get the cutoff date (note kbytes is a mathematical float)

                        int cut = (int)((entries.Count * mBytes) / kbytes) - 1;
                        // Drops the oldest entries from the front until only 'cut' are left; when
                        // cut is zero or less, every entry is removed.
                        for (int i = 0, j = entries.Count; j > cut; )
                        {
                            XmlNode removed = doc.DocumentElement.RemoveChild(entries[i++]);
                            if (doBackup)
                                backup.AddEntry(removed);
                            --j;
                        }
                        doc.Save(AMT.JournalFilePath);

                        // See if we're done now since it's 50/50 chance!

                        fi = new FileInfo(AMT.JournalFilePath);
                        lKBytes = fi.Length / 1024;
                        kbytes = (float)lKBytes / 1024;

                        // Compared with the bare limit without the margin, so the loop stops once
                        // the file fits the configured size.
                        if (kbytes <= (float)mBytes)
                            trimmedTruncated = true;        // break
                        else
                        {
                            // re-read...
                            doc = new XmlDocument();
                            doc.Load(AMT.JournalFilePath);
                            entries = doc.DocumentElement.SelectNodes("//Entry");
                            // After the first pass the margin is gone, so later passes go on until
                            // the file is below the bare limit and does not just fall under the
                            // margin.
                            m = mBytes;
                        }
                    }

                    if (doBackup && backup != null)
                        backup.Finish();
                }
            }
            catch (Exception)
            {
                // Don't blow apart when called from Closed event handler!
            }
        }

        #endregion

        #region JournalAlarm

        public void JournalAlarm(string instrument, string msg)
        {
            lock (syncRoot)
            {
                try
                {
                    Assembly caller = Assembly.GetCallingAssembly();

                    // Journal access

                    using (AMTJournalAccess jlock = new AMTJournalAccess())
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(AMT.JournalFilePath);

                        // Pre-split embedded args

                        string[] col = msg.Split(new char[] { '\t', '\n' });

                        // Activity

                        PostMessage(doc, caller, col[0], Journal.Group.InstrumentAlarm, Journal.Detail(null, instrument));

                        // Persist

                        FileStream jr = new FileStream(AMT.JournalFilePath, FileMode.Create, FileAccess.Write);
                        using (XmlWriter xtw = XmlWriter.Create(jr))
                            doc.WriteTo(xtw);
                        jr.Close();
                    }
                }
                catch (Exception)
                {
                    // Don't throw when posting to the journal!
                }
            }
        }

        #endregion

        #region JournalRaw

        public void JournalRaw(string msg)
        {
            lock (syncRoot)
            {
                try
                {
                    // Must be called here, directly in the public method, so that it reports the
                    // assembly of the outside caller.
                    Assembly caller = Assembly.GetCallingAssembly();

                    // Journal access

                    using (AMTJournalAccess jlock = new AMTJournalAccess())
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(AMT.JournalFilePath);

                        // Activity

                        PostRawText(doc, msg);

                        // Persist

                        FileStream jr = new FileStream(AMT.JournalFilePath, FileMode.Create, FileAccess.Write);
                        using (XmlWriter xtw = XmlWriter.Create(jr))
                            doc.WriteTo(xtw);
                        jr.Close();
                    }
                }
                catch (Exception)
                {
                    // Don't throw when posting to the journal!
                }
            }
        }
        #endregion

        #region JournalAdd

        public void JournalAdd(string msgResID)
        {
            if (!IsSuppressed(msgResID))
                JournalAdd(null, msgResID, Journal.Group.WaitingToStart, null);
        }


        public void JournalAdd(string msgResID, Journal.Group icon)
        {
            if (!IsSuppressed(msgResID))
                JournalAdd(null, msgResID, icon, null);
        }

        public void JournalAdd(string msgResID, Journal.Group icon, string xml)
        {
            if (!IsSuppressed(msgResID))
                JournalAdd(null, msgResID, icon, xml);
        }

        public void JournalAdd(IRemoteAMT iRemoteAMT, string msgResID, Journal.Group icon)
        {
            if (!IsSuppressed(msgResID))
                JournalAdd(iRemoteAMT, msgResID, icon, null);
        }

        // Could be activity from ANY assembly, whereas previously the caller
        // was always the AMT's server proc.  Journal.JournalAdd calls
        // proxy TheAMTJournal.JournalAdd(iRemoteAMT, msgResID, icon, xml);
        // over remoting (since no choice!).  IRemote object knows what assembly
        // it's from, so it passes itself in instead of null.

        public void JournalAdd(IRemoteAMT iRemoteAMT, string msgResID, Journal.Group icon, string xml)
        {
            lock (syncRoot)
            {
                try
                {
                    // Checked again under the lock, because this overload can be called directly
                    // without going through the public wrappers.
                    if (IsSuppressed(msgResID))
                        return;

                    // A given IRemoteAMT overrides the caller, because over remoting the calling
                    // assembly would be the remoting layer rather than the real source.
                    Assembly caller = Assembly.GetCallingAssembly();
                    if (iRemoteAMT != null)
                        caller = iRemoteAMT.GetType().Assembly;

                    // Journal access

                    using (AMTJournalAccess jlock = new AMTJournalAccess())
                    {
                        // Insert or append new activity proper

                        XmlDocument doc = new XmlDocument();
                        doc.Load(AMT.JournalFilePath);

                        // If received a method, see if the last entry holds something
                        // other than received, in which case throw a separator before it!

                        if (msgResID == "Journal_ReceivedMethod")
                        {
                            XmlNode top = doc.DocumentElement.SelectSingleNode("//AutomationJournal/Entry[last()]");
                            if (top != null)
                            {
                                XmlNode msg = top["Message"];
                                if (msg != null && msg.InnerText != "Journal_ReceivedMethod")
                                    PostSeparator(doc);
                            }
                        }
                        else if (msgResID.StartsWith("Journal_Manual") || msgResID.StartsWith("Journal_Scheduled") || msgResID.StartsWith("Journal_Batch"))
                            PostSeparator(doc);

                        // Post new entry to journal

                        PostMessage(doc, caller, msgResID, icon, xml);

                        // Persist

                        FileStream jr = new FileStream(AMT.JournalFilePath, FileMode.Create, FileAccess.Write);
                        using (XmlWriter xtw = XmlWriter.Create(jr))
                            doc.WriteTo(xtw);
                        jr.Close();
                    }
                }
                catch (Exception)
                {
                    // Don't throw when posting to the journal!
                }
            }
        }

        #endregion

        #region PostMsg & PostSeparator
        // WaitingToStart            = 0, // Triangle (Circled Thing)

        // SystemCall                = 2, // Starburst (Blue)
        //  Alarm messages (not ACLCAlarm)

        // InlineAlarm               = 5, // Alarm Clock (only for inlines; disables blue starburst)
        // AlarmStop                 = 6, // Tea Pot (Vertical X - for inlines; disables blue starburst)

        // Ping                      = 1, // Check (Green)
        // Print                     = 3, // Printer (Black)

        // InstrumentAlarm           = 7, // Siren (Red circled)
        // SeparatorLine             = 8  // dots

        // Separator (in PostSeparator) message only appended between two Activity.Batch groups
        // or Scheduled or Manual, to make little dots between x method rows under 1 Job # column
        private void PostRawText(XmlDocument doc, string text)
        {
            DateTime dtNow = DateTime.Now;

            XmlNode node = doc.CreateElement("Entry");
            doc.DocumentElement.AppendChild(node);

            XmlAttribute attr = doc.CreateAttribute("group");
            // Raw text is tagged with the separator group, so it shows like a separator line.
            attr.InnerText = ((int)Journal.Group.SeparatorLine).ToString();
            node.Attributes.Append(attr);

            XmlNode utc = doc.CreateElement("UTC");
            // The "u" format gives "yyyy-MM-dd HH:mm:ssZ"; trimming depends on the first 10
            // characters being the date.
            utc.InnerText = dtNow.ToUniversalTime().ToString("u");
            node.AppendChild(utc);

            XmlNode message = doc.CreateElement("Message");
            message.InnerText = text;
            node.AppendChild(message);
        }

        private void PostSeparator(XmlDocument doc)
        {
            const string text = "::::::::::::::::";

            DateTime dtNow = DateTime.Now;

            XmlNode node = doc.CreateElement("Entry");
            doc.DocumentElement.AppendChild(node);

            XmlAttribute attr = doc.CreateAttribute("group");
            attr.InnerText = ((int)Journal.Group.SeparatorLine).ToString();
            node.Attributes.Append(attr);

            XmlNode utc = doc.CreateElement("UTC");
            utc.InnerText = dtNow.ToUniversalTime().ToString("u");
            node.AppendChild(utc);

            XmlNode message = doc.CreateElement("Message");
            message.InnerText = text;
            node.AppendChild(message);
        }

        // The message result passed to this is always declared as Journal.Start()
        // which starts with the 'Waiting to Start' string.  This must be only
        // in the synopsis; any results seen in the actual file only come from
        // the real executing simulated method or a resuming method.
        // Paradigm = if !simulated, 'normal path', else return;
        private bool IsSimulated(string msgResID)
        {
            // Don't suppress initial conditions; 
            bool isException = (msgResID == "Journal_ReceivedMethod" || msgResID == "Journal_InitialConditions");
            // Without an automation object nothing counts as simulated.
            if (iAutomation == null || iAutomation.AutomationServer == null)
                return false;
            return iAutomation.AutomationServer.SimulationMode && !isException;
        }

        private void PostMessage(XmlDocument doc, Assembly caller, string msgResID, Journal.Group icon, string xml)
        {
            DateTime dtNow = DateTime.Now;

            XmlNode node = doc.CreateElement("Entry");
            doc.DocumentElement.AppendChild(node);

            XmlAttribute attr = doc.CreateAttribute("group");
            attr.InnerText = ((int)icon).ToString();
            node.Attributes.Append(attr);

            XmlNode utc = doc.CreateElement("UTC");
            utc.InnerText = dtNow.ToUniversalTime().ToString("u");

            if (IsSimulated(msgResID))
                utc.InnerText = utc.InnerText + "*";

            node.AppendChild(utc);

            if (caller != null)
            {
                XmlNode assembly = doc.CreateElement("Assembly");
                assembly.InnerText = caller.FullName;
                node.AppendChild(assembly);
            }

            if (msgResID != null)
            {
                XmlNode message = doc.CreateElement("Message");
                message.InnerText = msgResID;
                node.AppendChild(message);
            }

            if (xml != null)
            {
                XmlDocumentFragment frag = doc.CreateDocumentFragment();
                // The caller's xml must be a well-formed fragment, otherwise an exception is
                // thrown and the whole post is lost.
                frag.InnerXml = xml;
                node.AppendChild(frag);
            }
        }

        #endregion

        public void Dispose()
        {
        }
    }

    class BackupDoc
    {
        private XmlWriter xtw;
        public BackupDoc(XmlNode entry)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Document;
            settings.Indent = true;
            // The file is created at once, so each BackupDoc must reach Finish, otherwise the file
            // is left open and not complete.
            xtw = XmlWriter.Create(BackupFilePath(entry), settings);

            xtw.WriteStartDocument();
            xtw.WriteStartElement("AutomationJournal");
        }

        public static string BackupFilePath(XmlNode entry)
        {
            string now = entry["UTC"].InnerText.TrimEnd('*');
            now = now.Replace(' ', '_');
            now = now.Replace(':', '-');

            Directory.CreateDirectory(AMT.JournalBackupFolder);
            // Builds a name like "AutomationJournal[2024-01-05_10-20-30Z]".
            string path = string.Format("{0}\\AutomationJournal[{1}]", AMT.JournalBackupFolder, now);

            // On a name clash, adds ~1, then ~2 and so on, until the name is free.
            while (File.Exists(path + ".xml"))
            {
                int i = path.IndexOf('~');
                if (i > 0)
                {
                    int n = Convert.ToInt32(path.Substring(i + 1));
                    path = path.Substring(0, i) + "~" + (n + 1).ToString();
                }
                else
                    path += "~1";
            }

            return path + ".xml";
        }

        public void AddEntry(XmlNode n)
        {
            // Append without altering node - OuterXml property prevents this!

            xtw.WriteRaw(n.OuterXml);
        }

        public void Finish()
        {
            // Must write terminator or we have an open document and no file exists!

            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Close();
        }
    }
}
