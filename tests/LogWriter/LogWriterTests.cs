/*
 * Writes one Log, one Run and one Alarm record under a source unique to this run. It then reads
 * them back with SQL built from the writer's table name and date formatting, filled through the
 * writer's own adapter.
 */
using System;
using System.Data;
using NUnit.Framework;

namespace ElveZa
{
	/// <summary>
	/// Records written through LogWriter come back through the log viewer's kind of query: by class, by
	/// source and between two dates.
	/// </summary>
	[TestFixture]
	public class LogWriterTests
	{
		[Test]
		public void WrittenRecordsAreReadBackByClassAndDate()
		{
			// A new GUID in the source keeps rows from earlier runs out of both queries.
			string source = "PDA " + Guid.NewGuid().ToString("N");
			// The one-second margins on each side make sure the write times fall inside the
			// queried window.
			DateTime before = DateTime.Now.AddSeconds(-1);
			LogWriter writer = new LogWriter("<Context/>");
			writer.Log("operator", source, "lamp changed");
			writer.Run(string.Empty, source, "Injection started");
			// The apostrophe must be stored and read back unchanged, as the check on DATA below
			// shows.
			writer.Alarm("Warning", source, "it's a leak");
			DateTime after = DateTime.Now.AddSeconds(1);

			string query = string.Format("SELECT DATETIMETZ,CLASS,SUBCLASS,SOURCE,DATA FROM {0} WHERE SOURCE = '{1}' AND DATETIMETZ BETWEEN {2} AND {3} ORDER BY DATETIMETZ DESC",
				writer.TableName, source, writer.DateTimeFormatted(before), writer.DateTimeFormatted(after));
			DataSet ds = new DataSet();
			writer.GetNewAdapter(query).Fill(ds);
			DataTable table = ds.Tables[0];

			Assert.AreEqual(3, table.Rows.Count);
			DataRow[] alarm = table.Select("CLASS = 'Alarm'");
			Assert.AreEqual(1, alarm.Length);
			Assert.AreEqual(new object[] { "Warning", "it's a leak" }, new object[] { alarm[0]["SUBCLASS"], alarm[0]["DATA"] });
			Assert.AreEqual(1, table.Select("CLASS = 'Run'").Length);
			DataRow[] log = table.Select("CLASS = 'Log'");
			Assert.AreEqual(1, log.Length);
			Assert.That((DateTime)log[0]["DATETIMETZ"], Is.InRange(before, after));

			// Nothing was written in the ten seconds before.
			query = string.Format("SELECT DATETIMETZ FROM {0} WHERE SOURCE = '{1}' AND DATETIMETZ BETWEEN {2} AND {3}",
				writer.TableName, source, writer.DateTimeFormatted(before.AddSeconds(-10)), writer.DateTimeFormatted(before));
			ds = new DataSet();
			writer.GetNewAdapter(query).Fill(ds);
			// This window ends at before, which precedes every write, so no row may match.
			Assert.AreEqual(0, ds.Tables[0].Rows.Count);
		}
	}
}
