/*
 * Shows the sample count of the viewed column's eCord from the instrument status XML, or 0 when
 * there is no status or the eCord state is zero. InstrumentID is taken lazily from RemoteCM.Name
 * and cached once it is non-empty.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
	public class TotalSamplesCounterControl : PMIUserControl
	{
		/// <summary>
		/// Set up the panel to be displayed on the console.  Set colors, caption and
		/// units
		/// </summary>

		private ElveZa.Remote.IRemoteCM iRemoteCM = null;
		private string instrumentID = "";

		public TotalSamplesCounterControl()
		{
			caption.Text = Resources.GetString("SamplesCounter_Caption");
			counter.Units = Resources.GetString("SamplesCounter_Units");
			counter.Cursor = Cursors.Arrow;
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
					// Stays empty and is retried while RemoteCM is null; exceptions from Name are
					// ignored.
					if (string.IsNullOrEmpty(instrumentID))
						if (iRemoteCM != null) instrumentID = iRemoteCM.Name;
				}
				catch
				{
				}
				return instrumentID;
			}
		}

		public override void UpdateControl()
		{
			string strXML = I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);
			if (string.IsNullOrEmpty(strXML))
			{
				counter.Value = 0;
				return;
			}

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(strXML);
			XmlNode root = xmlDoc.DocumentElement;
			// The one-based element index comes from the zero-based viewed column: column 1 reads
			// "eCord2/SampleCount".
			XmlNode eCordState = root.SelectSingleNode(string.Format("eCord{0}/eCordState", CMGlobals.GetViewedColumn(InstrumentID) + 1));
			XmlNode count = root.SelectSingleNode(string.Format("eCord{0}/SampleCount", CMGlobals.GetViewedColumn(InstrumentID) + 1));

			// Both nodes must be present, otherwise InnerText throws out of UpdateControl.
			if (strXML != null && Convert.ToInt32(eCordState.InnerText) != 0)
			{
				counter.Value = Convert.ToInt32(count.InnerText);
			}
			else if (Convert.ToInt32(eCordState.InnerText) == 0)
			{
				counter.Value = 0;
			}

		}
	}


}
