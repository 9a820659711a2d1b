/*
 * Dialog for the flush settings: a read-only flow rate, plus a volume and a time, only one of
 * which is editable at a time, chosen by two radio buttons. When the editable box is validated,
 * the other box is recalculated from the flow rate. A second validating handler on the inner text
 * boxes shows a range error. It also switches the OK button between closing the dialog and doing
 * nothing. Callers read the results through the properties after the dialog closes.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
// ReSharper disable StringIndexOfIsCultureSpecific.1
// ReSharper disable StringCompareIsCultureSpecific.1
// ReSharper disable CheckNamespace
namespace ElveZa
{
   #region Using

   #endregion

   /// <summary>
   /// The Solvent Select dialogue supplicant
   /// </summary>
   public class SSVConfig : Form
	{
      #region Fields

	   /// <summary>
	   /// Its DialogResult is set to None or OK by value_Validating, so OK only closes the dialog
	   /// after a good entry.
	   /// </summary>
	   private ConsoleButton okButton ;

	   private ConsoleButton cancelButton ;

	   private ConsoleRadioButton volumeRadioButton ;

	   private ConsoleRadioButton timeRadioButton ;

	   private ConsoleLabel consoleLabel1 ;

	   private ConsoleLabel consoleLabel2 ;

	   private ConsoleLabel consoleLabel3 ;

	   private ConsoleLabel consoleLabel4 ;

	   private ConsoleTextBox2 flowRate ;

	   private ConsoleTextBox2 volume ;

	   private ConsoleTextBox2 time ;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null ;

	   /// <summary>
	   /// Holds the out-of-range message shown beside the volume or time box.
	   /// </summary>
	   private ErrorProvider errorProvider1 ;

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="SSVConfig"/> class.
      /// </summary>
      public SSVConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent() ;

         ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Glow) ;

         // Attached to the inner TextBox, not the wrapper control, so value_Validating gets the
         // inner box as sender and reaches the wrapper through its Parent.
         time.TextBox.Validating += value_Validating ;
         volume.TextBox.Validating += value_Validating ;

		}

      #endregion

      #region Event Handlers

      private void volumeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Flow rate stays read-only whichever mode is chosen; only volume or time can be typed
			// into.
			flowRate.ReadOnly = true;
			volume.ReadOnly = !volumeRadioButton.Checked;
			time.ReadOnly = volumeRadioButton.Checked;
		}

		private void timeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			flowRate.ReadOnly = true;
			volume.ReadOnly = timeRadioButton.Checked;
			time.ReadOnly = !timeRadioButton.Checked;
		}

		private void consoleTextBox3_TextChanged(object sender, EventArgs e)
		{}

		private void flowRate_Validating(object sender, CancelEventArgs e)
		{}

		private void volume_Validating(object sender, CancelEventArgs e)
		{
            // Out-of-range input leaves time unchanged. The flowRate check avoids dividing by
            // zero: for example, volume 10 at flow rate 4 gives time 2.5.
            if ((this.volume.Value >= this.volume.Minimum) && (this.volume.Value <= this.volume.Maximum)) 
            {
                float flowRateValue = this.flowRate.Value;
                float volumeValue = this.volume.Value;
                if (flowRateValue > 0)
                {
                    this.time.Text = Convert.ToString(volumeValue / flowRateValue, AcquityResources.NumericFormat);
                }
            }
		}

		private void time_Validating(object sender, CancelEventArgs e)
		{
			// Mirror of volume_Validating: for example, time 2 at flow rate 4 writes 8 into
			// volume.
			if ((time.Value >= time.Minimum) && (time.Value <= time.Maximum))
			{
                float flowRateValue = this.flowRate.Value;
                float timeValue = this.time.Value;
                if (flowRateValue > 0)
                {
                    this.volume.Text = Convert.ToString(flowRateValue * timeValue, AcquityResources.NumericFormat);
                }
			}
		}
      #endregion

      #region Properties
      /// <summary>
      /// The setter checks and unchecks both buttons explicitly. Each change raises CheckedChanged,
      /// which updates which boxes are read-only.
      /// </summary>
      public bool ByVolume
      {
         get => this.volumeRadioButton.Checked;

         set
         {
            if (value)
            {
               this.volumeRadioButton.Checked = true ;
               this.timeRadioButton.Checked = false ;
            }
            else
            {
               this.timeRadioButton.Checked = true ;
               this.volumeRadioButton.Checked = false ;
            }
         }
      }
      #endregion

      public float FlowRate
      {
         get => this.flowRate.Value;

         set => this.flowRate.Value = value ;
      }

      public float Volume
      {
         get => this.volume.Value;

         set => this.volume.Value = value ;
      }

      public float Time
      {
         // In volume mode the time is derived rather than read from its box, so it follows the
         // volume even if the time box was never recalculated: 4.0 mL at 4.0 mL/min gives 1.0.
         get => this.ByVolume ? (this.volume.Value / this.FlowRate) : this.time.Value;

         set
         {
            // Volume is computed from the current FlowRate, so set FlowRate before Time. At flow
            // rate 4, Time = 2 stores volume 8.
            this.time.Value = value ;
            this.volume.Value = this.FlowRate * value ;
         }
      }
      #region Methods

      private void entry_Validating(object sender, CancelEventArgs e)
		{}

      /// <summary>
      ///   Validates the part of the configuration change.
      /// </summary>
      /// <param name="sender">
      ///   The sender.
      /// </param>
      /// <param name="e">
      ///   The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.
      /// </param>
      private void value_Validating(object sender, CancelEventArgs e)
      {
         // reset the dialog result
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;

         // Without a wrapper control the handler does nothing, not even clearing an earlier error.
         ConsoleTextBox2 value = null;
         ConsoleTextBox textBox = sender as ConsoleTextBox;

         if (null != textBox)
         {
            value = textBox.Parent as ConsoleTextBox2;
         }

         if (null != value)
         {
            if (e.Cancel || value.IsBlank)
            {
               // The message shows the limits rounded to the box's decimal places; for example,
               // with one decimal place, "F1" gives 0.1 and 999.9.
               string format = "F" + value.DecimalPlaces.ToString();
               this.errorProvider1.SetError(
                  value, 
                  string.Format(Resources.GetString("Message_OutOfRange"), 
                  value.Minimum.ToString(format, AcquityResources.NumericFormat), 
                  value.Maximum.ToString(format, AcquityResources.NumericFormat)));
            }
            else 
            {
               // Clearing the error with an empty string removes the icon; OK is re-armed only on
               // this path.
               this.errorProvider1.SetError(value, string.Empty);
               this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
         }
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components also disposes the error provider created inside that container.
			if (disposing && components != null)
			{
				components.Dispose() ;
			}
			base.Dispose(disposing) ;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         this.consoleLabel3 = new ConsoleLabel();
         this.consoleLabel2 = new ConsoleLabel();
         this.consoleLabel4 = new ConsoleLabel();
         this.consoleLabel1 = new ConsoleLabel();
         this.timeRadioButton = new ConsoleRadioButton();
         this.volumeRadioButton = new ConsoleRadioButton();
         this.cancelButton = new ConsoleButton();
         this.okButton = new ConsoleButton();
         this.flowRate = new ConsoleTextBox2();
         this.volume = new ConsoleTextBox2();
         this.time = new ConsoleTextBox2();
         this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);

         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.timeRadioButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.volumeRadioButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
         this.SuspendLayout();
         // 
         // consoleLabel3
         // 
         this.consoleLabel3.AutoSize = true;
         this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.consoleLabel3.DecimalPlaces = -1;
         this.consoleLabel3.Exclusive = false;
         this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.consoleLabel3.Location = new System.Drawing.Point(36, 33);
         this.consoleLabel3.Name = "consoleLabel3";
         this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.F;
         this.consoleLabel3.Offline = false;
         this.consoleLabel3.Size = new System.Drawing.Size(97, 13);
         this.consoleLabel3.TabIndex = 0;
         this.consoleLabel3.Text = "Flush Flow Rate:";
         this.consoleLabel3.WordWrap = false;
         // 
         // consoleLabel2
         // 
         this.consoleLabel2.AutoSize = true;
         this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.consoleLabel2.DecimalPlaces = -1;
         this.consoleLabel2.Exclusive = false;
         this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.consoleLabel2.Location = new System.Drawing.Point(227, 94);
         this.consoleLabel2.Name = "consoleLabel2";
         this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.F;
         this.consoleLabel2.Offline = false;
         this.consoleLabel2.Size = new System.Drawing.Size(28, 13);
         this.consoleLabel2.TabIndex = 8;
         this.consoleLabel2.Text = "min";
         this.consoleLabel2.WordWrap = false;
         // 
         // consoleLabel4
         // 
         this.consoleLabel4.AutoSize = true;
         this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.consoleLabel4.DecimalPlaces = -1;
         this.consoleLabel4.Exclusive = false;
         this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.consoleLabel4.Location = new System.Drawing.Point(226, 38);
         this.consoleLabel4.Name = "consoleLabel4";
         this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.F;
         this.consoleLabel4.Offline = false;
         this.consoleLabel4.Size = new System.Drawing.Size(51, 13);
         this.consoleLabel4.TabIndex = 2;
         this.consoleLabel4.Text = "mL/min";
         this.consoleLabel4.WordWrap = false;
         // 
         // consoleLabel1
         // 
         this.consoleLabel1.AutoSize = true;
         this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.consoleLabel1.DecimalPlaces = -1;
         this.consoleLabel1.Exclusive = false;
         this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.consoleLabel1.Location = new System.Drawing.Point(227, 69);
         this.consoleLabel1.Name = "consoleLabel1";
         this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.F;
         this.consoleLabel1.Offline = false;
         this.consoleLabel1.Size = new System.Drawing.Size(24, 13);
         this.consoleLabel1.TabIndex = 5;
         this.consoleLabel1.Text = "mL";
         this.consoleLabel1.WordWrap = false;
         // 
         // timeRadioButton
         // 
         this.timeRadioButton.AutoSize = true;
         this.timeRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.timeRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.timeRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.timeRadioButton.Exclusive = false;
         this.timeRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.timeRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.timeRadioButton.HasError = false;
         this.timeRadioButton.Location = new System.Drawing.Point(24, 92);
         this.timeRadioButton.Name = "timeRadioButton";
         this.timeRadioButton.Offline = false;
         this.timeRadioButton.Size = new System.Drawing.Size(88, 17);
         this.timeRadioButton.TabIndex = 6;
         this.timeRadioButton.Text = "Flush Time:";
         this.timeRadioButton.UseVisualStyleBackColor = false;
         this.timeRadioButton.CheckedChanged += new System.EventHandler(this.timeRadioButton_CheckedChanged);
         // 
         // volumeRadioButton
         // 
         this.volumeRadioButton.AutoSize = true;
         this.volumeRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.volumeRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Glow;
         this.volumeRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButton;
         this.volumeRadioButton.Exclusive = false;
         this.volumeRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.volumeRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
         this.volumeRadioButton.HasError = false;
         this.volumeRadioButton.Location = new System.Drawing.Point(24, 69);
         this.volumeRadioButton.Name = "volumeRadioButton";
         this.volumeRadioButton.Offline = false;
         this.volumeRadioButton.Size = new System.Drawing.Size(102, 17);
         this.volumeRadioButton.TabIndex = 3;
         this.volumeRadioButton.Text = "Flush Volume:";
         this.volumeRadioButton.UseVisualStyleBackColor = false;
         this.volumeRadioButton.CheckedChanged += new System.EventHandler(this.volumeRadioButton_CheckedChanged);
         // 
         // cancelButton
         // 
         this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cancelButton.BackColor = System.Drawing.Color.White;
         this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Border;
         this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Warning;
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Exclusive = false;
         this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.cancelButton.ForeColor = System.Drawing.Color.Black;
         this.cancelButton.HasError = false;
         this.cancelButton.Location = new System.Drawing.Point(205, 144);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Offline = false;
         this.cancelButton.Size = new System.Drawing.Size(75, 23);
         this.cancelButton.TabIndex = 10;
         this.cancelButton.Text = "Cancel";
         this.cancelButton.UseVisualStyleBackColor = false;
         // 
         // okButton
         // 
         this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.okButton.BackColor = System.Drawing.Color.White;
         this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Border;
         this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Warning;
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton.Exclusive = false;
         this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.okButton.ForeColor = System.Drawing.Color.Black;
         this.okButton.HasError = false;
         this.okButton.Location = new System.Drawing.Point(108, 144);
         this.okButton.Name = "okButton";
         this.okButton.Offline = false;
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 9;
         this.okButton.Text = "OK";
         this.okButton.UseVisualStyleBackColor = false;
         // 
         // flowRate
         // 
         this.flowRate.BackColor = System.Drawing.Color.LightGray;
         this.flowRate.Exclusive = false;
         this.flowRate.HasError = false;
         this.errorProvider1.SetIconAlignment(this.flowRate, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
         this.flowRate.InvariantText = "4.0";
         this.flowRate.Location = new System.Drawing.Point(172, 31);
         this.flowRate.Maximum = 999.9F;
         this.flowRate.Minimum = 0.1F;
         this.flowRate.Name = "flowRate";
         this.flowRate.OffIsZero = false;
         this.flowRate.Offline = false;
         this.flowRate.ReadOnly = true;
         this.flowRate.Size = new System.Drawing.Size(48, 20);
         this.flowRate.TabIndex = 1;
         this.flowRate.Value = 4F;
         this.flowRate.Validating += new System.ComponentModel.CancelEventHandler(this.entry_Validating);
         // 
         // volume
         // 
         this.volume.BackColor = System.Drawing.Color.LightGray;
         this.volume.Exclusive = false;
         this.volume.HasError = false;
         this.errorProvider1.SetIconAlignment(this.volume, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
         this.volume.InvariantText = "4.0";
         this.volume.Location = new System.Drawing.Point(172, 66);
         this.volume.Maximum = 999.9F;
         this.volume.Minimum = 0.1F;
         this.volume.Name = "volume";
         this.volume.OffIsZero = false;
         this.volume.Offline = false;
         this.volume.ReadOnly = true;
         this.volume.Size = new System.Drawing.Size(48, 20);
         this.volume.TabIndex = 4;
         this.volume.Value = 4F;
         this.volume.Validating += new System.ComponentModel.CancelEventHandler(this.volume_Validating);
         // 
         // time
         // 
         this.time.BackColor = System.Drawing.Color.LightGray;
         this.time.Exclusive = false;
         this.time.HasError = false;
         this.errorProvider1.SetIconAlignment(this.time, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
         this.time.InvariantText = "1.0";
         this.time.Location = new System.Drawing.Point(172, 92);
         this.time.Maximum = 999.9F;
         this.time.Minimum = 0.1F;
         this.time.Name = "time";
         this.time.OffIsZero = false;
         this.time.Offline = false;
         this.time.ReadOnly = true;
         this.time.Size = new System.Drawing.Size(48, 20);
         this.time.TabIndex = 7;
         this.time.Value = 1F;
         this.time.Validating += new System.ComponentModel.CancelEventHandler(this.time_Validating);
         // 
         // errorProvider1
         // 
         this.errorProvider1.ContainerControl = this;
         // 
         // SSVConfig
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(292, 193);
         this.ControlBox = false;
         this.Controls.Add(this.time);
         this.Controls.Add(this.volume);
         this.Controls.Add(this.flowRate);
         this.Controls.Add(this.consoleLabel3);
         this.Controls.Add(this.consoleLabel2);
         this.Controls.Add(this.consoleLabel4);
         this.Controls.Add(this.consoleLabel1);
         this.Controls.Add(this.timeRadioButton);
         this.Controls.Add(this.volumeRadioButton);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.okButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "SSVConfig";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Configure Solvent Selection Flush";
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.timeRadioButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.volumeRadioButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
		#endregion

      #endregion

   }
}
