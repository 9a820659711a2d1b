/*
 * Collects a name, group and comment for a type of analysis and saves it to
 * IntelliStartConfiguration. The saved entry also carries the reference, mass range, calibration
 * range and resolution values that the caller sets through the properties. Callers set those
 * properties, call UpdateDialog to fill the dropdowns from the stored lists, and then show the
 * form. On Save, both names are checked as file names and an existing read-only entry is refused.
 * An existing entry is replaced only after a Yes/No prompt, which also blanks its method settings;
 * the new entry built by GenerateTypeOfAnalysis then becomes the current "Type of analysis"
 * setting. isExtended, read once at construction, picks which configuration tables and comment
 * field are used.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ElveZa;

#endregion

namespace ElveZa
{
    /// <summary>
    /// Modal dialog that reports its outcome through DialogResult: OK after a successful save,
    /// Cancel from the cancel button.
    /// </summary>
    public class SaveTypeOfAnalysis : ConsoleForm
    {
        #region Properties

        /// <summary>
        /// The properties only store strings and flags, but they must be set before Save, because
        /// GenerateTypeOfAnalysis uses them as lookup keys or copies them into the saved entry.
        /// </summary>
        public string PositiveReference
        {
            get { return positiveReference; }
            set { this.positiveReference = value; }
        }

        public string NegativeReference
        {
            get { return negativeReference; }
            set { this.negativeReference = value; }
        }

        public string CalibrationReference
        {
            get { return calibrationReference; }
            set { this.calibrationReference = value; }
        }

        /// <summary>
        /// Key into the "Mass Range" table, or "Mass Range Extended" when isExtended; that row's
        /// Start and End entries become the numeric bounds of the saved range.
        /// </summary>
        public string MassRange
        {
            get { return massRange; }
            set { this.massRange = value; }
        }

        public string MassRangeExtended
        {
            get { return massRange; }
            set { this.massRange = value; }
        }

        /// <summary>
        /// Key into the "Calibration Speed" table, or "Calibration Speed Extended" when isExtended,
        /// used the same way as MassRange.
        /// </summary>
        public string CalibrationRange
        {
            get { return calibrationRange; }
            set { this.calibrationRange = value; }
        }

        /// <summary>
        /// Key into the "Resolution" table; that row's "Value" entry is parsed with double.Parse
        /// during save, so a missing or non-numeric value throws there.
        /// </summary>
        public string MS1Resolution
        {
            get { return ms1Resolution; }
            set { this.ms1Resolution = value; }
        }

        public string MS2Resolution
        {
            get { return ms2Resolution; }
            set { this.ms2Resolution = value; }
        }

        /// <summary>
        /// When true, UpdateDialog locks the name dropdown to the stored value. Save then replaces
        /// the entry without first checking that it exists, and blanks only the calibration and
        /// tune method settings.
        /// </summary>
        public bool CalibrationAppend
        {
            get { return calibrationAppend; }
            set { this.calibrationAppend = value; }
        }

        #endregion

        #region Members

        private System.ComponentModel.IContainer components;
        private ElveZa.ConsoleGroupBox saveGroupbox;
        private ElveZa.ConsoleLabel typeOfAnalysisLabel;
        private ElveZa.ConsoleLabel groupLabel;
        private ElveZa.ConsoleDropdown groupDropdown;
        private ElveZa.ConsoleButton saveButton;
        private ElveZa.ConsoleDropdown typeOfAnalysisDropdown;
        private ElveZa.ConsoleButton cancelButton;
        private ElveZa.ConsoleTextBox comment;
        private ElveZa.ConsoleLabel commentLabel;

        private string positiveReference;
        private string negativeReference;
        private string calibrationReference;
        private string massRange;
        private string calibrationRange;
        private string ms1Resolution;
        private string ms2Resolution;
        private bool calibrationAppend;
        /// <summary>
        /// Copied once from MSGlobals.RemoteMS.IsSQD2 in the constructor; later changes to that
        /// flag do not reach this field.
        /// </summary>
        private bool isExtended;

        #endregion

        #region Constructor

        public SaveTypeOfAnalysis()
        {
            InitializeComponent();
            isExtended = MSGlobals.RemoteMS.IsSQD2;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Must run after CalibrationAppend is set, since it branches on it. Both dropdowns are
        /// switched from the DropDownList style set in InitializeComponent to DropDown, so a new
        /// name can be typed as well as picked.
        /// </summary>
        public void UpdateDialog()
        {
            typeOfAnalysisDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", typeOfAnalysisDropdown.Items, false);
            if (calibrationAppend)
            {
                // The Load direction fills the dropdown from the stored "Type of analysis"
                // setting; disabling it stops the user from saving under another name.
                IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref typeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);
                typeOfAnalysisDropdown.Enabled = false;
            }
            else
            {
                // An empty name leaves Save disabled until typing or a selection makes the text
                // non-empty.
                this.typeOfAnalysisDropdown.Text = "";
                this.typeOfAnalysisDropdown.Enabled = true;
            }
            groupDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis group", groupDropdown.Items, false);
            this.groupDropdown.Text = "";
        }

        /// <summary>
        /// Validation and confirmation steps each return early without closing, so the user can
        /// correct input and press Save again.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Filled by IsFileNameValid with the rejected characters, which are appended to the
            // error text.
            string invalidChars = string.Empty;

            if (!SaveTypeOfSystemCheck.IsFileNameValid(this.typeOfAnalysisDropdown.Text, ref invalidChars))
            {
                string msgError = Resources.GetString("TypeOfAnalysisInvalidFileNameText");
                msgError += invalidChars;
                MessageBox.Show(msgError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.typeOfAnalysisDropdown.Focus();
                return;
            }

            // Reset so the group message lists only characters found in the group name.
            invalidChars = string.Empty;
            if (!SaveTypeOfSystemCheck.IsFileNameValid(this.groupDropdown.Text, ref invalidChars))
            {
                string msgError = Resources.GetString("TypeGroupInvalidFileNameText");
                msgError += invalidChars;
                MessageBox.Show(msgError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.groupDropdown.Focus();
                return;
            }

            // Built before any prompt, so a missing resolution value throws here even for a new
            // name; if the user declines the prompt, the object is discarded.
            TypeOfAnalysis t = GenerateTypeOfAnalysis();

            if (calibrationAppend)
            {
                if (IntelliStartConfiguration.Instance.TypesOfAnalysis.Contains(typeOfAnalysisDropdown.Text) &&
                    IntelliStartConfiguration.Instance.TypesOfAnalysis[typeOfAnalysisDropdown.Text].ReadOnly)
                {
                    string errorText = string.Format(Resources.GetString("TypeOfAnalysisOverwriteError"), typeOfAnalysisDropdown.Text);
                    MessageBox.Show(errorText, Resources.GetString("TypeOfAnalysisOverwriteErrorHeader"));
                    return;
                }
                // Setting keys join TypeOfAnalysisRegKey, the entry name and a suffix. For
                // example, the name "Peptides" gives the key TypeOfAnalysisRegKey +
                // "Peptides:Calibration Method".
                string calmethodsetting = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Calibration Method";
                // A setting counts only if it exists and holds a non-empty string; this decides
                // which prompt wording is shown.
                bool calibrationSettingChecked = IntelliStartConfiguration.Instance.SettingExists(calmethodsetting) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(calmethodsetting));
                string tunemethodsetting = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Sample Tune Method";
                bool tuneSettingChecked = IntelliStartConfiguration.Instance.SettingExists(tunemethodsetting) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(tunemethodsetting));
                string promptText;
                if (calibrationSettingChecked || tuneSettingChecked)
                {
                    promptText = string.Format(Resources.GetString("TypeOfAnalysisAppendandClearReg"), this.typeOfAnalysisDropdown.Text);
                }
                else
                {
                    promptText = string.Format(Resources.GetString("TypeOfAnalysisOverwrite"), this.typeOfAnalysisDropdown.Text);
                }
                System.Windows.Forms.DialogResult result = MessageBox.Show(promptText, Resources.GetString("TypeOfAnalysisOverwriteHeader"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (System.Windows.Forms.DialogResult.No == result)
                {
                    return;
                }
                // Runs only after Yes. The method settings are blanked and the old entry is
                // deleted, so the Save below writes a fresh entry under the same name.
                IntelliStartConfiguration.Instance.SetSetting(calmethodsetting, string.Empty);
                IntelliStartConfiguration.Instance.SetSetting(tunemethodsetting, string.Empty);
                IntelliStartConfiguration.Instance.TypesOfAnalysis.Delete(typeOfAnalysisDropdown.Text);
            }

            else if (IntelliStartConfiguration.Instance.TypesOfAnalysis.Contains(typeOfAnalysisDropdown.Text))
            {
                // Read-only entries can never be replaced; the dialog stays open.
                if (IntelliStartConfiguration.Instance.TypesOfAnalysis[typeOfAnalysisDropdown.Text].ReadOnly)
                {
                    string errorText = string.Format(Resources.GetString("TypeOfAnalysisOverwriteError"), typeOfAnalysisDropdown.Text);
                    MessageBox.Show(errorText, Resources.GetString("TypeOfAnalysisOverwriteErrorHeader"));
                    return;
                }

                // The overwrite path checks four settings, the positive and negative resolution
                // methods as well as the calibration and tune methods.
                string posmsresolution = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Positive Resolution Method";
                bool posmsresSettingChecked = IntelliStartConfiguration.Instance.SettingExists(posmsresolution) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(posmsresolution));
                string negmsresolution = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Negative Resolution Method";
                bool negmsresSettingChecked = IntelliStartConfiguration.Instance.SettingExists(negmsresolution) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(negmsresolution));
                string calmethodsetting = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Calibration Method";
                bool calibrationSettingChecked = IntelliStartConfiguration.Instance.SettingExists(calmethodsetting) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(calmethodsetting));
                string tunemethodsetting = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Sample Tune Method";
                bool tuneSettingChecked = IntelliStartConfiguration.Instance.SettingExists(tunemethodsetting) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(tunemethodsetting));
                string promptText;
                if (posmsresSettingChecked || negmsresSettingChecked || calibrationSettingChecked || tuneSettingChecked)
                {
                    promptText = string.Format(Resources.GetString("TypeOfAnalysisOverwriteandClearReg"), this.typeOfAnalysisDropdown.Text);
                }
                else
                {
                    promptText = string.Format(Resources.GetString("TypeOfAnalysisOverwrite"), this.typeOfAnalysisDropdown.Text);
                }

                System.Windows.Forms.DialogResult result = MessageBox.Show(promptText, Resources.GetString("TypeOfAnalysisOverwriteHeader"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (System.Windows.Forms.DialogResult.No == result)
                {
                    return;
                }

                // All four settings are blanked, whether or not each was set, before the old entry
                // is removed.
                IntelliStartConfiguration.Instance.SetSetting(posmsresolution, string.Empty);
                IntelliStartConfiguration.Instance.SetSetting(negmsresolution, string.Empty);
                IntelliStartConfiguration.Instance.SetSetting(calmethodsetting, string.Empty);
                IntelliStartConfiguration.Instance.SetSetting(tunemethodsetting, string.Empty);
                IntelliStartConfiguration.Instance.TypesOfAnalysis.Delete(typeOfAnalysisDropdown.Text);
            }
            // Reached directly for a name not already stored, or after a confirmed replace. The
            // saved name, which is the dropdown text, also becomes the current "Type of analysis"
            // setting.
            IntelliStartConfiguration.Instance.TypesOfAnalysis.Save(t);
            IntelliStartConfiguration.Instance.SetSetting("Type of analysis", t.Name);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without touching the configuration.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Standard disposal of the designer component container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Save dialog setup
        /// </summary>
        private void InitializeComponent()
        {
            this.saveGroupbox = new ElveZa.ConsoleGroupBox();
            this.comment = new ElveZa.ConsoleTextBox();
            this.groupDropdown = new ElveZa.ConsoleDropdown();
            this.typeOfAnalysisDropdown = new ElveZa.ConsoleDropdown();
            this.typeOfAnalysisLabel = new ElveZa.ConsoleLabel();
            this.commentLabel = new ElveZa.ConsoleLabel();
            this.groupLabel = new ElveZa.ConsoleLabel();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.saveButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.saveGroupbox)).BeginInit();
            this.saveGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabel)).BeginInit();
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
            this.saveGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.saveGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.SubtitleHeader;
            this.saveGroupbox.Controls.Add(this.comment);
            this.saveGroupbox.Controls.Add(this.groupDropdown);
            this.saveGroupbox.Controls.Add(this.typeOfAnalysisDropdown);
            this.saveGroupbox.Controls.Add(this.typeOfAnalysisLabel);
            this.saveGroupbox.Controls.Add(this.commentLabel);
            this.saveGroupbox.Controls.Add(this.groupLabel);
            this.saveGroupbox.Controls.Add(this.cancelButton);
            this.saveGroupbox.Controls.Add(this.saveButton);
            this.saveGroupbox.Exclusive = false;
            this.saveGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.comment.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.comment.ConsoleFontStyle = ElveZa.FontStyleType.ParameterValue;
            this.comment.Exclusive = false;
            this.comment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.comment.ForeColor = System.Drawing.Color.Navy;
            this.comment.HasError = false;
            this.comment.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Blank;
            this.comment.InvariantText = "";
            this.comment.IsSimpleText = true;
            this.comment.Location = new System.Drawing.Point(14, 131);
            this.comment.Maximum = 0F;
            this.comment.Minimum = 0F;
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
            this.comment.Value = 0F;
            // 
            // groupDropdown
            // 
            this.groupDropdown.BackColor = System.Drawing.Color.White;
            this.groupDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.groupDropdown.ConsoleFontStyle = ElveZa.FontStyleType.ParameterValue;
            this.groupDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupDropdown.Exclusive = false;
            this.groupDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupDropdown.ForeColor = System.Drawing.Color.Navy;
            this.groupDropdown.FormattingEnabled = true;
            this.groupDropdown.HasError = false;
            this.groupDropdown.Location = new System.Drawing.Point(143, 65);
            this.groupDropdown.MaxLength = 100;
            this.groupDropdown.Name = "groupDropdown";
            this.groupDropdown.Offline = false;
            this.groupDropdown.Size = new System.Drawing.Size(229, 21);
            this.groupDropdown.TabIndex = 3;
            this.groupDropdown.ToolTip = "";
            // 
            // typeOfAnalysisDropdown
            // 
            this.typeOfAnalysisDropdown.BackColor = System.Drawing.Color.White;
            this.typeOfAnalysisDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.typeOfAnalysisDropdown.ConsoleFontStyle = ElveZa.FontStyleType.ParameterValue;
            this.typeOfAnalysisDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeOfAnalysisDropdown.Exclusive = false;
            this.typeOfAnalysisDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.typeOfAnalysisDropdown.ForeColor = System.Drawing.Color.Navy;
            this.typeOfAnalysisDropdown.HasError = false;
            this.typeOfAnalysisDropdown.Location = new System.Drawing.Point(143, 28);
            this.typeOfAnalysisDropdown.MaxLength = 100;
            this.typeOfAnalysisDropdown.Name = "typeOfAnalysisDropdown";
            this.typeOfAnalysisDropdown.Offline = false;
            this.typeOfAnalysisDropdown.Size = new System.Drawing.Size(229, 21);
            this.typeOfAnalysisDropdown.Sorted = true;
            this.typeOfAnalysisDropdown.TabIndex = 1;
            this.typeOfAnalysisDropdown.ToolTip = "";
            this.typeOfAnalysisDropdown.SelectedIndexChanged += new System.EventHandler(this.typeOfAnalysisDropdown_SelectedIndexChanged);
            this.typeOfAnalysisDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.typeOfAnalysisDropdown_KeyUp);
            // 
            // typeOfAnalysisLabel
            // 
            this.typeOfAnalysisLabel.AutoSize = true;
            this.typeOfAnalysisLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.typeOfAnalysisLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.typeOfAnalysisLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubtitleHeader;
            this.typeOfAnalysisLabel.DecimalPlaces = -1;
            this.typeOfAnalysisLabel.Exclusive = false;
            this.typeOfAnalysisLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeOfAnalysisLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.typeOfAnalysisLabel.Location = new System.Drawing.Point(17, 31);
            this.typeOfAnalysisLabel.Name = "typeOfAnalysisLabel";
            this.typeOfAnalysisLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Pad0d2f;
            this.typeOfAnalysisLabel.Offline = false;
            this.typeOfAnalysisLabel.Size = new System.Drawing.Size(101, 13);
            this.typeOfAnalysisLabel.TabIndex = 0;
            this.typeOfAnalysisLabel.Text = "Type of analysis:";
            this.typeOfAnalysisLabel.WordWrap = false;
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubtitleHeader;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commentLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.commentLabel.Location = new System.Drawing.Point(17, 105);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Pad0d2f;
            this.commentLabel.Offline = false;
            this.commentLabel.Size = new System.Drawing.Size(65, 13);
            this.commentLabel.TabIndex = 4;
            this.commentLabel.Text = "Comment:";
            this.commentLabel.WordWrap = false;
            // 
            // groupLabel
            // 
            this.groupLabel.AutoSize = true;
            this.groupLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.groupLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.groupLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubtitleHeader;
            this.groupLabel.DecimalPlaces = -1;
            this.groupLabel.Exclusive = false;
            this.groupLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.groupLabel.Location = new System.Drawing.Point(17, 68);
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Pad0d2f;
            this.groupLabel.Offline = false;
            this.groupLabel.Size = new System.Drawing.Size(44, 13);
            this.groupLabel.TabIndex = 2;
            this.groupLabel.Text = "Group:";
            this.groupLabel.WordWrap = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.CaptionHeader;
            this.cancelButton.Exclusive = false;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog;
            this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.CaptionHeader;
            this.saveButton.Enabled = false;
            this.saveButton.Exclusive = false;
            this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // SaveTypeOfAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(504, 421);
            this.Controls.Add(this.saveGroupbox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveTypeOfAnalysis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Type Of Analysis";
            ((System.ComponentModel.ISupportInitialize)(this.saveGroupbox)).EndInit();
            this.saveGroupbox.ResumeLayout(false);
            this.saveGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Typing into the editable dropdown does not raise SelectedIndexChanged, so this keeps
        /// Save enabled only while the typed text is non-empty.
        /// </summary>
        private void typeOfAnalysisDropdown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.saveButton.Enabled = this.typeOfAnalysisDropdown.Text.Length > 0;
        }

        /// <summary>
        /// Picking an existing name enables Save and fills the comment box from that stored entry.
        /// </summary>
        private void typeOfAnalysisDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.saveButton.Enabled = this.typeOfAnalysisDropdown.Text.Length > 0;

            if (this.typeOfAnalysisDropdown.Text.Length > 0)
            {
                // The lookup uses the selected text, which came from the list loaded in
                // UpdateDialog.
                TypeOfAnalysis selectedTOA = IntelliStartConfiguration.Instance.TypesOfAnalysis[typeOfAnalysisDropdown.Text];
                // On extended systems the extended comment is shown when non-empty; otherwise the
                // plain comment is shown.
                if (isExtended && selectedTOA.ExtendedComment.Length > 0)
                    this.comment.Text = selectedTOA.ExtendedComment;
                else
                    this.comment.Text = selectedTOA.Comment;
            }
        }

        /// <summary>
        /// Turns the form fields and property values into a new TypeOfAnalysis and resolves range
        /// and resolution names into numbers from the custom configuration tables.
        /// </summary>
        private TypeOfAnalysis GenerateTypeOfAnalysis()
        {
            TypeOfAnalysis t = new TypeOfAnalysis();

            // These start at 0.0; a failed TryParse also yields 0, so an unparsable Start or End
            // saves a bound of 0 rather than throwing.
            double massStart = 0.0;
            double massEnd = 0.0;
            double calStart = 0.0;
            double calEnd = 0.0;

            if (isExtended)
            {
                // For example, if the row named by massRange holds Start "50" and End "2000",
                // massStart becomes 50 and massEnd 2000.
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][massRange]["Start"], out massStart);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][massRange]["End"], out massEnd);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][calibrationRange]["Start"], out calStart);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][calibrationRange]["End"], out calEnd);
            }
            else
            {
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][massRange]["Start"], out massStart);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][massRange]["End"], out massEnd);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][calibrationRange]["Start"], out calStart);
                double.TryParse(IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][calibrationRange]["End"], out calEnd);
            }
            t.Name = this.typeOfAnalysisDropdown.Text;
            t.Reference.Positive = positiveReference;
            t.Reference.Negative = negativeReference;
            t.Reference.Calibration = calibrationReference;
			
            // Chooses the field from MSGlobals.RemoteMS.IsSQD2 read now, not from isExtended, so
            // only one of MassRange and MassRangeExtended is set.
            if (MSGlobals.RemoteMS.IsSQD2)
            {
                t.MassRangeExtended = new TypeOfAnalysis.Range(massRange, massStart, massEnd);
            }
            else
            {
                t.MassRange = new TypeOfAnalysis.Range(massRange, massStart, massEnd);
            }
			
            t.CalibrationRange = new TypeOfAnalysis.Range(calibrationRange, calStart, calEnd);
            t.Resolution.MS1.Name = ms1Resolution;
            // Unlike the ranges, resolution values use double.Parse, so a non-numeric entry throws
            // FormatException out of saveButton_Click.
            t.Resolution.MS1.Value = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][ms1Resolution]["Value"]);
            t.Resolution.MS2.Name = ms2Resolution;
            t.Resolution.MS2.Value = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][ms2Resolution]["Value"]);
            t.Comment = this.comment.Text;
            // On extended systems the same text goes into both comment fields, so a later
            // selection of this entry shows it through ExtendedComment.
            if (MSGlobals.RemoteMS.IsSQD2)
            {
                t.ExtendedComment = this.comment.Text;
            }

            // The group is stored as typed; it has already passed the file-name check in
            // saveButton_Click.
            t.Group = this.groupDropdown.Text;

            return t;
        }

        #endregion
    }
}
