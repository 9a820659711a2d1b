/*
 * Builds a fixed dialog of five labelled fields for the flow cell and, on OK, sends all of them to
 * the detector in one call through PDAGlobals.Compat for the detector's name. Nothing is read from
 * the detector first, so the fields open with their defaults, and Cancel sends nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Enters the data of the flow cell fitted to the PDA (type, part and serial number, path length and
	/// volume) and sends them to the detector on OK.
	/// </summary>
	internal class FlowCellData : Form
	{
		private readonly IRemotePDA iRemotePDA;
		private readonly ComboBox type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox partNumber = new TextBox(), serialNumber = new TextBox();
		/// <summary>
		/// Each initializer sets Value after Minimum and Maximum, because NumericUpDown rejects a
		/// Value outside the range in force when it is set. Both fields hold 0.1 to 100.0 and show
		/// one decimal.
		/// </summary>
		private readonly NumericUpDown pathLength = new NumericUpDown { DecimalPlaces = 1, Minimum = 0.1m, Maximum = 100m, Value = 10m };
		private readonly NumericUpDown volume = new NumericUpDown { DecimalPlaces = 1, Minimum = 0.1m, Maximum = 100m, Value = 0.5m };

		public FlowCellData(IRemotePDA remote)
		{
			iRemotePDA = remote;
			Text = Resources.GetString("FlowCell_Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 210);
			// Enum.GetValues lists the values in order of their numbers, so the list follows the
			// enum's numbering.
			foreach (ServerLibEnum.PDAFlowCellType t in Enum.GetValues(typeof(ServerLibEnum.PDAFlowCellType)))
				type.Items.Add(t);
			// Preselects the second entry, so a value is always chosen and the cast of
			// SelectedItem in ok_Click never meets null.
			type.SelectedIndex = 1;
			string[] names = { "FlowCell_Type", "FlowCell_PartNumber", "FlowCell_SerialNumber", "FlowCell_PathLength", "FlowCell_Volume" };
			Control[] edits = { type, partNumber, serialNumber, pathLength, volume };
			// names and edits pair by index. Row i sits at y = 10 + i * 28, with its label 2 px
			// lower to line up with the edit's text; e.g. path length (i = 3) sits at 94 and its
			// label at 96.
			for (int i = 0; i < names.Length; i++)
			{
				Controls.Add(new Label { Text = Resources.GetString(names[i]), Location = new Point(10, 12 + i * 28), AutoSize = true });
				edits[i].Location = new Point(160, 10 + i * 28);
				edits[i].Width = 200;
				Controls.Add(edits[i]);
			}
			Button ok = new Button { Text = Resources.GetString("OK"), Location = new Point(200, 170) };
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button { Text = Resources.GetString("Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(290, 170) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void ok_Click(object sender, EventArgs e)
		{
			ServerLibEnum.PDAFlowCellType t = (ServerLibEnum.PDAFlowCellType)type.SelectedItem;
			// The type goes as both its number and its name. Part and serial numbers are trimmed
			// of outer spaces, and the decimals are narrowed to float.
			PDAGlobals.Compat(iRemotePDA.Name).SetFlowCellData((int)t, t.ToString(), partNumber.Text.Trim(), serialNumber.Text.Trim(),
				(float)pathLength.Value, (float)volume.Value);
			DialogResult = DialogResult.OK;
		}
	}
}
