extern alias MS;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using ElveZa.Remote;
using MSGlobals = MS::ElveZa.MSGlobals;

namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// A TQ's display page as the form manager makes it, over the detector page, against the MS the server creates; and
	/// IntelliStart's runner as a page without a completion handler uses it.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class MSDisplayPageTests
	{
		IRemoteMS ms;
		MS::ElveZa.MSDetectorTopForm top;
		Form display;
		ConsoleWindow console;

		[OneTimeSetUp]
		public void StartServer()
		{
			ms = MSDataSystem.StartTQD();
			console = new ConsoleWindow { IsMdiContainer = true };
			console.Show();
			top = new MS::ElveZa.MSDetectorTopForm(ms) { MdiParent = console };
			display = new MS::ElveZa.MSDisplayTQForm(ms, top) { MdiParent = console };
			display.Show();
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			ms.SetIonMode("ES+");
			display.Close();
			top.Close();
			console.Dispose();
			MSGlobals.RemoteMS = null;
			Globals.s_IRemote = null;
		}

		/// <summary>
		/// The page's status as its realtime thread hands it the instrument's status.
		/// </summary>
		void ShowStatus()
		{
			MSOptimisationTests.Invoke(display, "DisplayStatusData", ms.MSStatusXml);
		}

		[Test]
		public void TheCapillaryReadbackShowsAgainWhenTheIonModeLeavesAPcI()
		{
			Control capillary = display.Controls.Find("capillaryReadbackLabel", true)[0];
			ms.SetIonMode("APcI+");
			ShowStatus();
			Assert.That(capillary.Visible, Is.False);
			ms.SetIonMode("ES+");
			ShowStatus();
			Assert.That(display.Controls.Find("ionModeLabel", true)[0].Text, Is.EqualTo("ES+"));
			Assert.That(capillary.Visible, Is.True);
		}

		/// <summary>
		/// Under a decimal-comma culture the page reads the status's decimal point: a 3.25 kV capillary shows as 3,25.
		/// </summary>
		[Test]
		public void TheCapillaryReadbackReadsTheStatusPointUnderACommaCulture()
		{
			System.Xml.XmlDocument status = new System.Xml.XmlDocument();
			status.LoadXml(ms.MSStatusXml);
			status.DocumentElement["CAPILLARY_VOLTAGE_RB"].InnerText = "3.25";
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				MSOptimisationTests.Invoke(display, "DisplayStatusData", status.OuterXml);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.That(display.Controls.Find("capillaryReadbackLabel", true)[0].Text, Does.StartWith("3,25 "));
		}

		[Test]
		public void AClickOnTheIonModeOpensTheIonModeDialog()
		{
			ShowStatus();
			bool opened = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f is MS::ElveZa.SetMSIonModeForm);
				if (dialog == null)
					return;
				opened = true;
				dialog.DialogResult = DialogResult.Cancel;
			};
			timer.Start();
			try
			{
				Control label = display.Controls.Find("ionModeLabel", true)[0];
				typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(label, new object[] { EventArgs.Empty });
			}
			finally
			{
				timer.Dispose();
			}
			Assert.That(opened, Is.True);
		}

		/// <summary>
		/// IntelliStart's page, as its realtime thread hands it two status reports of a system QC run that ended abnormally:
		/// the warning opens once, not on each poll.
		/// </summary>
		[Test]
		public void TheSystemQcErrorOpensOneWarningOverTwoPolls()
		{
			string report = null;
			new MSInterop.DocumentClass().GetStatusReport(ref report);
			report = report.Replace("<SYSTEM_QC_ERROR>false</SYSTEM_QC_ERROR>", "<SYSTEM_QC_ERROR>true</SYSTEM_QC_ERROR>");
			Assert.That(report, Does.Contain("<SYSTEM_QC_ERROR>true</SYSTEM_QC_ERROR>"));
			int warnings = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name.Contains("MessageBox"));
				Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
				if (ok == null)
					return;
				warnings++;
				ok.PerformClick();
			};
			timer.Start();
			using (Form page = new MS::ElveZa.IntelliStartMainForm(top, console))
			{
				try
				{
					MSOptimisationTests.Invoke(page, "DisplayStatusData", report);
					MSOptimisationTests.Invoke(page, "DisplayStatusData", report);
				}
				finally
				{
					timer.Dispose();
				}
			}
			Assert.That(warnings, Is.EqualTo(1));
		}

		/// <summary>
		/// A sequence run to its end by a runner that no page follows: its end is taken, not reported as a lost tune page.
		/// </summary>
		[Test]
		public void ASequenceWithoutACompletionHandlerEndsAsNoLongerInProgress()
		{
			MS::ElveZa.IntelliStartConfiguration settings = MS::ElveZa.IntelliStartConfiguration.Instance;
			settings.SetSetting("Compound Setting 1 Enabled", true);
			settings.SetSetting("Compound Setting 1 Name", "Caffeine");
			settings.SetSetting("Compound Setting 1 Mass", "195.1");
			settings.SetSetting("Compound Setting 1 Ion Mode", "ES+");
			MS::ElveZa.IntelliStartRunner runner = new MS::ElveZa.IntelliStartRunner();
			runner.StartSequence();
			Assert.That(settings.GetSetting<bool>("IntelliStartInProgress"), Is.True);
			for (int i = 0; i < 10 && runner.Progress.State == MS::ElveZa.IntelliStartProgress.IntelliStartState.RUNNING; i++)
				runner.UpdateProgress();
			Assert.That(runner.Progress.State, Is.EqualTo(MS::ElveZa.IntelliStartProgress.IntelliStartState.IDLE));
			Assert.That(settings.GetSetting<bool>("IntelliStartInProgress"), Is.False);
		}
	}
}
