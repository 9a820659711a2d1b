// Written for the TUV plug-in from its caller (the top form's Troubleshoot > Energies and Offsets, given the
// wavelength mode): the detector's diagnostic data (IRemoteTUV.GetDiagnosticData), with channel B's rows only in
// dual wavelength mode, and the channels' autozero offsets cleared on request (IRemoteTUV.CancelAutoZero).
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Shows the detector's energies and autozero offsets.
	/// </summary>
	public class TUVAutoZeroOffsets : Form
	{
		private readonly IRemoteTUV iRemoteTUV;
		private readonly bool isDualMode;
		private readonly ListView data = new ListView();

		public TUVAutoZeroOffsets(IRemoteTUV iRemote, bool isDualMode)
		{
			iRemoteTUV = iRemote;
			this.isDualMode = isDualMode;
			Text = Resources.GetString("TUVAutoZeroOffsets_Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			data.View = View.Details;
			data.Columns.Add(Resources.GetString("TUVAutoZeroOffsets_Item"), 200);
			data.Columns.Add(Resources.GetString("TUVAutoZeroOffsets_Value"), 140);
			data.SetBounds(10, 10, 360, 180);
			Button clearA = new Button();
			clearA.Text = Resources.GetString("TUVAutoZeroOffsets_ClearA");
			clearA.SetBounds(10, 200, 110, 28);
			clearA.Click += delegate { Clear(ServerLibEnum.TUVChannel.TUV_CHANNEL_A); };
			Button clearB = new Button();
			clearB.Text = Resources.GetString("TUVAutoZeroOffsets_ClearB");
			clearB.SetBounds(126, 200, 110, 28);
			clearB.Visible = isDualMode;
			clearB.Click += delegate { Clear(ServerLibEnum.TUVChannel.TUV_CHANNEL_B); };
			Button close = new Button();
			close.Text = Resources.GetString("Button_Close");
			close.SetBounds(295, 200, 75, 28);
			close.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { data, clearA, clearB, close });
			CancelButton = close;
			ClientSize = new Size(380, 238);
			Refill();
		}

		/// <summary>
		/// One row per diagnostic item; channel B's items only in dual wavelength mode.
		/// </summary>
		private void Refill()
		{
			data.Items.Clear();
			string xml;
			if (!iRemoteTUV.GetDiagnosticData(out xml) || string.IsNullOrEmpty(xml))
				return;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			foreach (XmlElement item in doc.DocumentElement.SelectNodes("Item"))
			{
				string name = item.GetAttribute("name");
				if (!isDualMode && name.StartsWith("ChannelB"))
					continue;
				data.Items.Add(new ListViewItem(new string[] { name, item.InnerText }));
			}
		}

		private void Clear(ServerLibEnum.TUVChannel ch)
		{
			iRemoteTUV.CancelAutoZero(ch);
			Refill();
		}
	}
}
