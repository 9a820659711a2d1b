/*
 * A dialog for picking or typing a named custom adduct, editing its mass in Da, and saving it to
 * or deleting it from the shared IntelliStartConfiguration store. The polarity radio buttons
 * choose which section, "Positive Adducts" or "Negative Adducts", is read and written, and
 * changing polarity reloads the name list from that section. Key presses, selections, deletions
 * and polarity changes all call EnableControls, which compares the typed text with the stored
 * entry to set the button states. Save sets DialogResult OK and closes the form; afterwards the
 * caller reads ConfigurationChanged, Adduct and Positive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
    public class CustomAdduct : ConsoleForm
    {
        /// <summary>
        /// Set by a save or a delete and never reset, so it stays true after a delete even if the
        /// dialog is then cancelled.
        /// </summary>
        private bool configurationChanged;

        public bool ConfigurationChanged
        {
            get { return configurationChanged; }
        }

        public string Adduct
        {
            get { return nameDropdown.Text; }
        }

        public bool Positive
        {
            get { return positivePolarity.Checked; }
        }

        public CustomAdduct(bool positive)
        {
            InitializeComponent();

            // The designer sets DropDownList; switching to DropDown lets the user type a new name
            // as well as pick an existing one.
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            nameDropdown.Text = "";
            // Setting Checked raises CheckedChanged when the value changes, and those handlers
            // fill the dropdown for the chosen polarity.
            positivePolarity.Checked = positive;
            negativePolarity.Checked = !positive;
            adduct.errorProvider.SetIconAlignment(adduct, ErrorIconAlignment.MiddleLeft);
            // A new adduct starts from the stored "Custom Adduct" default mass.
            adduct.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Adduct"];
        }

        /// <summary>
        /// The section key used for every lookup, so the same name in the other polarity is a
        /// separate entry.
        /// </summary>
        private string CustomType
        {
            get
            {
                if (positivePolarity.Checked)
                    return "Positive Adducts";
                else
                    return "Negative Adducts";
            }
        }

        /// <summary>
        /// Control the enable of the GUI input elements.
        /// </summary>
        private void EnableControls()
        {
            bool readOnly = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(CustomType, nameDropdown.Text);
            bool haveName = !string.IsNullOrEmpty(nameDropdown.Text);
            // Delete is offered only when the typed name already exists in the current polarity's
            // section.
            deleteButton.Enabled = haveName && IntelliStartConfiguration.Instance.CustomConfigurations[CustomType].ContainsKey(nameDropdown.Text);
            // Save needs a writable, non-empty name whose mass differs from the stored one; with
            // "Na" stored as "22.99", typing "23.00" enables Save and typing "22.99" back disables
            // it again.
            saveButton.Enabled = !readOnly && haveName != false && !AdductSaved();

            if (readOnly)
            {
                adduct.Enabled = false;
            }
            else
            {
                adduct.Enabled = true;
            }
        }

        /// <summary>
        /// Check to see if the adduct is already saved
        /// in the configuration.
        /// </summary>
        /// <returns>true if the adduct is saved; otherwise false</returns>
        private bool AdductSaved()
        {
            bool saved = false;

            // The && chain stops before any dictionary lookup whose key is absent. Masses are
            // compared as strings, so "22.990" counts as different from "22.99".
            if (!string.IsNullOrEmpty(nameDropdown.Text) &&
                IntelliStartConfiguration.Instance.CustomConfigurations[CustomType].ContainsKey(nameDropdown.Text) &&
                IntelliStartConfiguration.Instance.CustomConfigurations[CustomType][nameDropdown.Text].ContainsKey("Mass") &&
                IntelliStartConfiguration.Instance.CustomConfigurations[CustomType][nameDropdown.Text]["Mass"] == adduct.Text)
            {
                saved = true;
            }

            return saved;
        }

        private void ContentsChanged(object sender, KeyEventArgs e)
        {
            EnableControls();
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the text was typed rather than picked, and in that case the
            // mass box is left as it is.
            if (nameDropdown.SelectedIndex >= 0)
            {
                adduct.Text = IntelliStartConfiguration.Instance.CustomConfigurations[CustomType][nameDropdown.Text]["Mass"];
                // Clears any validation error left over from earlier typing, then restores the
                // icon position that Clear may have reset.
                adduct.errorProvider.Clear();
                adduct.errorProvider.SetIconAlignment(adduct, ErrorIconAlignment.MiddleLeft);
            }
            EnableControls();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Does nothing while the mass box shows a validation error.
            if (!string.IsNullOrEmpty(adduct.errorProvider.GetError(adduct)))
            {
                return;
            }

            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(CustomType, nameDropdown.Text))
            {
                return;
            }

            // The mass is stored as the text shown in the box, not as a parsed number.
            IntelliStartConfiguration.Instance.CustomConfigurations[CustomType][nameDropdown.Text]["Mass"] = adduct.Text;

            configurationChanged = true;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // A typed name that is not stored has nothing to delete.
            if (!IntelliStartConfiguration.Instance.CustomConfigurations[CustomType].ContainsKey(nameDropdown.Text))
                return;

            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(CustomType, nameDropdown.Text))
            {
                string error = string.Format(Resources.GetString("CustomAdductDeleteError"), nameDropdown.Text);
                MessageBox.Show(error, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                return;
            }

            // Removes the entry from the store, then from the list, and clears the text so that
            // EnableControls disables both buttons.
            IntelliStartConfiguration.Instance.CustomConfigurations[CustomType].Remove(nameDropdown.Text);
            nameDropdown.Items.Remove(nameDropdown.Text);
            nameDropdown.Text = "";

            configurationChanged = true;

            EnableControls();
        }

        private void positivePolarity_CheckedChanged(object sender, EventArgs e)
        {
            // Replaces the dropdown items with the names stored for this polarity.
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Positive Adducts", nameDropdown.Items, false);
            EnableControls();
        }

        private void negativePolarity_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Negative Adducts", nameDropdown.Items, false);
            EnableControls();
        }

        private ConsoleGroupBox adductGroupbox;
        private ConsoleTextBox adduct;
        private ConsoleButton saveButton;
        private ConsoleDropdown nameDropdown;
        private ConsoleLabel nameLabel;
        private ConsoleLabel adductLabel;
        private ConsoleLabel adductUnitsLabel;
        private ConsoleButton deleteButton;
        private ConsoleRadioButton negativePolarity;
        private ConsoleRadioButton positivePolarity;
        private ConsoleLabel polarityLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.adductGroupbox = new ElveZa.ConsoleGroupBox();
            this.negativePolarity = new ElveZa.ConsoleRadioButton();
            this.positivePolarity = new ElveZa.ConsoleRadioButton();
            this.adductUnitsLabel = new ElveZa.ConsoleLabel();
            this.polarityLabel = new ElveZa.ConsoleLabel();
            this.adductLabel = new ElveZa.ConsoleLabel();
            this.nameLabel = new ElveZa.ConsoleLabel();
            this.adduct = new ElveZa.ConsoleTextBox();
            this.deleteButton = new ElveZa.ConsoleButton();
            this.saveButton = new ElveZa.ConsoleButton();
            this.nameDropdown = new ElveZa.ConsoleDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.adductGroupbox)).BeginInit();
            this.adductGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.negativePolarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positivePolarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adductUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adductLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // adductGroupbox
            // 
            this.adductGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.adductGroupbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.adductGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.adductGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.adductGroupbox.Controls.Add(this.negativePolarity);
            this.adductGroupbox.Controls.Add(this.positivePolarity);
            this.adductGroupbox.Controls.Add(this.adductUnitsLabel);
            this.adductGroupbox.Controls.Add(this.polarityLabel);
            this.adductGroupbox.Controls.Add(this.adductLabel);
            this.adductGroupbox.Controls.Add(this.nameLabel);
            this.adductGroupbox.Controls.Add(this.adduct);
            this.adductGroupbox.Controls.Add(this.deleteButton);
            this.adductGroupbox.Controls.Add(this.saveButton);
            this.adductGroupbox.Controls.Add(this.nameDropdown);
            this.adductGroupbox.Exclusive = false;
            this.adductGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.adductGroupbox.ForeColor = System.Drawing.Color.SlateGray;
            this.adductGroupbox.Location = new System.Drawing.Point(12, 12);
            this.adductGroupbox.Name = "adductGroupbox";
            this.adductGroupbox.Offline = false;
            this.adductGroupbox.Size = new System.Drawing.Size(545, 132);
            this.adductGroupbox.TabIndex = 0;
            this.adductGroupbox.TabStop = false;
            this.adductGroupbox.Text = "Adduct";
            this.adductGroupbox.ToolTip = "";
            // 
            // negativePolarity
            // 
            this.negativePolarity.AutoSize = true;
            this.negativePolarity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.negativePolarity.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.negativePolarity.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.negativePolarity.Exclusive = false;
            this.negativePolarity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.negativePolarity.ForeColor = System.Drawing.Color.SlateGray;
            this.negativePolarity.HasError = false;
            this.negativePolarity.Location = new System.Drawing.Point(229, 99);
            this.negativePolarity.Name = "negativePolarity";
            this.negativePolarity.Offline = false;
            this.negativePolarity.Size = new System.Drawing.Size(75, 17);
            this.negativePolarity.TabIndex = 9;
            this.negativePolarity.TabStop = true;
            this.negativePolarity.Text = "Negative";
            this.negativePolarity.ToolTip = "";
            this.negativePolarity.UseVisualStyleBackColor = false;
            this.negativePolarity.CheckedChanged += new System.EventHandler(this.negativePolarity_CheckedChanged);
            // 
            // positivePolarity
            // 
            this.positivePolarity.AutoSize = true;
            this.positivePolarity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.positivePolarity.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.positivePolarity.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartOne;
            this.positivePolarity.Exclusive = false;
            this.positivePolarity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.positivePolarity.ForeColor = System.Drawing.Color.SlateGray;
            this.positivePolarity.HasError = false;
            this.positivePolarity.Location = new System.Drawing.Point(135, 99);
            this.positivePolarity.Name = "positivePolarity";
            this.positivePolarity.Offline = false;
            this.positivePolarity.Size = new System.Drawing.Size(70, 17);
            this.positivePolarity.TabIndex = 8;
            this.positivePolarity.TabStop = true;
            this.positivePolarity.Text = "Positive";
            this.positivePolarity.ToolTip = "";
            this.positivePolarity.UseVisualStyleBackColor = false;
            this.positivePolarity.CheckedChanged += new System.EventHandler(this.positivePolarity_CheckedChanged);
            // 
            // adductUnitsLabel
            // 
            this.adductUnitsLabel.AutoSize = true;
            this.adductUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.adductUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.adductUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.adductUnitsLabel.DecimalPlaces = -1;
            this.adductUnitsLabel.Exclusive = false;
            this.adductUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.adductUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.adductUnitsLabel.Location = new System.Drawing.Point(193, 67);
            this.adductUnitsLabel.Name = "adductUnitsLabel";
            this.adductUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TrimTrailingZeros;
            this.adductUnitsLabel.Offline = false;
            this.adductUnitsLabel.Size = new System.Drawing.Size(22, 13);
            this.adductUnitsLabel.TabIndex = 6;
            this.adductUnitsLabel.Text = "Da";
            this.adductUnitsLabel.WordWrap = false;
            // 
            // polarityLabel
            // 
            this.polarityLabel.AutoSize = true;
            this.polarityLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.polarityLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.polarityLabel.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.polarityLabel.DecimalPlaces = -1;
            this.polarityLabel.Exclusive = false;
            this.polarityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.polarityLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.polarityLabel.Location = new System.Drawing.Point(17, 101);
            this.polarityLabel.Name = "polarityLabel";
            this.polarityLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TrimTrailingZeros;
            this.polarityLabel.Offline = false;
            this.polarityLabel.Size = new System.Drawing.Size(54, 13);
            this.polarityLabel.TabIndex = 7;
            this.polarityLabel.Text = "Polarity:";
            this.polarityLabel.WordWrap = false;
            // 
            // adductLabel
            // 
            this.adductLabel.AutoSize = true;
            this.adductLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.adductLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.adductLabel.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.adductLabel.DecimalPlaces = -1;
            this.adductLabel.Exclusive = false;
            this.adductLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.adductLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.adductLabel.Location = new System.Drawing.Point(17, 67);
            this.adductLabel.Name = "adductLabel";
            this.adductLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TrimTrailingZeros;
            this.adductLabel.Offline = false;
            this.adductLabel.Size = new System.Drawing.Size(50, 13);
            this.adductLabel.TabIndex = 4;
            this.adductLabel.Text = "Adduct:";
            this.adductLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.TitlePartTwo;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nameLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nameLabel.Location = new System.Drawing.Point(17, 34);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TrimTrailingZeros;
            this.nameLabel.Offline = false;
            this.nameLabel.Size = new System.Drawing.Size(42, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            this.nameLabel.WordWrap = false;
            // 
            // adduct
            // 
            this.adduct.BackColor = System.Drawing.Color.White;
            this.adduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adduct.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            this.adduct.ConsoleFontStyle = ElveZa.FontStyleType.TextValue;
            this.adduct.DecimalPlaces = 2;
            this.adduct.Exclusive = false;
            this.adduct.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.adduct.ForeColor = System.Drawing.Color.Navy;
            this.adduct.HasError = false;
            this.adduct.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.adduct.InvariantText = "0.00";
            this.adduct.Location = new System.Drawing.Point(135, 63);
            this.adduct.Maximum = 2048;
            this.adduct.Minimum = -2048;
            this.adduct.Name = "adduct";
            this.adduct.OffIsZero = false;
            this.adduct.Offline = false;
            this.adduct.Size = new System.Drawing.Size(52, 21);
            this.adduct.TabIndex = 5;
            this.adduct.Text = "0.00";
            this.adduct.ToolTip = "";
            this.adduct.ValidationElement = null;
            this.adduct.ValidationSchema = null;
            this.adduct.ValidationXPath = null;
            this.adduct.Value = 0F;
            this.adduct.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.deleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.deleteButton.ConsoleFontStyle = ElveZa.FontStyleType.NavigationButton;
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
            this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.NavigationButton;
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
            this.nameDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.nameDropdown.BackColor = System.Drawing.Color.White;
            this.nameDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            this.nameDropdown.ConsoleFontStyle = ElveZa.FontStyleType.TextValue;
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
            // CustomAdduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(572, 156);
            this.Controls.Add(this.adductGroupbox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Name = "CustomAdduct";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Adduct";
            ((System.ComponentModel.ISupportInitialize)(this.adductGroupbox)).EndInit();
            this.adductGroupbox.ResumeLayout(false);
            this.adductGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.negativePolarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positivePolarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adductUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adductLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
