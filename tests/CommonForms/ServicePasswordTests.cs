/*
 * Drives the service password dialog with two timers that run on the dialog's own message loop.
 * One types the password and presses OK; the other closes any other form that opens and then the
 * dialog itself. A password counts as accepted when ShowDialog returns OK.
 */
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ServicePasswordTests
	{
		/// <summary>
		/// Opens the dialog as the console does, types the password and presses OK. A refused password
		/// shows a message box, which is closed, and then the dialog is closed unanswered.
		/// </summary>
		private static DialogResult Enter(string password)
		{
			using (ServicePassword form = new ServicePassword())
			using (Timer typist = new Timer { Interval = 100 })
			using (Timer closer = new Timer { Interval = 150 })
			{
				bool answered = false;
				typist.Tick += (s, e) =>
				{
					// Stopped first so the password is typed only once.
					typist.Stop();
					FormTesting.Field<ConsoleTextBox>(form, "password").Text = password;
					FormTesting.Field<ConsoleButton>(form, "okButton").PerformClick();
					answered = true;
				};
				closer.Tick += (s, e) =>
				{
					// Closes one other form per tick. The dialog is closed only after OK has been
					// pressed and no other form is open, so a refused password ends with a result
					// other than OK.
					foreach (Form open in Application.OpenForms)
						if (!(open is ServicePassword)) { open.Close(); return; }
					if (answered) { closer.Stop(); form.Close(); }
				};
				typist.Start();
				closer.Start();
				return form.ShowDialog();
			}
		}

		[Test]
		public void AcceptsTheBrandPasswordInAnyCaseAndTheTwoServiceCodes()
		{
			Assert.AreEqual(DialogResult.OK, Enter(CompanyBrand.ServicePassword.ToUpper()));
			Assert.AreEqual(DialogResult.OK, Enter("1147"));
			// Cleared first, so the next assertion shows that the code itself turned the mode on.
			AMTFlowModule.AMTDevelopmentMode = false;
			Assert.AreEqual(DialogResult.OK, Enter("01757"));
			Assert.IsTrue(AMTFlowModule.AMTDevelopmentMode, "the development code also turns on automation development mode");
		}

		[Test]
		public void RefusesAnythingElse()
		{
			Assert.AreNotEqual(DialogResult.OK, Enter("1148"));
			Assert.AreNotEqual(DialogResult.OK, Enter(""));
			// A leading space is enough for a refusal, which shows the entry is not trimmed.
			Assert.AreNotEqual(DialogResult.OK, Enter(" 1147"));
		}
	}
}
