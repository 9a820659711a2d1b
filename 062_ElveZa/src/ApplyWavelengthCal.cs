/*
 * Shows a fixed dialog that compares the detector's present wavelength calibration constants with
 * new ones and writes the new ones on OK. The constructor reads the present constants once through
 * PDAGlobals.Compat for the detector's name, and the OK handler writes through the same path, so
 * both address the same detector. The dialog's result tells the caller whether the write happened:
 * OK only after a successful write, Cancel otherwise.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Asks before a wavelength calibration's result replaces the detector's calibration constants: shows the
	/// present and the new lambda 1 / lambda 512; OK writes the new ones with the calibration's type.
	/// </summary>
	internal class ApplyWavelengthCal : Form
	{
		private readonly IRemotePDA iRemotePDA;
		/// <summary>
		/// These values are only shown until OK, when they are written as one set together with
		/// calType.
		/// </summary>
		private readonly float lambda1, lambda512;
		private readonly ServerLibEnum.PDACalType calType;

		public ApplyWavelengthCal(IRemotePDA remote, float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
		{
			iRemotePDA = remote;
			this.lambda1 = lambda1;
			this.lambda512 = lambda512;
			this.calType = calType;

			float old1, old512;
			ServerLibEnum.PDACalType oldType;
			// When the present constants cannot be read, both show as 0.00, so the dialog still
			// opens and the new values can still be applied.
			if (!PDAGlobals.Compat(remote.Name).GetCalibrationConstants(out old1, out old512, out oldType))
				old1 = old512 = 0f;

			Text = Resources.GetString("WavelengthCal_ApplyCaption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 150);
			// Each row reads old -> new, both numbers with two decimals in
			// AcquityResources.NumericFormat; e.g. a present 190.5 and a new 190.62 show as 190.50
			// and 190.62.
			string format = "{0}: {1} nm -> {2} nm";
			Controls.Add(new Label { AutoSize = true, Location = new Point(10, 15),
				Text = string.Format(CultureInfo.CurrentCulture, format, "Lambda 1", old1.ToString("0.00", AcquityResources.NumericFormat), lambda1.ToString("0.00", AcquityResources.NumericFormat)) });
			Controls.Add(new Label { AutoSize = true, Location = new Point(10, 45),
				Text = string.Format(CultureInfo.CurrentCulture, format, "Lambda 512", old512.ToString("0.00", AcquityResources.NumericFormat), lambda512.ToString("0.00", AcquityResources.NumericFormat)) });
			// OK has no DialogResult of its own, so pressing it runs ok_Click, and the dialog
			// closes only when the handler sets a result.
			Button ok = new Button { Text = Resources.GetString("OK"), Location = new Point(180, 110) };
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button { Text = Resources.GetString("Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(270, 110) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (PDAGlobals.Compat(iRemotePDA.Name).SetCalibrationConstants(lambda1, lambda512, calType))
			{
				DialogResult = DialogResult.OK;
				return;
			}
			// On a failed write the error is shown and the dialog closes with Cancel, so the
			// caller treats the new constants as not applied.
			AcquityMessageBox.Show(Resources.GetString("WavelengthCal_ApplyFailed"), Resources.GetString("ERROR"),
				MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
			DialogResult = DialogResult.Cancel;
		}
	}
}
