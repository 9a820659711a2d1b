extern alias MS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using ElveZa.Remote;
using GetMSReadyForm = MS::ElveZa.GetMSReadyForm;
using GetMSReadyConfigForm = MS::ElveZa.GetMSReadyConfigForm;
using MSGlobals = MS::ElveZa.MSGlobals;

namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// The older GetMSReady wizard as its own classes run it. No place of the current program opens it (the plug-in's
	/// "IntelliStart" node opens IntelliStartMainForm), so the wizard's page is made as it makes itself, over the detector page,
	/// against the MS the server creates: its Sequence button opens the set-up pages (MSGlobals.intelliStartSetup) for the
	/// ticked steps; Start checks them, and the sequence's first step goes to the instrument.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class GetMSReadyWizardTests
	{
		IRemoteMS ms;
		MS::ElveZa.MSDetectorTopForm top;
		GetMSReadyForm wizard;
		ConsoleWindow console;

		[OneTimeSetUp]
		public void StartServer()
		{
			ms = MSDataSystem.StartTQD();
			// As the form manager shows the plug-in's pages: children of the console's window.
			console = new ConsoleWindow { IsMdiContainer = true };
			console.Show();
			top = new MS::ElveZa.MSDetectorTopForm(ms) { MdiParent = console };
			wizard = new GetMSReadyForm(ms, top) { MdiParent = console };
			wizard.Show();
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			wizard.Close();
			top.Close();
			console.Dispose();
			MSGlobals.RemoteMS = null;
			Globals.s_IRemote = null;
		}

		static void Pump(Func<bool> until)
		{
			for (int i = 0; i < 200 && !until(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Clicks the wizard's tool button once its status poll has enabled it.
		/// </summary>
		void ClickTool(string text)
		{
			wizard.Activate();
			ToolStripItem button = null;
			Pump(() => (button = wizard.toolbar.Items.Cast<ToolStripItem>().FirstOrDefault(b => b.Text == text)) != null && button.Enabled);
			Assert.That(button.Enabled, Is.True, text + " is enabled");
			button.PerformClick();
		}

		/// <summary>
		/// Runs <paramref name="start"/>, answering each modal window it opens with the next step (given the topmost
		/// window; true when answered). Returns the texts of the message boxes seen.
		/// </summary>
		static List<string> Answering(Action start, params Func<Form, bool>[] steps)
		{
			List<string> messages = new List<string>();
			Queue<Func<Form, bool>> todo = new Queue<Func<Form, bool>>(steps);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
				if (modal == null || todo.Count == 0)
					return;
				// A message box of the toolkit: its text is the form's message field.
				System.Reflection.FieldInfo text = modal.GetType().GetField("msgbox_text",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (text != null && !messages.Contains(text.GetValue(modal) + "|" + modal.GetHashCode()))
					messages.Add(text.GetValue(modal) + "|" + modal.GetHashCode());
				if (todo.Peek()(modal))
					todo.Dequeue();
			};
			timer.Start();
			try
			{
				start();
			}
			finally
			{
				timer.Dispose();
			}
			return messages.Select(m => m.Substring(0, m.LastIndexOf('|'))).ToList();
		}

		static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance
				| System.Reflection.BindingFlags.Public).GetValue(form);
		}

		static bool Press(Form form, string button)
		{
			// Clicked after this tick: the dialogs the click opens run their own loops.
			Button b = (Button)form.Controls.Find(button, true)[0];
			form.BeginInvoke(b.PerformClick);
			return true;
		}

		static bool AnswerOK(Form messageBox)
		{
			Button ok = messageBox.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
			if (ok == null || !messageBox.GetType().Name.Contains("MessageBox"))
				return false;
			messageBox.BeginInvoke(ok.PerformClick);
			return true;
		}

		/// <summary>A string of the plug-in's resources (its resource class's base name).</summary>
		internal static string Text(string name)
		{
			return new System.Resources.ResourceManager("ElveZa.MSDetector", typeof(MSGlobals).Assembly).GetString(name);
		}

		string Status(string name)
		{
			System.Xml.XmlDocument status = new System.Xml.XmlDocument();
			status.LoadXml(ms.MSStatusXml);
			System.Xml.XmlElement e = status.DocumentElement[name];
			return e == null ? null : e.InnerText;
		}

		[Test]
		public void TheSequenceShowsTheTickedStepsPagesAndStartsTheFirstStepOnTheInstrument()
		{
			ms.StopProcess();
			wizard.SequenceInstrumentSetup = true;
			wizard.SequenceMethodDeveloper = true;
			wizard.SequenceSysCheck = false;
			string[] pages = null;
			List<string> messages = Answering(() => ClickTool("Sequence"),
				setUp =>
				{
					if (!(setUp is GetMSReadyConfigForm))
						return false;
					// Infusion (not combined flow) for the sample tune.
					((GetMSReadyConfigForm)setUp).SourceFluidicsFlowStateCombined = false;
					// The set-up pages of the ticked steps, in their order; Start in place of OK.
					pages = Field<TabControl>(setUp, "tabControl").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
					Assert.That(setUp.Controls.Find("startButton", true)[0].Visible, Is.True);
					return Press(setUp, "startButton");
				},
				AnswerOK);
			Assert.That(pages, Is.EqualTo(new[] { "Instrument Setup", "Sample Tune", "Method Developer" }));
			// The start warning, then the first step with its parameters reaches the instrument.
			Assert.That(messages, Is.EqualTo(new[] { Text("sequenceStartWarningText") }));
			Assert.That(Status("EXTERNAL_FN_NAME"), Is.EqualTo("INSTRUMENT_TUNE"));
			Assert.That(Status("EXTERNAL_FN_TEXT"), Is.EqualTo(MSGlobals.intelliStartSetup.getInstrumentTuneXML(true)));
			// The wizard keeps its ticks in the data system's IntelliStart configuration.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel\IntelliStart\Configuration"))
				Assert.That(key.GetValue("SequenceMethodDeveloper"), Is.EqualTo("True"));
			ms.StopProcess();
		}

		/// <summary>
		/// A tune mass beyond the instrument's range: Start gives the page's own limits message and keeps the pages
		/// open on that page; Cancel then starts nothing.
		/// </summary>
		[Test]
		public void StartWithATuneMassOutOfRangeGivesThePagesOwnMessageAndCancelStartsNothing()
		{
			ms.StopProcess();
			wizard.SequenceInstrumentSetup = true;
			wizard.SequenceMethodDeveloper = false;
			GetMSReadyConfigForm pages = null;
			List<string> messages = Answering(() => ClickTool("Sequence"),
				setUp =>
				{
					if (!(setUp is GetMSReadyConfigForm))
						return false;
					pages = (GetMSReadyConfigForm)setUp;
					Field<TabControl>(setUp, "tabControl").SelectedIndex = 1;
					Field<TextBox>(setUp, "mass1").Text = "3000";
					return Press(setUp, "startButton");
				},
				AnswerOK,
				setUp =>
				{
					if (!(setUp is GetMSReadyConfigForm))
						return false;
					// Still open, on the page of the wrong value.
					Assert.That(Field<TabControl>(setUp, "tabControl").SelectedTab.Text, Is.EqualTo("Instrument Setup"));
					return Press(setUp, "cancelButton");
				});
			Assert.That(messages, Is.EqualTo(new[] { string.Format(Text("GetMSReadyConfigDouble2dpValidationOutOfLimits"), 2.0, 2040.0) }));
			Assert.That(pages.Visible, Is.False);
			Assert.That(Status("EXTERNAL_FN_STATUS"), Is.EqualTo("Stopped"));
			MSGlobals.intelliStartSetup.LoadSettings();
		}
	}
}
