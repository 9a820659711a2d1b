using System ;
using Northwoods.Go ;
using System.Threading ;

namespace ElveZa
{
	public class AMT
	{
		public static string JournalFilePath
		{
			get
			{
				// The journal is a file named AutomationJournal.xml in the log directory, and
				// backups go in its Backup subfolder, both built with a backslash separator.
				string filename = "AutomationJournal.xml" ;
				string dir = AcquitySettings.LogDirectory ;
				return string.Format("{0}\\{1}", dir, filename) ;
			}
		}

		public static string JournalBackupFolder
		{
			get
			{
				return AcquitySettings.LogDirectory + "\\Backup" ;
			}
		}
	}

	//
	// For merely adding entries to the journal, a simple class with the specified methods,
	// as is found below), would suffice.  However, because the AMTJournal also manages the
	// backup process during its initializations, it is utilized here to assure that no such
	// synchronization conflict results from processes beginning at the same time, one trying
	// to configure itself from the journal (initialization) while another is attempting to
	// write the journal entries.  Calling this code after the journal has been instantiated
	// assures that a process cannot explicitly interrupt the processing of the other.
	//
	public class AMTJournalAccess : IDisposable
	{
		/// <summary>
		/// A single unnamed static Mutex means exclusion holds only between threads of this
		/// process, not across processes.
		/// </summary>
		private static Mutex m = new Mutex() ;
		/// <summary>
		/// Blocks until the mutex is free; use inside a using block so Dispose releases it. Dispose
		/// must run on the same thread that constructed the object, and calling it twice throws.
		/// </summary>
		public AMTJournalAccess()
		{
			m.WaitOne() ;
		}
		public void Dispose()
		{
			m.ReleaseMutex() ;
		}
	}
}
