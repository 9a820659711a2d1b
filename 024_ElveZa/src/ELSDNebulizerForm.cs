/*
 * Shows a modal dialog for the nebulizer setting: a mode dropdown plus a 0–100 power level box,
 * both driven by the single float behind PowerLevel. Callers set HasCooler and PowerLevel, then
 * call this class's ShowDialog, which copies that float into the box before showing the form.
 * Values -1 and -2 stand for the second and third modes; any other value means the first mode with
 * that power. On OK the chosen mode and power are folded back into that float for the caller to
 * read from PowerLevel.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ElveZa.Remote;

    public class ELSDNebulizerForm : Form
    {
        /// <summary>
        /// Kept from the second constructor; nothing in this form reads it.
        /// </summary>
        private IRemoteELSD iRemoteELSD = null;
        private ImageList imageList1;
        private static IdentityInfo identityInfo = Identity.Info();
        private IContainer components;
        private Button cancelButton;
        private string filename;
        private string keyword;
        private ConsoleDropdown mode;
        private ConsoleLabel modeLabel;
        private Button okButton;
        /// <summary>
        /// Backing value for PowerLevel; 25 is what the box shows if PowerLevel is never set.
        /// </summary>
        private float powerLevelData = 25f;
        private ConsoleTextBox powerLevel;
        private ConsoleLabel powerLevelLabel;
        private ConsoleLabel powerLevelUnits;
        private ParameterToolbar toolBar1;

        /// <summary>
        /// Any exception from building the controls is swallowed, so the form can open partly
        /// built.
        /// </summary>
        public ELSDNebulizerForm()
        {
            try
            {
                this.InitializeComponent();
                // Runs after InitializeComponent, so the 0–100 range and IsSimpleText = false
                // replace the designer's IsSimpleText = true.
                this.powerLevel.Minimum = 0f;
                this.powerLevel.Maximum = 100f;
                this.powerLevel.IsSimpleText = false;
            }
            catch (Exception)
            {
            }
        }

        public ELSDNebulizerForm(IRemoteELSD remoteELSD)
        {
            try
            {
                this.InitializeComponent();
                this.iRemoteELSD = remoteELSD;
                this.powerLevel.Minimum = 0f;
                this.powerLevel.Maximum = 100f;
                this.powerLevel.IsSimpleText = false;
            }
            catch (Exception)
            {
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void ELSDNebulizerForm_Activated(object sender, EventArgs e)
        {
            // Sets this dialog's F1 help topic whenever it gains focus; Deactivate puts the
            // default help ID back.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("set_nebulizer_parameters"), identityInfo.HelpFile + ".chm");
        }

        private void ELSDNebulizerForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetDefaultHelpID();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager2 = new ComponentResourceManager(typeof(ELSDNebulizerForm));
            this.powerLevel = new ConsoleTextBox();
            this.powerLevelLabel = new ConsoleLabel();
            this.powerLevelUnits = new ConsoleLabel();
            this.modeLabel = new ConsoleLabel();
            this.mode = new ConsoleDropdown();
            this.imageList1 = new ImageList(this.components);
            this.toolBar1 = new ParameterToolbar();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.powerLevel.BeginInit();
            this.powerLevelLabel.BeginInit();
            this.powerLevelUnits.BeginInit();
            this.modeLabel.BeginInit();
            this.mode.BeginInit();
            this.toolBar1.BeginInit();
            base.SuspendLayout();
            this.powerLevel.BackColor = Color.White;
            this.powerLevel.BorderStyle = BorderStyle.FixedSingle;
            this.powerLevel.ConsoleBackStyle = BackgroundStyleType.TextBox;
            this.powerLevel.ConsoleFontStyle = FontStyleType.ControlLabel;
            this.powerLevel.DecimalPlaces = 0;
            this.powerLevel.Exclusive = false;
            manager2.ApplyResources(this.powerLevel, "powerLevel");
            this.powerLevel.ForeColor = Color.Navy;
            this.powerLevel.HasError = false;
            this.powerLevel.InitializationType = ConsoleTextBox.InitializationTypeEnum.Double;
            this.powerLevel.InvariantText = "";
            this.powerLevel.IsSimpleText = true;
            this.powerLevel.Name = "powerLevel";
            this.powerLevel.OffIsZero = false;
            this.powerLevel.Offline = false;
            this.powerLevel.ToolTip = "";
            this.powerLevel.ValidationElement = null;
            this.powerLevel.ValidationSchema = null;
            this.powerLevel.ValidationXPath = null;
            this.powerLevel.Value = 0f;
            this.powerLevelLabel.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.powerLevelLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.powerLevelLabel.ConsoleFontStyle = FontStyleType.DataLabel;
            this.powerLevelLabel.DecimalPlaces = -1;
            this.powerLevelLabel.Exclusive = false;
            manager2.ApplyResources(this.powerLevelLabel, "powerLevelLabel");
            this.powerLevelLabel.ForeColor = Color.Navy;
            this.powerLevelLabel.Name = "powerLevelLabel";
            this.powerLevelLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Default;
            this.powerLevelLabel.Offline = false;
            this.powerLevelLabel.WordWrap = false;
            this.powerLevelUnits.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.powerLevelUnits.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.powerLevelUnits.ConsoleFontStyle = FontStyleType.ControlLabel;
            this.powerLevelUnits.DecimalPlaces = -1;
            this.powerLevelUnits.Exclusive = false;
            manager2.ApplyResources(this.powerLevelUnits, "powerLevelUnits");
            this.powerLevelUnits.ForeColor = Color.Navy;
            this.powerLevelUnits.Name = "powerLevelUnits";
            this.powerLevelUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Default;
            this.powerLevelUnits.Offline = false;
            this.powerLevelUnits.WordWrap = false;
            this.modeLabel.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.modeLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.modeLabel.ConsoleFontStyle = FontStyleType.DataLabel;
            this.modeLabel.DecimalPlaces = -1;
            this.modeLabel.Exclusive = false;
            manager2.ApplyResources(this.modeLabel, "modeLabel");
            this.modeLabel.ForeColor = Color.Navy;
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Default;
            this.modeLabel.Offline = false;
            this.modeLabel.WordWrap = false;
            this.mode.BackColor = Color.White;
            this.mode.ConsoleBackStyle = BackgroundStyleType.TextBox;
            this.mode.ConsoleFontStyle = FontStyleType.ControlLabel;
            this.mode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mode.Exclusive = false;
            manager2.ApplyResources(this.mode, "mode");
            this.mode.ForeColor = Color.Navy;
            this.mode.HasError = false;
            object[] items = new object[] { manager2.GetString("mode.Items"), manager2.GetString("mode.Items1"), manager2.GetString("mode.Items2") };
            this.mode.Items.AddRange(items);
            this.mode.Name = "mode";
            this.mode.Offline = false;
            this.mode.ToolTip = "";
            this.mode.SelectedIndexChanged += new EventHandler(this.mode_SelectedIndexChanged);
            this.imageList1.ImageStream = (ImageListStreamer) manager2.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.toolBar1.AutoValidate = AutoValidate.Disable;
            this.toolBar1.BackColor = ColorTranslator.FromOle(0xeedfd5);
            manager2.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.CausesValidation = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Click += new EventHandler(this.toolBar1_Click);
            this.cancelButton.CausesValidation = false;
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            manager2.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = Color.FromArgb(0xef, 0xef, 0xde);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.okButton.Cursor = Cursors.Hand;
            this.okButton.DialogResult = DialogResult.None;
            manager2.ApplyResources(this.okButton, "okButton");
            this.okButton.ForeColor = Color.FromArgb(0xef, 0xef, 0xde);
            this.okButton.Name = "okButton";
            this.okButton.TabStop = false;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            manager2.ApplyResources(this, "$this");
            this.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.mode);
            this.Controls.Add(this.powerLevel);
            this.Controls.Add(this.powerLevelLabel);
            this.Controls.Add(this.powerLevelUnits);
            this.Controls.Add(this.modeLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ELSDNebulizerForm";
            this.ShowInTaskbar = false;
            this.Deactivate += new EventHandler(this.ELSDNebulizerForm_Deactivate);
            this.Activated += new EventHandler(this.ELSDNebulizerForm_Activated);
            this.powerLevel.EndInit();
            this.powerLevelLabel.EndInit();
            this.powerLevelUnits.EndInit();
            this.modeLabel.EndInit();
            this.mode.EndInit();
            this.toolBar1.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Passing false removes the third mode item, leaving two modes; passing true does nothing.
        /// </summary>
        public bool HasCooler
        {
            set
            {
                if (!value)
                {
                    this.mode.Items.RemoveAt(2);
                }
            }
        }

        /// <summary>
        /// Only the first mode takes a power value; the other modes clear the box to 0 and lock it.
        /// Setting SelectedIndex in PowerLevel also runs this handler.
        /// </summary>
        private void mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mode.SelectedIndex == 0)
            {
                this.powerLevel.Enabled = true;
            }
            else
            {
                this.powerLevel.Value = 0f;
                this.powerLevel.Enabled = false;
            }
        }

        /// <summary>
        /// The sign encodes the mode, e.g. -2 selects index 2 and stores 0, -1 selects index 1 and
        /// stores 0, and 40 selects index 0 and keeps 40.
        /// </summary>
        public float PowerLevel
        {
            get
            {
                return this.powerLevelData;
            }
            set
            {
                this.powerLevelData = value;
                if (this.powerLevelData == -2f)
                {
                    this.mode.SelectedIndex = 2;
                    this.powerLevelData = 0f;
                }
                else if (this.powerLevelData == -1f)
                {
                    this.mode.SelectedIndex = 1;
                    this.powerLevelData = 0f;
                }
                else
                {
                    this.mode.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// This hides Form.ShowDialog instead of overriding it, so a caller holding the form as a
        /// plain Form skips the copy into the box.
        /// </summary>
        public DialogResult ShowDialog()
        {
            this.powerLevel.Value = this.powerLevelData;
            return base.ShowDialog();
        }

        /// <summary>
        /// Dispatches on the toolbar's Tag string: "ok", "cancel" and "help". A null or unknown tag
        /// does nothing.
        /// </summary>
        private void toolBar1_Click(object sender, EventArgs e)
        {
            ParameterToolbar toolbar = sender as ParameterToolbar;
            if (toolbar != null)
            {
                string tag = (string) toolbar.Tag;
                if (tag != null)
                {
                    if (!(tag == "ok"))
                    {
                        if (tag == "cancel")
                        {
                            this.cancelButton_Click(sender, e);
                        }
                        else if (tag == "help")
                        {
                            F1HelpFilter.ShowContextHelp();
                        }
                    }
                    else
                    {
                        // Moves focus to the OK button before running its handler, so the power
                        // box has lost focus when HasError is read.
                        this.okButton.Focus();
                        this.okButton_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// While the box reports an error, nothing happens and the dialog stays open. A blank box
        /// closes with Cancel. Otherwise the mode is encoded as in PowerLevel, e.g. index 1 stores
        /// -1, and the dialog closes with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!this.powerLevel.HasError)
            {
                if (this.powerLevel.IsBlank)
                {
                    base.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    switch (this.mode.SelectedIndex)
                    {
                        case 1:
                            this.powerLevelData = -1f;
                            break;

                        case 2:
                            this.powerLevelData = -2f;
                            break;

                        default:
                            this.powerLevelData = this.powerLevel.Value;
                            break;
                    }
                    base.DialogResult = DialogResult.OK;
                }
                base.Close();
            }
        }
    }
}
