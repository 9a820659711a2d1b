// Written for the TUV plug-in from its caller (the top form's Configure > Flow Cell, service mode with the flow
// cell's memory device present): the flow cell's data, as the detector's configuration gives them, written to its memory
// device (IRemoteTUV.SetFlowCellData).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Enters the flow cell's type, description, part and serial numbers, path length and volume.
	/// </summary>
	public class FlowCellData : Form
	{
		private readonly IRemoteTUV iRemoteTUV;
		private readonly ComboBox type = new ComboBox();
		private readonly TextBox description = new TextBox(), partNumber = new TextBox(), serialNumber = new TextBox();
		private readonly TextBox pathLength = new TextBox(), volume = new TextBox();

		public FlowCellData(IRemoteTUV iRemote)
		{
			iRemoteTUV = iRemote;
			Text = Resources.GetString("FlowCellData_Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			type.DropDownStyle = ComboBoxStyle.DropDownList;
			// Each type reads as its FlowCell_Type_<code> name, as the PDA's display names flow cell types.
			type.FormattingEnabled = true;
			type.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = Resources.GetString("FlowCell_Type_" + (int)e.ListItem); };
			foreach (ServerLibEnum.TUVFlowCellType t in Enum.GetValues(typeof(ServerLibEnum.TUVFlowCellType)))
				type.Items.Add(t);
			type.SelectedItem = ServerLibEnum.TUVFlowCellType.ANALYTICAL_LG;
			pathLength.Text = "10.0";
			volume.Text = "10.0";
			XmlDocument config = new XmlDocument();
			config.LoadXml(iRemoteTUV.TuvConfig);
			XmlNode cell = config.DocumentElement["FlowCell"];
			if (cell != null)
			{
				type.SelectedItem = (ServerLibEnum.TUVFlowCellType)Convert.ToInt32(cell["TypeValue"].InnerText, CultureInfo.InvariantCulture);
				description.Text = cell["Description"].InnerText;
				partNumber.Text = cell["PartNumber"].InnerText;
				serialNumber.Text = cell["SerialNumber"].InnerText;
				pathLength.Text = Convert.ToSingle(cell["PathLength"].InnerText, CultureInfo.InvariantCulture).ToString("0.0", CultureInfo.CurrentCulture);
				volume.Text = Convert.ToSingle(cell["Volume"].InnerText, CultureInfo.InvariantCulture).ToString("0.0", CultureInfo.CurrentCulture);
			}
			int y = 10;
			AddRow(ref y, "FlowCellData_Type", type);
			AddRow(ref y, "FlowCellData_Description", description);
			AddRow(ref y, "FlowCellData_PartNumber", partNumber);
			AddRow(ref y, "FlowCellData_SerialNumber", serialNumber);
			AddRow(ref y, "FlowCellData_PathLength", pathLength);
			AddRow(ref y, "FlowCellData_Volume", volume);
			Button ok = new Button();
			ok.Text = Resources.GetString("Button_OK");
			ok.SetBounds(215, y + 6, 75, 28);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = Resources.GetString("Button_Cancel");
			cancel.SetBounds(300, y + 6, 75, 28);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(385, y + 44);
		}

		private void AddRow(ref int y, string resourceName, Control value)
		{
			Label name = new Label();
			name.Text = Resources.GetString(resourceName);
			name.SetBounds(10, y + 3, 140, 20);
			value.SetBounds(155, y, 220, 22);
			Controls.Add(name);
			Controls.Add(value);
			y += 28;
		}

		/// <summary>
		/// Path length and volume must be positive numbers; otherwise the dialog says so and stays open.
		/// </summary>
		private void ok_Click(object sender, EventArgs e)
		{
			float path, vol;
			if (!float.TryParse(pathLength.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out path) || path <= 0 ||
				!float.TryParse(volume.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out vol) || vol <= 0)
			{
				AcquityMessageBox.Show(Resources.GetString("FlowCellData_Invalid"), Text, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
				return;
			}
			iRemoteTUV.SetFlowCellData((int)(ServerLibEnum.TUVFlowCellType)type.SelectedItem, description.Text, partNumber.Text, serialNumber.Text, path, vol);
			DialogResult = DialogResult.OK;
		}
	}
}
