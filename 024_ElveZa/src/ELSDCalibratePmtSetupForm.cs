using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Setup step of the PMT calibration: tells the operator what the detector needs (the gain is held at 1000
	/// while it shows) and shows the sample energy of each status, so the calibration is started on a steady
	/// light level. OK starts the calibration, Cancel leaves it.
	/// </summary>
	public class ELSDCalibratePmtSetupForm : Form
	{
		private Label instructions;
		private ConsoleLabel sampleEnergyLabel;
		private ConsoleLabel sampleEnergy;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// The sample energy of the latest status, as the status gives it.
		/// </summary>
		public string SampleEnergy
		{
			get { return sampleEnergy.Text; }
			set { sampleEnergy.Text = value; }
		}

		public ELSDCalibratePmtSetupForm()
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
			this.instructions = new Label();
			this.sampleEnergyLabel = new ConsoleLabel();
			this.sampleEnergy = new ConsoleLabel();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			// 
			// instructions
			// 
			this.instructions.Location = new Point(12, 12);
			this.instructions.Name = "instructions";
			this.instructions.Size = new Size(296, 64);
			this.instructions.Text = Resources.GetString("ELSDCalibratePmtSetup_Instructions");
			// 
			// sampleEnergyLabel
			// 
			this.sampleEnergyLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.sampleEnergyLabel.ConsoleFontStyle = FontStyleType.ParameterLabel;
			this.sampleEnergyLabel.Location = new Point(12, 84);
			this.sampleEnergyLabel.Name = "sampleEnergyLabel";
			this.sampleEnergyLabel.Size = new Size(140, 20);
			this.sampleEnergyLabel.Text = Resources.GetString("ELSDCalibratePmtSetup_SampleEnergy");
			// 
			// sampleEnergy
			// 
			this.sampleEnergy.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.sampleEnergy.ConsoleFontStyle = FontStyleType.StatusText;
			this.sampleEnergy.Location = new Point(156, 84);
			this.sampleEnergy.Name = "sampleEnergy";
			this.sampleEnergy.Size = new Size(100, 20);
			// 
			// okButton
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(152, 116);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = Resources.GetString("OK");
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(233, 116);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Text = Resources.GetString("Cancel");
			// 
			// ELSDCalibratePmtSetupForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(320, 152);
			this.Controls.Add(this.instructions);
			this.Controls.Add(this.sampleEnergyLabel);
			this.Controls.Add(this.sampleEnergy);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDCalibratePmtSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources.GetString("Menu_CalibratePmt");
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			this.ResumeLayout(false);
		}
	}
}
