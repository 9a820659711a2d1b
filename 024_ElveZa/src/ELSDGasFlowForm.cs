/*
 * Shows a modal dialog for entering a single gas pressure, held in gasPressureData and scaled by
 * Globals.PressureConversionFactor so the text box works in scaled units. Callers set GasPressure,
 * call ShowDialog, then read GasPressure back after an OK result. OK, Cancel and help come either
 * from the buttons or from the parameter toolbar through toolBar1_Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Dialog for setting the detector gas pressure.
	/// </summary>
	public class ELSDGasFlowForm : Form
	{
		private ConsoleLabel gasPressureUnits;
		private ConsoleTextBox gasPressure;
		private ConsoleLabel gasPressureLabel;
		private ImageList imageList1;
		private IContainer components;
		private string filename;
		private string keyword;
		private Button okButton;
		private Button cancelButton;
		private ParameterToolbar parameterToolbar1;

		/// <summary>
		/// Converts between caller units and the scaled stored value. With a factor f, setting 40
		/// stores 40*f and reading returns 40. A negative input is stored as 0, which ShowDialog
		/// then displays as the off text.
		/// </summary>
		public float GasPressure
		{
			get
			{
				return gasPressureData / (float)Globals.PressureConversionFactor;
			}
			set
			{
				gasPressureData = value * (float)Globals.PressureConversionFactor;
				if (gasPressureData < 0f)
					gasPressureData = 0f;
			}
		}

		private float gasPressureData = 0f;
		private IRemoteELSD iRemoteELSD = null;

		public ELSDGasFlowForm()
		{
			try
			{
				InitializeComponent();
				// Runs after InitializeComponent has created the box, so it replaces the designer
				// range of 3 to 60 with 20 to 60 in caller units.
				gasPressure.Minimum = 20f * (float)Globals.PressureConversionFactor;
				gasPressure.Maximum = 60f * (float)Globals.PressureConversionFactor;
			}
			catch (Exception)
			{
			}
		}

		public ELSDGasFlowForm(IRemoteELSD remoteELSD)
		{
			try
			{
				InitializeComponent();
				iRemoteELSD = remoteELSD;
				gasPressure.Minimum = 20f * (float)Globals.PressureConversionFactor;
				gasPressure.Maximum = 60f * (float)Globals.PressureConversionFactor;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ELSDGasFlowForm));
			this.gasPressureUnits = new ConsoleLabel();
			this.gasPressure = new ConsoleTextBox();
			this.gasPressureLabel = new ConsoleLabel();
			this.imageList1 = new ImageList(this.components);
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((ISupportInitialize)(this.gasPressureUnits)).BeginInit();
			((ISupportInitialize)(this.gasPressure)).BeginInit();
			((ISupportInitialize)(this.gasPressureLabel)).BeginInit();
			((ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			// 
			// gasPressureUnits
			// 
			this.gasPressureUnits.BackColor = Color.FromArgb(213, 223, 238);
			this.gasPressureUnits.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gasPressureUnits.ConsoleFontStyle = FontStyleType.EditText;
			this.gasPressureUnits.DecimalPlaces = -1;
			this.gasPressureUnits.Exclusive = false;
			resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
			this.gasPressureUnits.ForeColor = Color.Navy;
			this.gasPressureUnits.Name = "gasPressureUnits";
			this.gasPressureUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.gasPressureUnits.Offline = false;
			this.gasPressureUnits.WordWrap = false;
			// 
			// gasPressure
			// 
			this.gasPressure.BackColor = Color.White;
			this.gasPressure.BorderStyle = BorderStyle.FixedSingle;
			this.gasPressure.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.gasPressure.ConsoleFontStyle = FontStyleType.EditText;
			this.gasPressure.DecimalPlaces = 0;
			this.gasPressure.Exclusive = false;
			resources.ApplyResources(this.gasPressure, "gasPressure");
			this.gasPressure.ForeColor = Color.Navy;
			this.gasPressure.HasError = false;
			this.gasPressure.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
			this.gasPressure.InvariantText = "0";
			this.gasPressure.Maximum = 60f;
			this.gasPressure.Minimum = 3f;
			this.gasPressure.Name = "gasPressure";
			this.gasPressure.OffIsZero = true;
			this.gasPressure.Offline = false;
			this.gasPressure.ToolTip = "";
			this.gasPressure.ValidationElement = null;
			this.gasPressure.ValidationSchema = null;
			this.gasPressure.ValidationXPath = null;
			this.gasPressure.Value = 0f;
			// 
			// gasPressureLabel
			// 
			this.gasPressureLabel.BackColor = Color.FromArgb(213, 223, 238);
			this.gasPressureLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gasPressureLabel.ConsoleFontStyle = FontStyleType.ParameterLabel;
			this.gasPressureLabel.DecimalPlaces = -1;
			this.gasPressureLabel.Exclusive = false;
			resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
			this.gasPressureLabel.ForeColor = Color.Navy;
			this.gasPressureLabel.Name = "gasPressureLabel";
			this.gasPressureLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.gasPressureLabel.Offline = false;
			this.gasPressureLabel.WordWrap = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// okButton
			// 
			this.okButton.Cursor = Cursors.Hand;
			this.okButton.DialogResult = DialogResult.None;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = Color.FromArgb(239, 239, 222);
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = Cursors.Hand;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = Color.FromArgb(239, 239, 222);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// parameterToolbar1
			// 
			this.parameterToolbar1.AutoValidate = AutoValidate.Disable;
			this.parameterToolbar1.BackColor = Color.FromArgb(213, 223, 238);
			resources.ApplyResources(this.parameterToolbar1, "parameterToolbar1");
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Click += new EventHandler(this.toolBar1_Click);
			// 
			// ELSDGasFlowForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.gasPressure);
			this.Controls.Add(this.gasPressureLabel);
			this.Controls.Add(this.gasPressureUnits);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDGasFlowForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Deactivate += new EventHandler(this.ELSDGasPressureForm_Deactivate);
			this.Activated += new EventHandler(this.ELSDGasPressureForm_Activated);
			this.Click += new EventHandler(this.toolBar1_Click);
			((ISupportInitialize)(this.gasPressureUnits)).EndInit();
			((ISupportInitialize)(this.gasPressure)).EndInit();
			((ISupportInitialize)(this.gasPressureLabel)).EndInit();
			((ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public new DialogResult ShowDialog()
		{
			gasPressureUnits.Text = Globals.PressureUnits;
			// Zero means off, so the box shows the localized off text rather than a number.
			if (gasPressureData == 0f)
				gasPressure.Text = Resources.GetString("ELSD_Off");
			else
				gasPressure.Value = gasPressureData;
			return base.ShowDialog();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// While the box has an error, nothing happens and the dialog stays open. A blank box
			// only sets Cancel, which by itself ends the modal dialog.
			if (!gasPressure.HasError)
			{
				if (gasPressure.IsBlank)
				{
					DialogResult = DialogResult.Cancel;
				}
				else
				{
					DialogResult = DialogResult.OK;
					gasPressureData = gasPressure.Value;
					// A zero or negative entry needs a Yes on the warning; No changes the result
					// to Cancel, and the form closes either way.
					if (gasPressureData <= 0f)
					{
						if (AcquityMessageBox.Show(Resources.GetString("GasPressureWarningMessage"), Resources.GetString("GasPressureWarning"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) == DialogResult.No)
							DialogResult = DialogResult.Cancel;
					}
					Close();
				}
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void toolBar1_Click(object sender, EventArgs e)
		{
			// The form's own Click also arrives here, but its sender is not a ParameterToolbar, so
			// such clicks do nothing.
			ParameterToolbar toolbar = sender as ParameterToolbar;
			if (toolbar != null)
			{
				string tag = (string)toolbar.Tag;
				if (tag != null)
				{
					switch (tag)
					{
						case "ok":
							okButton.Focus();
							okButton_Click(sender, e);
							break;
						case "cancel":
							cancelButton_Click(sender, e);
							break;
						case "help":
							F1HelpFilter.ShowContextHelp();
							break;
					}
				}
			}
		}

		private void ELSDGasPressureForm_Activated(object sender, EventArgs e)
		{
			// Saves the current help file and keyword into the fields.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("set_gas_pressure"), identityInfo.HelpFile + ".chm");
		}

		private void ELSDGasPressureForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID();
		}

		private static IdentityInfo identityInfo = Identity.Info();
	}
}
