/*
 * Shows a PDA lamp's accumulated hours against a maintenance threshold and lets the user change
 * that threshold. UpdateControl reads both values from the instrument's status XML, and a click on
 * the counter opens a dialog whose accepted value is sent to the remote PDA. The instrument ID
 * comes from RemotePDA, so that property must be set first.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
namespace ElveZa
{
	/// <summary>
	/// Counter control. Handles Lamp counter component
	/// Indicates amount of hours 
	/// <c>PDALampCounter</c>
	/// </summary>
	public class PDALampCounterControl : PMIUserControl {
		private IRemotePDA iRemotePDA = null;
		private IdentityInfo identityInfo = Identity.Info();
		private string instrumentID = "";
		public PDALampCounterControl() {
			caption.Text = Resources.GetString("PDALampCounter_Caption");
			counter.Units = Resources.GetString("PDALampCounter_Units");
			counter.Click += new System.EventHandler(lampCounter_Click);
		}
		public override void UpdateControl() {
			// Refresh data
			try {
				string statusXml = InstrumentGlobals<IRemotePDA>.StatusXml(InstrumentID);
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(statusXml);
				XmlNode rootNode = xmlDoc.DocumentElement;
				// Invariant culture keeps the decimal point parsing the same under any UI locale;
				// a missing element or bad number throws and is ignored, leaving the previous
				// values shown.
				counter.Value = Convert.ToDouble(rootNode["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
				double LampHoursThreshold = Convert.ToDouble(rootNode["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
				counter.Threshold = LampHoursThreshold;
			}
			catch (Exception) {
			}
		}
		#region Service Functions Implementation
		public string InstrumentID {
			get {
				try {
					// The remote Name is read once and cached; the ID stays empty until RemotePDA
					// is set and its Name can be read.
					if (String.IsNullOrEmpty(instrumentID)) {
						if (iRemotePDA != null) instrumentID = iRemotePDA.Name;
					}
				}
				catch {
				} // just in case, if RemoteName is null
				return instrumentID;
			}
		}

		private void lampCounter_Click(object sender, System.EventArgs e) {
			try	{
				SetMaintenanceLevelForm frm = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"), counter, identityInfo, "Configuring_The_Lamp_Life_Maintenance_Threshold");
				frm.Title = Resources.GetString("LampCounter_Caption");
				frm.Minimum = 0;
				frm.Maximum = 50000;
				// The setting is cast to int before float, so any fraction is dropped: 1500.7
				// becomes 1500.
				if (frm.ShowDialog() == DialogResult.OK) iRemotePDA.SetLampHoursThreshold((float)(int)frm.Setting);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		#endregion
		#region Public properties
		public IRemotePDA RemotePDA
		{
			get { return iRemotePDA; }
			set { iRemotePDA = value; }
		}
		#endregion
	}
}
