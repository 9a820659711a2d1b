/*
 * Lets the user pick, type, edit, save or delete a named calibration speed entry, which is a pair
 * of slowest ("Start") and fastest ("End") scan speeds in Da/s kept in
 * IntelliStartConfiguration.Instance.CustomConfigurations. A constructor chooses the "Calibration
 * Speed" or "Calibration Speed Extended" category, fills the name dropdown from it and loads the
 * default speeds. Key-up, selection and text-change events all lead to EnableControls, which sets
 * the buttons and speed boxes from the entry's read-only flag and from whether the shown values
 * match the stored ones. Save and delete write straight into the shared configuration dictionaries
 * and set the flag exposed by ConfigurationChanged.
 */
namespace ElveZa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form for creating a custom calibration speed
    /// </summary>
    public class CustomCalibrationSpeed : ConsoleForm
    {
        /// <summary>
        /// The control collection
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The configuration name and speed group box
        /// </summary>
        private ConsoleGroupBox calibrationSpeedGroupbox;
        /// <summary>
        /// The fast units label
        /// </summary>
        private ConsoleLabel highSpeedUnitsLabel;
        /// <summary>
        /// The slow units label
        /// </summary>
        private ConsoleLabel lowSpeedUnitsLabel;
        /// <summary>
        /// The fast scan speed label
        /// </summary>
        private ConsoleLabel highSpeedLabel;
        /// <summary>
        /// The slow scan speed label
        /// </summary>
        private ConsoleLabel lowSpeedLabel;
        /// <summary>
        /// The configuration name label
        /// </summary>
        private ConsoleLabel nameLabel;
        /// <summary>
        /// The fast scan speed
        /// </summary>
        private ConsoleTextBox highSpeed;
        /// <summary>
        /// The slow scan speed
        /// </summary>
        private ConsoleTextBox lowSpeed;
        /// <summary>
        /// The delete button
        /// </summary>
        private ConsoleButton deleteButton;
        /// <summary>
        /// The save button
        /// </summary>
        private ConsoleButton saveButton;
        /// <summary>
        /// The configuration names
        /// </summary>
        private ConsoleDropdown nameDropdown;

        /// <summary>
        /// Indicates whether configuration changes have been made
        /// </summary>
        private bool configurationChanged;

        /// <summary>
        /// Indicates whether the instrument has an extended scan range
        /// </summary>
        private bool IsExtended;

        #region Window Deconstructor

        /// <summary>
        /// Dispose off the components.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components stays null when the designer created no container, and managed parts are
            // released only on an explicit Dispose call, not on the finalizer path.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // Base disposal runs in every case, including when disposing is false.
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// This method defines the location and size of all the controls on the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.calibrationSpeedGroupbox = new ElveZa.ConsoleGroupBox();
            this.highSpeedUnitsLabel = new ElveZa.ConsoleLabel();
            this.lowSpeedUnitsLabel = new ElveZa.ConsoleLabel();
            this.highSpeedLabel = new ElveZa.ConsoleLabel();
            this.lowSpeedLabel = new ElveZa.ConsoleLabel();
            this.nameLabel = new ElveZa.ConsoleLabel();
            this.highSpeed = new ElveZa.ConsoleTextBox();
            this.lowSpeed = new ElveZa.ConsoleTextBox();
            this.deleteButton = new ElveZa.ConsoleButton();
            this.saveButton = new ElveZa.ConsoleButton();
            this.nameDropdown = new ElveZa.ConsoleDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationSpeedGroupbox)).BeginInit();
            this.calibrationSpeedGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeedUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeedUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // calibrationSpeedGroupbox
            // 
            this.calibrationSpeedGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.calibrationSpeedGroupbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.calibrationSpeedGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.calibrationSpeedGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.calibrationSpeedGroupbox.Controls.Add(this.highSpeedUnitsLabel);
            this.calibrationSpeedGroupbox.Controls.Add(this.lowSpeedUnitsLabel);
            this.calibrationSpeedGroupbox.Controls.Add(this.highSpeedLabel);
            this.calibrationSpeedGroupbox.Controls.Add(this.lowSpeedLabel);
            this.calibrationSpeedGroupbox.Controls.Add(this.nameLabel);
            this.calibrationSpeedGroupbox.Controls.Add(this.highSpeed);
            this.calibrationSpeedGroupbox.Controls.Add(this.lowSpeed);
            this.calibrationSpeedGroupbox.Controls.Add(this.deleteButton);
            this.calibrationSpeedGroupbox.Controls.Add(this.saveButton);
            this.calibrationSpeedGroupbox.Controls.Add(this.nameDropdown);
            this.calibrationSpeedGroupbox.Exclusive = false;
            this.calibrationSpeedGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.calibrationSpeedGroupbox.ForeColor = System.Drawing.Color.SlateGray;
            this.calibrationSpeedGroupbox.Location = new System.Drawing.Point(12, 12);
            this.calibrationSpeedGroupbox.Name = "calibrationSpeedGroupbox";
            this.calibrationSpeedGroupbox.Offline = false;
            this.calibrationSpeedGroupbox.Size = new System.Drawing.Size(545, 132);
            this.calibrationSpeedGroupbox.TabIndex = 0;
            this.calibrationSpeedGroupbox.TabStop = false;
            this.calibrationSpeedGroupbox.Text = "Calibration Speed";
            this.calibrationSpeedGroupbox.ToolTip = "";
            // 
            // highSpeedUnitsLabel
            // 
            this.highSpeedUnitsLabel.AutoSize = true;
            this.highSpeedUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.highSpeedUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.highSpeedUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.highSpeedUnitsLabel.DecimalPlaces = -1;
            this.highSpeedUnitsLabel.Exclusive = false;
            this.highSpeedUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.highSpeedUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.highSpeedUnitsLabel.Location = new System.Drawing.Point(193, 94);
            this.highSpeedUnitsLabel.Name = "highSpeedUnitsLabel";
            this.highSpeedUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.highSpeedUnitsLabel.Offline = false;
            this.highSpeedUnitsLabel.Size = new System.Drawing.Size(34, 13);
            this.highSpeedUnitsLabel.TabIndex = 9;
            this.highSpeedUnitsLabel.Text = "Da/s";
            this.highSpeedUnitsLabel.WordWrap = false;
            // 
            // lowSpeedUnitsLabel
            // 
            this.lowSpeedUnitsLabel.AutoSize = true;
            this.lowSpeedUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lowSpeedUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.lowSpeedUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.lowSpeedUnitsLabel.DecimalPlaces = -1;
            this.lowSpeedUnitsLabel.Exclusive = false;
            this.lowSpeedUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lowSpeedUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.lowSpeedUnitsLabel.Location = new System.Drawing.Point(193, 67);
            this.lowSpeedUnitsLabel.Name = "lowSpeedUnitsLabel";
            this.lowSpeedUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.lowSpeedUnitsLabel.Offline = false;
            this.lowSpeedUnitsLabel.Size = new System.Drawing.Size(34, 13);
            this.lowSpeedUnitsLabel.TabIndex = 6;
            this.lowSpeedUnitsLabel.Text = "Da/s";
            this.lowSpeedUnitsLabel.WordWrap = false;
            // 
            // highSpeedLabel
            // 
            this.highSpeedLabel.AutoSize = true;
            this.highSpeedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.highSpeedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.highSpeedLabel.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.highSpeedLabel.DecimalPlaces = -1;
            this.highSpeedLabel.Exclusive = false;
            this.highSpeedLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.highSpeedLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.highSpeedLabel.Location = new System.Drawing.Point(17, 94);
            this.highSpeedLabel.Name = "highSpeedLabel";
            this.highSpeedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.highSpeedLabel.Offline = false;
            this.highSpeedLabel.Size = new System.Drawing.Size(90, 13);
            this.highSpeedLabel.TabIndex = 7;
            this.highSpeedLabel.Text = "Fastest Speed:";
            this.highSpeedLabel.WordWrap = false;
            // 
            // lowSpeedLabel
            // 
            this.lowSpeedLabel.AutoSize = true;
            this.lowSpeedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lowSpeedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.lowSpeedLabel.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.lowSpeedLabel.DecimalPlaces = -1;
            this.lowSpeedLabel.Exclusive = false;
            this.lowSpeedLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lowSpeedLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.lowSpeedLabel.Location = new System.Drawing.Point(17, 67);
            this.lowSpeedLabel.Name = "lowSpeedLabel";
            this.lowSpeedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.lowSpeedLabel.Offline = false;
            this.lowSpeedLabel.Size = new System.Drawing.Size(92, 13);
            this.lowSpeedLabel.TabIndex = 4;
            this.lowSpeedLabel.Text = "Slowest Speed:";
            this.lowSpeedLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.SidebarGroupHead;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nameLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nameLabel.Location = new System.Drawing.Point(17, 34);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.nameLabel.Offline = false;
            this.nameLabel.Size = new System.Drawing.Size(42, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            this.nameLabel.WordWrap = false;
            // 
            // highSpeed
            // 
            this.highSpeed.BackColor = System.Drawing.Color.White;
            this.highSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.highSpeed.ConsoleBackStyle = ElveZa.BackgroundStyleType.SidebarControl;
            this.highSpeed.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.highSpeed.DecimalPlaces = 0;
            this.highSpeed.Exclusive = false;
            this.highSpeed.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.highSpeed.ForeColor = System.Drawing.Color.Navy;
            this.highSpeed.HasError = false;
            this.highSpeed.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Text;
            this.highSpeed.InvariantText = "10000";
            this.highSpeed.Location = new System.Drawing.Point(135, 90);
            this.highSpeed.Maximum = 10000F;
            this.highSpeed.Minimum = 101F;
            this.highSpeed.Name = "highSpeed";
            this.highSpeed.OffIsZero = false;
            this.highSpeed.Offline = false;
            this.highSpeed.Size = new System.Drawing.Size(52, 21);
            this.highSpeed.TabIndex = 8;
            this.highSpeed.Text = "10000";
            this.highSpeed.ToolTip = "";
            this.highSpeed.ValidationElement = null;
            this.highSpeed.ValidationSchema = null;
            this.highSpeed.ValidationXPath = null;
            this.highSpeed.Value = 10000F;
            this.highSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // lowSpeed
            // 
            this.lowSpeed.BackColor = System.Drawing.Color.White;
            this.lowSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lowSpeed.ConsoleBackStyle = ElveZa.BackgroundStyleType.SidebarControl;
            this.lowSpeed.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.lowSpeed.DecimalPlaces = 0;
            this.lowSpeed.Exclusive = false;
            this.lowSpeed.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lowSpeed.ForeColor = System.Drawing.Color.Navy;
            this.lowSpeed.HasError = false;
            this.lowSpeed.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Text;
            this.lowSpeed.InvariantText = "100";
            this.lowSpeed.Location = new System.Drawing.Point(135, 63);
            this.lowSpeed.Maximum = 9999F;
            this.lowSpeed.Minimum = 100F;
            this.lowSpeed.Name = "lowSpeed";
            this.lowSpeed.OffIsZero = false;
            this.lowSpeed.Offline = false;
            this.lowSpeed.Size = new System.Drawing.Size(52, 21);
            this.lowSpeed.TabIndex = 5;
            this.lowSpeed.Text = "100";
            this.lowSpeed.ToolTip = "";
            this.lowSpeed.ValidationElement = null;
            this.lowSpeed.ValidationSchema = null;
            this.lowSpeed.ValidationXPath = null;
            this.lowSpeed.Value = 100F;
            this.lowSpeed.TextChanged += new System.EventHandler(this.lowSpeed_TextChanged);
            this.lowSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.deleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.deleteButton.ConsoleFontStyle = ElveZa.FontStyleType.SidebarButton;
            this.deleteButton.Enabled = false;
            this.deleteButton.Exclusive = false;
            this.deleteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.deleteButton.ForeColor = System.Drawing.Color.Black;
            this.deleteButton.HasError = false;
            this.deleteButton.Location = new System.Drawing.Point(451, 29);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Offline = false;
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.ToolTip = "";
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sidebar;
            this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.SidebarButton;
            this.saveButton.Enabled = false;
            this.saveButton.Exclusive = false;
            this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.saveButton.ForeColor = System.Drawing.Color.Black;
            this.saveButton.HasError = false;
            this.saveButton.Location = new System.Drawing.Point(370, 29);
            this.saveButton.Name = "saveButton";
            this.saveButton.Offline = false;
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.ToolTip = "";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // nameDropdown
            // 
            this.nameDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameDropdown.BackColor = System.Drawing.Color.White;
            this.nameDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.SidebarControl;
            this.nameDropdown.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.nameDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nameDropdown.Exclusive = false;
            this.nameDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.nameDropdown.ForeColor = System.Drawing.Color.Navy;
            this.nameDropdown.FormattingEnabled = true;
            this.nameDropdown.HasError = false;
            this.nameDropdown.Location = new System.Drawing.Point(135, 30);
            this.nameDropdown.Name = "nameDropdown";
            this.nameDropdown.Offline = false;
            this.nameDropdown.Size = new System.Drawing.Size(229, 21);
            this.nameDropdown.TabIndex = 1;
            this.nameDropdown.ToolTip = "";
            this.nameDropdown.SelectedIndexChanged += new System.EventHandler(this.nameDropdown_SelectedIndexChanged);
            this.nameDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // CustomCalibrationSpeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(572, 156);
            this.Controls.Add(this.calibrationSpeedGroupbox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Name = "CustomCalibrationSpeed";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Calibration Speed";
            ((System.ComponentModel.ISupportInitialize)(this.calibrationSpeedGroupbox)).EndInit();
            this.calibrationSpeedGroupbox.ResumeLayout(false);
            this.calibrationSpeedGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeedUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeedUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether configuration changes have been made
        /// </summary>
        public bool ConfigurationChanged
        {
            get
            {
                // Only saveButton_Click and deleteButton_Click set this, and nothing resets it, so
                // it stays true after any save or delete on this instance.
                return this.configurationChanged;
            }
        }

        /// <summary>
        /// Gets the configuration name
        /// </summary>
        public string ConfigurationName
        {
            get
            {
                // Text is returned rather than the selected item because both constructors make
                // the dropdown editable, so a newly typed name is returned too.
                return this.nameDropdown.Text;
            }
        }

        /// <summary>
        /// Gets the slow scan speed
        /// </summary>
        public string StartValue
        {
            get
            {
                // Returns the raw text rather than the validated Value, so this getter itself does
                // no range check.
                return this.lowSpeed.Text;
            }
        }

        /// <summary>
        /// Gets the fast scan speed
        /// </summary>
        public string EndValue
        {
            get
            {
                // Like StartValue, this is the text as shown, not the numeric Value.
                return this.highSpeed.Text;
            }    
        }

        /// <summary>
        /// Initializes a new instance of the CustomCalibrationSpeed class with default scan speeds
        /// </summary>
        public CustomCalibrationSpeed()
        {
            // Leaves IsExtended false and keeps the designer's highSpeed.Maximum, so this form
            // always works on the non-extended category.
            this.InitializeComponent();
            // The designer sets DropDownList, and switching to DropDown lets the user type a new
            // name, which is the only way a new entry gets named here.
            this.nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed", this.nameDropdown.Items, false);
            // Clearing the text means no entry appears chosen at start, and the Save and Delete
            // buttons keep their designer-disabled state until the first event runs
            // EnableControls.
            this.nameDropdown.Text = string.Empty;
            // The defaults arrive as strings and are put straight into the text boxes.
            this.lowSpeed.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed Low"];
            this.highSpeed.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed High"];
        }

        /// <summary>
        /// Initializes a new instance of the CustomCalibrationSpeed class with default scan speeds
        /// </summary>
        /// <param name="isExtended">True if the instrument has an extended scan range, otherwise false</param>
        public CustomCalibrationSpeed(bool isExtended)
        {
            // EnableControls is not called here either, so button states come from the designer
            // until the user acts.
            this.InitializeComponent();
            this.nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            this.nameDropdown.Text = string.Empty;
            this.IsExtended = isExtended;
            this.lowSpeed.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed Low"];

            // IsExtended set above decides which category every later lookup, save and delete
            // uses.
            if (isExtended)
            {
                IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed Extended", this.nameDropdown.Items, false);
                this.highSpeed.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed Extended High"];
                // Maximum comes from the same setting as the starting text, so the default fast
                // speed is also the upper bound; with a setting of 15000 the box would start at
                // 15000 and reject anything higher. Convert.ToInt32 throws if the setting is not
                // integer text.
                this.highSpeed.Maximum = Convert.ToInt32(IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed Extended High"]);
            }
            else
            {
                IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed", this.nameDropdown.Items, false);
                this.highSpeed.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed High"];
                this.highSpeed.Maximum = Convert.ToInt32(IntelliStartConfiguration.Instance.DefaultSetting["Custom Calibration Speed High"]);
            }
        }

        /// <summary>
        /// Enable or disable controls on the form
        /// </summary>
        private void EnableControls()
        {
            // The read-only check uses the typed name too, so an entry marked read-only can be
            // viewed but its speeds cannot be edited.
            bool isReadOnly = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(this.IsExtended ? "Calibration Speed Extended" : "Calibration Speed", this.nameDropdown.Text);
            // Both speeds must match what is stored; the match is textual, so stored "100" and
            // typed "0100" count as unsaved.
            bool isSaved = this.SettingSaved("Start", this.lowSpeed.Text) && this.SettingSaved("End", this.highSpeed.Text);
            bool isNamed = !string.IsNullOrEmpty(this.nameDropdown.Text);

            // Delete needs a listed item, not just a typed name; deleteButton_Click still checks
            // again that the name exists.
            this.deleteButton.Enabled = this.nameDropdown.SelectedIndex >= 0;
            // Trace: a writable entry (false) whose values differ from the stored ones (false)
            // gives isNamed, so Save is on only when a name is present; if either the read-only or
            // saved flag is true, Save is off whatever the name.
            this.saveButton.Enabled = isReadOnly || isSaved ? false : isNamed;
            // Read-only entries lock both speed boxes so their values cannot be changed before
            // saving.
            this.lowSpeed.Enabled = !isReadOnly;
            this.highSpeed.Enabled = !isReadOnly;
        }

        /// <summary>
        /// Check if the current settings are saved in a custom configuration
        /// </summary>
        /// <param name="settingName">The configuration setting name</param>
        /// <param name="value">The value to test</param>
        /// <returns>True if the current settings are saved, otherwise false</returns>
        private bool SettingSaved(string settingName, string value)
        {
            // Stays false for an empty name, a name not yet stored, or a missing setting key.
            bool isSaved = false;

            // The two branches differ only in the category key.
            if (this.IsExtended)
            {
                if (!string.IsNullOrEmpty(this.nameDropdown.Text))
                {
                    if (this.nameDropdown.Text.Length > 0)
                    {
                        // The ContainsKey checks guard the indexers, so a name that is typed but
                        // not stored yields false instead of a lookup exception.
                        if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"].ContainsKey(this.nameDropdown.Text))
                        {
                            if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text].ContainsKey(settingName))
                            {
                                // String == compares exactly and with case, ordinal, not by
                                // numeric value.
                                if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text][settingName] == value)
                                {
                                    isSaved = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.nameDropdown.Text))
                {
                    if (this.nameDropdown.Text.Length > 0)
                    {
                        if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"].ContainsKey(this.nameDropdown.Text))
                        {
                            if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text].ContainsKey(settingName))
                            {
                                if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text][settingName] == value)
                                {
                                    isSaved = true;
                                }
                            }
                        }
                    }
                }
            }

            return isSaved;
        }

        /// <summary>
        /// Handles changes in the name and speed contents
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">A System.EventArgs that contains no event data.</param>
        private void ContentsChanged(object sender, KeyEventArgs e)
        {
            // Wired to key-up on the name box and both speed boxes, so button states are refreshed
            // after each key.
            this.EnableControls();
        }

        /// <summary>
        /// Handles the selected index change event of the configuration name drop down
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">A System.EventArgs that contains no event data.</param>
        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A typed name that matches no item leaves the index at -1 and the speed boxes keep
            // their current values.
            if (this.nameDropdown.SelectedIndex >= 0)
            {
                // Start and End are read without ContainsKey, so every listed name must have both
                // keys stored or the indexer throws.
                this.lowSpeed.Text = this.IsExtended ? IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text]["Start"] : IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text]["Start"];
                this.highSpeed.Text = this.IsExtended ? IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text]["End"] : IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text]["End"];
                // Setting lowSpeed.Text runs lowSpeed_TextChanged, which validates the form while
                // highSpeed may still hold the previous entry's value; clearing both error
                // providers after both values are set drops any icon left from that in-between
                // state.
                this.lowSpeed.errorProvider.Clear();
                this.lowSpeed.errorProvider.SetIconAlignment(this.lowSpeed, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                this.highSpeed.errorProvider.Clear();
                this.highSpeed.errorProvider.SetIconAlignment(this.highSpeed, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            }

            // Runs even when nothing is selected, so the buttons follow a typed name too.
            this.EnableControls();
        }

        /// <summary>
        /// Handles the Click event of the saveButton
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">A System.EventArgs that contains no event data.</param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // If either box shows a validation error, the click does nothing and the dialog stays
            // open.
            if (string.IsNullOrEmpty(this.lowSpeed.errorProvider.GetError(this.lowSpeed)) && string.IsNullOrEmpty(this.highSpeed.errorProvider.GetError(this.highSpeed)))
            { 
                if (this.IsExtended)
                {
                    // Checked again here even though EnableControls disables Save for read-only
                    // entries.
                    if (!IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Calibration Speed Extended", this.nameDropdown.Text))
                    {
                        // Stored as the shown text under the same "Start" and "End" keys that
                        // SettingSaved and the selection handler read back.
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text]["Start"] = this.lowSpeed.Text;
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][this.nameDropdown.Text]["End"] = this.highSpeed.Text;
                        this.configurationChanged = true;
                    }
                    else
                    {
                        // Leaves without closing or setting DialogResult.
                        return;
                    }
                }
                else
                {
                    if (!IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Calibration Speed", this.nameDropdown.Text))
                    {
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text]["Start"] = this.lowSpeed.Text;
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][this.nameDropdown.Text]["End"] = this.highSpeed.Text;
                        this.configurationChanged = true;
                    }
                    else
                    {
                        return;
                    }
                }

                // Warn user if calibratable range is smaller than 1000 da/s
                if (this.highSpeed.Value - this.lowSpeed.Value < 1000f)
                {
                    // Trace: slowest 100 and fastest 900 give a width of 800, below 1000, so this
                    // note appears; the save has already happened and the dialog closes after it.
                    string message = string.Format("The instrument will be calibrated between {0} da/s and {1} da/s. Scan rates outside this range will not be calibrated.", this.lowSpeed.Value, this.highSpeed.Value);
                    MessageBox.Show(message);
                }

                // Setting DialogResult to OK before Close lets a caller that showed this as a
                // dialog see that the save succeeded.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the deleteButton
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">A System.EventArgs that contains no event data.</param>
        private void deleteButton_Click(object sender, EventArgs e)
        {

            // Delete works on the typed or selected text, within the category chosen by
            // IsExtended.
            if (this.IsExtended)
            {
                // A name not stored in the category returns silently, with no message and no
                // change.
                if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"].ContainsKey(this.nameDropdown.Text))
                {
                    if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Calibration Speed Extended", this.nameDropdown.Text))
                    {
                        // Read-only entries are never removed; the message text and caption come
                        // from Resources, and the name fills the format slot.
                        string message = string.Format(Resources.GetString("CustomCalibrationRangeDeleteError"), this.nameDropdown.Text);
                        MessageBox.Show(message, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                        return;
                    }
                    else
                    {
                        // Removal changes the shared configuration dictionary directly.
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"].Remove(this.nameDropdown.Text);
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"].ContainsKey(this.nameDropdown.Text))
                {
                    if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Calibration Speed", this.nameDropdown.Text))
                    {
                        string message = string.Format(Resources.GetString("CustomCalibrationRangeDeleteError"), this.nameDropdown.Text);
                        MessageBox.Show(message, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                        return;
                    }
                    else
                    {
                        IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"].Remove(this.nameDropdown.Text);
                    }
                }
                else
                {
                    return;
                }
            }
  
            // The list item is removed by its text, and the name box is then cleared, so
            // SelectedIndex no longer points at an item and EnableControls turns Delete off.
            this.nameDropdown.Items.Remove(this.nameDropdown.Text);
            this.nameDropdown.Text = string.Empty;
            this.configurationChanged = true;
            this.EnableControls();
        }

        /// <summary>
        /// Handles the TextChanged event of the lowSpeed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">A System.EventArgs that contains no event data.</param>
        private void lowSpeed_TextChanged(object sender, EventArgs e)
        {
            // Only a value at or above the box's own minimum moves the fast speed's lower bound;
            // partial input below it, such as "5" while typing "500", leaves the bound unchanged.
            if (this.lowSpeed.Value >= this.lowSpeed.Minimum)
            { 
                // Keeps the fastest speed above the slowest: a slowest speed of 500 sets the
                // minimum to 501.
                this.highSpeed.Minimum = this.lowSpeed.Value + 1;
                // Validates the form again so highSpeed shows an error at once if its current
                // value is now below the new minimum.
                this.ValidateChildren();
            }
        }
    }
}
