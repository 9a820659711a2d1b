/*
 * Provides a dialog for creating, editing and deleting named loss values held in the shared
 * IntelliStartConfiguration under the "Losses" key. The constructor fills the name dropdown from
 * that configuration and seeds the loss box with the "Custom Loss" default. Picking a stored name
 * loads its "Value", and each key release in either input re-runs EnableControls to decide which
 * buttons apply. Saving writes the value and closes the dialog with OK, while deleting removes the
 * entry and keeps the dialog open. The configurationChanged flag records either action for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
    public class CustomLoss : ConsoleForm
    {
        // Fields.
        private IContainer components;
        private ConsoleGroupBox lossGroupbox;
        private ConsoleTextBox loss;
        private ConsoleButton saveButton;
        private ConsoleDropdown nameDropdown;
        private ConsoleLabel nameLabel;
        private ConsoleLabel lossLabel;
        private ConsoleLabel lossUnitsLabel;
        private ConsoleButton deleteButton;
        bool configurationChanged;

        // Dispose.
        protected override void Dispose(bool disposing)
        {
            // Releases designer-owned components only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Component Designer code.
        private void InitializeComponent()
        {
            lossGroupbox = new ConsoleGroupBox();
            lossUnitsLabel = new ConsoleLabel();
            lossLabel = new ConsoleLabel();
            nameLabel = new ConsoleLabel();
            loss = new ConsoleTextBox();
            deleteButton = new ConsoleButton();
            saveButton = new ConsoleButton();
            nameDropdown = new ConsoleDropdown();
            ((System.ComponentModel.ISupportInitialize)(lossGroupbox)).BeginInit();
            lossGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lossUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lossLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(loss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(deleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nameDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lossGroupbox
            // 
            lossGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            lossGroupbox.BackColor = Color.FromArgb(226, 234, 243);
            lossGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            lossGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.HighlightHeading;
            lossGroupbox.Controls.Add(lossUnitsLabel);
            lossGroupbox.Controls.Add(lossLabel);
            lossGroupbox.Controls.Add(nameLabel);
            lossGroupbox.Controls.Add(loss);
            lossGroupbox.Controls.Add(deleteButton);
            lossGroupbox.Controls.Add(saveButton);
            lossGroupbox.Controls.Add(nameDropdown);
            lossGroupbox.Exclusive = false;
            lossGroupbox.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lossGroupbox.ForeColor = Color.SlateGray;
            lossGroupbox.Location = new Point(12, 12);
            lossGroupbox.Name = "lossGroupbox";
            lossGroupbox.Offline = false;
            lossGroupbox.Size = new Size(545, 132);
            lossGroupbox.TabIndex = 0;
            lossGroupbox.TabStop = false;
            lossGroupbox.Text = "Loss";
            lossGroupbox.ToolTip = "";
            // 
            // lossUnitsLabel
            // 
            lossUnitsLabel.AutoSize = true;
            lossUnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
            lossUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            lossUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.HighlightHeading;
            lossUnitsLabel.DecimalPlaces = -1;
            lossUnitsLabel.Exclusive = false;
            lossUnitsLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lossUnitsLabel.ForeColor = Color.SlateGray;
            lossUnitsLabel.Location = new Point(193, 67);
            lossUnitsLabel.Name = "lossUnitsLabel";
            lossUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            lossUnitsLabel.Offline = false;
            lossUnitsLabel.Size = new Size(22, 13);
            lossUnitsLabel.TabIndex = 6;
            lossUnitsLabel.Text = "Da";
            lossUnitsLabel.WordWrap = false;
            // 
            // lossLabel
            // 
            lossLabel.AutoSize = true;
            lossLabel.BackColor = Color.FromArgb(226, 234, 243);
            lossLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            lossLabel.ConsoleFontStyle = ElveZa.FontStyleType.HighlightHeading;
            lossLabel.DecimalPlaces = -1;
            lossLabel.Exclusive = false;
            lossLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lossLabel.ForeColor = Color.SlateGray;
            lossLabel.Location = new Point(17, 67);
            lossLabel.Name = "lossLabel";
            lossLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            lossLabel.Offline = false;
            lossLabel.Size = new Size(35, 13);
            lossLabel.TabIndex = 4;
            lossLabel.Text = "Loss:";
            lossLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.BackColor = Color.FromArgb(226, 234, 243);
            nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.HighlightHeading;
            nameLabel.DecimalPlaces = -1;
            nameLabel.Exclusive = false;
            nameLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            nameLabel.ForeColor = Color.SlateGray;
            nameLabel.Location = new Point(17, 34);
            nameLabel.Name = "nameLabel";
            nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            nameLabel.Offline = false;
            nameLabel.Size = new Size(42, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Name:";
            nameLabel.WordWrap = false;
            // 
            // loss
            // 
            loss.BackColor = Color.White;
            loss.BorderStyle = BorderStyle.FixedSingle;
            loss.ConsoleBackStyle = ElveZa.BackgroundStyleType.Quaternary;
            loss.ConsoleFontStyle = ElveZa.FontStyleType.Input;
            loss.DecimalPlaces = 2;
            loss.Exclusive = false;
            loss.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            loss.ForeColor = Color.Navy;
            loss.HasError = false;
            loss.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Double;
            loss.InvariantText = "0.00";
            loss.Location = new Point(135, 63);
            loss.Maximum = 2048F;
            loss.Minimum = 1F;
            loss.Name = "loss";
            loss.OffIsZero = false;
            loss.Offline = false;
            loss.Size = new Size(52, 21);
            loss.TabIndex = 5;
            loss.Text = "0.00";
            loss.ToolTip = "";
            loss.ValidationElement = null;
            loss.ValidationSchema = null;
            loss.ValidationXPath = null;
            loss.Value = 0F;
            loss.KeyUp += new KeyEventHandler(ContentsChanged);
            // 
            // deleteButton
            // 
            deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            deleteButton.BackColor = Color.FromArgb(226, 234, 243);
            deleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            deleteButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            deleteButton.Enabled = false;
            deleteButton.Exclusive = false;
            deleteButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            deleteButton.ForeColor = Color.Black;
            deleteButton.HasError = false;
            deleteButton.Location = new Point(451, 29);
            deleteButton.Name = "deleteButton";
            deleteButton.Offline = false;
            deleteButton.Size = new Size(75, 23);
            deleteButton.TabIndex = 3;
            deleteButton.Text = "Delete";
            deleteButton.ToolTip = "";
            deleteButton.UseVisualStyleBackColor = false;
            deleteButton.Click += new System.EventHandler(deleteButton_Click);
            // 
            // saveButton
            // 
            saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            saveButton.BackColor = Color.FromArgb(226, 234, 243);
            saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Tertiary;
            saveButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            saveButton.Enabled = false;
            saveButton.Exclusive = false;
            saveButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            saveButton.ForeColor = Color.Black;
            saveButton.HasError = false;
            saveButton.Location = new Point(370, 29);
            saveButton.Name = "saveButton";
            saveButton.Offline = false;
            saveButton.Size = new Size(75, 23);
            saveButton.TabIndex = 2;
            saveButton.Text = "Save";
            saveButton.ToolTip = "";
            saveButton.UseVisualStyleBackColor = false;
            saveButton.Click += new System.EventHandler(saveButton_Click);
            // 
            // nameDropdown
            // 
            nameDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            nameDropdown.BackColor = Color.White;
            nameDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Quaternary;
            nameDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Input;
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            nameDropdown.Exclusive = false;
            nameDropdown.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            nameDropdown.ForeColor = Color.Navy;
            nameDropdown.FormattingEnabled = true;
            nameDropdown.HasError = false;
            nameDropdown.Location = new Point(135, 30);
            nameDropdown.Name = "nameDropdown";
            nameDropdown.Offline = false;
            nameDropdown.Size = new Size(229, 21);
            nameDropdown.TabIndex = 1;
            nameDropdown.ToolTip = "";
            nameDropdown.SelectedIndexChanged += new EventHandler(nameDropdown_SelectedIndexChanged);
            nameDropdown.KeyUp += new KeyEventHandler(ContentsChanged);
            // 
            // CustomLoss
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.FromArgb(213, 223, 238);
            ClientSize = new Size(572, 156);
            Controls.Add(lossGroupbox);
            MaximizeBox = false;
            MaximumSize = new Size(1000, 190);
            MinimizeBox = false;
            MinimumSize = new Size(400, 190);
            Name = "CustomLoss";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Custom Loss";
            ((System.ComponentModel.ISupportInitialize)(lossGroupbox)).EndInit();
            lossGroupbox.ResumeLayout(false);
            lossGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(lossUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lossLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(loss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(deleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Stays false until a save or delete succeeds, and once set is never cleared for the life
        /// of this dialog.
        /// </summary>
        public bool ConfigurationChanged
        {
            get { return configurationChanged; }
        }

        public CustomLoss()
        {
            InitializeComponent();

            // The designer sets DropDownList; switching to DropDown lets the user type a new name
            // as well as choose a stored one.
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Losses", nameDropdown.Items, false);
            nameDropdown.Text = "";
            // Replaces the designer's "0.00" with the configured default.
            loss.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Loss"];
        }

        private void EnableControls()
        {
            // Save is enabled only for a non-empty name that is not read-only and whose text
            // differs from the stored value. Delete is enabled only while a list item is selected.
            bool readOnly = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Losses", nameDropdown.Text);
            bool anyName = !String.IsNullOrEmpty(nameDropdown.Text);

            deleteButton.Enabled = (nameDropdown.SelectedIndex >= 0);
            saveButton.Enabled = !readOnly && anyName && !LossSaved();
            loss.Enabled = !readOnly;
        }
        
        /// <summary>
        /// Compares strings, not numbers, so a stored "5.00" against a typed "5" counts as unsaved
        /// and leaves Save enabled.
        /// </summary>
        private bool LossSaved()
        {
            bool saved = false;
            if (!String.IsNullOrEmpty(nameDropdown.Text)
               && IntelliStartConfiguration.Instance.CustomConfigurations["Losses"].ContainsKey(nameDropdown.Text)
               && IntelliStartConfiguration.Instance.CustomConfigurations["Losses"][nameDropdown.Text].ContainsKey("Value")
               && IntelliStartConfiguration.Instance.CustomConfigurations["Losses"][nameDropdown.Text]["Value"] == loss.Text)
                saved = true;
            return saved;
        }

        /// <summary>
        /// Wired to KeyUp on both the loss box and the name dropdown, so typing re-evaluates the
        /// buttons.
        /// </summary>
        private void ContentsChanged(object sender, KeyEventArgs e)
        {
            EnableControls();
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (nameDropdown.SelectedIndex >= 0)
            {
                // Loads the stored value and clears any error icon left over from earlier input.
                loss.Text = IntelliStartConfiguration.Instance.CustomConfigurations["Losses"][nameDropdown.Text]["Value"];
                loss.errorProvider.Clear();
                loss.errorProvider.SetIconAlignment(loss, ErrorIconAlignment.MiddleLeft);
            }
            EnableControls();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Exit if there is a loss error.
            if (!String.IsNullOrEmpty(loss.errorProvider.GetError(loss))) return;

            // Check the name for invalid characters.
            String name = nameDropdown.Text;
            // The name is rejected if it contains characters invalid in file names or paths; the
            // error is shown on the dropdown and nothing is saved.
            if ((name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
               || (name.IndexOfAny(Path.GetInvalidPathChars()) >= 0))
            {
                String message = ElveZa.Resources.GetString("CustomLossInvalidFileNameText");
                nameDropdown.errorProvider.SetError(nameDropdown, message);
                nameDropdown.errorProvider.SetIconAlignment(loss, ErrorIconAlignment.TopLeft);
                return;
            }     

            // Do not save loss if read only.
            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Losses", nameDropdown.Text)) return;

            // Save the configuration.
            IntelliStartConfiguration.Instance.CustomConfigurations["Losses"][nameDropdown.Text]["Value"] = loss.Text;

            // Signal change.
            configurationChanged = true;

            // Close as successful.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // A typed name with no stored entry is ignored. A read-only entry shows a formatted
            // message naming it.
            if (!IntelliStartConfiguration.Instance.CustomConfigurations["Losses"].ContainsKey(nameDropdown.Text))
                return;

            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Losses", nameDropdown.Text))
            {
                String errorMessage = String.Format(ElveZa.Resources.GetString("CustomLossDeleteError"), nameDropdown.Text);
                MessageBox.Show(errorMessage, ElveZa.Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                return;
            }
            
            // Removes the entry from the configuration and the dropdown, clears the name and
            // rechecks the buttons.
            IntelliStartConfiguration.Instance.CustomConfigurations["Losses"].Remove(nameDropdown.Text);
            nameDropdown.Items.Remove(nameDropdown.Text);
            nameDropdown.Text = "";
            configurationChanged = true;

            this.EnableControls();
        }
   }
}
