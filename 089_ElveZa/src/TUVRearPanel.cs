// Written for the TUV plug-in from its caller (the top form's Troubleshoot > Rear Panel; TUVRearPanelReduced when
// the detector has the reduced rear panel I/O), after the PDA's rear panel dialogs: the event outputs (switches)
// as the status reports them, each set on or off through IRemoteTUV.SetSwitchState.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The rear panel's event outputs (switch 1 and 2).
	/// </summary>
	public class TUVRearPanel : Form
	{
		protected readonly IRemoteTUV iRemoteTUV;
		private readonly CheckBox[] switches;

		public TUVRearPanel(IRemoteTUV iRemote) : this(iRemote, (int)ServerLibEnum.TUVSwitches.LastEventOutput)
		{
		}

		protected TUVRearPanel(IRemoteTUV iRemote, int outputs)
		{
			iRemoteTUV = iRemote;
			Text = Resources.GetString("TUVRearPanel_Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			XmlDocument status = new XmlDocument();
			try
			{
				status.LoadXml(iRemoteTUV.TuvStatusXml);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				status = null;
			}
			switches = new CheckBox[outputs];
			for (int i = 0; i < outputs; i++)
			{
				CheckBox sw = new CheckBox();
				sw.Text = string.Format(Resources.GetString("TUVRearPanel_Switch"), i + 1);
				sw.SetBounds(12, 12 + 30 * i, 250, 24);
				XmlNode node = status == null ? null : status.DocumentElement["Switch" + (i + 1)];
				sw.Checked = node != null && node.InnerText == Resources.GetICSEnumeration("tSwitchState", "SwitchOn_1");
				sw.Tag = (ServerLibEnum.TUVSwitches)i;
				sw.CheckedChanged += new EventHandler(switch_CheckedChanged);
				switches[i] = sw;
				Controls.Add(sw);
			}
			Button close = new Button();
			close.Text = Resources.GetString("Button_Close");
			close.SetBounds(187, 20 + 30 * outputs, 75, 28);
			close.DialogResult = DialogResult.Cancel;
			Controls.Add(close);
			CancelButton = close;
			ClientSize = new Size(274, 58 + 30 * outputs);
		}

		private void switch_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox sw = (CheckBox)sender;
			iRemoteTUV.SetSwitchState((ServerLibEnum.TUVSwitches)sw.Tag, sw.Checked);
		}
	}

	/// <summary>
	/// The reduced rear panel: one event output.
	/// </summary>
	public class TUVRearPanelReduced : TUVRearPanel
	{
		public TUVRearPanelReduced(IRemoteTUV iRemote) : base(iRemote, 1)
		{
		}
	}
}
