/*
 * Shows a small dialog that turns a list of three bools into three checkboxes and back. The
 * constructor reads the list it is given, and Settings builds a fresh list from the boxes, in the
 * same order, once the dialog has closed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Chooses what a service profile collects. Settings holds three bools in the order that
	/// ComprehensiveReportStatus.SetSettings reads: instrument info, computer info, method info.
	/// An empty list means all three.
	/// </summary>
	public class InsightSettings : Form
	{
		private ConsoleCheckBox instrumentInfo;
		private ConsoleCheckBox computerInfo;
		private ConsoleCheckBox methodInfo;
		private Button okButton;
		private Button cancelButton;

		public InsightSettings(ArrayList settings)
		{
			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
			// A null list, or one with fewer than three entries, checks every box. For example, a
			// two-entry list is ignored entirely. Entries must be bools, or the casts throw.
			bool all = settings == null || settings.Count < 3;
			instrumentInfo.Checked = all || (bool)settings[0];
			computerInfo.Checked = all || (bool)settings[1];
			methodInfo.Checked = all || (bool)settings[2];
		}

		private void InitializeComponent()
		{
			this.instrumentInfo = new ConsoleCheckBox();
			this.computerInfo = new ConsoleCheckBox();
			this.methodInfo = new ConsoleCheckBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			ConsoleCheckBox[] boxes = { instrumentInfo, computerInfo, methodInfo };
			string[] names = { "InsightSettings_InstrumentInfo", "InsightSettings_ComputerInfo", "InsightSettings_MethodInfo" };
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].Location = new Point(16, 14 + 28 * i);
				boxes[i].Size = new Size(260, 24);
				boxes[i].ForeColor = Color.Navy;
				boxes[i].Name = names[i];
				boxes[i].Text = Resources.GetString(names[i]);
				this.Controls.Add(boxes[i]);
			}
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(120, 104);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Resources.GetString("AcquityMessageBox_OK");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(201, 104);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.ClientSize = new Size(288, 140);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources.GetString("InsightSettings_Title");
			this.Name = "InsightSettings";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// instrument info, computer info, method info.
		/// </summary>
		public ArrayList Settings
		{
			get
			{
				ArrayList settings = new ArrayList();
				settings.Add(instrumentInfo.Checked);
				settings.Add(computerInfo.Checked);
				settings.Add(methodInfo.Checked);
				return settings;
			}
		}
	}
}
