/*
 * Declares two contracts: IRemoteAutomation exposes an automation server, status text and kept
 * threads, and IAutomationJournal clears the journal and adds alarm, raw or resource-ID entries.
 */
using System;
using System.Threading;

namespace ElveZa.Remote
{
    public interface IRemoteAutomation
    {
        IAutomationServer AutomationServer { get; }
        string StatusXml { get; }
        string StatusMessage { get; }
        void KeepThread(Thread t);
        ManagedThreadInfo[] Threads { get; }
    }

    public interface IAutomationJournal
    {
        void ClearJournal();
        void JournalAlarm(string instrument, string msg);
        void JournalRaw(string msg);
        /// <summary>
        /// Each later JournalAdd overload adds one argument: an icon group, then XML, then an
        /// IRemoteAMT placed in front.
        /// </summary>
        void JournalAdd(String msgResID);
        void JournalAdd(String msgResID, Journal.Group icon);
        void JournalAdd(String msgResID, Journal.Group icon, String xml);
        void JournalAdd(IRemoteAMT iRemoteAMT, String msgResID, Journal.Group icon, String xml);
    }
}
