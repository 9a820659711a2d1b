/*
 * Dialog that saves the settings of a system check under a name typed or picked in an editable
 * drop-down, together with a free comment. The caller assigns SystemCheck before showing the form.
 * On Save, the name is checked for characters not allowed in file names, and a new object is built
 * from the name, the comment and SystemCheck's settings. After confirmation it replaces any
 * existing entry of that name, unless that entry is read-only. The saved name is then stored as
 * the current setting and the form closes with OK; Cancel closes with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ElveZa
{
    public class SaveTypeOfSystemCheck : ConsoleForm
    {
        private System.ComponentModel.IContainer components;

        #region Public Properties 

        /// <summary>
        /// Source of every setting except name and comment in the saved object; it defaults to a
        /// fresh TypeOfSystemCheck if never assigned.
        /// </summary>
        public TypeOfSystemCheck SystemCheck
        {
            get { return systemCheck; }
            set { systemCheck = value; }
        }
        #endregion

        private ConsoleGroupBox saveGroupbox;
        private ConsoleLabel typeOfSystemCheckLabel;
        private ConsoleButton saveButton;
        private ConsoleDropdown typeOfSystemCheckDropdown;
        private ConsoleButton cancelButton;
        private ConsoleTextBox comment;
        private ConsoleLabel commentLabel;
        private TypeOfSystemCheck systemCheck = new TypeOfSystemCheck();

        /// <summary>
        /// IsFileNameValid uses this NUL character to strip one NUL from the list it reports.
        /// </summary>
        private const char CHAR_INVALID_FILENAME = '\0';

        #region constructor and destructor
        /// <summary>
        /// Main constructor
        /// </summary>
        public SaveTypeOfSystemCheck()
        {
            InitializeComponent();

            // Setup the drop down list of available types of system check.
            typeOfSystemCheckDropdown.DropDownStyle = ComboBoxStyle.DropDown;

            // This runs after InitializeComponent, so the DropDown style set just above replaces
            // the designer's DropDownList and lets the user type a new name. The list is then
            // filled from the configuration and the text cleared, leaving Save disabled until a
            // name is entered or picked.
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of system check",
                typeOfSystemCheckDropdown.Items, false);

            typeOfSystemCheckDropdown.Text = "";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveGroupbox = new ElveZa.ConsoleGroupBox();
            this.comment = new ElveZa.ConsoleTextBox();
            this.typeOfSystemCheckDropdown = new ElveZa.ConsoleDropdown();
            this.typeOfSystemCheckLabel = new ElveZa.ConsoleLabel();
            this.commentLabel = new ElveZa.ConsoleLabel();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.saveButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.saveGroupbox)).BeginInit();
            this.saveGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfSystemCheckDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfSystemCheckLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // saveGroupbox
            // 
            this.saveGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.saveGroupbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saveGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Exclusive;
            this.saveGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.saveGroupbox.Controls.Add(this.comment);
            this.saveGroupbox.Controls.Add(this.typeOfSystemCheckDropdown);
            this.saveGroupbox.Controls.Add(this.typeOfSystemCheckLabel);
            this.saveGroupbox.Controls.Add(this.commentLabel);
            this.saveGroupbox.Controls.Add(this.cancelButton);
            this.saveGroupbox.Controls.Add(this.saveButton);
            this.saveGroupbox.Exclusive = false;
            this.saveGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.saveGroupbox.ForeColor = System.Drawing.Color.SlateGray;
            this.saveGroupbox.Location = new System.Drawing.Point(12, 12);
            this.saveGroupbox.Name = "saveGroupbox";
            this.saveGroupbox.Offline = false;
            this.saveGroupbox.Size = new System.Drawing.Size(481, 396);
            this.saveGroupbox.TabIndex = 0;
            this.saveGroupbox.TabStop = false;
            this.saveGroupbox.Text = "Save Details";
            this.saveGroupbox.ToolTip = "";
            // 
            // comment
            // 
            this.comment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comment.BackColor = System.Drawing.Color.White;
            this.comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comment.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleEditField;
            this.comment.ConsoleFontStyle = ElveZa.FontStyleType.FormRegular;
            this.comment.Exclusive = false;
            this.comment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.comment.ForeColor = System.Drawing.Color.Navy;
            this.comment.HasError = false;
            this.comment.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.comment.InvariantText = "";
            this.comment.IsSimpleText = true;
            this.comment.Location = new System.Drawing.Point(14, 131);
            this.comment.Maximum = 0;
            this.comment.Minimum = 0;
            this.comment.Multiline = true;
            this.comment.Name = "comment";
            this.comment.OffIsZero = false;
            this.comment.Offline = false;
            this.comment.Size = new System.Drawing.Size(451, 215);
            this.comment.TabIndex = 5;
            this.comment.ToolTip = "";
            this.comment.ValidationElement = null;
            this.comment.ValidationSchema = null;
            this.comment.ValidationXPath = null;
            this.comment.Value = 0;
            // 
            // typeOfSystemCheckDropdown
            // 
            this.typeOfSystemCheckDropdown.BackColor = System.Drawing.Color.White;
            this.typeOfSystemCheckDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleEditField;
            this.typeOfSystemCheckDropdown.ConsoleFontStyle = ElveZa.FontStyleType.FormRegular;
            this.typeOfSystemCheckDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeOfSystemCheckDropdown.Exclusive = false;
            this.typeOfSystemCheckDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.typeOfSystemCheckDropdown.ForeColor = System.Drawing.Color.Navy;
            this.typeOfSystemCheckDropdown.FormattingEnabled = true;
            this.typeOfSystemCheckDropdown.HasError = false;
            this.typeOfSystemCheckDropdown.Location = new System.Drawing.Point(157, 28);
            this.typeOfSystemCheckDropdown.MaxLength = 100;
            this.typeOfSystemCheckDropdown.Name = "typeOfSystemCheckDropdown";
            this.typeOfSystemCheckDropdown.Offline = false;
            this.typeOfSystemCheckDropdown.Size = new System.Drawing.Size(229, 21);
            this.typeOfSystemCheckDropdown.TabIndex = 1;
            this.typeOfSystemCheckDropdown.ToolTip = "";
            this.typeOfSystemCheckDropdown.SelectedIndexChanged += new System.EventHandler(this.typeOfSystemCheckDropdown_SelectedIndexChanged);
            this.typeOfSystemCheckDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.typeOfSystemCheckDropdown_KeyUp);
            // 
            // typeOfSystemCheckLabel
            // 
            this.typeOfSystemCheckLabel.AutoSize = true;
            this.typeOfSystemCheckLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.typeOfSystemCheckLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Exclusive;
            this.typeOfSystemCheckLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.typeOfSystemCheckLabel.DecimalPlaces = -1;
            this.typeOfSystemCheckLabel.Exclusive = false;
            this.typeOfSystemCheckLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.typeOfSystemCheckLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.typeOfSystemCheckLabel.Location = new System.Drawing.Point(17, 31);
            this.typeOfSystemCheckLabel.Name = "typeOfSystemCheckLabel";
            this.typeOfSystemCheckLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.typeOfSystemCheckLabel.Offline = false;
            this.typeOfSystemCheckLabel.Size = new System.Drawing.Size(133, 13);
            this.typeOfSystemCheckLabel.TabIndex = 0;
            this.typeOfSystemCheckLabel.Text = "Type of system check:";
            this.typeOfSystemCheckLabel.WordWrap = false;
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Exclusive;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.commentLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.commentLabel.Location = new System.Drawing.Point(17, 105);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.commentLabel.Offline = false;
            this.commentLabel.Size = new System.Drawing.Size(65, 13);
            this.commentLabel.TabIndex = 4;
            this.commentLabel.Text = "Comment:";
            this.commentLabel.WordWrap = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Exclusive;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.cancelButton.Exclusive = false;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Location = new System.Drawing.Point(252, 360);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Exclusive;
            this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.saveButton.Enabled = false;
            this.saveButton.Exclusive = false;
            this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.saveButton.ForeColor = System.Drawing.Color.Black;
            this.saveButton.HasError = false;
            this.saveButton.Location = new System.Drawing.Point(153, 360);
            this.saveButton.Name = "saveButton";
            this.saveButton.Offline = false;
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Save";
            this.saveButton.ToolTip = "";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // SaveTypeOfSystemCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(504, 421);
            this.Controls.Add(this.saveGroupbox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveTypeOfSystemCheck";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Type Of System Check";
            ((System.ComponentModel.ISupportInitialize)(this.saveGroupbox)).EndInit();
            this.saveGroupbox.ResumeLayout(false);
            this.saveGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfSystemCheckDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfSystemCheckLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region User Event Handlers

        /// <summary>
        /// Helper function to check for invalid characters
        /// </summary>
        public static Boolean IsFileNameValid(string filename, ref string fileNameInvalidChars)
        {
            // Builds the forbidden-character list from the platform's invalid file name characters
            // minus control codes 1 to 31: a code of 9 is dropped, while codes 0 and 60 would be
            // kept. The 260-char buffer is NUL past the last copied entry, so the reported string
            // is padded with NULs and the filename test also fails on an embedded NUL.
            char[] strErrChars = System.IO.Path.GetInvalidFileNameChars();
            char[] strBuildChars = new char[260];
            char[] charA = { CHAR_INVALID_FILENAME };

            int ccount = 0;
            int byteVal = 0;
            for (int i = 0; i < strErrChars.Length; ++i)
            {
                // Yields the character's numeric code; the string round-trip does not change it.
                byteVal = Convert.ToInt32(((int)strErrChars[i]).ToString());
                if (byteVal < 1 ||
                    byteVal > 31)
                {
                    strBuildChars[ccount++] = strErrChars[i];
                }
            }
            strBuildChars[ccount] = '\0';
            fileNameInvalidChars = new string(strBuildChars);

            // A null filename throws here. On failure, only the first NUL is removed from the
            // reported list before the caller appends it to the error message; on success, the
            // list is returned empty.
            if (filename.IndexOfAny(strBuildChars) >= 0)
            {
                int i = fileNameInvalidChars.IndexOfAny(charA);
                if (i >= 0)
                {
                    fileNameInvalidChars = fileNameInvalidChars.Remove(i, 1);
                }
                return false;
            }
            else
            {
                fileNameInvalidChars = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// Saves file
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            string blockedChars = string.Empty;

            // Check for invalid file name
            if (!IsFileNameValid(typeOfSystemCheckDropdown.Text, ref blockedChars))
            {
                string errorMessageText = Resources.GetString("TypeSystemCheckInvalidFileNameText");
                errorMessageText += blockedChars;

                MessageBox.Show(errorMessageText, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                typeOfSystemCheckDropdown.Focus();

                return;
            }

            // Built before the existence check, so it reflects the name and comment as they are at
            // the moment of the click.
            TypeOfSystemCheck typeOfSystemCheck = GenerateTypeOfSystemCheck();

            // Check if the type of system check is already on our collection
            if (IntelliStartConfiguration.Instance.TypesOfSystemCheck.Contains(
                typeOfSystemCheckDropdown.Text))
            {
                // Is a read-only Type of system check
                if (IntelliStartConfiguration.Instance.TypesOfSystemCheck[
                    typeOfSystemCheckDropdown.Text].ReadOnly)
                {
                    // A read-only entry cannot be replaced; the form stays open so another name
                    // can be entered.
                    string message = string.Format(
                        Resources.GetString("TypeOfSystemCheckOverwriteError"),
                        this.typeOfSystemCheckDropdown.Text);

                    System.Windows.Forms.MessageBox.Show(message,
                        Resources.GetString("TypeOfSystemCheckOverwriteErrorHeader"));

                    return;
                }

                // Confirm overwriting exiting Type of system check
                string messageText = string.Format(Resources.GetString("TypeOfSystemCheckOverwrite"),
                    this.typeOfSystemCheckDropdown.Text);

                System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(messageText,
                    Resources.GetString("TypeOfSystemCheckOverwriteHeader"),
                    System.Windows.Forms.MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.No)
                {
                    return;
                }

                // The existing entry of the same name is deleted only after the user answers Yes,
                // and before the new one is saved.
                IntelliStartConfiguration.Instance.TypesOfSystemCheck.Delete(this.typeOfSystemCheckDropdown.Text);
            }

            IntelliStartConfiguration.Instance.TypesOfSystemCheck.Save(typeOfSystemCheck);

            // Records the saved name under the same key the constructor used to fill the drop-down
            // list.
            IntelliStartConfiguration.Instance.SetSetting<string>("Type of system check", typeOfSystemCheck.Name);

            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Closes the form
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // A Cancel result lets the caller tell an abandoned dialog from a saved one.
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Handles the KeyUp event of the typeOfSystemCheckDropdown control. UpdateSaveButton.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void typeOfSystemCheckDropdown_KeyUp(object sender, KeyEventArgs e)
        {
            // Save stays usable only while the drop-down has text; typing fires this, and picking
            // an item fires the handler below.
            this.saveButton.Enabled = this.typeOfSystemCheckDropdown.Text.Length > 0;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the typeOfSystemCheckDropdown control. UpdateSaveButton and Comments
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void typeOfSystemCheckDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.saveButton.Enabled = this.typeOfSystemCheckDropdown.Text.Length > 0;
            if (this.typeOfSystemCheckDropdown.Text.Length > 0)
            {
                // Indexes the collection by the shown text, so each drop-down item is expected to
                // exist there; picking one replaces whatever comment was typed.
                TypeOfSystemCheck typeOfSystemCheck =
                    IntelliStartConfiguration.Instance.TypesOfSystemCheck[this.typeOfSystemCheckDropdown.Text];
                comment.Text = typeOfSystemCheck.Comment;
            }
        }

        /// <summary>
        /// Generates a new TypeOfSystemCheck based on the current settings.
        /// </summary>
        private TypeOfSystemCheck GenerateTypeOfSystemCheck()
        {
            TypeOfSystemCheck typeOfSystemCheck = new TypeOfSystemCheck();

            // Set the name
            typeOfSystemCheck.Name = this.typeOfSystemCheckDropdown.Text;
            typeOfSystemCheck.Comment = this.comment.Text;

            // Everything from here on comes from SystemCheck, not from the form's controls; the
            // kind of data is copied into the new object's own TypeOfData rather than replacing
            // that object.
            typeOfSystemCheck.PrintReport = systemCheck.PrintReport;
            typeOfSystemCheck.PrintPDFReport = systemCheck.PrintPDFReport;
            typeOfSystemCheck.KeepHTMLReport = systemCheck.KeepHTMLReport;

            typeOfSystemCheck.TuneMethod = systemCheck.TuneMethod;
            typeOfSystemCheck.LCMethod = systemCheck.LCMethod;
            typeOfSystemCheck.MSMethod = systemCheck.MSMethod;

            // Set the type of data
            typeOfSystemCheck.TypeOfData.TypeOfData = systemCheck.TypeOfData.TypeOfData;
            typeOfSystemCheck.Mass = systemCheck.Mass;
            typeOfSystemCheck.FunctionNumber = systemCheck.FunctionNumber;
            typeOfSystemCheck.ChannelNumber = systemCheck.ChannelNumber;

            typeOfSystemCheck.PreRunInjections = systemCheck.PreRunInjections;
            typeOfSystemCheck.RunInjections = systemCheck.RunInjections;

            typeOfSystemCheck.AcceptanceCriteria = systemCheck.AcceptanceCriteria;
            typeOfSystemCheck.Version = systemCheck.Version;

            return typeOfSystemCheck;
        }
        #endregion
    }
}
