// Written for the TUV plug-in from its caller (the top form's Maintain > Change Lamp), after the PDA's lamp change
// dialog: the lamp's history (IRemoteTUV.GetLampHistory) and the new lamp's serial number and install date
// (IRemoteTUV.ChangeLamp).
using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Records a lamp change.
	/// </summary>
	public class TUVChangeLamp : Form
	{
		private readonly IRemoteTUV iRemoteTUV;
		private readonly Label lampState = new Label(), ignitions = new Label();
		private readonly ListBox history = new ListBox();
		private readonly TextBox serialNumber = new TextBox();
		private readonly DateTimePicker installed = new DateTimePicker();

		public TUVChangeLamp(IRemoteTUV iRemote)
		{
			iRemoteTUV = iRemote;
			Text = Resources.GetString("TUVChangeLamp_Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			lampState.SetBounds(10, 10, 360, 20);
			ignitions.SetBounds(10, 32, 360, 20);
			history.SetBounds(10, 56, 360, 100);
			Label serialLabel = new Label();
			serialLabel.Text = Resources.GetString("TUVChangeLamp_SerialNumber");
			serialLabel.SetBounds(10, 168, 150, 20);
			serialNumber.SetBounds(165, 165, 205, 22);
			Label dateLabel = new Label();
			dateLabel.Text = Resources.GetString("TUVChangeLamp_InstallDate");
			dateLabel.SetBounds(10, 198, 150, 20);
			installed.Format = DateTimePickerFormat.Short;
			installed.SetBounds(165, 195, 205, 22);
			Button ok = new Button();
			ok.Text = Resources.GetString("Button_OK");
			ok.SetBounds(214, 230, 75, 28);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = Resources.GetString("Button_Cancel");
			cancel.SetBounds(295, 230, 75, 28);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lampState, ignitions, history, serialLabel, serialNumber, dateLabel, installed, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(380, 268);
			ShowHistory();
		}

		private void ShowHistory()
		{
			string state, good, total;
			string[] lines;
			history.Items.Clear();
			if (iRemoteTUV.GetLampHistory(out state, out good, out total, out lines))
			{
				lampState.Text = string.Format(Resources.GetString("TUVChangeLamp_LampState"), state);
				ignitions.Text = string.Format(Resources.GetString("TUVChangeLamp_Ignitions"), good, total);
				if (lines != null)
					history.Items.AddRange(lines);
			}
		}

		/// <summary>
		/// A lamp change needs the new lamp's serial number; without one the dialog says so and stays open.
		/// </summary>
		private void ok_Click(object sender, EventArgs e)
		{
			string serial = serialNumber.Text.Trim();
			if (serial.Length == 0)
			{
				AcquityMessageBox.Show(Resources.GetString("TUVChangeLamp_NoSerialNumber"), Text, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
				return;
			}
			DateTime d = installed.Value;
			if (iRemoteTUV.ChangeLamp(serial, d.Month, d.Day, d.Year))
				DialogResult = DialogResult.OK;
			else
				AcquityMessageBox.Show(Resources.GetString("TUVChangeLamp_Failed"), Text, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
		}
	}
}
