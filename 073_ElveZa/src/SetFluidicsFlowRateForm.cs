/*
 * Dialog that asks for a fluidics flow rate, filters keystrokes while the box has focus, and
 * checks the number when OK is pressed. Entering the box attaches the key filter, and leaving it
 * detaches the filter and clears its state. TextChanged keeps the count of digits after the
 * decimal point current, so the filter can block any further fractional digit. OK parses the text
 * in the invariant culture and checks it against a range chosen by instrument type. On failure it
 * shows an error and sets DialogResult to None so the dialog stays open, and only an accepted
 * value reaches FlowRate.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa;
namespace ElveZa
{
	///	<summary>
	///	Summary description for SetFluidicsFlowRateForm.
	///	</summary>
	public class SetFluidicsFlowRateForm : ConsoleForm
	{
		#region Controls declarations
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleLabel flowRateLabel;
		#endregion
		/// <summary>
		/// Stays 0 until a caller sets FlowRate or OK accepts a value.
		/// </summary>
		private double flowRate = 0;

        #region Parameter validation
        // flow rate validation
        ConsoleTextBox flowRateTextBox;
        private ConsoleLabel flowRateUnitsLabel;
        /// <summary>
        /// Set once '.' is typed, after which further points are rejected.
        /// </summary>
        bool hasDecimalFlowrateTextBox = false;
        /// <summary>
        /// Digits after the decimal point, recomputed on each text change; once above zero, the key
        /// filter lets only Backspace through.
        /// </summary>
        int precisionFlowrateTextBox = 0;
        System.Windows.Forms.TextBox flowText;
        #endregion

		private System.ComponentModel.Container components = null;

		#region Constructor and destructor
		public SetFluidicsFlowRateForm()
		{
			InitializeComponent();
			
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.FormBlue);
			if (MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan)
            {
                flowRateTextBox.DecimalPlaces = 1;
            }
        }
		#endregion

		#region Properties
		/// <summary>
		/// Gets and sets the flow rate value
		/// </summary>
		public double FlowRate
		{
			get { return this.flowRate; }
			set
			{
				this.flowRate = value;
                // Setting the property also rewrites the text box, so the shown text is the
                // value's ToString in the invariant culture.
                this.flowRateTextBox.Text = flowRate.ToString(CultureInfo.InvariantCulture);
            }
        }
		#endregion

		#region Dispose
		/// <summary>
		///	Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Parameter checking functions
		/// <summary>
		/// Before a point, digits, Backspace and one '.' pass; after it, digits pass only while
		/// there is no fractional digit yet. Example: '12.' has precision 0, so '5' passes and
		/// gives '12.5' with precision 1, after which another digit is swallowed but Backspace
		/// still works.
		/// </summary>
		private void flowrateTextBox_KeyPress(object sender,KeyPressEventArgs e)
		{
			Keys keys = (Keys)e.KeyChar;
			if(hasDecimalFlowrateTextBox == false)
			{
				if(! Char.IsDigit(e.KeyChar) && keys != Keys.Back)
				{
					if(e.KeyChar == '.')
					{
						hasDecimalFlowrateTextBox = true;
					}
					else
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				if(! Char.IsDigit(e.KeyChar) && keys != Keys.Back)
				{
					e.Handled = true;
				}
				else
				{
					if(precisionFlowrateTextBox > 0)
					{
						if(keys != Keys.Back)
						{
							e.Handled = true;
						}
						else
						{
							e.Handled = false;
						}
					}
				}
			}
		}

		private void flowrateTextBox_TextChanged(object sender, EventArgs e)
		{		
			System.Windows.Forms.TextBox text = sender as System.Windows.Forms.TextBox;
			if(text != null)
			{
				string val = text.Text;
				if(val.IndexOf('.') >= 0)
				{
					precisionFlowrateTextBox = (val.Substring(val.IndexOf('.') + 1)).Length;
				}
				else
				{
					// With no point left in the text, a '.' may be typed again.
					this.hasDecimalFlowrateTextBox = false;
					this.precisionFlowrateTextBox = 0;
				}
			}
		}

		private void flowrateTextBox_Enter(object sender, EventArgs e)
		{
			flowText = sender as System.Windows.Forms.TextBox;
			if(flowText != null)
			{
				// The filter is attached here and detached in Leave, so it runs only while the box
				// has focus.
				flowText.KeyPress+= new KeyPressEventHandler(flowrateTextBox_KeyPress);
			}
		}

		private void flowrateTextBox_Leave(object sender, EventArgs e)
		{
			if(flowText != null)
			{
				flowText.KeyPress-= new KeyPressEventHandler(flowrateTextBox_KeyPress);
			}
			this.hasDecimalFlowrateTextBox = false;
			this.precisionFlowrateTextBox = 0;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFluidicsFlowRateForm));
			this.okButton = new ConsoleButton();
			this.cancelButton = new ConsoleButton();
			this.flowRateLabel = new ConsoleLabel();
			this.flowRateTextBox = new ConsoleTextBox();
			this.flowRateUnitsLabel = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonGreenIdle;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationButton;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonGreenIdle;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationButton;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// flowRateLabel
			// 
			this.flowRateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FadeInvisible;
			this.flowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationDescription;
			this.flowRateLabel.DecimalPlaces = -1;
			this.flowRateLabel.Exclusive = false;
			resources.ApplyResources(this.flowRateLabel, "flowRateLabel");
			this.flowRateLabel.ForeColor = System.Drawing.Color.Navy;
			this.flowRateLabel.Name = "flowRateLabel";
			this.flowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
			this.flowRateLabel.Offline = false;
			this.flowRateLabel.WordWrap = false;
			// 
			// flowRateTextBox
			// 
			this.flowRateTextBox.BackColor = System.Drawing.Color.White;
			this.flowRateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flowRateTextBox.CausesValidation = false;
			this.flowRateTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.BoxMediumGray;
			this.flowRateTextBox.ConsoleFontStyle = (ElveZa.FontStyleType)(((ElveZa.FontStyleType.IntegerParameter | ElveZa.FontStyleType.DecimalParameter) 
				| ElveZa.FontStyleType.TextParameter));
			this.flowRateTextBox.DecimalPlaces = 1;
			this.flowRateTextBox.Exclusive = false;
			resources.ApplyResources(this.flowRateTextBox, "flowRateTextBox");
			this.flowRateTextBox.ForeColor = System.Drawing.Color.Navy;
			this.flowRateTextBox.HasError = false;
			this.flowRateTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.FormNavy;
			this.flowRateTextBox.InvariantText = "0";
			this.flowRateTextBox.IsSimpleText = true;
			this.flowRateTextBox.Name = "flowRateTextBox";
			this.flowRateTextBox.OffIsZero = false;
			this.flowRateTextBox.Offline = false;
			this.flowRateTextBox.ToolTip = "";
			this.flowRateTextBox.ValidationElement = null;
			this.flowRateTextBox.ValidationSchema = null;
			this.flowRateTextBox.ValidationXPath = null;
			this.flowRateTextBox.Value = 0F;
			this.flowRateTextBox.Enter += new System.EventHandler(this.flowrateTextBox_Enter);
			this.flowRateTextBox.Leave += new System.EventHandler(this.flowrateTextBox_Leave);
			this.flowRateTextBox.TextChanged += new System.EventHandler(this.flowrateTextBox_TextChanged);
			// 
			// flowRateUnitsLabel
			// 
			this.flowRateUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flowRateUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FadeInvisible;
			this.flowRateUnitsLabel.ConsoleFontStyle = (ElveZa.FontStyleType)(((ElveZa.FontStyleType.IntegerParameter | ElveZa.FontStyleType.DecimalParameter) 
				| ElveZa.FontStyleType.TextParameter));
			this.flowRateUnitsLabel.DecimalPlaces = -1;
			this.flowRateUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.flowRateUnitsLabel, "flowRateUnitsLabel");
			this.flowRateUnitsLabel.ForeColor = System.Drawing.Color.Navy;
			this.flowRateUnitsLabel.Name = "flowRateUnitsLabel";
			this.flowRateUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
			this.flowRateUnitsLabel.Offline = false;
			this.flowRateUnitsLabel.WordWrap = false;
			// 
			// SetFluidicsFlowRateForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.flowRateUnitsLabel);
			this.Controls.Add(this.flowRateTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.flowRateLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetFluidicsFlowRateForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.SetFluidicsFlowRateForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Public Methods
		/// <summary>
		/// Displays this form dialog
		/// </summary>
        public DialogResult ShowDialog()
        {
            // The result comes from the buttons; OK closes the form only when okButton_Click
            // leaves the OK result in place.
            return base.ShowDialog();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Delegated handler for ok button click.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e) 
		{
            double rate;

            try
            {
                // Throws on empty or unparsable text and on out-of-range numbers. Parsing uses
                // the invariant culture, matching the '.' that the key filter allows.
                rate = Convert.ToDouble(flowRateTextBox.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                AcquityMessageBox.Show(Resources.GetString("Fluidics_FlowRateFormatInvalid"),
                    Resources.GetString("Fluidics_FlowRateFormatInvalidTitle"),
                    MessageBoxButtons.OK,
                    AcquityMessageBox.MessageType.Error);
                // None overrides the OK result the button set, so the dialog stays open for the
                // user to correct the text.
                this.DialogResult = DialogResult.None;
                return;
            }
            string rateStr = Resources.GetString("Fluidics_FlowRateInvalid");
            double lowFlowLimit = 5.0;
            double highFlowLimit = 200.0;
            // These instrument types widen the range to 0.2–400 and use their own message. The
            // bounds are inclusive, so 0.5 is rejected by the default 5–200 range but accepted
            // here.
            if (MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsTQD2
                || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                rateStr = Resources.GetString("IdexFluidics_FlowRateInvalid");
                lowFlowLimit = 0.2;
                highFlowLimit = 400.0;
            }
            if ((rate >= lowFlowLimit) && (rate <= highFlowLimit))
            {
                this.FlowRate = rate;
                // Returning keeps the OK result, so the dialog closes.
                return;
            }

            string title = Resources.GetString("Fluidics_FlowRateInvalidTitle");
            AcquityMessageBox.Show(
                rateStr,
                title,
                MessageBoxButtons.OK,
                AcquityMessageBox.MessageType.Error);
            this.DialogResult = DialogResult.None;
        }


        private void SetFluidicsFlowRateForm_Load(object sender, EventArgs e)
        {
            // Selecting all lets the first keystroke replace the preset text.
            flowRateTextBox.SelectAll();    
        }

		#endregion
	}


}
