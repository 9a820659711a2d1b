/*
 * Shows a modal dialog for editing one temperature channel's set point and its ± limit. Callers
 * set TemperatureChannel, SetPoint and Limit, and may set Minimum and Maximum for the set-point
 * box, then call ShowDialog, which loads those values into the text boxes. On OK the edited values
 * are written back into the same fields, so callers read the results through the properties after
 * the dialog closes. The toolbar routes to the same OK and cancel handlers as the buttons, and the
 * Activated and Deactivate handlers point context help at this form while it is active.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ELSDTemperaturesForm.
	/// </summary>
	public class ELSDTemperaturesForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// This is static, so every instance shares it; it is used only to build help file paths.
        /// </summary>
        static IdentityInfo identityInfo = Identity.Info();

		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel6;

		private ConsoleLabel setPointLabel;
		private ConsoleTextBox setPoint;
		private ConsoleLabel setPointUnits;
		private ConsoleLabel temperatureLimitLabel;
		private ConsoleLabel temperatureLimitPlusMinusLabel;
		private ConsoleTextBox temperatureLimit;
		private ConsoleLabel temperatureLimitUnits;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
        private string filename;
        private string keyword;
        private ParameterToolbar toolBar1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		/// <summary>
		/// This value becomes the window title and also selects the help topic.
		/// </summary>
		private string temperatureChannel = "";
		private float setPointData=25.0F;
		private float limitData=25.0F;
		private ElveZa.Remote.IRemoteELSD iRemoteELSD = null;

		public string TemperatureChannel
		{
			set
			{
				temperatureChannel = value;
			}
			get
			{
				return temperatureChannel;
			}
		}

		public float SetPoint
		{
			set
			{
				// A negative value is stored as 0, which ShowDialog then displays as the off text;
				// for example, -5 becomes 0.
				if (value < 0)
					setPointData = 0f;
				else
					setPointData = value;
			}
			get
			{
				return setPointData;
			}
		}

		public float Limit
		{
			set
			{
				limitData = value;
			}
			get
			{
				return limitData;
			}
		}

		/// <summary>
		/// This writes straight into the set-point box, so it has no effect on the stored
		/// setPointData.
		/// </summary>
		public float Minimum
		{
			set
			{
				setPoint.Minimum = value;
			}
		}

		public float Maximum
		{
			set
			{
				setPoint.Maximum = value;
			}
		}

		public ELSDTemperaturesForm( )
		{
			try
			{
				InitializeComponent();
				// These lines must run after InitializeComponent, because the designer sets
				// IsSimpleText true and OffIsZero false.
				setPoint.IsSimpleText = false;
				setPoint.OffIsZero = true;
				temperatureLimit.Minimum = 5F;
				temperatureLimit.Maximum = 25F;
			}
			catch (Exception)
			{
			}
		}

		public ELSDTemperaturesForm( ElveZa.Remote.IRemoteELSD remoteELSD )
		{
			try
			{
				InitializeComponent();
				iRemoteELSD = remoteELSD;
				setPoint.IsSimpleText = false;
				setPoint.OffIsZero = true;
				temperatureLimit.Minimum = 5F;
				temperatureLimit.Maximum = 25F;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDTemperaturesForm));
			this.consoleLabel6 = new ElveZa.ConsoleLabel();
			this.consoleLabel5 = new ElveZa.ConsoleLabel();
			this.temperatureLimit = new ElveZa.ConsoleTextBox();
			this.temperatureLimitPlusMinusLabel = new ElveZa.ConsoleLabel();
			this.temperatureLimitLabel = new ElveZa.ConsoleLabel();
			this.temperatureLimitUnits = new ElveZa.ConsoleLabel();
			this.setPointUnits = new ElveZa.ConsoleLabel();
			this.setPoint = new ElveZa.ConsoleTextBox();
			this.setPointLabel = new ElveZa.ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new ElveZa.ParameterToolbar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitPlusMinusLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setPointUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setPointLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.SOLID;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.NORMAL;
			this.consoleLabel6.DecimalPlaces = -1;
			this.consoleLabel6.Exclusive = false;
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.SOLID;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.NORMAL;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// temperatureLimit
			// 
			this.temperatureLimit.BackColor = System.Drawing.Color.White;
			this.temperatureLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.temperatureLimit.ConsoleBackStyle = ElveZa.BackgroundStyleType.KEYPAD;
			this.temperatureLimit.ConsoleFontStyle = ElveZa.FontStyleType.BOLD;
			this.temperatureLimit.DecimalPlaces = 0;
			this.temperatureLimit.Exclusive = false;
			resources.ApplyResources(this.temperatureLimit, "temperatureLimit");
			this.temperatureLimit.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLimit.HasError = false;
			this.temperatureLimit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.RAMP;
			this.temperatureLimit.InvariantText = "0";
			this.temperatureLimit.Maximum = 25F;
			this.temperatureLimit.Minimum = 5F;
			this.temperatureLimit.Name = "temperatureLimit";
			this.temperatureLimit.OffIsZero = false;
			this.temperatureLimit.Offline = false;
			this.temperatureLimit.ToolTip = "";
			this.temperatureLimit.ValidationElement = null;
			this.temperatureLimit.ValidationSchema = null;
			this.temperatureLimit.ValidationXPath = null;
			this.temperatureLimit.Value = 0F;
			// 
			// temperatureLimitPlusMinusLabel
			// 
			this.temperatureLimitPlusMinusLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.temperatureLimitPlusMinusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SYSTEM;
			this.temperatureLimitPlusMinusLabel.ConsoleFontStyle = ElveZa.FontStyleType.BOLD;
			this.temperatureLimitPlusMinusLabel.DecimalPlaces = -1;
			this.temperatureLimitPlusMinusLabel.Exclusive = false;
			resources.ApplyResources(this.temperatureLimitPlusMinusLabel, "temperatureLimitPlusMinusLabel");
			this.temperatureLimitPlusMinusLabel.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLimitPlusMinusLabel.Name = "temperatureLimitPlusMinusLabel";
			this.temperatureLimitPlusMinusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.temperatureLimitPlusMinusLabel.Offline = false;
			this.temperatureLimitPlusMinusLabel.WordWrap = false;
			// 
			// temperatureLimitLabel
			// 
			this.temperatureLimitLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.temperatureLimitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SYSTEM;
			this.temperatureLimitLabel.ConsoleFontStyle = ElveZa.FontStyleType.UNDERLINE;
			this.temperatureLimitLabel.DecimalPlaces = -1;
			this.temperatureLimitLabel.Exclusive = false;
			resources.ApplyResources(this.temperatureLimitLabel, "temperatureLimitLabel");
			this.temperatureLimitLabel.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLimitLabel.Name = "temperatureLimitLabel";
			this.temperatureLimitLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.temperatureLimitLabel.Offline = false;
			this.temperatureLimitLabel.WordWrap = false;
			// 
			// temperatureLimitUnits
			// 
			this.temperatureLimitUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.temperatureLimitUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.SYSTEM;
			this.temperatureLimitUnits.ConsoleFontStyle = ElveZa.FontStyleType.BOLD;
			this.temperatureLimitUnits.DecimalPlaces = -1;
			this.temperatureLimitUnits.Exclusive = false;
			resources.ApplyResources(this.temperatureLimitUnits, "temperatureLimitUnits");
			this.temperatureLimitUnits.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLimitUnits.Name = "temperatureLimitUnits";
			this.temperatureLimitUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.temperatureLimitUnits.Offline = false;
			this.temperatureLimitUnits.WordWrap = false;
			// 
			// setPointUnits
			// 
			this.setPointUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.setPointUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.SYSTEM;
			this.setPointUnits.ConsoleFontStyle = ElveZa.FontStyleType.BOLD;
			this.setPointUnits.DecimalPlaces = -1;
			this.setPointUnits.Exclusive = false;
			resources.ApplyResources(this.setPointUnits, "setPointUnits");
			this.setPointUnits.ForeColor = System.Drawing.Color.Navy;
			this.setPointUnits.Name = "setPointUnits";
			this.setPointUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.setPointUnits.Offline = false;
			this.setPointUnits.WordWrap = false;
			// 
			// setPoint
			// 
			this.setPoint.BackColor = System.Drawing.Color.White;
			this.setPoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.setPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.KEYPAD;
			this.setPoint.ConsoleFontStyle = ElveZa.FontStyleType.BOLD;
			this.setPoint.Exclusive = false;
			resources.ApplyResources(this.setPoint, "setPoint");
			this.setPoint.ForeColor = System.Drawing.Color.Navy;
			this.setPoint.HasError = false;
			this.setPoint.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.RAMP;
			this.setPoint.InvariantText = "";
			this.setPoint.IsSimpleText = true;
			this.setPoint.Name = "setPoint";
			this.setPoint.OffIsZero = false;
			this.setPoint.Offline = false;
			this.setPoint.ToolTip = "";
			this.setPoint.ValidationElement = null;
			this.setPoint.ValidationSchema = null;
			this.setPoint.ValidationXPath = null;
			this.setPoint.Value = 0F;
			// 
			// setPointLabel
			// 
			this.setPointLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.setPointLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SYSTEM;
			this.setPointLabel.ConsoleFontStyle = ElveZa.FontStyleType.UNDERLINE;
			this.setPointLabel.DecimalPlaces = -1;
			this.setPointLabel.Exclusive = false;
			resources.ApplyResources(this.setPointLabel, "setPointLabel");
			this.setPointLabel.ForeColor = System.Drawing.Color.Navy;
			this.setPointLabel.Name = "setPointLabel";
			this.setPointLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.setPointLabel.Offline = false;
			this.setPointLabel.WordWrap = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolBar1
			// 
			this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// ELSDTemperaturesForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.setPoint);
			this.Controls.Add(this.temperatureLimit);
			this.Controls.Add(this.setPointLabel);
			this.Controls.Add(this.setPointUnits);
			this.Controls.Add(this.temperatureLimitUnits);
			this.Controls.Add(this.temperatureLimitPlusMinusLabel);
			this.Controls.Add(this.temperatureLimitLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDTemperaturesForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.ELSDTemperaturesForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDTemperaturesForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitPlusMinusLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLimitUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setPointUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setPointLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// This uses new rather than override, so the values are only loaded when the call goes
		/// through an ELSDTemperaturesForm reference.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			Text = temperatureChannel;
			// A set point of exactly 0 shows the localized off string instead of a number.
			if (setPointData == 0)
				setPoint.Text = Resources.GetString("ELSD_Off");
			else
				setPoint.Value = setPointData;
			temperatureLimit.Value = limitData;
			return base.ShowDialog();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (setPoint.HasError || temperatureLimit.HasError)
			{
				// Setting the result to None keeps the dialog open so the user can correct the
				// entry.
				DialogResult = DialogResult.None;
				return;
			}

			// If either box is blank, the dialog closes as Cancel and the stored values stay as
			// they were.
			if ((setPoint.IsBlank) || (temperatureLimit.IsBlank))
			{
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}

			// This is the only place where the edited values replace the stored ones.
			setPointData = setPoint.Value;
			limitData = temperatureLimit.Value;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar toolbar = sender as ParameterToolbar;
			if( toolbar != null )
			{
				// The toolbar's Tag picks the action; other tags, or a sender that is not a
				// ParameterToolbar, do nothing.
				switch( toolbar.Tag as string )
				{
					case "ok":
						okButton.Focus();
						okButton_Click( sender, e );
						break;
					case "cancel":
						cancelButton_Click( sender, e );
						break;
					case "help":
						F1HelpFilter.ShowContextHelp();
						break;
				}
			}
		}

        private void ELSDTemperaturesForm_Activated(object sender, System.EventArgs e)
        {
            //reset the help filter id to this form
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Only the drift-tube title gets its own topic; any other channel falls back to the
            // column-heater topic.
            if (temperatureChannel == Resources.GetString("SetDriftTubeTemperature"))
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("set_drift_tube_temperature"), identityInfo.HelpFile + ".chm");
            else
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("set_column_heater_temperature"), identityInfo.HelpFile + ".chm");
        }

        private void ELSDTemperaturesForm_Deactivate(object sender, System.EventArgs e)
        {
            // This restores the default help target once the dialog loses focus.
            F1HelpFilter.SetDefaultHelpID();
        }
    }
}
