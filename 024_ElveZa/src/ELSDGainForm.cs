/*
 * Dialog that edits one gain value. ShowDialog copies Gain into a box limited to 1–1000 with one
 * decimal, showing 0 as the off text, and OK copies the box back. A blank box ends as Cancel and
 * leaves Gain untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Dialog for setting the detector (PMT) gain; a gain of 0 is shown as off.
	/// </summary>
	public class ELSDGainForm : Form
	{
		private ConsoleLabel gainLabel;
		private ConsoleTextBox gain;
		private Button okButton;
		private Button cancelButton;
		private string filename;
		private string keyword;
		private float gainData = 0f;

		/// <summary>
		/// The gain; a negative value is clamped to 0 (off).
		/// </summary>
		public float Gain
		{
			get { return gainData; }
			// Example: setting -5 stores 0, which ShowDialog then shows as off.
			set { gainData = value < 0f ? 0f : value; }
		}

		public ELSDGainForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void InitializeComponent()
		{
			this.gainLabel = new ConsoleLabel();
			this.gain = new ConsoleTextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			((ISupportInitialize)(this.gainLabel)).BeginInit();
			((ISupportInitialize)(this.gain)).BeginInit();
			this.SuspendLayout();
			// 
			// gainLabel
			// 
			this.gainLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gainLabel.ConsoleFontStyle = FontStyleType.ParameterLabel;
			this.gainLabel.Location = new Point(12, 16);
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.Size = new Size(80, 20);
			this.gainLabel.Text = Resources.GetString("ELSDGain_Label");
			// 
			// gain
			// 
			this.gain.BorderStyle = BorderStyle.FixedSingle;
			this.gain.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.gain.ConsoleFontStyle = FontStyleType.EditText;
			this.gain.DecimalPlaces = 1;
			this.gain.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
			this.gain.Location = new Point(96, 14);
			this.gain.Maximum = 1000f;
			this.gain.Minimum = 1f;
			this.gain.Name = "gain";
			this.gain.OffIsZero = true;
			this.gain.Size = new Size(72, 20);
			// 
			// okButton
			// 
			this.okButton.Location = new Point(12, 50);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = Resources.GetString("OK");
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(93, 50);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Text = Resources.GetString("Cancel");
			// 
			// ELSDGainForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(184, 86);
			this.Controls.Add(this.gainLabel);
			this.Controls.Add(this.gain);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDGainForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources.GetString("ELSDGain_Title");
			this.Activated += new EventHandler(this.ELSDGainForm_Activated);
			this.Deactivate += new EventHandler(this.ELSDGainForm_Deactivate);
			((ISupportInitialize)(this.gainLabel)).EndInit();
			((ISupportInitialize)(this.gain)).EndInit();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the gain given before (0 as off).
		/// </summary>
		public new DialogResult ShowDialog()
		{
			// This hides Form.ShowDialog rather than overriding it, so only a call through an
			// ELSDGainForm reference fills the box first.
			if (gainData == 0f)
				gain.Text = Resources.GetString("ELSD_Off");
			else
				gain.Value = gainData;
			return base.ShowDialog();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The box checks its range on leaving; an entry in error keeps the dialog open.
			okButton.Focus();
			if (gain.HasError)
				return;
			// A blank box cancels, so the caller keeps its old gain.
			if (gain.IsBlank)
			{
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				gainData = gain.Value;
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		private void ELSDGainForm_Activated(object sender, EventArgs e)
		{
			// The current help file and keyword are read into filename and keyword before this
			// dialog sets its own topic; Deactivate puts back the default.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("set_gain"), identityInfo.HelpFile + ".chm");
		}

		private void ELSDGainForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID();
		}

		private static IdentityInfo identityInfo = Identity.Info();
	}
}
