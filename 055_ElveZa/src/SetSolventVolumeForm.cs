/*
 * Shows and edits a solvent counter's start volume, warning level, warning-enabled flag and
 * current volume in a small dialog. The second constructor copies the counter's values into the
 * text boxes through the properties. It then places the window near the mouse and registers help.
 * Each activation sets the title from a resource format string and the solvent name, then focuses
 * and selects a text box. OK checks the invariant-text values and closes with DialogResult.OK only
 * if every check passes; Cancel closes with DialogResult.Cancel.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using Talrelor.Controls;
#endregion

namespace ElveZa
{
	/// <summary>
	/// Summary description for SetSolventVolumeForm.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class SetSolventVolumeForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ErrorProvider errorProvider1;
		private ImageList imageList1;
        private Button cancelButton;
        private Button okButton;
        private ConsoleTextBox startVolume;
        private ConsoleTextBox warningLevel;
        private ConsoleTextBox currentVolume;
        private ConsoleLabel warningLevelLabel;
        private ConsoleLabel startVolumeLabel;
        private ConsoleLabel currentVolumeLabel;
        private ConsoleLabel warningLevelUnits;
        private ConsoleLabel startVolumeUnits;
        private ConsoleLabel currentVolumeUnits;
        private IContainer components;
        private TextBox initialFocusControl;
        private string filename;
        private string keyword;
        private ParameterToolbar toolBar1;
        private ConsoleCheckBox enableWarningCheckBox;
        private int solventID = 0;
        private CounterControl solventCounter;
        private string solventName = null;
	
		/// <summary>
		/// Default constructor. Public and parameterless, because we need to
        /// be able to load this window with it.
		/// </summary>
		public SetSolventVolumeForm()
		{
			// Any exception thrown while building the controls is discarded, so the form keeps
			// whatever controls were created before the failure.
			try
			{
				InitializeComponent();
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
        /// Construct the Set Solvent Volume Dialog box
		/// </summary>
		/// <param name="solventControl">
		///     <para>
		///     The solvent counter whose volumes are shown and edited.
		///     </para>
		/// </param>
		/// <param name="myID">
		///     <para>
		///     The solvent identifier.
		///     </para>
		/// </param>
		/// <param name="myName">
		///     <para>
		///     The solvent name shown in the title.
		///     </para>
		/// </param>
		/// <param name="filename">
		///     <para>
		///     The help file name.
		///     </para>
		/// </param>
		/// <param name="keyword">
		///     <para>
		///     The help keyword.
		///     </para>
		/// </param>
		/// <Remarks>
		/// 
		/// <para>
		/// This function is used to create the Set Solvent Volume Dialog box.
		/// </para>
		/// 
		/// </Remarks>
        public SetSolventVolumeForm(CounterControl solventControl, int myID, string myName, string filename, string keyword)
        {
            // InitializeComponent must run before the property setters, because they write into
            // the text boxes it creates. An exception logs and skips every later step, so location
            // and help may then stay unset.
            try
            {
                InitializeComponent();
                solventCounter = solventControl;
                solventID = myID;
                solventName = myName;
                StartVolume = solventControl.SetPoint;
                WarningLevel = solventControl.WarningPoint;
                // The setter also enables or disables the warning controls. Setting Checked to
                // true from the default false raises enable_CheckedChanged, which focuses the
                // warning box.
                LevelEnabled = solventControl.EnableWarningPoint;
                CurrentVolume = solventControl.Value;
                // Needs the form's Width and Height, which InitializeComponent sets from
                // resources, so it must come after it.
                SetWindowLocation();
                F1HelpFilter.SetHelpID(this, filename, keyword);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        #region Properties
        /// <summary>
        /// The getter parses Text with the current culture and the setter writes Convert.ToString,
        /// also current culture, so values round-trip in one culture. Empty or non-numeric text
        /// makes the getter throw FormatException.
        /// </summary>
        public double StartVolume
        {
            get
            {
                return Convert.ToDouble(startVolume.Text, NumberFormatInfo.CurrentInfo);
            }
            set
            {
                startVolume.Text = Convert.ToString(value);
            }
        }

        public double CurrentVolume
        {
            get
            {
                return Convert.ToDouble(currentVolume.Text, NumberFormatInfo.CurrentInfo);
            }
            set
            {
                currentVolume.Text = Convert.ToString(value);
            }
        }

        public double WarningLevel
        { 
            get
            {
                return Convert.ToDouble(warningLevel.Text, NumberFormatInfo.CurrentInfo);
            }
            set
            {
                warningLevel.Text = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The setter keeps the warning text box, its units and its label enabled in step with the
        /// check box, as enable_CheckedChanged does for user clicks.
        /// </summary>
        public bool LevelEnabled
        {
            get
            {
                return enableWarningCheckBox.Checked;
            }
            set
            {
                enableWarningCheckBox.Checked = value;
                warningLevel.Enabled = value;
                warningLevelUnits.Enabled = value;
                warningLevelLabel.Enabled = value;
            }
        }
        #endregion


        ///<summary>Locate the form at the location of the mouse.</summary>
        private void SetWindowLocation()
        {
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.White);
            // The window is centred horizontally on the mouse and placed 16 pixels below it.
            // Example: mouse (800,500), form 300x200, working area 1920x1040 at origin gives left
            // 650, top 516, already inside the limits.
            int left = Control.MousePosition.X - this.Width / 2;
            int top = Control.MousePosition.Y + 16;
            Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
            int minLeft = rectangle.Left + 10;
            int maxLeft = rectangle.Right - this.Width - 10;
            int minTop = rectangle.Top + 10;
            int maxTop = rectangle.Bottom - this.Height - 10;
            // Only one bound applies per axis. If the form is wider than the working area minus
            // 20, maxLeft is below minLeft, and a left below minLeft is set to minLeft; a larger
            // left is set to maxLeft.
            if (left < minLeft) left = minLeft; else if (left > maxLeft) left = maxLeft;
            if (top < minTop) top = minTop; else if (top > maxTop) top = maxTop;
            this.Location = new Point(left, top);
        }

		/// <summary>
		/// Called when the dialog box is disposed.
		/// </summary>
		/// <param name="disposing" type="bool">
		///     <para>
		///     A boolean indicating if the objects need to be disposed.
		///     </para>
		/// </param>
		/// <Remarks>
		/// 
		/// <para>
		/// This function is used to dispose the objects used in the Set Solvent Volume dialog box.
		/// </para>
		/// 
		/// </Remarks>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// components owns errorProvider1 and imageList1, which were created with it as
				// their container; exceptions during disposal are swallowed.
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception )
			{
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.SetSolventVolumeForm));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.startVolumeLabel = new ElveZa.ConsoleLabel();
            this.warningLevelLabel = new ElveZa.ConsoleLabel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.warningLevel = new ElveZa.ConsoleTextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new ElveZa.ParameterToolbar();
            this.startVolume = new ElveZa.ConsoleTextBox();
            this.warningLevelUnits = new ElveZa.ConsoleLabel();
            this.startVolumeUnits = new ElveZa.ConsoleLabel();
            this.enableWarningCheckBox = new ElveZa.ConsoleCheckBox();
            this.currentVolumeUnits = new ElveZa.ConsoleLabel();
            this.currentVolume = new ElveZa.ConsoleTextBox();
            this.currentVolumeLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolumeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevelLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevelUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolumeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableWarningCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolumeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolumeLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // startVolumeLabel
            // 
            this.startVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.startVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.startVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.startVolumeLabel.DecimalPlaces = -1;
            this.startVolumeLabel.Exclusive = false;
            resources.ApplyResources(this.startVolumeLabel, "startVolumeLabel");
            this.startVolumeLabel.ForeColor = System.Drawing.Color.Navy;
            this.startVolumeLabel.Name = "startVolumeLabel";
            this.startVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.startVolumeLabel.Offline = false;
            this.startVolumeLabel.WordWrap = false;
            // 
            // warningLevelLabel
            // 
            this.warningLevelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.warningLevelLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.warningLevelLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.warningLevelLabel.DecimalPlaces = -1;
            this.warningLevelLabel.Exclusive = false;
            resources.ApplyResources(this.warningLevelLabel, "warningLevelLabel");
            this.warningLevelLabel.ForeColor = System.Drawing.Color.Navy;
            this.warningLevelLabel.Name = "warningLevelLabel";
            this.warningLevelLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.warningLevelLabel.Offline = false;
            this.warningLevelLabel.WordWrap = false;
            // 
            // cancelButton
            // 
            this.cancelButton.CausesValidation = false;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // warningLevel
            // 
            this.warningLevel.BackColor = System.Drawing.Color.White;
            this.warningLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.warningLevel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.warningLevel.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.warningLevel.DecimalPlaces = 3;
            this.warningLevel.Exclusive = false;
            resources.ApplyResources(this.warningLevel, "warningLevel");
            this.warningLevel.ForeColor = System.Drawing.Color.Navy;
            this.warningLevel.HasError = false;
            this.warningLevel.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.IntegerOrFloat;
            this.warningLevel.InvariantText = "0.000";
            this.warningLevel.Maximum = 100F;
            this.warningLevel.Minimum = 0F;
            this.warningLevel.Name = "warningLevel";
            this.warningLevel.OffIsZero = false;
            this.warningLevel.Offline = false;
            this.warningLevel.ToolTip = "";
            this.warningLevel.ValidationElement = null;
            this.warningLevel.ValidationSchema = null;
            this.warningLevel.ValidationXPath = null;
            this.warningLevel.Value = 0F;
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
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.toolBar1.CausesValidation = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.TabStop = false;
            this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
            // 
            // startVolume
            // 
            this.startVolume.BackColor = System.Drawing.Color.White;
            this.startVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.startVolume.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.startVolume.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.startVolume.DecimalPlaces = 3;
            this.startVolume.Exclusive = false;
            resources.ApplyResources(this.startVolume, "startVolume");
            this.startVolume.ForeColor = System.Drawing.Color.Navy;
            this.startVolume.HasError = false;
            this.startVolume.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.IntegerOrFloat;
            this.startVolume.InvariantText = "0.000";
            this.startVolume.Maximum = 100F;
            this.startVolume.Minimum = 0F;
            this.startVolume.Name = "startVolume";
            this.startVolume.OffIsZero = false;
            this.startVolume.Offline = false;
            this.startVolume.ToolTip = "";
            this.startVolume.ValidationElement = null;
            this.startVolume.ValidationSchema = null;
            this.startVolume.ValidationXPath = null;
            this.startVolume.Value = 0F;
            // 
            // warningLevelUnits
            // 
            resources.ApplyResources(this.warningLevelUnits, "warningLevelUnits");
            this.warningLevelUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.warningLevelUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.warningLevelUnits.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.warningLevelUnits.DecimalPlaces = -1;
            this.warningLevelUnits.Exclusive = false;
            this.warningLevelUnits.ForeColor = System.Drawing.Color.Navy;
            this.warningLevelUnits.Name = "warningLevelUnits";
            this.warningLevelUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.warningLevelUnits.Offline = false;
            this.warningLevelUnits.WordWrap = false;
            // 
            // startVolumeUnits
            // 
            resources.ApplyResources(this.startVolumeUnits, "startVolumeUnits");
            this.startVolumeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.startVolumeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.startVolumeUnits.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.startVolumeUnits.DecimalPlaces = -1;
            this.startVolumeUnits.Exclusive = false;
            this.startVolumeUnits.ForeColor = System.Drawing.Color.Navy;
            this.startVolumeUnits.Name = "startVolumeUnits";
            this.startVolumeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.startVolumeUnits.Offline = false;
            this.startVolumeUnits.WordWrap = false;
            // 
            // enableWarningCheckBox
            // 
            resources.ApplyResources(this.enableWarningCheckBox, "enableWarningCheckBox");
            this.enableWarningCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.enableWarningCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.enableWarningCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.enableWarningCheckBox.Exclusive = false;
            this.enableWarningCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.enableWarningCheckBox.HasError = false;
            this.enableWarningCheckBox.Name = "enableWarningCheckBox";
            this.enableWarningCheckBox.Offline = false;
            this.enableWarningCheckBox.ToolTip = "";
            this.enableWarningCheckBox.UseVisualStyleBackColor = false;
            this.enableWarningCheckBox.CheckedChanged += new System.EventHandler(this.enable_CheckedChanged);
            // 
            // currentVolumeUnits
            // 
            resources.ApplyResources(this.currentVolumeUnits, "currentVolumeUnits");
            this.currentVolumeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.currentVolumeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.currentVolumeUnits.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.currentVolumeUnits.DecimalPlaces = -1;
            this.currentVolumeUnits.Exclusive = false;
            this.currentVolumeUnits.ForeColor = System.Drawing.Color.Navy;
            this.currentVolumeUnits.Name = "currentVolumeUnits";
            this.currentVolumeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.currentVolumeUnits.Offline = false;
            this.currentVolumeUnits.WordWrap = false;
            // 
            // currentVolume
            // 
            this.currentVolume.BackColor = System.Drawing.Color.White;
            this.currentVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.currentVolume.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.currentVolume.ConsoleFontStyle = ElveZa.FontStyleType.DataValue;
            this.currentVolume.DecimalPlaces = 3;
            this.currentVolume.Exclusive = false;
            resources.ApplyResources(this.currentVolume, "currentVolume");
            this.currentVolume.ForeColor = System.Drawing.Color.Navy;
            this.currentVolume.HasError = false;
            this.currentVolume.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.IntegerOrFloat;
            this.currentVolume.InvariantText = "0.000";
            this.currentVolume.Maximum = 100F;
            this.currentVolume.Minimum = 0F;
            this.currentVolume.Name = "currentVolume";
            this.currentVolume.OffIsZero = false;
            this.currentVolume.Offline = false;
            this.currentVolume.ToolTip = "";
            this.currentVolume.ValidationElement = null;
            this.currentVolume.ValidationSchema = null;
            this.currentVolume.ValidationXPath = null;
            this.currentVolume.Value = 0F;
            // 
            // currentVolumeLabel
            // 
            this.currentVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.currentVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            this.currentVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.currentVolumeLabel.DecimalPlaces = -1;
            this.currentVolumeLabel.Exclusive = false;
            resources.ApplyResources(this.currentVolumeLabel, "currentVolumeLabel");
            this.currentVolumeLabel.ForeColor = System.Drawing.Color.Navy;
            this.currentVolumeLabel.Name = "currentVolumeLabel";
            this.currentVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.currentVolumeLabel.Offline = false;
            this.currentVolumeLabel.WordWrap = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ControlBox = false;
            this.Controls.Add(this.currentVolumeUnits);
            this.Controls.Add(this.currentVolume);
            this.Controls.Add(this.currentVolumeLabel);
            this.Controls.Add(this.enableWarningCheckBox);
            this.Controls.Add(this.startVolumeUnits);
            this.Controls.Add(this.warningLevelUnits);
            this.Controls.Add(this.startVolume);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.warningLevel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.warningLevelLabel);
            this.Controls.Add(this.startVolumeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetSolventVolumeForm";
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.SetSolventVolumeForm_Deactivate);
            this.Activated += new System.EventHandler(this.SetSolventVolumeForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolumeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevelLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningLevelUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startVolumeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableWarningCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolumeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentVolumeLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Control Event Handlers

        /// <summary>
        /// Handle the ok_click button event. This happens when the ok button is pressed
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Reads InvariantText with the invariant culture, so these checks do not depend on the
            // user's decimal separator, unlike the public properties.
            bool success = true;
            float level = 0;
            bool levelCheckBoxValue = false;
            float myWarningLevel = 0;
            float currentVolume = 0;

            try
            {
                // A value that fails to parse jumps to the catch, which leaves the dialog open
                // without any message.
                level = (float)Convert.ToDouble(startVolume.InvariantText, NumberFormatInfo.InvariantInfo);
                levelCheckBoxValue = enableWarningCheckBox.Checked;
                currentVolume = (float)Convert.ToDouble(this.currentVolume.InvariantText, NumberFormatInfo.InvariantInfo);
                // Both checks sit inside this branch, so they run only while the warning is
                // enabled, and both messages can appear in one click. Example: start 10, warning
                // 12 fails; start 10, warning 2, current 10 passes, since 10 > 10 is false.
                if (levelCheckBoxValue == true)		//if check box is checked
                {
                    myWarningLevel = (float)Convert.ToDouble(warningLevel.InvariantText, NumberFormatInfo.InvariantInfo);
                    if (myWarningLevel > level)	//and the warning level is more than the start volume
                    {
                        AcquityMessageBox.Show(Resources.GetString("SolventVolumeThreshold_InvalidValue"), Resources.GetString("ErrorCaption"), System.Windows.Forms.MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
                        success = false;
                    }
                    if (currentVolume > level)
                    {
                        AcquityMessageBox.Show(Resources.GetString("SolventVolume_InvalidValue"), Resources.GetString("ErrorCaption"), System.Windows.Forms.MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
                        success = false;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            if (success)
            {
                // okButton has DialogResult.None in the designer, so this assignment is the only
                // way OK closes the dialog.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Handle the cancel_click button event. This happens when the cancel button is pressed
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// When the dialog learns it has focus, set up the title and the initial focus.
        /// </summary>
        private void SetSolventVolumeForm_Activated(object sender, System.EventArgs e)
        {
            // Runs on every activation, so the title is rebuilt and focus returns to
            // initialFocusControl each time the dialog regains focus.
            String SolventFilters = Resources.GetString("SetSolventVolumeForm");
            this.Text = string.Format(SolventFilters, solventName);
            startVolumeLabel.Visible = true;
            startVolume.Visible = true;
            warningLevel.Minimum = 0;
            warningLevel.Maximum = 100;
            startVolume.DecimalPlaces = 3;
            // Falls back to the start volume box when SetFocus was not called or matched no
            // control.
            if (initialFocusControl == null) initialFocusControl = startVolume;
            initialFocusControl.SelectAll();
            initialFocusControl.Focus();
            // Saves the current help file and keyword into the fields, then points help at this
            // dialog's topic. The Deactivate handler restores the saved pair through
            // SetPreviousHelpID.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, filename, "Set_Solvent_Volume_Form.htm");
        }

        private void enable_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking resets WarningLevel to 0 through the property; checking moves the user
            // straight into the warning box.
            warningLevel.Enabled = enableWarningCheckBox.Checked;
            warningLevelUnits.Enabled = enableWarningCheckBox.Checked;
            warningLevelLabel.Enabled = enableWarningCheckBox.Checked;
            if(enableWarningCheckBox.Checked)
            {
                warningLevel.SelectAll();
                warningLevel.Focus();
            }
            else WarningLevel = 0;
        }

        private void toolBar1_Click(object sender, System.EventArgs e)
        {
            // Dispatches on the toolbar's Tag string; any other Tag value, or a sender that is not
            // a ParameterToolbar, does nothing.
            ParameterToolbar tempToolBar = sender as ParameterToolbar;
            if (tempToolBar != null)
            {
                switch ((string)tempToolBar.Tag)
                {
                    case "ok":
                        // Moving focus to OK first lets the edited text box lose focus, and run
                        // any validation, before okButton_Click reads the values.
                        okButton.Focus();
                        okButton_Click(sender, null);
                        break;
                    case "cancel":
                        cancelButton_Click(sender, null);
                        break;
                    case "help":
                        F1HelpFilter.ShowContextHelp();
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Set the Focus to the specified Control
        /// </summary>
        /// <param name="controlName" type="string">
        /// The name of the control on which to set the focus
        /// </param>
        public void SetFocus(string controlName)
        {
            // Searches only the form's direct children for the first TextBox with this name. If
            // none matches, the field stays null and activation falls back to startVolume. The
            // result only matters if set before the next activation.
            initialFocusControl = null;
            foreach (Control ctl in this.Controls)
            {
                if (ctl is System.Windows.Forms.TextBox && ctl.Name == controlName)
                {
                    initialFocusControl = (System.Windows.Forms.TextBox)ctl;
                    break;
                }
            }
        }

        private void SetSolventVolumeForm_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the help file and keyword saved in the Activated handler.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

    }
}
