/*
 * A dialog for picking or typing a named custom resolution, editing its value, and saving or
 * deleting it in the shared "Resolution" custom configuration store. The constructor fills the
 * dropdown from that store. EnableControls recomputes which controls are enabled after each key-up
 * or selection, and ResolutionSaved compares the text box with the stored value. Save writes the
 * value and closes the dialog with OK. Delete refuses names used by any analysis or marked
 * read-only. Callers read ConfigurationChanged, ConfigurationName and ResValue after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Drawing;

namespace ElveZa
{
        /// <summary>
	/// Class to define the Custom Resolution Setting form </summary>
    public class CustomResolution : ConsoleForm
    {
        /// <summary>
        /// Set true by a successful save or delete and never reset, so it reports whether the store
        /// was modified during this dialog's lifetime.
        /// </summary>
        private bool configurationChanged = false;
        private System.ComponentModel.IContainer components;
        private ConsoleGroupBox resolutionGroupbox;
        private ConsoleTextBox resolution;
        private ConsoleButton saveButton;
        private ConsoleDropdown nameDropdown;
        private ConsoleLabel nameLabel;
        private ConsoleLabel resolutionLabel;
        private ConsoleLabel resolutionUnitsLabel;
        private ConsoleButton deleteButton;

        public bool ConfigurationChanged
        {
            get
            {
                return configurationChanged;
            }
        }

        public string ConfigurationName
        {
            get
            {
                return this.nameDropdown.Text;
            }
        }

        public string ResValue
        {
            get
            {
                return this.resolution.Text;
            }
        }

        /// <summary>
        /// Constructor of the CustomResolution form
        /// </summary>
        public CustomResolution()
        {
            InitializeComponent();
            // InitializeComponent sets DropDownList, so this must run after it; DropDown lets the
            // user type a new name.
            this.nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution", this.nameDropdown.Items, false);
            // Starts with no name chosen, so the text box keeps the default setting assigned next.
            this.nameDropdown.Text = "";
            this.resolution.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Resolution"];
        }

        private void EnableControls()
        {
            // Save is enabled only when the name is non-empty, not read-only, and the text differs
            // from the stored value: a stored "0.75" with "0.75" typed disables it, while "0.80"
            // enables it.
            bool readOnlyConfiguration = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Resolution", this.nameDropdown.Text);
            bool hasConfigurationText = !string.IsNullOrEmpty(this.nameDropdown.Text);
            // Tied to SelectedIndex, so a typed name that is not in the list leaves Delete
            // disabled.
            this.deleteButton.Enabled = this.nameDropdown.SelectedIndex >= 0;
            this.saveButton.Enabled = ( !(readOnlyConfiguration) && (hasConfigurationText) && (!ResolutionSaved()) );
            this.resolution.Enabled = !readOnlyConfiguration;
        }

        private bool ResolutionSaved()
        {
            bool result = false;

            // The short-circuit order keeps the indexers from running on a missing name or a
            // missing "Value" key; a newly typed name yields false.
            if ((!string.IsNullOrEmpty(this.nameDropdown.Text))
                && IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"].ContainsKey(this.nameDropdown.Text)
                && IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][this.nameDropdown.Text].ContainsKey("Value")
                && (IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][this.nameDropdown.Text]["Value"] == this.resolution.Text))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Wired to KeyUp on both the text box and the dropdown, so button states follow every
        /// keystroke.
        /// </summary>
        private void ContentsChanged(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.EnableControls();
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Typing into the dropdown leaves SelectedIndex at -1 and keeps the current text box
            // value.
            if (this.nameDropdown.SelectedIndex >= 0)
            {
                this.resolution.Text = IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][this.nameDropdown.Text]["Value"];
                // The loaded stored value replaces whatever text caused an earlier validation
                // error, so that error is cleared.
                resolution.errorProvider.Clear();
                resolution.errorProvider.SetIconAlignment(this.resolution, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            }
            this.EnableControls();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // A pending validation error on the text box keeps the dialog open without saving.
            if (!string.IsNullOrEmpty(this.resolution.errorProvider.GetError(this.resolution)))
            {
                return;
            }
            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Resolution", this.nameDropdown.Text))
            {
                return;
            }
            IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][this.nameDropdown.Text]["Value"] = this.resolution.Text;
            configurationChanged = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"].ContainsKey(this.nameDropdown.Text))
            {
                return;
            }

            // Counts analyses whose MS1 or MS2 resolution name equals the entered name; any match
            // blocks deletion.
            int count = 0;
            foreach (TypeOfAnalysis typeOfAnalysis in IntelliStartConfiguration.Instance.TypesOfAnalysis)
            {
                string mS1Resolution = typeOfAnalysis.Resolution.MS1.Name;
                string mS2Resolution = typeOfAnalysis.Resolution.MS2.Name;
                if (this.nameDropdown.Text == mS1Resolution || this.nameDropdown.Text == mS2Resolution)
                {
                    count++;
                }
            }

            if (count >= 1)
            {
                MessageBox.Show(
                    "The selected custom resolution type cannot be deleted \n as it has been referenced in one or more Analysis",
                    "Warning",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Checked only after the reference test, so a referenced read-only entry shows the
                // reference warning instead.
                if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Resolution", this.nameDropdown.Text))
                {
                    string message = string.Format(Resources.GetString("CustomResolutionDeleteError"), this.nameDropdown.Text);
                    System.Windows.Forms.MessageBox.Show(message, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                    return;
                }
                IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"].Remove(this.nameDropdown.Text);
                this.nameDropdown.Items.Remove(this.nameDropdown.Text);
                // Clearing the text leaves nothing selected, so the following EnableControls
                // disables Delete and Save.
                this.nameDropdown.Text = "";
                configurationChanged = true;
                this.EnableControls();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls; the resolution box accepts 0.5 to 1.5 with two decimals, and its
        /// initial "0.50" is replaced by the constructor's default.
        /// </summary>
        private void InitializeComponent()
        {
            this.resolutionGroupbox = new ConsoleGroupBox();
            this.resolutionUnitsLabel = new ConsoleLabel();
            this.resolutionLabel = new ConsoleLabel();
            this.nameLabel = new ConsoleLabel();
            this.resolution = new ConsoleTextBox();
            this.deleteButton = new ConsoleButton();
            this.saveButton = new ConsoleButton();
            this.nameDropdown = new ConsoleDropdown();

            ((System.ComponentModel.ISupportInitialize)(this.resolutionGroupbox)).BeginInit();
            this.resolutionGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // resolutionGroupbox
            // 
            this.resolutionGroupbox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;
            this.resolutionGroupbox.BackColor = Color.FromArgb(226, 234, 243);
            this.resolutionGroupbox.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.resolutionGroupbox.ConsoleFontStyle = FontStyleType.MediumNavyBold;
            this.resolutionGroupbox.Controls.Add(this.resolutionUnitsLabel);
            this.resolutionGroupbox.Controls.Add(this.resolutionLabel);
            this.resolutionGroupbox.Controls.Add(this.nameLabel);
            this.resolutionGroupbox.Controls.Add(this.resolution);
            this.resolutionGroupbox.Controls.Add(this.deleteButton);
            this.resolutionGroupbox.Controls.Add(this.saveButton);
            this.resolutionGroupbox.Controls.Add(this.nameDropdown);
            this.resolutionGroupbox.Exclusive = false;
            this.resolutionGroupbox.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.resolutionGroupbox.ForeColor = Color.SlateGray;
            this.resolutionGroupbox.Location = new Point(12, 12);
            this.resolutionGroupbox.Name = "resolutionGroupbox";
            this.resolutionGroupbox.Offline= false;
            this.resolutionGroupbox.Size = new Size(545, 132);
            this.resolutionGroupbox.TabIndex = 0;
            this.resolutionGroupbox.TabStop = false;
            this.resolutionGroupbox.Text = "Resolution";
            this.resolutionGroupbox.ToolTip = "";
            // 
            // resolutionUnitsLabel
            // 
            this.resolutionUnitsLabel.AutoSize = true;
            this.resolutionUnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
            this.resolutionUnitsLabel.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.resolutionUnitsLabel.ConsoleFontStyle = FontStyleType.MediumNavyBold;
            this.resolutionUnitsLabel.DecimalPlaces = -1;
            this.resolutionUnitsLabel.Exclusive = false;
            this.resolutionUnitsLabel.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.resolutionUnitsLabel.ForeColor = Color.SlateGray;
            this.resolutionUnitsLabel.Location = new Point(193, 67);
            this.resolutionUnitsLabel.Name = "resolutionUnitsLabel";
            this.resolutionUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Normal;
            this.resolutionUnitsLabel.Offline= false;
            this.resolutionUnitsLabel.Size = new Size(22, 13);
            this.resolutionUnitsLabel.TabIndex = 6;
            this.resolutionUnitsLabel.Text = "Da";
            this.resolutionUnitsLabel.WordWrap = false;
            // 
            // resolutionLabel
            // 
            this.resolutionLabel.AutoSize = true;
            this.resolutionLabel.BackColor = Color.FromArgb(226, 234, 243);
            this.resolutionLabel.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.resolutionLabel.ConsoleFontStyle = FontStyleType.MediumNavyBold;
            this.resolutionLabel.DecimalPlaces = -1;
            this.resolutionLabel.Exclusive = false;
            this.resolutionLabel.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.resolutionLabel.ForeColor = Color.SlateGray;
            this.resolutionLabel.Location = new Point(17, 67);
            this.resolutionLabel.Name = "resolutionLabel";
            this.resolutionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Normal;
            this.resolutionLabel.Offline= false;
            this.resolutionLabel.Size = new Size(70, 13);
            this.resolutionLabel.TabIndex = 4;
            this.resolutionLabel.Text = "Resolution:";
            this.resolutionLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = Color.FromArgb(226, 234, 243);
            this.nameLabel.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.nameLabel.ConsoleFontStyle = FontStyleType.MediumNavyBold;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.nameLabel.ForeColor = Color.SlateGray;
            this.nameLabel.Location = new Point(17, 34);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Normal;
            this.nameLabel.Offline= false;
            this.nameLabel.Size = new Size(42, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            this.nameLabel.WordWrap = false;
            // 
            // resolution
            // 
            this.resolution.BackColor = Color.White;
            this.resolution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resolution.ConsoleBackStyle = BackgroundStyleType.White;
            this.resolution.ConsoleFontStyle = FontStyleType.NavyRegular;
            this.resolution.DecimalPlaces = 2;
            this.resolution.Exclusive = false;
            this.resolution.Font = new Font("Tahoma", 8.25f);
            this.resolution.ForeColor = Color.Navy;
            this.resolution.HasError = false;
            this.resolution.InitializationType = ConsoleTextBox.InitializationTypeEnum.Text;
            this.resolution.InvariantText = "0.50";
            this.resolution.Location = new Point(135, 63);
            this.resolution.Maximum = 1.5F;
            this.resolution.Minimum = 0.5F;
            this.resolution.Name = "resolution";
            this.resolution.OffIsZero = false;
            this.resolution.Offline= false;
            this.resolution.Size = new Size(52, 21);
            this.resolution.TabIndex = 5;
            this.resolution.Text = "0.50";
            this.resolution.ToolTip = "";
            this.resolution.ValidationElement = null;
            this.resolution.ValidationSchema = null;
            this.resolution.ValidationXPath = null;
            this.resolution.Value = 0.5F;
            this.resolution.KeyUp += new KeyEventHandler(this.ContentsChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.deleteButton.BackColor = Color.FromArgb(226, 234, 243);
            this.deleteButton.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.deleteButton.ConsoleFontStyle = FontStyleType.MediumBlueRegular;
            this.deleteButton.Enabled = false;
            this.deleteButton.Exclusive = false;
            this.deleteButton.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.deleteButton.ForeColor = Color.Black;
            this.deleteButton.HasError = false;
            this.deleteButton.Location = new Point(451, 29);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Offline= false;
            this.deleteButton.Size = new Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.ToolTip = "";
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.BackColor = Color.FromArgb(226, 234, 243);
            this.saveButton.ConsoleBackStyle = BackgroundStyleType.MediumBlue;
            this.saveButton.ConsoleFontStyle = FontStyleType.MediumBlueRegular;
            this.saveButton.Enabled = false;
            this.saveButton.Exclusive = false;
            this.saveButton.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.saveButton.ForeColor = Color.Black;
            this.saveButton.HasError = false;
            this.saveButton.Location = new Point(370, 29);
            this.saveButton.Name = "saveButton";
            this.saveButton.Offline= false;
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.ToolTip = "";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // nameDropdown
            // 
            this.nameDropdown.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.nameDropdown.BackColor = Color.White;
            this.nameDropdown.ConsoleBackStyle = BackgroundStyleType.White;
            this.nameDropdown.ConsoleFontStyle = FontStyleType.NavyRegular;
            this.nameDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nameDropdown.Exclusive = false;
            this.nameDropdown.Font = new Font("Tahoma", 8.25F);
            this.nameDropdown.ForeColor = Color.Navy;
            this.nameDropdown.FormattingEnabled = true;
            this.nameDropdown.HasError = false;
            this.nameDropdown.Location = new Point(135, 30);
            this.nameDropdown.Name = "nameDropdown";
            this.nameDropdown.Offline= false;
            this.nameDropdown.Size = new Size(229, 21);
            this.nameDropdown.TabIndex = 1;
            this.nameDropdown.ToolTip = "";
            this.nameDropdown.SelectedIndexChanged += new EventHandler(this.nameDropdown_SelectedIndexChanged);
            this.nameDropdown.KeyUp += new KeyEventHandler(this.ContentsChanged);
            // 
            // CustomResolution
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(213, 223, 238);
            this.ClientSize = new Size(572, 156);
            this.Controls.Add(this.resolutionGroupbox);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1000, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 190);
            this.Name = "CustomResolution";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Custom Resolution";
            ((System.ComponentModel.ISupportInitialize)(this.resolutionGroupbox)).EndInit();
            this.resolutionGroupbox.ResumeLayout(false);
            this.resolutionGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
