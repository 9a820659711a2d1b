/*
 * Builds the automation journal file and backup folder paths under the log directory, and
 * serialises journal access within this process through one static mutex held from construction
 * until dispose.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ElveZa
{
	public class AMT
	{
		public static string JournalFilePath
		{
			get
			{
				string filename = "AutomationJournal.xml";

				string logdir = AcquitySettings.LogDirectory;
				return String.Format("{0}\\{1}", logdir, filename);
			}
		}

		public static string JournalBackupFolder
		{
			get
			{
				return AcquitySettings.LogDirectory + "\\Backup";
			}
		}
	}



	/// <summary>
	/// Serialises access to the automation journal
	/// </summary>
	public class AMTJournalAccess : IDisposable
	{		
		public AMTJournalAccess()
		{
			m.WaitOne();
		}

		public void Dispose()
		{
			// Call on the thread that constructed this object, because a Mutex can only be
			// released by the thread that owns it.
			m.ReleaseMutex();
		}

		private static Mutex m = new Mutex();
	}
}
