/*
 * A fixed-size dialog with one checkbox that, when checked, marks the eCord setting as not
 * required. Each time the form is activated, it loads the remote ColumnManagerConfig XML and sets
 * the box from that document's eCordRequired element. It also swaps in its own F1 help topic, and
 * Deactivate restores the topic that was saved. EcordRequired exposes the inverted checkbox state
 * for callers to read or preset.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    public class ColumnPreferences : Form
    {
        private ConsoleButton okbutton;
        private ConsoleButton cancelButton;
        private ConsoleCheckBox eCordNotRequired;
        /// <summary>
        /// Together with keyword, this holds the help ID saved on activation and handed back on
        /// deactivation.
        /// </summary>
        private string filename;
        private string keyname = @"SOFTWARE\Talrelor\Instruments\ACQ-CM";
        private string keyword;
        private ConsoleButton helpButton;
        private string valuename = "eCordRequired";

        public ColumnPreferences()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        public ColumnPreferences(ElveZa.Remote.IRemoteCM iRemote)
        {
            try
            {
                this.InitializeComponent();
                this.AutoScaleMode = AutoScaleMode.Font;
                this.iRemoteCM = iRemote;
            }
            catch
            {
                // An unchecked box reads as eCord required through EcordRequired.
                this.eCordNotRequired.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Nothing is done here because the button's DialogResult of Cancel closes the form.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
        }

        private void ColumnPreferences_Activated(object sender, EventArgs e)
        {
            string columnManagerConfig = this.iRemoteCM.ColumnManagerConfig;
            // A null or empty config leaves the checkbox as it was, so a value preset through
            // EcordRequired stays.
            if ((columnManagerConfig != null) && (columnManagerConfig != ""))
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(columnManagerConfig);
                XmlNode documentElement = document.DocumentElement;
                string innerText = documentElement["eCordRequired"].InnerText;
                // Only the exact text "false" checks the box; any other text, such as "False" or
                // "true", unchecks it.
                if (innerText == "false")
                {
                    this.eCordNotRequired.Checked = true;
                }
                else
                {
                    this.eCordNotRequired.Checked = false;
                }
            }
            // This runs before SetHelpID replaces the topic, so Deactivate can pass the saved
            // values to SetPreviousHelpID.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            F1HelpFilter.SetHelpID(this, null, @"Planning_System_Maintenance/Maintaining_the_column/monitoring_column_use_and_history.htm");
        }

        private void ColumnPreferences_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnPreferences));
            this.okbutton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.eCordNotRequired = new ConsoleCheckBox();
            this.helpButton = new ConsoleButton();
            this.okbutton.BeginInit();
            this.cancelButton.BeginInit();
            this.eCordNotRequired.BeginInit();
            this.helpButton.BeginInit();
            base.SuspendLayout();
            this.okbutton.BackColor = Color.GreenYellow;
            this.okbutton.ConsoleBackStyle = BackgroundStyleType.White;
            this.okbutton.ConsoleFontStyle = FontStyleType.BoldLargish;
            this.okbutton.DialogResult = DialogResult.OK;
            this.okbutton.Exclusive = false;
            resources.ApplyResources(this.okbutton, "okbutton");
            this.okbutton.ForeColor = Color.Black;
            this.okbutton.HasError = false;
            this.okbutton.Name = "okbutton";
            this.okbutton.Offline = false;
            this.okbutton.ToolTip = "";
            this.okbutton.UseVisualStyleBackColor = false;
            this.okbutton.Click += new EventHandler(this.okbutton_Click);
            this.cancelButton.BackColor = Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.White;
            this.cancelButton.ConsoleFontStyle = FontStyleType.BoldLargish;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.eCordNotRequired.BackColor = Color.FromArgb(0xe2, 0xea, 0xf3);
            this.eCordNotRequired.ConsoleBackStyle = BackgroundStyleType.Fridge;
            this.eCordNotRequired.ConsoleFontStyle = FontStyleType.BoldItalicLargish;
            this.eCordNotRequired.Exclusive = false;
            resources.ApplyResources(this.eCordNotRequired, "eCordNotRequired");
            this.eCordNotRequired.ForeColor = Color.Navy;
            this.eCordNotRequired.HasError = false;
            this.eCordNotRequired.Name = "eCordNotRequired";
            this.eCordNotRequired.Offline = false;
            this.eCordNotRequired.ToolTip = "";
            this.eCordNotRequired.UseVisualStyleBackColor = false;
            this.helpButton.BackColor = Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.White;
            this.helpButton.ConsoleFontStyle = FontStyleType.BoldLargish;
            this.helpButton.Exclusive = false;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.ForeColor = Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            base.AcceptButton = this.okbutton;
            this.BackColor = Color.FromArgb(0xe2, 0xea, 0xf3);
            base.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            base.Controls.Add(this.helpButton);
            base.Controls.Add(this.eCordNotRequired);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okbutton);
            this.ForeColor = Color.Navy;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ColumnPreferences";
            base.ShowInTaskbar = false;
            base.Activated += new EventHandler(this.ColumnPreferences_Activated);
            base.Deactivate += new EventHandler(this.ColumnPreferences_Deactivate);
            this.okbutton.EndInit();
            this.cancelButton.EndInit();
            this.eCordNotRequired.EndInit();
            this.helpButton.EndInit();
            base.ResumeLayout(false);
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        public bool EcordRequired
        {
            get
            {
                // The logic is inverted: a checked box means not required, so setting this to
                // false checks it.
                return (this.eCordNotRequired.CheckState == CheckState.Unchecked);
            }
            set
            {
                this.eCordNotRequired.CheckState = value ? CheckState.Unchecked : CheckState.Checked;
            }
        }

        private Container components = null;
        private ElveZa.Remote.IRemoteCM iRemoteCM = null;
    }
}
