/*
 * Writes entries at two levels and one exception through TraceLog, then reads the log file back to
 * check which entries were written.
 */
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class TraceLogTests
	{
		[Test]
		public void WritesEntriesUpToTheConfiguredLevelIntoTheLogFolder()
		{
			// The console's exe.config sets "Level Switch" to 3 (Info).
			TraceLog.Initialize("CoreTraceLog.txt", true);

			// Info is within level 3 and is written; the Verbose entry below it must be left out.
			TraceLog.Write(TraceLevel.Info, "pump primed", "Startup");
			TraceLog.Write(TraceLevel.Verbose, "verbose detail", "Startup");
			// An exception entry is written as its context, a colon and the exception's message.
			TraceLog.WriteException(new IOException("disk gone"), "Saving");

			string log;
			// The file is opened with ReadWrite sharing so the read does not fail while the log
			// still holds the file open.
			using (FileStream fs = new FileStream(Path.Combine(AcquitySettings.LogDirectory, "CoreTraceLog.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				log = new StreamReader(fs).ReadToEnd();
			StringAssert.Contains("Startup: pump primed", log);
			StringAssert.Contains("Saving: disk gone", log);
			StringAssert.DoesNotContain("verbose detail", log);
		}
	}
}
