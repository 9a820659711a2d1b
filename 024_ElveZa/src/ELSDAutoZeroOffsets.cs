/*
 * Shows the ELSD's auto-zero offset and current signal, with buttons to run or cancel auto-zero.
 * The controls are built in code: Row adds a caption and a value label, and Button adds a button.
 * Refresh fills the two value labels from IRemoteELSD. It runs on Load, after each button command,
 * and on every one-second timer tick until the form closes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Troubleshooting dialog: the photomultiplier's auto-zero offset and the present signal; auto-zero can be
	/// run or cancelled from here. The values are read again every second.
	/// </summary>
	public class ELSDAutoZeroOffsets : Form
	{
		/// <summary>
		/// Supplied by the caller and used on every Refresh and button click.
		/// </summary>
		private IRemoteELSD iRemoteELSD;
		private Label offset;
		private Label signal;
		private Timer timer;

		public ELSDAutoZeroOffsets(IRemoteELSD iRemote)
		{
			iRemoteELSD = iRemote;
			SuspendLayout();
			// Row returns only the value label, so only these two are kept; rows at y 12 and 38
			// sit 26 pixels apart.
			offset = Row(Resources.GetString("ELSDAutoZeroOffsets_Offset"), 12);
			signal = Row(Resources.GetString("ELSDAutoZeroOffsets_Signal"), 38);

			Button autoZero = Button(Resources.GetString("ELSDControlPanel_AutoZero"), 12, 72);
			// Refresh runs right after the command so the labels change without waiting for the
			// next tick.
			autoZero.Click += delegate { iRemoteELSD.Autozero(); Refresh(); };
			Button cancelAutoZero = Button(Resources.GetString("ELSDAutoZeroOffsets_CancelAutoZero"), 128, 72);
			cancelAutoZero.Click += delegate { iRemoteELSD.CancelAutoZero(); Refresh(); };
			Button close = Button(Resources.GetString("Close"), 244, 72);
			close.DialogResult = DialogResult.Cancel;
			// As CancelButton, the Close button also answers Escape.
			CancelButton = close;

			timer = new Timer();
			timer.Interval = 1000;
			timer.Tick += delegate { Refresh(); };
			// The timer starts only on Load, so no tick runs before the form is shown, and the
			// first values come from the immediate Refresh.
			Load += delegate { Refresh(); timer.Start(); };
			FormClosed += delegate { timer.Stop(); };

			ClientSize = new Size(366, 108);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ELSDAutoZeroOffsets";
			Text = Resources.GetString("Menu_AutoZeroOffsets");
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			ResumeLayout(false);
		}

		private Label Row(string caption, int y)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, y);
			label.Size = new Size(160, 20);
			Label value = new Label();
			value.Location = new Point(176, y);
			value.Size = new Size(120, 20);
			Controls.Add(label);
			Controls.Add(value);
			return value;
		}

		private Button Button(string text, int x, int y)
		{
			Button button = new Button();
			button.Text = text;
			button.Location = new Point(x, y);
			button.Size = new Size(110, 24);
			Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Reads the offset and the signal of the present status.
		/// </summary>
		public new void Refresh()
		{
			try
			{
				float value;
				iRemoteELSD.GetAutozeroOffset(out value);
				// Three decimals in the user's culture, for example 0.12345 shows as "0.123".
				offset.Text = value.ToString("F3", CultureInfo.CurrentCulture);
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(iRemoteELSD.ELSDStatusXml);
				signal.Text = doc.DocumentElement["CurrentSignal"].InnerText;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
	}
}
