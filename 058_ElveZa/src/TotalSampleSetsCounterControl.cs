/*
 * Two console counter controls read the instrument's status XML by instrument ID and show one
 * value each. The sample-set counter reads the eCord node of the column currently viewed and shows
 * its count only while that eCord's state is nonzero. The valve-cycles counter reads a top-level
 * count and threshold, and a click opens a dialog that sends a new threshold to the CM. Both
 * derive InstrumentID from RemoteCM.Name, so RemoteCM must be set before the first update for the
 * status lookup to succeed.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// This UserControl within the Autosampler Console Panel
	/// displays the total number of Sample Sets.
	/// </summary>
	public class TotalSampleSetsCounterControl : PMIUserControl
	{
		private ElveZa.Remote.IRemoteCM iRemoteCM = null;
		private string instrumentID = "";

		public TotalSampleSetsCounterControl()
		{
			caption.Text = Resources.GetString("SampleSetsCounter_Caption");
			counter.Units = Resources.GetString("SampleSetsCounter_Units");
			counter.Cursor = Cursors.Arrow;
		}

		public override void UpdateControl()
		{
			// Status XML is looked up by instrument ID; an empty ID is still passed through.
			string strXML = I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);

			if (!string.IsNullOrEmpty(strXML))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(strXML);
				XmlNode root = xmlDoc.DocumentElement;
				// The viewed column is zero-based but the element names are one-based: column 0
				// reads "eCord1/eCordState".
				XmlNode eCordState = root.SelectSingleNode(string.Format("eCord{0}/eCordState", CMGlobals.GetViewedColumn(InstrumentID) + 1));
				XmlNode count = root.SelectSingleNode(string.Format("eCord{0}/SampleSetCount", CMGlobals.GetViewedColumn(InstrumentID) + 1));

				// Both nodes must exist; if either is missing, InnerText raises a
				// NullReferenceException that is not caught in this method.
				if (strXML != null && Convert.ToInt32(eCordState.InnerText) != 0)
				{
					counter.Value = Convert.ToInt32(count.InnerText);
				}
				else if (Convert.ToInt32(eCordState.InnerText) == 0)
				{
					counter.Value = 0;
				}
			}
			else
			{
				// No status (null or empty XML) shows a count of 0.
				counter.Value = 0;
			}
		}

		public IRemoteCM RemoteCM
		{
			get
			{
				return iRemoteCM;
			}
			set
			{
				iRemoteCM = value;
			}
		}

		public string InstrumentID
		{
			get
			{
				try
				{
					// The name is cached only once. While RemoteCM is null the ID stays empty and
					// is retried on the next read, but after caching, assigning another RemoteCM
					// does not change it. Exceptions from Name are swallowed and the current value
					// is returned.
					if (string.IsNullOrEmpty(instrumentID))
						if (iRemoteCM != null) instrumentID = iRemoteCM.Name;
				}
				catch
				{
				}
				return instrumentID;
			}
		}
	}
	#region ValveCyclesCounterControl
	/// <summary>
	/// This UserControl is for UI functionality of valve cycles counter within ConsoleChooser UI.
	/// </summary>
	public class ValveCyclesCounterControl : PMIUserControl

	{
		private int eCordNumber;
		private ElveZa.Remote.IRemoteCM iRemoteCM = null;
		private string instrumentID = "";

		/// <summary>
		/// Set up the panel to be displayed on the console.  Set colors, caption and
		/// units.
		/// </summary>
		public ValveCyclesCounterControl()
		{
			AcquityResources.SetCulture();

			counter.Units = Resources.GetString("ValveCyclesCounter_Units");
			counter.Click +=new EventHandler(this.valveCyclesCount_Click);
			// Caption starts empty so that UpdateControl can build it on the first update, when
			// RemoteCM and its RoleID are known.
			caption.Text = string.Empty;
		}

		/// <summary>
		/// Click method for valveCyclesCount_Click CI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void valveCyclesCount_Click(object sender,EventArgs e)
		{
			IdentityInfo idInfo = Identity.Info();
			SetMaintenanceLevelForm setMaintenanceForm=new SetMaintenanceLevelForm(Resources.GetString("CountersForm_ValveCyclesThreshold"),counter,idInfo,"Preparing_the_System/Column_Considerations/configuring_the_column_injections_maintenance_threshold.htm");
			setMaintenanceForm.Title=Resources.GetString("CountersForm_ValveCyclesTitle");
			setMaintenanceForm.Minimum=0F;
            // The dialog accepts thresholds from 0 to 1,000,000.
            setMaintenanceForm.Maximum = 1000000F;
			if(setMaintenanceForm.ShowDialog()==DialogResult.OK)
			{
				IRemoteCM cm= this.RemoteCM;
				// The cast to int drops any fractional part, so a setting of 1500.7 is sent as
				// 1500.
				cm.SetValveCyclesThreshold((int)setMaintenanceForm.Setting);
			}
		}
		/// <summary>
		/// Parses the XML string response returned from CM backstage and updates 
		/// the counter control with valve cycles count and Threshold
		/// </summary>
		public override void UpdateControl()
		{
			try
			{
                // The caption is built only while it is empty. A non-empty RoleID is prefixed, for
                // example RoleID "A" gives "A" followed by the caption text. If RemoteCM is null,
                // this line throws and the catch below skips the whole update.
                if (string.IsNullOrEmpty(caption.Text) && string.IsNullOrEmpty(iRemoteCM.RoleID))
					caption.Text = Resources.GetString("ValveCyclesCounter_Caption");
                else if (string.IsNullOrEmpty(caption.Text))
                    caption.Text = iRemoteCM.RoleID + Resources.GetString("ValveCyclesCounter_Caption");

				// There is no empty check here: LoadXml throws on an empty string and the catch
				// leaves the previous values on screen.
				string strXML  = I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);

				XmlDocument xmlDoc =new XmlDocument();
				xmlDoc.LoadXml(strXML);
				XmlNode root =xmlDoc.DocumentElement;

				// Invariant culture makes "1234.5" parse the same on every locale. Value is set
				// before Threshold, so a missing threshold element still updates the count.
				counter.Value = System.Convert.ToDouble(root["ValveCyclesCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
				counter.Threshold = System.Convert.ToDouble(root["ValveCyclesThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
			}
			catch (Exception)
			{
			}
		}

		public IRemoteCM RemoteCM
		{
			get
			{
				return iRemoteCM;
			}
			set
			{
				iRemoteCM = value;
			}
		}

		public string InstrumentID
		{
			get
			{
				try
				{
					if (string.IsNullOrEmpty(instrumentID))
						if (iRemoteCM != null) instrumentID = iRemoteCM.Name;
				}
				catch
				{
				}
				return instrumentID;
			}
		}
		public int ECordNumber
		{
			get {return eCordNumber;}
			set {eCordNumber = value;}
		}
	}

	#endregion
}
