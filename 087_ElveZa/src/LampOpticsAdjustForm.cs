using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// A console that displays RI lamp status and optimization values.
	/// </summary>
	public partial class LampOpticsAdjustForm : ConsoleForm
	{
		/// <summary>
		/// A thread that displays the diodes A and B and lamp current in the console as realtime values.
		/// </summary>
		private RealtimeThread realtimeThread;
		private IRemoteRI iRemoteRI = null;
		/// <summary>
		/// Stores the help file name ID prior to changing it to the console's ID.
		/// </summary>
		private string helpFilename;
		/// <summary>
		/// Stores the help file keyword ID prior to changing it to the console's ID
		/// </summary>
		private string helpKeyword;

		/// <summary>
		/// Model/instrument information about the product
		/// </summary>
#if CONSOLE_RI
		private ElveZa.V140.IdentityInfo identityInfo = ElveZa.V140.Identity.Info();
#else
		private IdentityInfo identityInfo = Identity.Info();
#endif
		private bool initialized = false;

		/// <summary>
		/// Designer-required constructor
		/// </summary>
		public LampOpticsAdjustForm()
		{
			// This constructor has no remote and no realtime thread. The Activated and Deactivate
			// handlers dereference realtimeThread, so it is only suitable for the designer.
			try
			{
				InitializeComponent();
				initialized = true;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Constructs the LampOpticsAdjustForm with a supplied remote RI.
		/// </summary>
		/// <param name="iRemote">Remote to the RI.</param>
		public LampOpticsAdjustForm(IRemoteRI iRemote)
		{
			try
			{
				InitializeComponent();
				AutoScaleMode = AutoScaleMode.Font;
				iRemoteRI = iRemote;
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Inverse);
				// The designer range is 1 to 128. This product narrows it to 0 to 99, which must
				// be done before Value is assigned below.
				if (identityInfo.ProductRoot == "W2414") // 2414 has a 99 gain limit
				{
					gainSpinner.Minimum = 0;
					gainSpinner.Maximum = 99;
				}
				float fPos = 0;
				iRemoteRI.GetLampOpticsAdjustPotPosition(out fPos);
				// Setting Value raises ValueChanged, but initialized is still false here, so the
				// position read from the instrument is shown without being written back. The value
				// must lie within Minimum..Maximum, or NumericUpDown throws and the rest of this
				// constructor is skipped.
				gainSpinner.Value = (decimal) fPos;

				// start a real-time thread to update the current values
				this.realtimeThread = new RealtimeThread(this);
				this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

				// set OK button initial focus so that user can press space bar to activate it
				okButton.Focus();
				// Set last so that every ValueChanged raised while the form is being built is
				// ignored by potPositionValue_ValueChanged.
				initialized = true;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Real-time updates the A and B values in the console.
		/// </summary>
		/// <param name="statusObject">Output RI status.</param>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// A null result tells the display handler to leave the values unchanged. It happens
			// when there is no remote or the status read fails.
			statusObject = null;
			try
			{
				if (iRemoteRI != null)
				{
					String strStatusXml = iRemoteRI.RIStatusXml;
					// The status is passed on as the raw XML string.
					// realtimeThread_DisplayStatusDataEvent casts it back to String and parses it.
					statusObject = strStatusXml; // return status object, since the following method requires it.
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// This method is used to change a untyped int.ToString() of the format "13907" 
		/// to a typed huge-integer of the format "13,907", which the customer prefers.
		/// </summary>
		/// <param name="number">"13907", a plain int string as returned by untyped parameter "number.ToString()"</param>
		/// <returns>"13,907", an int string with proper format, using Culture Parameters.</returns>
		protected static string ReformatIntStringWithSeparators(string number)
		{
			Int32 n = 0;
			// If parsing fails, n stays 0, so non-numeric input is shown as "0" rather than left
			// blank.
			Int32.TryParse(number, out n);
			// The group separator follows the current culture. For example, 13907 gives "13,907"
			// under en-US and "13.907" under de-DE.
			return String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", n);
		}

		/// <summary>
		/// Updates the diodes' current values in the console every real-time thread event.
		/// </summary>
		/// <param name="oStatusXml">RI status object containing A and B values.</param>
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
				if (oStatusXml != null)
				{
					String strStatusXml = (String)oStatusXml;

					// extract values from the XML
					XmlDocument tmpXmlDoc = new XmlDocument();
					// With no resolver, the status XML cannot pull in external entities or DTDs.
					tmpXmlDoc.XmlResolver = null;
					tmpXmlDoc.LoadXml(strStatusXml);
					XmlNode root = tmpXmlDoc.DocumentElement;

					//set the console values
					currentValue.Text = root["LampCurrent"].InnerText;
					diodeAValue.Text = ReformatIntStringWithSeparators(root["DiodeA"].InnerText);
					diodeBValue.Text = ReformatIntStringWithSeparators(root["DiodeB"].InnerText);

					// A+B and A-B may not always be up to date like A and B. This should be ok for this cosole.
					int iDiodeA = 0;
					int iDiodeB = 0;

					// Both counts must parse. Otherwise the sum and difference are blanked rather
					// than computed from a 0 default.
					if (int.TryParse(root["DiodeA"].InnerText, out iDiodeA) && int.TryParse(root["DiodeB"].InnerText, out iDiodeB))
					{
						APlusBValue.Text = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", (iDiodeA + iDiodeB));
						// A-B is signed, so a larger B gives a negative value, e.g. 1,000 - 1,500
						// = -500.
						AMinusBValue.Text = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", (iDiodeA - iDiodeB));
					}
					else
					{
						APlusBValue.Text = String.Empty;
						AMinusBValue.Text = String.Empty;
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Start the status dialog updates whenever the console becomes the focus.
		/// When inactive or hidden then the updates must stop.
		/// </summary>
		/// <param name="sender">Sender (not used).</param>
		/// <param name="e">EventArgs (not used).</param>
		private void LampOpticsAdjustForm_Activated(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = true;
			// The current help ID is saved before it is replaced, so Deactivate can restore it.
			// Swapping these two calls would save the console's own ID instead.
			F1HelpFilter.GetHelpID(ref this.helpFilename, ref this.helpKeyword);
			F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("lamp_optics_adjust"), identityInfo.HelpFile + ".chm");
		}

		/// <summary>
		/// Stop status dialog updates when the user switches away from this form.
		/// </summary>
		/// <param name="sender">Sender (not used).</param>
		/// <param name="e">e (not used).</param>
		private void LampOpticsAdjustForm_Deactivate(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetPreviousHelpID(this.helpFilename, this.helpKeyword);
		}

		/// <summary>
		/// Sets the pot's physical position when the gain spinner changes
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="e">not used</param>
		private void potPositionValue_ValueChanged(object sender, EventArgs e)
		{
			// don't do this on form creation.  That's not what we want.  We want to just create the form.
			if (initialized)
			{
				iRemoteRI.SetLampOpticsAdjustPotPosition((float)gainSpinner.Value);
			}
		}

		/// <summary>
		/// Log the A and B counts to the event log.
		/// </summary>
		/// <param name="sender">Sender (not used).</param>
		/// <param name="e">EventArgs (not used).</param>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Extract RI status in order to calculate A, B, and other values
				String tmpRIStatus = iRemoteRI.RIStatusXml;
				XmlDocument tmpXmlDoc = new XmlDocument();
				tmpXmlDoc.XmlResolver = null;
				tmpXmlDoc.LoadXml(tmpRIStatus);
				XmlNode root = tmpXmlDoc.DocumentElement;
				int nDiodeA = 0;
				int nDiodeB = 0;
				// If a count fails to parse, it is logged as 0.
				int.TryParse(root["DiodeA"].InnerText, out nDiodeA);
				int.TryParse(root["DiodeB"].InnerText, out nDiodeB);

				// write a log entry containing lamp-current optimization values
				String strResultsRootElement = "AcquityRILampOpticsAdjustResult";
				// The fixed root name is used only when identity information is missing or
				// invalid.
				if (identityInfo != null && identityInfo.IsValid)
				{
					strResultsRootElement = identityInfo.RootElement("LampOpticsAdjustResult");
				}

				// create the XML document that we want to output
				XmlDocument tmpXmlResults = new XmlDocument();
				XmlElement resultsRoot = tmpXmlResults.CreateElement(strResultsRootElement);
				tmpXmlResults.AppendChild(resultsRoot);
				// write gain
				XmlElement tmpXmlElement = tmpXmlResults.CreateElement("Gain");
				float fGain = 0;
				iRemoteRI.GetLampOpticsAdjustPotPosition(out fGain);
				// The gain is written with one decimal place, e.g. 42 becomes "42.0". It is
				// re-read from the instrument rather than taken from the spinner.
				tmpXmlElement.InnerText = fGain.ToString("f1", AcquityResources.NumericFormat);
				resultsRoot.AppendChild(tmpXmlElement);
				tmpXmlElement = tmpXmlResults.CreateElement("Current");
				tmpXmlElement.InnerText = root["LampCurrent"].InnerText;
				resultsRoot.AppendChild(tmpXmlElement);
				tmpXmlElement = tmpXmlResults.CreateElement("A");
				// The counts are stored already formatted with the current culture's separators.
				// XmlToText therefore copies them as text and never parses them back.
				tmpXmlElement.InnerText = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", nDiodeA);
				resultsRoot.AppendChild(tmpXmlElement);
				tmpXmlElement = tmpXmlResults.CreateElement("B");
				tmpXmlElement.InnerText = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", nDiodeB);
				resultsRoot.AppendChild(tmpXmlElement);
				tmpXmlElement = tmpXmlResults.CreateElement("APlusB");
				tmpXmlElement.InnerText = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", (nDiodeA + nDiodeB));
				resultsRoot.AppendChild(tmpXmlElement);
				tmpXmlElement = tmpXmlResults.CreateElement("AMinusB");
				tmpXmlElement.InnerText = String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", (nDiodeA - nDiodeB));
				resultsRoot.AppendChild(tmpXmlElement);

				LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
				// FirstChild is resultsRoot, the only node appended, so only the result element is
				// logged.
				logWriter.Diagnostic(Resources.GetString("RILampAdjustOptic_FunctionName"), iRemoteRI.RIName, tmpXmlResults.FirstChild.OuterXml);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// This turns a logged LampOpticsAdjustResult element back into readable text. The element
		/// names read here must match those written in okButton_Click. If any element is missing or
		/// the XML is malformed, the input string is returned unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			string outText;

			try
			{
				string header = Resources.GetString("RILampAdjustOptic_FunctionName");

				XmlDocument tmpXmlDoc = new XmlDocument();
				tmpXmlDoc.XmlResolver = null;
				tmpXmlDoc.LoadXml(xmlIn);
				XmlNode root = tmpXmlDoc.DocumentElement;
				StringBuilder sb = new StringBuilder();
				// Each resource string is a format whose placeholders are filled with the value
				// and, where given, its units.
				sb.AppendFormat(Resources.GetString("RI_Results"), header);
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_Current"), root["Current"].InnerText, Resources.GetString("RI_LampCurrentUnits"));
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_Gain"), root["Gain"].InnerText);
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_A"), root["A"].InnerText, Resources.GetString("UnitsCounts"));
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_B"), root["B"].InnerText, Resources.GetString("UnitsCounts"));
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_APlusB"), root["APlusB"].InnerText, Resources.GetString("UnitsCounts"));
				sb.AppendFormat(Resources.GetString("RIOptimizeLamp_AMinusB"), root["AMinusB"].InnerText, Resources.GetString("UnitsCounts"));

				outText = sb.ToString();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
				outText = xmlIn;
			}

			return outText;
		}

		/// <summary>
		/// Disposes the RI status console.  This calls the dispose method for all of its controls.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// stop the real-time updates
			try
			{
				// This is wrapped in try because realtimeThread is null when the designer
				// constructor was used or the other constructor failed early.
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception) { }

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
