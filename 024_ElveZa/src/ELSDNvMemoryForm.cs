/*
 * A modal dialog that lets the user pick one non-volatile memory category out of eight radio
 * buttons. Each button's CheckedChanged handler writes the matching ELSDNvMemoryParameter value
 * into the int field selection, and Selection casts it back for the caller. OK and Cancel close
 * the dialog with DialogResult.OK or DialogResult.Cancel, and are wired as the Enter and Esc
 * buttons. While the form is active, its F1 help ID replaces the previous one, which is saved
 * first and put back on deactivation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
    public class ELSDNvMemoryForm : System.Windows.Forms.Form
    {
        #region Members

        /// <summary>
        /// Returns the value stored by the last handler that saw its button turn on; callers read
        /// it after the dialog closes.
        /// </summary>
        public ElveZa.Remote.ELSDNvMemoryParameter Selection { get { return (ElveZa.Remote.ELSDNvMemoryParameter)selection; } }
        private System.Windows.Forms.Button         ok;
        private System.Windows.Forms.Button         cancel;
        private ConsoleRadioButton                  radioButtonAll;
        private ConsoleRadioButton                  radioButtonLampLifetime;
        private ConsoleRadioButton                  radioButtonLampHistory;
        private ConsoleRadioButton                  radioButtonPmtHistory;
        private ConsoleRadioButton                  radioButtonGasHistory;
        private ConsoleRadioButton                  radioButtonConfig;
        private ConsoleRadioButton                  radioButtonParams;
        private ConsoleRadioButton                  radioButtonMethods;
        /// <summary>
        /// filename and keyword hold the help ID that was current before activation, so Deactivate
        /// can restore it.
        /// </summary>
        string                                      filename;
        string                                      keyword;
        /// <summary>
        /// Written only by the CheckedChanged handlers below and stored as an int.
        /// </summary>
        int                                         selection;
        private IdentityInfo                        identityInfo = Identity.Info();
        private System.ComponentModel.Container components = null;

        #endregion

        #region Form Creation / Destruction

        public ELSDNvMemoryForm()
        {
            // Any exception from building the controls or checking the default is caught and
            // discarded, so construction does not fail, though the controls may be only partly set
            // up.
            try
            {
                InitializeComponent();
                // All is the pre-selected choice when the dialog opens.
                radioButtonAll.Checked = true;
            }
            catch (Exception) {}
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ELSDNvMemoryForm));
            this.radioButtonAll = new ElveZa.ConsoleRadioButton();
            this.radioButtonLampLifetime = new ElveZa.ConsoleRadioButton();
            this.radioButtonLampHistory = new ElveZa.ConsoleRadioButton();
            this.radioButtonPmtHistory = new ElveZa.ConsoleRadioButton();
            this.radioButtonGasHistory = new ElveZa.ConsoleRadioButton();
            this.radioButtonConfig = new ElveZa.ConsoleRadioButton();
            this.radioButtonParams = new ElveZa.ConsoleRadioButton();
            this.radioButtonMethods = new ElveZa.ConsoleRadioButton();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonLampLifetime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonLampHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonPmtHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonGasHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMethods)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AccessibleDescription = ((string)(resources.GetObject("radioButtonAll.AccessibleDescription")));
            this.radioButtonAll.AccessibleName = ((string)(resources.GetObject("radioButtonAll.AccessibleName")));
            this.radioButtonAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonAll.Anchor")));
            this.radioButtonAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonAll.Appearance")));
            this.radioButtonAll.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.BackgroundImage")));
            this.radioButtonAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.CheckAlign")));
            this.radioButtonAll.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonAll.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonAll.Dock")));
            this.radioButtonAll.Enabled = ((bool)(resources.GetObject("radioButtonAll.Enabled")));
            this.radioButtonAll.Exclusive = false;
            this.radioButtonAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonAll.FlatStyle")));
            this.radioButtonAll.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonAll.Font")));
            this.radioButtonAll.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonAll.HasError = false;
            this.radioButtonAll.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.Image")));
            this.radioButtonAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.ImageAlign")));
            this.radioButtonAll.ImageIndex = ((int)(resources.GetObject("radioButtonAll.ImageIndex")));
            this.radioButtonAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonAll.ImeMode")));
            this.radioButtonAll.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonAll.Location")));
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Offline = false;
            this.radioButtonAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonAll.RightToLeft")));
            this.radioButtonAll.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonAll.Size")));
            this.radioButtonAll.TabIndex = ((int)(resources.GetObject("radioButtonAll.TabIndex")));
            this.radioButtonAll.Text = resources.GetString("radioButtonAll.Text");
            this.radioButtonAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.TextAlign")));
            this.radioButtonAll.ToolTip = "";
            this.radioButtonAll.Visible = ((bool)(resources.GetObject("radioButtonAll.Visible")));
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // radioButtonLampLifetime
            // 
            this.radioButtonLampLifetime.AccessibleDescription = ((string)(resources.GetObject("radioButtonLampLifetime.AccessibleDescription")));
            this.radioButtonLampLifetime.AccessibleName = ((string)(resources.GetObject("radioButtonLampLifetime.AccessibleName")));
            this.radioButtonLampLifetime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLampLifetime.Anchor")));
            this.radioButtonLampLifetime.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLampLifetime.Appearance")));
            this.radioButtonLampLifetime.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonLampLifetime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLampLifetime.BackgroundImage")));
            this.radioButtonLampLifetime.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampLifetime.CheckAlign")));
            this.radioButtonLampLifetime.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonLampLifetime.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonLampLifetime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLampLifetime.Dock")));
            this.radioButtonLampLifetime.Enabled = ((bool)(resources.GetObject("radioButtonLampLifetime.Enabled")));
            this.radioButtonLampLifetime.Exclusive = false;
            this.radioButtonLampLifetime.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLampLifetime.FlatStyle")));
            this.radioButtonLampLifetime.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLampLifetime.Font")));
            this.radioButtonLampLifetime.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonLampLifetime.HasError = false;
            this.radioButtonLampLifetime.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLampLifetime.Image")));
            this.radioButtonLampLifetime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampLifetime.ImageAlign")));
            this.radioButtonLampLifetime.ImageIndex = ((int)(resources.GetObject("radioButtonLampLifetime.ImageIndex")));
            this.radioButtonLampLifetime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLampLifetime.ImeMode")));
            this.radioButtonLampLifetime.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLampLifetime.Location")));
            this.radioButtonLampLifetime.Name = "radioButtonLampLifetime";
            this.radioButtonLampLifetime.Offline = false;
            this.radioButtonLampLifetime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLampLifetime.RightToLeft")));
            this.radioButtonLampLifetime.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLampLifetime.Size")));
            this.radioButtonLampLifetime.TabIndex = ((int)(resources.GetObject("radioButtonLampLifetime.TabIndex")));
            this.radioButtonLampLifetime.Text = resources.GetString("radioButtonLampLifetime.Text");
            this.radioButtonLampLifetime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampLifetime.TextAlign")));
            this.radioButtonLampLifetime.ToolTip = "";
            this.radioButtonLampLifetime.Visible = ((bool)(resources.GetObject("radioButtonLampLifetime.Visible")));
            this.radioButtonLampLifetime.CheckedChanged += new System.EventHandler(this.radioButtonLampLifetime_CheckedChanged);
            // 
            // radioButtonLampHistory
            // 
            this.radioButtonLampHistory.AccessibleDescription = ((string)(resources.GetObject("radioButtonLampHistory.AccessibleDescription")));
            this.radioButtonLampHistory.AccessibleName = ((string)(resources.GetObject("radioButtonLampHistory.AccessibleName")));
            this.radioButtonLampHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLampHistory.Anchor")));
            this.radioButtonLampHistory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLampHistory.Appearance")));
            this.radioButtonLampHistory.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonLampHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLampHistory.BackgroundImage")));
            this.radioButtonLampHistory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampHistory.CheckAlign")));
            this.radioButtonLampHistory.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonLampHistory.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonLampHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLampHistory.Dock")));
            this.radioButtonLampHistory.Enabled = ((bool)(resources.GetObject("radioButtonLampHistory.Enabled")));
            this.radioButtonLampHistory.Exclusive = false;
            this.radioButtonLampHistory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLampHistory.FlatStyle")));
            this.radioButtonLampHistory.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLampHistory.Font")));
            this.radioButtonLampHistory.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonLampHistory.HasError = false;
            this.radioButtonLampHistory.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLampHistory.Image")));
            this.radioButtonLampHistory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampHistory.ImageAlign")));
            this.radioButtonLampHistory.ImageIndex = ((int)(resources.GetObject("radioButtonLampHistory.ImageIndex")));
            this.radioButtonLampHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLampHistory.ImeMode")));
            this.radioButtonLampHistory.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLampHistory.Location")));
            this.radioButtonLampHistory.Name = "radioButtonLampHistory";
            this.radioButtonLampHistory.Offline = false;
            this.radioButtonLampHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLampHistory.RightToLeft")));
            this.radioButtonLampHistory.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLampHistory.Size")));
            this.radioButtonLampHistory.TabIndex = ((int)(resources.GetObject("radioButtonLampHistory.TabIndex")));
            this.radioButtonLampHistory.Text = resources.GetString("radioButtonLampHistory.Text");
            this.radioButtonLampHistory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLampHistory.TextAlign")));
            this.radioButtonLampHistory.ToolTip = "";
            this.radioButtonLampHistory.Visible = ((bool)(resources.GetObject("radioButtonLampHistory.Visible")));
            this.radioButtonLampHistory.CheckedChanged += new System.EventHandler(this.radioButtonLampHistory_CheckedChanged);
            // 
            // radioButtonPmtHistory
            // 
            this.radioButtonPmtHistory.AccessibleDescription = ((string)(resources.GetObject("radioButtonPmtHistory.AccessibleDescription")));
            this.radioButtonPmtHistory.AccessibleName = ((string)(resources.GetObject("radioButtonPmtHistory.AccessibleName")));
            this.radioButtonPmtHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPmtHistory.Anchor")));
            this.radioButtonPmtHistory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPmtHistory.Appearance")));
            this.radioButtonPmtHistory.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonPmtHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPmtHistory.BackgroundImage")));
            this.radioButtonPmtHistory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPmtHistory.CheckAlign")));
            this.radioButtonPmtHistory.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonPmtHistory.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonPmtHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPmtHistory.Dock")));
            this.radioButtonPmtHistory.Enabled = ((bool)(resources.GetObject("radioButtonPmtHistory.Enabled")));
            this.radioButtonPmtHistory.Exclusive = false;
            this.radioButtonPmtHistory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPmtHistory.FlatStyle")));
            this.radioButtonPmtHistory.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPmtHistory.Font")));
            this.radioButtonPmtHistory.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonPmtHistory.HasError = false;
            this.radioButtonPmtHistory.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPmtHistory.Image")));
            this.radioButtonPmtHistory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPmtHistory.ImageAlign")));
            this.radioButtonPmtHistory.ImageIndex = ((int)(resources.GetObject("radioButtonPmtHistory.ImageIndex")));
            this.radioButtonPmtHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPmtHistory.ImeMode")));
            this.radioButtonPmtHistory.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPmtHistory.Location")));
            this.radioButtonPmtHistory.Name = "radioButtonPmtHistory";
            this.radioButtonPmtHistory.Offline = false;
            this.radioButtonPmtHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPmtHistory.RightToLeft")));
            this.radioButtonPmtHistory.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPmtHistory.Size")));
            this.radioButtonPmtHistory.TabIndex = ((int)(resources.GetObject("radioButtonPmtHistory.TabIndex")));
            this.radioButtonPmtHistory.Text = resources.GetString("radioButtonPmtHistory.Text");
            this.radioButtonPmtHistory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPmtHistory.TextAlign")));
            this.radioButtonPmtHistory.ToolTip = "";
            this.radioButtonPmtHistory.Visible = ((bool)(resources.GetObject("radioButtonPmtHistory.Visible")));
            this.radioButtonPmtHistory.CheckedChanged += new System.EventHandler(this.radioButtonPmtHistory_CheckedChanged);
            // 
            // radioButtonGasHistory
            // 
            this.radioButtonGasHistory.AccessibleDescription = ((string)(resources.GetObject("radioButtonGasHistory.AccessibleDescription")));
            this.radioButtonGasHistory.AccessibleName = ((string)(resources.GetObject("radioButtonGasHistory.AccessibleName")));
            this.radioButtonGasHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonGasHistory.Anchor")));
            this.radioButtonGasHistory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonGasHistory.Appearance")));
            this.radioButtonGasHistory.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonGasHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonGasHistory.BackgroundImage")));
            this.radioButtonGasHistory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonGasHistory.CheckAlign")));
            this.radioButtonGasHistory.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonGasHistory.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonGasHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonGasHistory.Dock")));
            this.radioButtonGasHistory.Enabled = ((bool)(resources.GetObject("radioButtonGasHistory.Enabled")));
            this.radioButtonGasHistory.Exclusive = false;
            this.radioButtonGasHistory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonGasHistory.FlatStyle")));
            this.radioButtonGasHistory.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonGasHistory.Font")));
            this.radioButtonGasHistory.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonGasHistory.HasError = false;
            this.radioButtonGasHistory.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonGasHistory.Image")));
            this.radioButtonGasHistory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonGasHistory.ImageAlign")));
            this.radioButtonGasHistory.ImageIndex = ((int)(resources.GetObject("radioButtonGasHistory.ImageIndex")));
            this.radioButtonGasHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonGasHistory.ImeMode")));
            this.radioButtonGasHistory.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonGasHistory.Location")));
            this.radioButtonGasHistory.Name = "radioButtonGasHistory";
            this.radioButtonGasHistory.Offline = false;
            this.radioButtonGasHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonGasHistory.RightToLeft")));
            this.radioButtonGasHistory.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonGasHistory.Size")));
            this.radioButtonGasHistory.TabIndex = ((int)(resources.GetObject("radioButtonGasHistory.TabIndex")));
            this.radioButtonGasHistory.Text = resources.GetString("radioButtonGasHistory.Text");
            this.radioButtonGasHistory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonGasHistory.TextAlign")));
            this.radioButtonGasHistory.ToolTip = "";
            this.radioButtonGasHistory.Visible = ((bool)(resources.GetObject("radioButtonGasHistory.Visible")));
            this.radioButtonGasHistory.CheckedChanged += new System.EventHandler(this.radioButtonGasHistory_CheckedChanged);
            // 
            // radioButtonConfig
            // 
            this.radioButtonConfig.AccessibleDescription = ((string)(resources.GetObject("radioButtonConfig.AccessibleDescription")));
            this.radioButtonConfig.AccessibleName = ((string)(resources.GetObject("radioButtonConfig.AccessibleName")));
            this.radioButtonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonConfig.Anchor")));
            this.radioButtonConfig.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonConfig.Appearance")));
            this.radioButtonConfig.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonConfig.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonConfig.BackgroundImage")));
            this.radioButtonConfig.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConfig.CheckAlign")));
            this.radioButtonConfig.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonConfig.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonConfig.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonConfig.Dock")));
            this.radioButtonConfig.Enabled = ((bool)(resources.GetObject("radioButtonConfig.Enabled")));
            this.radioButtonConfig.Exclusive = false;
            this.radioButtonConfig.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonConfig.FlatStyle")));
            this.radioButtonConfig.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonConfig.Font")));
            this.radioButtonConfig.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonConfig.HasError = false;
            this.radioButtonConfig.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonConfig.Image")));
            this.radioButtonConfig.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConfig.ImageAlign")));
            this.radioButtonConfig.ImageIndex = ((int)(resources.GetObject("radioButtonConfig.ImageIndex")));
            this.radioButtonConfig.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonConfig.ImeMode")));
            this.radioButtonConfig.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonConfig.Location")));
            this.radioButtonConfig.Name = "radioButtonConfig";
            this.radioButtonConfig.Offline = false;
            this.radioButtonConfig.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonConfig.RightToLeft")));
            this.radioButtonConfig.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonConfig.Size")));
            this.radioButtonConfig.TabIndex = ((int)(resources.GetObject("radioButtonConfig.TabIndex")));
            this.radioButtonConfig.Text = resources.GetString("radioButtonConfig.Text");
            this.radioButtonConfig.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConfig.TextAlign")));
            this.radioButtonConfig.ToolTip = "";
            this.radioButtonConfig.Visible = ((bool)(resources.GetObject("radioButtonConfig.Visible")));
            this.radioButtonConfig.CheckedChanged += new System.EventHandler(this.radioButtonConfig_CheckedChanged);
            // 
            // radioButtonParams
            // 
            this.radioButtonParams.AccessibleDescription = ((string)(resources.GetObject("radioButtonParams.AccessibleDescription")));
            this.radioButtonParams.AccessibleName = ((string)(resources.GetObject("radioButtonParams.AccessibleName")));
            this.radioButtonParams.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonParams.Anchor")));
            this.radioButtonParams.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonParams.Appearance")));
            this.radioButtonParams.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonParams.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonParams.BackgroundImage")));
            this.radioButtonParams.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParams.CheckAlign")));
            this.radioButtonParams.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonParams.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonParams.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonParams.Dock")));
            this.radioButtonParams.Enabled = ((bool)(resources.GetObject("radioButtonParams.Enabled")));
            this.radioButtonParams.Exclusive = false;
            this.radioButtonParams.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonParams.FlatStyle")));
            this.radioButtonParams.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonParams.Font")));
            this.radioButtonParams.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonParams.HasError = false;
            this.radioButtonParams.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonParams.Image")));
            this.radioButtonParams.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParams.ImageAlign")));
            this.radioButtonParams.ImageIndex = ((int)(resources.GetObject("radioButtonParams.ImageIndex")));
            this.radioButtonParams.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonParams.ImeMode")));
            this.radioButtonParams.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonParams.Location")));
            this.radioButtonParams.Name = "radioButtonParams";
            this.radioButtonParams.Offline = false;
            this.radioButtonParams.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonParams.RightToLeft")));
            this.radioButtonParams.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonParams.Size")));
            this.radioButtonParams.TabIndex = ((int)(resources.GetObject("radioButtonParams.TabIndex")));
            this.radioButtonParams.Text = resources.GetString("radioButtonParams.Text");
            this.radioButtonParams.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParams.TextAlign")));
            this.radioButtonParams.ToolTip = "";
            this.radioButtonParams.Visible = ((bool)(resources.GetObject("radioButtonParams.Visible")));
            this.radioButtonParams.CheckedChanged += new System.EventHandler(this.radioButtonParams_CheckedChanged);
            // 
            // radioButtonMethods
            // 
            this.radioButtonMethods.AccessibleDescription = ((string)(resources.GetObject("radioButtonMethods.AccessibleDescription")));
            this.radioButtonMethods.AccessibleName = ((string)(resources.GetObject("radioButtonMethods.AccessibleName")));
            this.radioButtonMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMethods.Anchor")));
            this.radioButtonMethods.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMethods.Appearance")));
            this.radioButtonMethods.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.radioButtonMethods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMethods.BackgroundImage")));
            this.radioButtonMethods.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMethods.CheckAlign")));
            this.radioButtonMethods.ConsoleBackStyle = ElveZa.BackgroundStyleType.RecessedBackground;
            this.radioButtonMethods.ConsoleFontStyle = ElveZa.FontStyleType.AllText;
            this.radioButtonMethods.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMethods.Dock")));
            this.radioButtonMethods.Enabled = ((bool)(resources.GetObject("radioButtonMethods.Enabled")));
            this.radioButtonMethods.Exclusive = false;
            this.radioButtonMethods.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMethods.FlatStyle")));
            this.radioButtonMethods.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMethods.Font")));
            this.radioButtonMethods.ForeColor = System.Drawing.Color.Navy;
            this.radioButtonMethods.HasError = false;
            this.radioButtonMethods.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMethods.Image")));
            this.radioButtonMethods.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMethods.ImageAlign")));
            this.radioButtonMethods.ImageIndex = ((int)(resources.GetObject("radioButtonMethods.ImageIndex")));
            this.radioButtonMethods.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMethods.ImeMode")));
            this.radioButtonMethods.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMethods.Location")));
            this.radioButtonMethods.Name = "radioButtonMethods";
            this.radioButtonMethods.Offline = false;
            this.radioButtonMethods.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMethods.RightToLeft")));
            this.radioButtonMethods.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMethods.Size")));
            this.radioButtonMethods.TabIndex = ((int)(resources.GetObject("radioButtonMethods.TabIndex")));
            this.radioButtonMethods.Text = resources.GetString("radioButtonMethods.Text");
            this.radioButtonMethods.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMethods.TextAlign")));
            this.radioButtonMethods.ToolTip = "";
            this.radioButtonMethods.Visible = ((bool)(resources.GetObject("radioButtonMethods.Visible")));
            this.radioButtonMethods.CheckedChanged += new System.EventHandler(this.radioButtonMethods_CheckedChanged);
            // 
            // ok
            // 
            this.ok.AccessibleDescription = ((string)(resources.GetObject("ok.AccessibleDescription")));
            this.ok.AccessibleName = ((string)(resources.GetObject("ok.AccessibleName")));
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ok.Anchor")));
            this.ok.BackColor = System.Drawing.SystemColors.Control;
            this.ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ok.BackgroundImage")));
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ok.Dock")));
            this.ok.Enabled = ((bool)(resources.GetObject("ok.Enabled")));
            this.ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ok.FlatStyle")));
            this.ok.Font = ((System.Drawing.Font)(resources.GetObject("ok.Font")));
            this.ok.Image = ((System.Drawing.Image)(resources.GetObject("ok.Image")));
            this.ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.ImageAlign")));
            this.ok.ImageIndex = ((int)(resources.GetObject("ok.ImageIndex")));
            this.ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ok.ImeMode")));
            this.ok.Location = ((System.Drawing.Point)(resources.GetObject("ok.Location")));
            this.ok.Name = "ok";
            this.ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ok.RightToLeft")));
            this.ok.Size = ((System.Drawing.Size)(resources.GetObject("ok.Size")));
            this.ok.TabIndex = ((int)(resources.GetObject("ok.TabIndex")));
            this.ok.Text = resources.GetString("ok.Text");
            this.ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.TextAlign")));
            this.ok.Visible = ((bool)(resources.GetObject("ok.Visible")));
            // 
            // cancel
            // 
            this.cancel.AccessibleDescription = ((string)(resources.GetObject("cancel.AccessibleDescription")));
            this.cancel.AccessibleName = ((string)(resources.GetObject("cancel.AccessibleName")));
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancel.Anchor")));
            this.cancel.BackColor = System.Drawing.SystemColors.Control;
            this.cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancel.BackgroundImage")));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancel.Dock")));
            this.cancel.Enabled = ((bool)(resources.GetObject("cancel.Enabled")));
            this.cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancel.FlatStyle")));
            this.cancel.Font = ((System.Drawing.Font)(resources.GetObject("cancel.Font")));
            this.cancel.Image = ((System.Drawing.Image)(resources.GetObject("cancel.Image")));
            this.cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancel.ImageAlign")));
            this.cancel.ImageIndex = ((int)(resources.GetObject("cancel.ImageIndex")));
            this.cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancel.ImeMode")));
            this.cancel.Location = ((System.Drawing.Point)(resources.GetObject("cancel.Location")));
            this.cancel.Name = "cancel";
            this.cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancel.RightToLeft")));
            this.cancel.Size = ((System.Drawing.Size)(resources.GetObject("cancel.Size")));
            this.cancel.TabIndex = ((int)(resources.GetObject("cancel.TabIndex")));
            this.cancel.Text = resources.GetString("cancel.Text");
            this.cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancel.TextAlign")));
            this.cancel.Visible = ((bool)(resources.GetObject("cancel.Visible")));
            // 
            // ELSDNvMemoryForm
            // 
            this.AcceptButton = this.ok;
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.radioButtonMethods);
            this.Controls.Add(this.radioButtonParams);
            this.Controls.Add(this.radioButtonConfig);
            this.Controls.Add(this.radioButtonGasHistory);
            this.Controls.Add(this.radioButtonPmtHistory);
            this.Controls.Add(this.radioButtonLampHistory);
            this.Controls.Add(this.radioButtonLampLifetime);
            this.Controls.Add(this.radioButtonAll);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ELSDNvMemoryForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Activated += new System.EventHandler(this.ELSDNvMemoryForm_Activated);
            this.Deactivate += new System.EventHandler(this.ELSDNvMemoryForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonLampLifetime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonLampHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonPmtHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonGasHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMethods)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Event Methods

        /// <summary>
        /// The Checked test means only a button turning on writes selection; a button turning off
        /// leaves the field unchanged.
        /// </summary>
        private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonAll.Checked) selection = (int)ELSDNvMemoryParameter.All; }

        private void radioButtonLampLifetime_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonLampLifetime.Checked) selection = (int)ELSDNvMemoryParameter.LampLifetime; }

        private void radioButtonLampHistory_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonLampHistory.Checked) selection = (int)ELSDNvMemoryParameter.LampHistory; }

        private void radioButtonPmtHistory_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonPmtHistory.Checked ) selection = (int)ELSDNvMemoryParameter.PmtHistory; }

        private void radioButtonGasHistory_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonGasHistory.Checked ) selection = (int)ELSDNvMemoryParameter.GasPressureTransducerHistory; }

        private void radioButtonConfig_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonConfig.Checked ) selection = (int)ELSDNvMemoryParameter.InstrumentConfiguration; }

        private void radioButtonParams_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonParams.Checked ) selection = (int)ELSDNvMemoryParameter.AcquisitionParameters; }

        private void radioButtonMethods_CheckedChanged(object sender, System.EventArgs e)
        { if(radioButtonMethods.Checked ) selection = (int)ELSDNvMemoryParameter.Methods; }

        #endregion

        private void ELSDNvMemoryForm_Activated(object sender, System.EventArgs e)
        {
            // Read the current help ID before SetHelpID overwrites it; reversing these two calls
            // would save "nv_Memory" instead of the previous ID.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(identityInfo, this, "nv_Memory");
        }

        private void ELSDNvMemoryForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
    }
}
