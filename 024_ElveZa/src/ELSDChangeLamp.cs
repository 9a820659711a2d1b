/*
 * Shows the present lamp's run hours, read from the detector's status XML, above a list of past
 * lamps, and lets the user record a new lamp. ShowHistory fills both when the form loads and again
 * after every install. OnInstallButtonClicked asks for a serial number through
 * ELSDSetLampSerialNumber. Only on OK does it send that number with today's month, day and year to
 * ChangeLamp and then refresh.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Lamp maintenance: the lamp history (install date, serial number, hours the lamp had run) and the present
	/// lamp's hours. Install records a new lamp with today's date and the serial number entered.
	/// </summary>
	public class ELSDChangeLamp : Form
	{
		private IRemoteELSD iRemoteELSD;
		private ListView history;
		private Label lampHours;

		public ELSDChangeLamp(IRemoteELSD iRemote)
		{
			iRemoteELSD = iRemote;
			SuspendLayout();
			lampHours = new Label();
			lampHours.Location = new Point(12, 12);
			lampHours.Size = new Size(360, 20);
			Controls.Add(lampHours);

			history = new ListView();
			history.View = View.Details;
			history.FullRowSelect = true;
			history.Location = new Point(12, 36);
			history.Size = new Size(360, 140);
			history.Columns.Add(Resources.GetString("ELSDChangeLamp_Date"), 110);
			history.Columns.Add(Resources.GetString("ELSDChangeLamp_SerialNumber"), 140);
			history.Columns.Add(Resources.GetString("ELSDChangeLamp_Hours"), 100);
			Controls.Add(history);

			Button install = new Button();
			install.Text = Resources.GetString("ELSDChangeLamp_Install");
			install.Location = new Point(190, 186);
			install.Size = new Size(88, 24);
			install.Click += new EventHandler(this.OnInstallButtonClicked);
			Controls.Add(install);
			Button close = new Button();
			close.Text = Resources.GetString("Close");
			// With the Cancel result and CancelButton, Esc or this button closes the dialog and
			// sends no change.
			close.DialogResult = DialogResult.Cancel;
			close.Location = new Point(284, 186);
			close.Size = new Size(88, 24);
			Controls.Add(close);
			CancelButton = close;

			// History is loaded when the form loads rather than in the constructor, so the remote
			// is queried only when the dialog opens.
			Load += delegate { ShowHistory(); };
			ClientSize = new Size(384, 222);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ELSDChangeLamp";
			Text = Resources.GetString("Menu_ChangeLamp");
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			ResumeLayout(false);
		}

		private void OnInstallButtonClicked(object sender, EventArgs e)
		{
			ELSDSetLampSerialNumber lampDialog = new ELSDSetLampSerialNumber(iRemoteELSD);
			if (lampDialog.ShowDialog() == DialogResult.OK)
			{
				DateTime now = DateTime.Now;
				// The date goes as three numbers in month, day, year order. A cancelled serial
				// number dialog sends nothing.
				iRemoteELSD.ChangeLamp(lampDialog.SerialNumberString, now.Month, now.Day, now.Year);
				ShowHistory();
			}
		}

		private void ShowHistory()
		{
			try
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(iRemoteELSD.ELSDStatusXml);
				lampHours.Text = string.Format(Resources.GetString("ELSDChangeLamp_LampHours"), doc.DocumentElement["LampHours"].InnerText);

				string[] dates, serials;
				float[] hours;
				history.Items.Clear();
				// The list is cleared before refilling, so a refresh after an install doesn't add
				// the old rows a second time. If GetLampHistory returns false the list stays
				// empty.
				if (iRemoteELSD.GetLampHistory(out dates, out serials, out hours))
					for (int i = 0; i < dates.Length; i++)
						history.Items.Add(new ListViewItem(new string[] { dates[i], serials[i], hours[i].ToString("F1", CultureInfo.CurrentCulture) }));
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing LampHours element, is only logged, and the
				// controls keep whatever was set before it.
				TraceLog.WriteException(ex);
			}
		}
	}
}
