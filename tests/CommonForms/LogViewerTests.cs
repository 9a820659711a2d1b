/*
 * Tests the log viewer form against the shared remote. Entries are written through a LogWriter,
 * the form is shown, and its private filter, source combo box and grid are reached by field name.
 * Queries run asynchronously, so each check clears the grid's DataSource, makes a selection and
 * pumps messages until a new table arrives.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture, Apartment(ApartmentState.STA)]
	public class LogViewerTests
	{
		/// <summary>
		/// Copies the SOURCE column of each row, in row order.
		/// </summary>
		private static string[] Sources(DataTable table)
		{
			string[] sources = new string[table.Rows.Count];
			for (int i = 0; i < sources.Length; i++) sources[i] = table.Rows[i]["SOURCE"].ToString();
			return sources;
		}

		[Test]
		public void ShowsTheChosenClassOfEntriesFromTheChosenSource()
		{
			// A random six-character tag keeps this run's sources apart from entries that earlier
			// runs left in the log.
			string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
			// The second source contains a single quote, to show that it is matched as text in the
			// query.
			string pump = "PUMP " + tag, odd = "O'Brien " + tag;
			LogWriter writer = new LogWriter(CommonFormsSetup.Remote.GetContext());
			writer.Alarm("Error", pump, "pump stalled");
			writer.Log("Log", pump, "seals changed");
			writer.Alarm("Error", odd, "leak");

			using (LogViewer viewer = new LogViewer())
			{
				viewer.Show();
				ComboBox filter = FormTesting.Field<ComboBox>(viewer, "filter");
				ComboBox source = FormTesting.Field<ComboBox>(viewer, "InstrumentSelection");
				DataGrid grid = FormTesting.Field<DataGrid>(viewer, "dataGrid1");
				Assert.IsTrue(FormTesting.PumpUntil(() => source.Items.Contains(pump) && source.Items.Contains(odd)), "sources come from the log");

				Assert.AreEqual(0, filter.SelectedIndex, "errors (the first class) are shown first");
				// Cleared so the wait below sees only the table that answers this selection.
				grid.DataSource = null;
				source.SelectedItem = pump;
				Assert.IsTrue(FormTesting.PumpUntil(() => grid.DataSource is DataTable));
				DataTable table = (DataTable)grid.DataSource;
				Assert.AreEqual(1, table.Rows.Count, "only the pump's alarm, not its log entry");
				Assert.AreEqual("pump stalled", table.Rows[0]["DATA"]);

				grid.DataSource = null;
				source.SelectedItem = odd;
				Assert.IsTrue(FormTesting.PumpUntil(() => grid.DataSource is DataTable));
				CollectionAssert.AreEqual(new[] { odd }, Sources((DataTable)grid.DataSource), "a quote in the source name is kept as text");

				grid.DataSource = null;
				filter.SelectedIndex = 1; // user log entries
				Assert.IsTrue(FormTesting.PumpUntil(() => grid.DataSource is DataTable));
				grid.DataSource = null; // one query at a time: their answers may come back in any order
				source.SelectedItem = pump;
				// Checks the row's content as well as the arrival of a table, so a table answering
				// the filter change cannot pass for the answer to this selection.
				Assert.IsTrue(FormTesting.PumpUntil(() => grid.DataSource is DataTable && ((DataTable)grid.DataSource).Rows.Count == 1
					&& "seals changed".Equals(((DataTable)grid.DataSource).Rows[0]["DATA"])), "the user log entry under the other class");
			}
		}

		[Test]
		public void ListsTheWPCOnceWhenItHasEntriesOfTwoClasses()
		{
			LogWriter writer = new LogWriter(CommonFormsSetup.Remote.GetContext());
			writer.Alarm("Error", "WPC#1234", "pump stalled");
			writer.Diagnostic("Leak test", "WPC#1234", "passed");

			using (LogViewer viewer = new LogViewer())
			{
				viewer.Show();
				ComboBox source = FormTesting.Field<ComboBox>(viewer, "InstrumentSelection");
				// The stored source WPC#1234 must appear as the single item WPC, even with entries
				// under two classes.
				Assert.IsTrue(FormTesting.PumpUntil(() => source.Items.Contains("WPC")), "the stored source WPC#1234 is listed as WPC");
				Assert.AreEqual(1, source.Items.Cast<object>().Count(i => "WPC".Equals(i)));
			}
		}
	}
}
