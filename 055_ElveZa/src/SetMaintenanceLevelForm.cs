/*
 * A small tool-window dialog that lets the user switch a maintenance counter's threshold on or off
 * and edit its value. The constructors copy the prompt, units, decimal places, threshold and
 * enabled state into the controls, place the window near the mouse, and save the current F1 help
 * ID before installing one for this dialog. The Closed handler puts the saved help ID back. OK,
 * Cancel and the toolbar set DialogResult, and public properties expose the edited level and its
 * bounds. Exceptions thrown while building the form are logged and not rethrown.
 */
namespace ElveZa
{
	using System;
	using System.Windows.Forms;

	public class SetMaintenanceLevelForm : ConsoleForm
	{
		/// <summary>
		/// Its checked state backs LevelEnabled and enables the value box and units label;
		/// unchecking it also resets Setting to 0.
		/// </summary>
		private ConsoleCheckBox enable;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private global::ElveZa.ConsoleTextBox levelValue;
		private global::ElveZa.ConsoleLabel levelUnits;
		private System.Windows.Forms.ImageList imageList1;
		private MaintenanceCounterControl counterControl;
        private ParameterToolbar toolBar1;
		#endregion

		/// <summary>
		/// The help filename and keyword that were active before this dialog opened, filled by
		/// GetHelpID in the constructors and restored when the form closes; the parameterless
		/// constructor leaves both null.
		/// </summary>
		private string previousFilename;
		private string previousKeyword;

		public SetMaintenanceLevelForm()
		{
			// Builds the controls only; an exception is logged and swallowed, so the form can end
			// up partly built.
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        /// <summary>
        /// Units come from the units parameter rather than the counter, and levelValue keeps its
        /// designer decimal places.
        /// </summary>
        public SetMaintenanceLevelForm(string title, string prompt,
			string units, MaintenanceCounterControl counter, string filename, string keyword)
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				this.Prompt = prompt;
				this.Units = units;
                // If assigning LevelEnabled changes the checkbox state, enable_CheckedChanged
                // runs: checking selects the value text, and unchecking writes 0 back into
                // Setting.
                this.Setting = counter.Threshold;
                this.LevelEnabled = counter.HasThreshold;
				this.counterControl = counter;
				SetWindowLocation();
                // GetHelpID has to run before SetHelpID so that the saved ID is the earlier one
                // and not this dialog's.
                F1HelpFilter.GetHelpID( ref this.previousFilename, ref this.previousKeyword );
                F1HelpFilter.SetHelpID(this, filename, keyword);
				
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        /// <summary>
        /// Units and decimal places are taken from the counter itself.
        /// </summary>
        public SetMaintenanceLevelForm(string prompt, 
            MaintenanceCounterControl counter, string filename, string keyword)
        {
            try
            {
                // Required for Windows Form Designer support
                InitializeComponent();

                this.Prompt = prompt;
                this.Units = counter.Units;
                this.levelValue.DecimalPlaces = counter.DecimalPlaces;
                this.Setting = counter.Threshold;
                this.LevelEnabled = counter.HasThreshold;
                this.counterControl = counter;
                SetWindowLocation();
                F1HelpFilter.GetHelpID(ref this.previousFilename, ref this.previousKeyword);
                F1HelpFilter.SetHelpID(this, filename, keyword);

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        
        /// <summary>
        /// Same as the previous constructor, but it also hands the chm file name to SetHelpID.
        /// </summary>
        public SetMaintenanceLevelForm(string prompt,
            MaintenanceCounterControl counter, string filename, string keyword, string chmFileName)
        {
            try
            {
                // Required for Windows Form Designer support
                InitializeComponent();

                this.Prompt = prompt;
                this.Units = counter.Units;
                this.levelValue.DecimalPlaces = counter.DecimalPlaces;
                this.Setting = counter.Threshold;
                this.LevelEnabled = counter.HasThreshold;
                this.counterControl = counter;
                SetWindowLocation();
                F1HelpFilter.GetHelpID( ref this.previousFilename, ref this.previousKeyword );
                F1HelpFilter.SetHelpID(this, filename, keyword, chmFileName );

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
		
		/// <summary>
		/// Sets up only help and location; prompt, units and level keep their designer defaults.
		/// </summary>
		public SetMaintenanceLevelForm(string filename, string keyword)
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				SetWindowLocation();
                F1HelpFilter.GetHelpID( ref this.previousFilename, ref this.previousKeyword );
                F1HelpFilter.SetHelpID(this, filename, keyword);
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        /// <summary>
        /// The help topic is set through IdentityInfo instead of a filename and keyword.
        /// </summary>
        public SetMaintenanceLevelForm(string prompt,
            MaintenanceCounterControl counter, IdentityInfo identityInfo, string helpTopicIdentifier)
        {
            try
            {
                // Required for Windows Form Designer support
                InitializeComponent();

                this.Prompt = prompt;
                this.Units = counter.Units;
                this.levelValue.DecimalPlaces = counter.DecimalPlaces;
                this.Setting = counter.Threshold;
                this.LevelEnabled = counter.HasThreshold;
                this.counterControl = counter;
                SetWindowLocation();
                F1HelpFilter.GetHelpID(ref this.previousFilename, ref this.previousKeyword);
                F1HelpFilter.SetHelpID(identityInfo, this, helpTopicIdentifier);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

		#region Misc
		/// <summary>
		/// Centres the form horizontally on the pointer, 16 pixels below it, then clamps it into
		/// the primary screen's working area with a 10-pixel margin. With a working area 1920 wide,
		/// a form 300 wide and the mouse at x 1850, x becomes 1850 − 150 = 1700, which exceeds xMax
		/// = 1920 − 300 − 10 = 1610, so 1610 is used.
		/// </summary>
		private void SetWindowLocation()
		{
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Light);

			int width = Control.MousePosition.X - this.Width / 2;
			int height = Control.MousePosition.Y + 16;

			System.Drawing.Rectangle screenRect = Screen.PrimaryScreen.WorkingArea;

			//ensure that the form does not exceed the boundaries of the screen after assigning new Location
			int xMin = screenRect.Left + 10;
			int xMax = screenRect.Right - this.Width - 10;
			int yMin = screenRect.Top + 10;
			int yMax = screenRect.Bottom - this.Height - 10;

			// The minimum is tested first, so if the form is wider than the working area, xMax is
			// below xMin and a point left of xMin ends at xMin.
			if (width < xMin)
				width = xMin;
			else if (width > xMax)
				width = xMax;

			if (height < yMin)
				height = yMin;
			else if (height > yMax)
				height = yMax;

			this.Location = new System.Drawing.Point(width, height);
		}
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Construcotr Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMaintenanceLevelForm));
			this.enable = new ElveZa.ConsoleCheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.levelValue = new global::ElveZa.ConsoleTextBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.levelUnits = new global::ElveZa.ConsoleLabel();
			this.toolBar1 = new ElveZa.ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.enable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.levelValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.levelUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// enable
			// 
			this.enable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.enable.ConsoleBackStyle = ElveZa.BackgroundStyleType.Light;
			this.enable.ConsoleFontStyle = ElveZa.FontStyleType.SummaryData;
			this.enable.Exclusive = false;
			resources.ApplyResources(this.enable, "enable");
			this.enable.ForeColor = System.Drawing.Color.Navy;
			this.enable.HasError = false;
			this.enable.Name = "enable";
			this.enable.Offline = false;
			this.enable.ToolTip = "";
			this.enable.UseVisualStyleBackColor = false;
			this.enable.CheckedChanged += new System.EventHandler(this.enable_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// levelValue
			// 
			resources.ApplyResources(this.levelValue, "levelValue");
			this.levelValue.BackColor = System.Drawing.Color.White;
			this.levelValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.levelValue.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
			this.levelValue.ConsoleFontStyle = ElveZa.FontStyleType.SummaryDataHeading;
			this.levelValue.Exclusive = false;
			this.levelValue.ForeColor = System.Drawing.Color.Navy;
			this.levelValue.HasError = false;
			this.levelValue.InitializationType = global::ElveZa.ConsoleTextBox.InitializationTypeEnum.Blank;
			this.levelValue.InvariantText = "0.0";
			this.levelValue.Name = "levelValue";
			this.levelValue.OffIsZero = false;
			this.levelValue.Offline = false;
			this.levelValue.ToolTip = "";
			this.levelValue.ValidationElement = null;
			this.levelValue.ValidationSchema = null;
			this.levelValue.ValidationXPath = null;
			this.levelValue.Value = 0F;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// levelUnits
			// 
			resources.ApplyResources(this.levelUnits, "levelUnits");
			this.levelUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.levelUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Light;
			this.levelUnits.ConsoleFontStyle = ElveZa.FontStyleType.SummaryDataHeading;
			this.levelUnits.DecimalPlaces = -1;
			this.levelUnits.Exclusive = false;
			this.levelUnits.ForeColor = System.Drawing.Color.Navy;
			this.levelUnits.Name = "levelUnits";
			this.levelUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
			this.levelUnits.Offline = false;
			this.levelUnits.WordWrap = false;
			// 
			// toolBar1
			// 
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// SetMaintenanceLevelForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.levelUnits);
			this.Controls.Add(this.levelValue);
			this.Controls.Add(this.enable);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetMaintenanceLevelForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.SetMaintenanceLevelForm_Deactivate);
			this.Closed += new System.EventHandler(this.SetMaintenanceLevelForm_Closed);
			this.Activated += new System.EventHandler(this.SetMaintenanceLevelForm_Activated);
			this.Load += new System.EventHandler(this.SetMaintenanceLevelForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.enable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.levelValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.levelUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void levelUnits_Click(object sender, System.EventArgs e)
		{
		
		}

		private void SetMaintenanceLevelForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// DialogResult is reset to None first so that a value with an error leaves the dialog
		/// open; a blank value closes it with Cancel rather than OK.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.None;
			if( !levelValue.HasError ) {
				this.DialogResult = levelValue.IsBlank ? DialogResult.Cancel : DialogResult.OK;
				this.Close();
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void enable_CheckedChanged(object sender, System.EventArgs e)
		{

			levelValue.Enabled = enable.Checked;
			levelUnits.Enabled = enable.Checked;

			if( enable.Checked ) {
				levelValue.SelectAll();
				levelValue.Focus();
			} else {
				Setting = 0;
			}
		}

		/// <summary>
		/// Dispatches on the clicked toolbar's Tag string; a sender that isn't a ParameterToolbar,
		/// or an unknown tag, does nothing. For "ok", focus moves to the OK button before the OK
		/// logic runs.
		/// </summary>
		private void toolBar1_Click(object sender, System.EventArgs e)
		{
            ParameterToolbar toolbar = sender as ParameterToolbar;
            if (toolbar != null) {
                switch ((string)toolbar.Tag) {
                    case "ok":
                        okButton.Focus();  
                        okButton_Click(sender, null);
                        break;
                    case "cancel":
                        cancelButton_Click(sender, null);
                        break;
                    case "help":
                        F1HelpFilter.ShowContextHelp();
                        break;
                    default:
                        break;
                }
            }
		}

		private void SetMaintenanceLevelForm_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void SetMaintenanceLevelForm_Activated(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Restores the help ID saved at construction, so F1 help goes back to the caller's topic.
        /// </summary>
        private void SetMaintenanceLevelForm_Closed( object sender, EventArgs e )
        {
            F1HelpFilter.SetPreviousHelpID( this.previousFilename, this.previousKeyword );
        }

		#region Public Properties

		/// <summary>
		/// Write-only; the value is passed as the format argument to the localized prompt resource
		/// and shown as the checkbox text.
		/// </summary>
		public string Prompt
		{
			set
			{ 
				enable.Text = String.Format(global::ElveZa.Resources.GetString("MaintenanceLevel_Prompt"), value);
			}
		}

		public string Units
		{
			set
			{ 
				levelUnits.Text = value;
			}
		}

		public string Title
		{
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// The setter enables the value box and units label directly, because CheckedChanged does
		/// not fire when the checked state is already equal to value.
		/// </summary>
		public bool LevelEnabled
		{
			get
			{
				return enable.Checked;
			}
			set
			{ 
				enable.Checked = value;
				levelValue.Enabled = value;
				levelUnits.Enabled = value;
			}
		}

		/// <summary>
		/// Getter and setter procedures for the level property
		/// </summary>
		public double Setting
		{
			get
			{
				return Convert.ToDouble(levelValue.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
			}
			set
			{ 
				levelValue.Text = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Maximum and Minimum pass straight through to levelValue's bounds.
		/// </summary>
		public float Maximum
		{
			get
			{
				return levelValue.Maximum;
			}
			set
			{ 
				levelValue.Maximum = value;
			}
		}
			
		public float Minimum
		{
			get
			{
				return levelValue.Minimum;
			}
			set
			{ 
				levelValue.Minimum = value;
			}
		}
	
		#endregion
	}
}
