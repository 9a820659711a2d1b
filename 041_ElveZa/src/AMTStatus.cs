/*
 * Parses a status XML string from the automation server into cached fields and picks a status LED
 * image for the Console. Setting StatusXml does all the work: it loads the XML, reads
 * CurrentFunction, Error, ShutdownTime and TimeRemaining, asks the server for its shutdown state
 * and flags, and chooses the LED. The read-only properties then return those cached values.
 * IsServer160 gates the shutdown query on the server's version string. InstrumentStatusXml
 * searches the document kept from the last StatusXml assignment, so StatusXml must be set before
 * it is called.
 */
using System;
using System.Globalization;
using System.Xml;
using ElveZa.Remote;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Exposes Automation status to the Console.
    /// </summary>
    public class AMTStatus
    {
		#region Initialization

		// Private constructor requires parameter
		private AMTStatus()
		{
		}


		// Constructor
		public AMTStatus(IRemoteAutomation a)
		{
            iAutomation = a;
		}
		/// <summary>
		/// Also parses xml at once; iAutomation is assigned first because the StatusXml setter uses
		/// it.
		/// </summary>
		public AMTStatus(IRemoteAutomation a, string xml)
		{
            iAutomation = a;
			StatusXml = xml;
		}

		// Determines if server is AQT 1.60 or later.  AMT status is available only for servers that support it.
		public bool IsServer160(bool orLater)
		{
			bool result = false;
			// Returns false whenever iAutomation is not an IServerDiagnostics, whatever orLater
			// is.
			if (iAutomation is IServerDiagnostics)
			{
				// The version string is parsed only when CompanyBrand.Company matches this fixed
				// name; for any other company the answer is just orLater.
				if (CompanyBrand.Company == "Talrelor")
				{
					int maj = 0;
					int min = 0;
					string version = (iAutomation as IServerDiagnostics).ServerVersion;
					// Major and minor come from the first two dot-separated parts, and a part that
					// fails to parse leaves 0. For example "1.65" gives maj 1 and min 65, which is
					// true in both modes; "1.72" is true only with orLater; "2.0" is true with
					// orLater and false without.
					string[] words = version.Split(new Char[] { '.' });
					Int32.TryParse(words[0], out maj);
					if (words.Length > 1) Int32.TryParse(words[1], out min);
					if (orLater) result = maj > 1 || (maj == 1 && min >= 60);  // aqt 1.6.0 or later
					else result = maj == 1 && (min >= 60 && min < 70);  // only aqt 1.60 or 1.60 sp 1, 2, 4
				}
				else result = orLater;
			}
			return result;
		}

		#endregion
		#region Public properties

		public string StatusXml
		{
			get { return statusXml; }
			set
			{
				statusXml = value;
				doc = new XmlDocument();
				// Stops LoadXml from resolving external references such as DTDs.
				doc.XmlResolver = null;
				doc.LoadXml(statusXml);
				XmlNode root = doc.DocumentElement;
				// Read general XML status contents
				automationFunction = root["CurrentFunction"].InnerText;
				automationError = root["Error"].InnerText;
				IAutomationServer2 iAutomationServer2 = iAutomation.AutomationServer as IAutomationServer2;
				// IsShutdownCompleted is read only when the server passes IsServer160(true);
				// otherwise the flag is false.
				isSystemInShutdown = IsServer160(true) ? iAutomationServer2.IsShutdownCompleted : false;
				// Parsed with the invariant culture, so "12.5" means 12.5 on any locale; text that
				// is not a number throws.
				shutdownTime = float.Parse(root["ShutdownTime"].InnerText, NumberFormatInfo.InvariantInfo);
				timeRemaining = Convert.ToSingle(root["TimeRemaining"].InnerText, NumberFormatInfo.InvariantInfo);
				// Determine LED color to display.
				if (iAutomation.AutomationServer.Enabled)
				{
					// Exception takes priority and is the only case that sets hasAutomationError.
					// Otherwise an active server shows Active, Idle shows Standby in simulation
					// mode and Online outside it, and any other function shows Offline in
					// simulation and Active outside it.
					if (automationFunction == AutomationFunction.Exception.ToString("g"))
					{
						hasAutomationError = true;
						this.led = SystemStatusControl.LEDImage.MimicAutomationError;
					}
					else
					{
						if (iAutomation.AutomationServer.IsActive) this.led = SystemStatusControl.LEDImage.MimicAutomationActive;
						else if (automationFunction == AutomationFunction.Idle.ToString("g"))
						{
							if (iAutomation.AutomationServer.SimulationMode) this.led = SystemStatusControl.LEDImage.MimicAutomationStandby;
							else this.led = SystemStatusControl.LEDImage.MimicAutomationOnline;
						}
						else
						{
							if (iAutomation.AutomationServer.SimulationMode) this.led = SystemStatusControl.LEDImage.MimicAutomationOffline;
							else this.led = SystemStatusControl.LEDImage.MimicAutomationActive;
						}
					}
				}
				else  // Automation not enabled on this server
				{
					this.led = SystemStatusControl.LEDImage.Automationkey;
				}
			}
		}
		public string InstrumentStatusXml(string id)
		{
			XmlNode root = doc.DocumentElement;
			// Finds the first Module element anywhere in the document whose id attribute equals id
			// and returns its markup, or null when none matches; doc is null until StatusXml has
			// been set.
			XmlNode node = root.SelectSingleNode(String.Format("//Modules/Module[@id='{0}']", id));
			if (node != null) return node.OuterXml;
			else return null;
		}

		public string Function
		{
			get { return automationFunction; }
		}
		public string Error
		{
			get { return automationError; }
		}
		public bool HasError
		{
			get { return hasAutomationError; }
		}
		public bool IsSystemInShutdown
		{
			get { return isSystemInShutdown; }
		}

		public float ShutdownTime
		{
			get { return shutdownTime; }
		}
		public float TimeRemaining
		{
			get { return timeRemaining; }
		}


		public SystemStatusControl.LEDImage Led
		{
			get { return led; }
		}
		#endregion
		#region Private fields

		private XmlDocument doc = null;
		private string statusXml = null;
		private string automationFunction = string.Empty;
		private string automationError = string.Empty;
		private bool hasAutomationError = false;
		private bool isSystemInShutdown = false;
		private float shutdownTime = 0f;
		private float timeRemaining = 0f;
        private IRemoteAutomation iAutomation = null;
		private SystemStatusControl.LEDImage led = SystemStatusControl.LEDImage.Automationkey; // default if failed

		#endregion
    }
}
