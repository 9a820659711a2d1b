/*
 * A modal dialog for viewing and changing the preheater configuration of up to eight column
 * positions on a remote instrument. The constructor fills each row's dropdown, and the first
 * activation then loads the instrument's current settings into the dropdowns. A realtime thread
 * refreshes the read-only "present / not present" labels. Which of the eight rows are shown is
 * recomputed from the instrument's column map each time the form is activated. Dropdown handlers
 * record zero-based choices in config1..config8, and the OK button writes them back for visible
 * rows only, then offers a console restart so the new configuration takes effect.
 */
namespace ElveZa
{
    using Crownwood.DotNetMagic.Common;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ElveZa.Remote;

    /// <summary>
    /// Each numbered row i (1 to 8) is one group of controls: numi (the position number), readbacki
    /// (the presence readback), dropdowni (the preheater setting) and configi (the chosen index).
    /// Each row maps to instrument index i-1 through GetMapValue(i-1).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CMConfigPreheater : ConsoleForm
    {
        /// <summary>
        /// Remote instrument handle. InstrumentID reads its Name, so it must be set before any
        /// CMGlobals call in this form; the parameterless constructor leaves it null.
        /// </summary>
        protected ElveZa.Remote.IRemoteCM iRemoteCM = null;
        /// <summary>
        /// Created only by the remote-aware constructor; Dispose and Deactivate both null-check it
        /// for that reason.
        /// </summary>
        protected RealtimeThread realtimeThread;
        protected bool firstStatus = false;
        protected IdentityInfo identityInfo = Identity.Info();
        private ConsoleButton consoleButton1;
        protected Microsoft.Samples.LocalizationFilter localizationFilter1;

        /// <summary>
        /// Help context saved by GetHelpID on activation and handed back to SetPreviousHelpID on
        /// deactivation, so the previous help topic is restored when this form loses focus.
        /// </summary>
        protected string filename;
        protected string keyword;

        private ConsoleLabel num8;
        private ConsoleLabel num7;
        private ConsoleLabel num2;
        private ConsoleLabel num1;
        private PictureBox mainModule_pictureBox;
        private PictureBox bottomAux;
        private PictureBox topAux;
        private Bitmap preheaterPresentBm = null;
        private Bitmap preheaterNotPresentBm = null;
        private Bitmap preheaterEnabledBm = null;
        private Bitmap preheaterDisabledBm = null;
        public ConsoleDropdown dropdown6;
        public ConsoleDropdown dropdown8;
        public ConsoleDropdown dropdown4;
        public ConsoleDropdown dropdown1;
        public ConsoleDropdown dropdown7;
        public ConsoleDropdown dropdown2;
        public Control bottomControl;
        /// <summary>
        /// Zero-based SelectedIndex of the matching dropdown. SetPreheaterConfiguration adds one
        /// before sending it to the instrument.
        /// </summary>
        private int config1;
        private int config2;
        private int config3;
        private int config4;
        private int config5;
        private ConsoleButton consoleButton2;
        private int config6 = 0;
        private int config7 = 0;
        private int config8 = 0;
        private ConsoleLabel num6;
        private ConsoleLabel num5;
        private ConsoleLabel num4;
        private ConsoleLabel num3;

        public enum PreheaterConfig
        {
            Active = 0,
            ActiveDisabled = 1,
            Passive = 2
        }
        public ConsoleDropdown dropdown5;
        public ConsoleDropdown dropdown3;
        protected ConsoleLabel readback1;
        protected ConsoleLabel readback4;
        protected ConsoleLabel readback8;
        protected ConsoleLabel readback7;
        protected ConsoleLabel readback5;
        protected ConsoleLabel readback3;
        protected ConsoleLabel readback2;
        protected ConsoleLabel readback6;
        
        /// <summary>
        /// True until GetPreHeaterConfiguration has run once. This lets later activations leave the
        /// user's unsaved dropdown choices alone instead of reloading them from the instrument.
        /// </summary>
        private bool firstPass = true;

        /// <summary>
        /// Form height plus the caption bar height, captured after the designer layout is applied.
        /// It is reused when the form is resized for a two-column main module.
        /// </summary>
        private int originalHeight = 0;
        /// <summary>
        /// Set by dropdown change handlers and cleared after the initial load.
        /// SetPreheaterConfiguration writes nothing to the instrument while it is false.
        /// </summary>
        private bool preheaterConfigChanged = false;
        /// <summary>
        /// Cache for InstrumentID. Empty means the remote name has not been read successfully yet.
        /// </summary>
        private string instrumentID = "";
        private ConsoleButton helpButton;

        /// <summary>
        /// Designer-only constructor: builds the controls but creates no realtime thread and leaves
        /// iRemoteCM null. Errors are logged rather than thrown.
        /// </summary>
        public CMConfigPreheater()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Runtime constructor. The order matters: iRemoteCM must be stored before anything that
        /// reads InstrumentID, and InitializeComponent must run before the dropdowns are filled or
        /// selected.
        /// </summary>
        public CMConfigPreheater(ElveZa.Remote.IRemoteCM iRemote)
        {
            try
            {
                this.iRemoteCM = iRemote;
                InitializeComponent();

                // The thread calls RealTimeThreadEvent to fetch status and then
                // DisplayStatusDataEvent to refresh the readbacks. Both handlers are attached
                // before updates are enabled.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.EnableUpdates = true;


                const string CrownwoodAssemblyName = "ElveZa.CommonForms";
                const string TalrelorPreheaterUtilitiesAssemblyName = "ElveZa.Utilities";

                // Load Bitmaps displayed in this form
                preheaterPresentBm = ResourceHelper.LoadBitmap(CrownwoodAssemblyName, "ElveZa.Images.OverTemp.gif", new System.Drawing.Point(0, 0));
                preheaterNotPresentBm = ResourceHelper.LoadBitmap(CrownwoodAssemblyName, "ElveZa.Images.OverTempError.gif", new System.Drawing.Point(0, 0));
                preheaterEnabledBm = ResourceHelper.LoadBitmap(TalrelorPreheaterUtilitiesAssemblyName, "ElveZa.Images.LeakSensor_Enabled.gif", new System.Drawing.Point(0, 0));
                preheaterDisabledBm = ResourceHelper.LoadBitmap(TalrelorPreheaterUtilitiesAssemblyName, "ElveZa.Images.LeakSensor_Disabled.gif", new System.Drawing.Point(0, 0));


                // Add the proper list items to the drop down boxes
                dropdown1.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                // Every dropdown gets the same two entries in the same order. Index 0 is the "_1"
                // enumeration and index 1 is the "_2" enumeration, which is what the +1 in
                // SetPreheaterConfiguration relies on.
                dropdown2.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown4.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown6.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown7.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown8.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown3.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });

                dropdown5.Items.AddRange(new string[] { 
					ElveZa.AcquityResources.GetICSEnumeration("AcquityCM",
					"tPreHeaterConfig", "PreHeaterActive_1"), ElveZa.AcquityResources.GetICSEnumeration("AcquityCM", "tPreHeaterConfig", "PreHeaterActiveDisabled_2") });


                // Set the default displayed text in the drop down boxes
                dropdown1.SelectedIndex = 0;
                // Setting SelectedIndex raises SelectedIndexChanged, so the change handlers run
                // here already. GetPreHeaterConfiguration later clears preheaterConfigChanged for
                // that reason.
                dropdown2.SelectedIndex = 0;
                dropdown3.SelectedIndex = 0;
                dropdown4.SelectedIndex = 0;
                dropdown5.SelectedIndex = 0;
                dropdown6.SelectedIndex = 0;
                dropdown7.SelectedIndex = 0;
                dropdown8.SelectedIndex = 0;

                // Example: a designer Height of 300 with a 23-pixel caption gives 323.
                originalHeight = this.Height + System.Windows.Forms.SystemInformation.CaptionHeight;

                // The form is drawn narrower when the main module has two columns
                if (CMGlobals.Compat(InstrumentID).MainModuleNumColumns == 2)
                {
                    this.readback4.Visible = false;
                    this.readback6.Visible = false;
                    this.dropdown4.Visible = false;
                    this.dropdown6.Visible = false;

                    // The width shrinks to the right edge of num6 (its X plus its Width), which
                    // cuts off the columns to the right of that label.
                    this.Width = (this.num6.Location.X + this.num6.Width);
                    this.Height = originalHeight;
                }

                // Draws the module pictures into the three picture boxes for this instrument.
                CMGlobals.DrawInstrumentImage(InstrumentID, this.mainModule_pictureBox, this.topAux, this.bottomAux);
            }
            catch (Exception)
            {
                //This quietly swallows any errors that occur - works OK for checking out IRemoteCM errors
            }
        }

        /// <summary>
        /// Stops realtime updates and detaches both handlers before the base disposal, so the
        /// thread no longer calls into this form once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Ensure that the real-time thread stops execution when instrument status is updated.
            if (realtimeThread != null)
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Most row controls start hidden and are shown by
        /// DisplayModuleConfiguration. consoleButton2 carries DialogResult.OK and runs ok_Clicked
        /// before the dialog closes; consoleButton1 carries DialogResult.Cancel and has no click
        /// handler, so it closes without saving.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMConfigPreheater));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.consoleButton1 = new ElveZa.ConsoleButton();
            this.num8 = new ElveZa.ConsoleLabel();
            this.num7 = new ElveZa.ConsoleLabel();
            this.num2 = new ElveZa.ConsoleLabel();
            this.num1 = new ElveZa.ConsoleLabel();
            this.mainModule_pictureBox = new System.Windows.Forms.PictureBox();
            this.bottomAux = new System.Windows.Forms.PictureBox();
            this.topAux = new System.Windows.Forms.PictureBox();
            this.dropdown6 = new ElveZa.ConsoleDropdown();
            this.dropdown8 = new ElveZa.ConsoleDropdown();
            this.dropdown4 = new ElveZa.ConsoleDropdown();
            this.dropdown1 = new ElveZa.ConsoleDropdown();
            this.dropdown7 = new ElveZa.ConsoleDropdown();
            this.dropdown2 = new ElveZa.ConsoleDropdown();
            this.consoleButton2 = new ElveZa.ConsoleButton();
            this.num6 = new ElveZa.ConsoleLabel();
            this.num5 = new ElveZa.ConsoleLabel();
            this.num4 = new ElveZa.ConsoleLabel();
            this.num3 = new ElveZa.ConsoleLabel();
            this.dropdown5 = new ElveZa.ConsoleDropdown();
            this.dropdown3 = new ElveZa.ConsoleDropdown();
            this.readback1 = new ElveZa.ConsoleLabel();
            this.readback4 = new ElveZa.ConsoleLabel();
            this.readback8 = new ElveZa.ConsoleLabel();
            this.readback7 = new ElveZa.ConsoleLabel();
            this.readback5 = new ElveZa.ConsoleLabel();
            this.readback3 = new ElveZa.ConsoleLabel();
            this.readback2 = new ElveZa.ConsoleLabel();
            this.readback6 = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleButton1
            // 
            this.consoleButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.consoleButton1.BackColor = System.Drawing.Color.GreenYellow;
            this.consoleButton1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.consoleButton1.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.TextTrimming) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.consoleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.consoleButton1.Exclusive = false;
            this.consoleButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.consoleButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleButton1.ForeColor = System.Drawing.Color.Black;
            this.consoleButton1.HasError = false;
            this.consoleButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleButton1, "consoleButton1");
            this.consoleButton1.Name = "consoleButton1";
            this.consoleButton1.Offline = false;
            this.consoleButton1.TabIndex = 218;
            this.consoleButton1.ToolTip = "";
            this.consoleButton1.UseVisualStyleBackColor = false;
            // 
            // num8
            // 
            this.num8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num8.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num8.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num8.DecimalPlaces = 0;
            this.num8.Exclusive = false;
            this.num8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num8.ForeColor = System.Drawing.Color.SlateGray;
            this.num8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num8, "num8");
            this.num8.Name = "num8";
            this.num8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num8.Offline = false;
            this.num8.TabIndex = 229;
            this.num8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num8.Visible = false;
            this.num8.WordWrap = false;
            // 
            // num7
            // 
            this.num7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num7.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num7.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num7.DecimalPlaces = 0;
            this.num7.Exclusive = false;
            this.num7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num7.ForeColor = System.Drawing.Color.SlateGray;
            this.num7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num7, "num7");
            this.num7.Name = "num7";
            this.num7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num7.Offline = false;
            this.num7.TabIndex = 228;
            this.num7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num7.Visible = false;
            this.num7.WordWrap = false;
            // 
            // num2
            // 
            this.num2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num2.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num2.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num2.DecimalPlaces = 0;
            this.num2.Exclusive = false;
            this.num2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num2.ForeColor = System.Drawing.Color.SlateGray;
            this.num2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num2, "num2");
            this.num2.Name = "num2";
            this.num2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num2.Offline = false;
            this.num2.TabIndex = 223;
            this.num2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num2.Visible = false;
            this.num2.WordWrap = false;
            // 
            // num1
            // 
            this.num1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num1.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num1.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num1.DecimalPlaces = 0;
            this.num1.Exclusive = false;
            this.num1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num1.ForeColor = System.Drawing.Color.SlateGray;
            this.num1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num1, "num1");
            this.num1.Name = "num1";
            this.num1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num1.Offline = false;
            this.num1.TabIndex = 222;
            this.num1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num1.Visible = false;
            this.num1.WordWrap = false;
            // 
            // mainModule_pictureBox
            // 
            this.mainModule_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("mainModule_pictureBox.Image")));
            this.mainModule_pictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.mainModule_pictureBox, "mainModule_pictureBox");
            this.mainModule_pictureBox.Name = "mainModule_pictureBox";
            this.mainModule_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mainModule_pictureBox.TabIndex = 221;
            this.mainModule_pictureBox.TabStop = false;
            this.mainModule_pictureBox.Visible = false;
            // 
            // bottomAux
            // 
            this.bottomAux.Image = ((System.Drawing.Image)(resources.GetObject("bottomAux.Image")));
            this.bottomAux.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.bottomAux, "bottomAux");
            this.bottomAux.Name = "bottomAux";
            this.bottomAux.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.bottomAux.TabIndex = 220;
            this.bottomAux.TabStop = false;
            this.bottomAux.Visible = false;
            // 
            // topAux
            // 
            this.topAux.Image = ((System.Drawing.Image)(resources.GetObject("topAux.Image")));
            this.topAux.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.topAux, "topAux");
            this.topAux.Name = "topAux";
            this.topAux.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.topAux.TabIndex = 219;
            this.topAux.TabStop = false;
            this.topAux.Visible = false;
            // 
            // dropdown6
            // 
            this.dropdown6.BackColor = System.Drawing.Color.White;
            this.dropdown6.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown6.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown6.Exclusive = true;
            this.dropdown6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown6.ForeColor = System.Drawing.Color.Navy;
            this.dropdown6.HasError = false;
            this.dropdown6.Images = null;
            this.dropdown6.ItemHeight = 13;
            resources.ApplyResources(this.dropdown6, "dropdown6");
            this.dropdown6.Name = "dropdown6";
            this.dropdown6.Offline = false;
            this.dropdown6.TabIndex = 235;
            this.dropdown6.ToolTip = "";
            this.dropdown6.Visible = false;
            this.dropdown6.SelectedIndexChanged += new System.EventHandler(this.dropdown6_Changed);
            // 
            // dropdown8
            // 
            this.dropdown8.BackColor = System.Drawing.Color.White;
            this.dropdown8.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown8.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown8.Exclusive = true;
            this.dropdown8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown8.ForeColor = System.Drawing.Color.Navy;
            this.dropdown8.HasError = false;
            this.dropdown8.Images = null;
            this.dropdown8.ItemHeight = 13;
            resources.ApplyResources(this.dropdown8, "dropdown8");
            this.dropdown8.Name = "dropdown8";
            this.dropdown8.Offline = false;
            this.dropdown8.TabIndex = 237;
            this.dropdown8.ToolTip = "";
            this.dropdown8.Visible = false;
            this.dropdown8.SelectedIndexChanged += new System.EventHandler(this.dropdown8_Changed);
            // 
            // dropdown4
            // 
            this.dropdown4.BackColor = System.Drawing.Color.White;
            this.dropdown4.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown4.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown4.Exclusive = true;
            this.dropdown4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown4.ForeColor = System.Drawing.Color.Navy;
            this.dropdown4.HasError = false;
            this.dropdown4.Images = null;
            this.dropdown4.ItemHeight = 13;
            resources.ApplyResources(this.dropdown4, "dropdown4");
            this.dropdown4.Name = "dropdown4";
            this.dropdown4.Offline = false;
            this.dropdown4.TabIndex = 234;
            this.dropdown4.ToolTip = "";
            this.dropdown4.Visible = false;
            this.dropdown4.SelectedIndexChanged += new System.EventHandler(this.dropdown4_Changed);
            // 
            // dropdown1
            // 
            this.dropdown1.BackColor = System.Drawing.Color.White;
            this.dropdown1.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown1.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown1.Exclusive = true;
            this.dropdown1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown1.ForeColor = System.Drawing.Color.Navy;
            this.dropdown1.HasError = false;
            this.dropdown1.Images = null;
            this.dropdown1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dropdown1.ItemHeight = 13;
            resources.ApplyResources(this.dropdown1, "dropdown1");
            this.dropdown1.Name = "dropdown1";
            this.dropdown1.Offline = false;
            this.dropdown1.TabIndex = 232;
            this.dropdown1.ToolTip = "";
            this.dropdown1.Visible = false;
            this.dropdown1.SelectedIndexChanged += new System.EventHandler(this.dropdown1_Changed);
            // 
            // dropdown7
            // 
            this.dropdown7.BackColor = System.Drawing.Color.White;
            this.dropdown7.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown7.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown7.Exclusive = true;
            this.dropdown7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown7.ForeColor = System.Drawing.Color.Navy;
            this.dropdown7.HasError = false;
            this.dropdown7.Images = null;
            this.dropdown7.ItemHeight = 13;
            resources.ApplyResources(this.dropdown7, "dropdown7");
            this.dropdown7.Name = "dropdown7";
            this.dropdown7.Offline = false;
            this.dropdown7.TabIndex = 236;
            this.dropdown7.ToolTip = "";
            this.dropdown7.Visible = false;
            this.dropdown7.SelectedIndexChanged += new System.EventHandler(this.dropdown7_Changed);
            // 
            // dropdown2
            // 
            this.dropdown2.BackColor = System.Drawing.Color.White;
            this.dropdown2.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown2.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown2.Exclusive = true;
            this.dropdown2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown2.ForeColor = System.Drawing.Color.Navy;
            this.dropdown2.HasError = false;
            this.dropdown2.Images = null;
            this.dropdown2.ItemHeight = 13;
            resources.ApplyResources(this.dropdown2, "dropdown2");
            this.dropdown2.Name = "dropdown2";
            this.dropdown2.Offline = false;
            this.dropdown2.TabIndex = 233;
            this.dropdown2.ToolTip = "";
            this.dropdown2.Visible = false;
            this.dropdown2.SelectedIndexChanged += new System.EventHandler(this.dropdown2_Changed);
            // 
            // consoleButton2
            // 
            this.consoleButton2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.consoleButton2.BackColor = System.Drawing.Color.GreenYellow;
            this.consoleButton2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.consoleButton2.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.TextTrimming) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.consoleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.consoleButton2.Exclusive = false;
            this.consoleButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.consoleButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleButton2.ForeColor = System.Drawing.Color.Black;
            this.consoleButton2.HasError = false;
            this.consoleButton2.ImageIndex = 0;
            this.consoleButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleButton2, "consoleButton2");
            this.consoleButton2.Name = "consoleButton2";
            this.consoleButton2.Offline = false;
            this.consoleButton2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.consoleButton2.TabIndex = 238;
            this.consoleButton2.ToolTip = "";
            this.consoleButton2.UseVisualStyleBackColor = false;
            this.consoleButton2.Click += new System.EventHandler(this.ok_Clicked);
            // 
            // num6
            // 
            this.num6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num6.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num6.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num6.DecimalPlaces = 0;
            this.num6.Exclusive = false;
            this.num6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num6.ForeColor = System.Drawing.Color.SlateGray;
            this.num6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num6, "num6");
            this.num6.Name = "num6";
            this.num6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num6.Offline = false;
            this.num6.TabIndex = 242;
            this.num6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num6.Visible = false;
            this.num6.WordWrap = false;
            // 
            // num5
            // 
            this.num5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num5.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num5.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num5.DecimalPlaces = 0;
            this.num5.Exclusive = false;
            this.num5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num5.ForeColor = System.Drawing.Color.SlateGray;
            this.num5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num5, "num5");
            this.num5.Name = "num5";
            this.num5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num5.Offline = false;
            this.num5.TabIndex = 241;
            this.num5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num5.Visible = false;
            this.num5.WordWrap = false;
            // 
            // num4
            // 
            this.num4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num4.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num4.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num4.DecimalPlaces = 0;
            this.num4.Exclusive = false;
            this.num4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num4.ForeColor = System.Drawing.Color.SlateGray;
            this.num4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num4, "num4");
            this.num4.Name = "num4";
            this.num4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num4.Offline = false;
            this.num4.TabIndex = 240;
            this.num4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num4.Visible = false;
            this.num4.WordWrap = false;
            // 
            // num3
            // 
            this.num3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num3.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(((ElveZa.BackgroundStyleType.Button | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.num3.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Skinned)));
            this.num3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num3.DecimalPlaces = 0;
            this.num3.Exclusive = false;
            this.num3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.num3.ForeColor = System.Drawing.Color.SlateGray;
            this.num3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.num3, "num3");
            this.num3.Name = "num3";
            this.num3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.num3.Offline = false;
            this.num3.TabIndex = 239;
            this.num3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.num3.Visible = false;
            this.num3.WordWrap = false;
            // 
            // dropdown5
            // 
            this.dropdown5.BackColor = System.Drawing.Color.White;
            this.dropdown5.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown5.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown5.Exclusive = true;
            this.dropdown5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown5.ForeColor = System.Drawing.Color.Navy;
            this.dropdown5.HasError = false;
            this.dropdown5.Images = null;
            this.dropdown5.ItemHeight = 13;
            resources.ApplyResources(this.dropdown5, "dropdown5");
            this.dropdown5.Name = "dropdown5";
            this.dropdown5.Offline = false;
            this.dropdown5.TabIndex = 246;
            this.dropdown5.ToolTip = "";
            this.dropdown5.Visible = false;
            this.dropdown5.SelectedIndexChanged += new System.EventHandler(this.dropdown5_Changed);
            // 
            // dropdown3
            // 
            this.dropdown3.BackColor = System.Drawing.Color.White;
            this.dropdown3.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((((ElveZa.BackgroundStyleType.HotTrack | ElveZa.BackgroundStyleType.Focus) 
            | ElveZa.BackgroundStyleType.Metal) 
            | ElveZa.BackgroundStyleType.Skinned)));
            this.dropdown3.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.HotTrack) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.dropdown3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown3.Exclusive = true;
            this.dropdown3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dropdown3.ForeColor = System.Drawing.Color.Navy;
            this.dropdown3.HasError = false;
            this.dropdown3.Images = null;
            this.dropdown3.ItemHeight = 13;
            resources.ApplyResources(this.dropdown3, "dropdown3");
            this.dropdown3.Name = "dropdown3";
            this.dropdown3.Offline = false;
            this.dropdown3.TabIndex = 245;
            this.dropdown3.ToolTip = "";
            this.dropdown3.Visible = false;
            this.dropdown3.SelectedIndexChanged += new System.EventHandler(this.dropdown3_Changed);
            // 
            // readback1
            // 
            this.readback1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback1.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback1.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback1.DecimalPlaces = -1;
            this.readback1.Exclusive = false;
            this.readback1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback1.ForeColor = System.Drawing.Color.Navy;
            this.readback1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback1, "readback1");
            this.readback1.Name = "readback1";
            this.readback1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback1.Offline = false;
            this.readback1.TabIndex = 245;
            this.readback1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback1.Visible = false;
            this.readback1.WordWrap = false;
            // 
            // readback4
            // 
            this.readback4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback4.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback4.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback4.DecimalPlaces = 0;
            this.readback4.Exclusive = false;
            this.readback4.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback4.ForeColor = System.Drawing.Color.Navy;
            this.readback4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback4, "readback4");
            this.readback4.Name = "readback4";
            this.readback4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback4.Offline = false;
            this.readback4.TabIndex = 247;
            this.readback4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback4.Visible = false;
            this.readback4.WordWrap = false;
            // 
            // readback8
            // 
            this.readback8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback8.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback8.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback8.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback8.DecimalPlaces = -1;
            this.readback8.Exclusive = false;
            this.readback8.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback8.ForeColor = System.Drawing.Color.Navy;
            this.readback8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback8, "readback8");
            this.readback8.Name = "readback8";
            this.readback8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback8.Offline = false;
            this.readback8.TabIndex = 244;
            this.readback8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback8.WordWrap = false;
            // 
            // readback7
            // 
            this.readback7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback7.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback7.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback7.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback7.DecimalPlaces = -1;
            this.readback7.Exclusive = false;
            this.readback7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback7.ForeColor = System.Drawing.Color.Navy;
            this.readback7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback7, "readback7");
            this.readback7.Name = "readback7";
            this.readback7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback7.Offline = false;
            this.readback7.TabIndex = 243;
            this.readback7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback7.Visible = false;
            this.readback7.WordWrap = false;
            // 
            // readback5
            // 
            this.readback5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback5.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback5.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback5.DecimalPlaces = -1;
            this.readback5.Exclusive = false;
            this.readback5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback5.ForeColor = System.Drawing.Color.Navy;
            this.readback5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback5, "readback5");
            this.readback5.Name = "readback5";
            this.readback5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback5.Offline = false;
            this.readback5.TabIndex = 248;
            this.readback5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback5.WordWrap = false;
            // 
            // readback3
            // 
            this.readback3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback3.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback3.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback3.DecimalPlaces = -1;
            this.readback3.Exclusive = false;
            this.readback3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback3.ForeColor = System.Drawing.Color.Navy;
            this.readback3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback3, "readback3");
            this.readback3.Name = "readback3";
            this.readback3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback3.Offline = false;
            this.readback3.TabIndex = 247;
            this.readback3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback3.Visible = false;
            this.readback3.WordWrap = false;
            // 
            // readback2
            // 
            this.readback2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback2.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback2.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback2.DecimalPlaces = -1;
            this.readback2.Exclusive = false;
            this.readback2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback2.ForeColor = System.Drawing.Color.Navy;
            this.readback2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback2, "readback2");
            this.readback2.Name = "readback2";
            this.readback2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback2.Offline = false;
            this.readback2.TabIndex = 246;
            this.readback2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback2.WordWrap = false;
            // 
            // readback6
            // 
            this.readback6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback6.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)((ElveZa.BackgroundStyleType.Group | ElveZa.BackgroundStyleType.Skinned)));
            this.readback6.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.Onotation) 
            | ElveZa.FontStyleType.Skinned)));
            this.readback6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback6.DecimalPlaces = 0;
            this.readback6.Exclusive = false;
            this.readback6.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.readback6.ForeColor = System.Drawing.Color.Navy;
            this.readback6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.readback6, "readback6");
            this.readback6.Name = "readback6";
            this.readback6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.readback6.Offline = false;
            this.readback6.TabIndex = 204;
            this.readback6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readback6.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.helpButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Disabled | ElveZa.FontStyleType.TextTrimming) 
            | ElveZa.FontStyleType.Focus) 
            | ElveZa.FontStyleType.Skinned)));
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 249;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // CMConfigPreheater
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(564, 277);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.consoleButton2);
            this.Controls.Add(this.readback4);
            this.Controls.Add(this.consoleButton1);
            this.Controls.Add(this.readback1);
            this.Controls.Add(this.readback3);
            this.Controls.Add(this.readback2);
            this.Controls.Add(this.readback5);
            this.Controls.Add(this.dropdown5);
            this.Controls.Add(this.readback7);
            this.Controls.Add(this.dropdown3);
            this.Controls.Add(this.readback8);
            this.Controls.Add(this.dropdown1);
            this.Controls.Add(this.num2);
            this.Controls.Add(this.dropdown4);
            this.Controls.Add(this.dropdown7);
            this.Controls.Add(this.topAux);
            this.Controls.Add(this.num5);
            this.Controls.Add(this.dropdown6);
            this.Controls.Add(this.num4);
            this.Controls.Add(this.dropdown8);
            this.Controls.Add(this.dropdown2);
            this.Controls.Add(this.bottomAux);
            this.Controls.Add(this.num1);
            this.Controls.Add(this.num8);
            this.Controls.Add(this.readback6);
            this.Controls.Add(this.mainModule_pictureBox);
            this.Controls.Add(this.num7);
            this.Controls.Add(this.num6);
            this.Controls.Add(this.num3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMConfigPreheater";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.CMConfigPreheater_Activated);
            this.Deactivate += new System.EventHandler(this.CMConfigPreheater_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropdown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on the realtime thread's request and returns the instrument's current status
        /// through the out parameter.
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
        }

        /// <summary>
        /// Callback method for when real-time thread has updated status and needs to do a refresh.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                IsPreHeaterPresent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }


        /// <summary>
        /// Runs on every activation. The configuration is read from the instrument only on the
        /// first one, but row visibility is recomputed each time from the column map, which can
        /// undo visibility set in the constructor.
        /// </summary>
        private void CMConfigPreheater_Activated(object sender, System.EventArgs e)
        {
            if (firstPass)
                this.GetPreHeaterConfiguration();
            this.DisplayModuleConfiguration();

            // Context sensitive help
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // GetHelpID must come first so the previous help target is saved before this form's
            // topic replaces it.
            F1HelpFilter.SetHelpID(this, "acqcm.chm::", "/Setting_up_the_column_manager/Plumbing_the_column_manager.htm");
        }

        /// <summary>
        /// Lazily reads the instrument name from iRemoteCM and caches it once it is non-empty. If
        /// the remote is null or throws, the exception is swallowed and "" is returned, and the
        /// next call tries again.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch { }

                return instrumentID;
            }
        }

        /// <summary>
        /// Turns off realtime refreshes and restores the help context saved during activation.
        /// </summary>
        private void CMConfigPreheater_Deactivate(object sender, System.EventArgs e)
        {
            // Disable instrument status event handling
            if (realtimeThread != null)
                realtimeThread.EnableUpdates = false;
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        /// <summary>
        /// Checks to see if there is a preheater active in that position.
        /// </summary>
        private void IsPreHeaterPresent()
        {
            // The comparison is an exact, case-sensitive string match, so only the value "true"
            // counts as present; "True" or an empty string shows the not-present text.
            string trueString = "true";
            string presentString = Resources.GetString("CMPreheater_Present");
            string notPresentString = Resources.GetString("CMPreheater_NotPresent");

            // Each readback asks about the instrument index that GetMapValue gives for its row
            // position (0 to 7), not the position itself.
            readback1.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(0)) == trueString) ? presentString : notPresentString);
            readback2.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(1)) == trueString) ? presentString : notPresentString);
            readback3.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(2)) == trueString) ? presentString : notPresentString);
            readback4.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(3)) == trueString) ? presentString : notPresentString);
            readback5.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(4)) == trueString) ? presentString : notPresentString);
            readback6.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(5)) == trueString) ? presentString : notPresentString);
            readback7.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(6)) == trueString) ? presentString : notPresentString);
            readback8.Text = ((CMGlobals.IsPreHeaterPresent(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(7)) == trueString) ? presentString : notPresentString);
        }

        /// <summary>
        /// Fills the combo boxes with the active configuration from the instrument.
        /// </summary>
        private void GetPreHeaterConfiguration()
        {
            // Sets each dropdown's Text to the instrument's configuration string for its mapped
            // index, which selects the matching entry. These selections fire the change handlers
            // and update config1..config8.
            dropdown1.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(0));
            dropdown2.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(1));
            dropdown3.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(2));
            dropdown4.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(3));
            dropdown5.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(4));
            dropdown6.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(5));
            dropdown7.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(6));
            dropdown8.Text = CMGlobals.GetPreHeaterConfig(InstrumentID, CMGlobals.Compat(InstrumentID).GetMapValue(7));
            // Ensures the instrument values are loaded only once per form instance.
            firstPass = false;
            // Selections made while loading are not user edits.
            preheaterConfigChanged = false;
        }

        /// <summary>
        /// Saves the preheater configuration on the instrument, if the one being displayed was changed.
        /// </summary>
        private void SetPreheaterConfiguration()
        {
            // Only change it is something was actually changed
            if (preheaterConfigChanged)
            {
                // add one to config value so that it is not 0-based befor calling the lower levels
                if (dropdown1.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config1 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(0));
                if (dropdown2.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config2 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(1));
                if (dropdown3.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config3 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(2));
                if (dropdown4.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config4 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(3));
                if (dropdown5.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config5 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(4));
                if (dropdown6.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config6 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(5));
                if (dropdown7.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config7 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(6));
                if (dropdown8.Visible) CMGlobals.Compat(InstrumentID).SetPreheaterConfig(config8 + 1, CMGlobals.Compat(InstrumentID).GetMapValue(7));

                // After any write the user is told a restart is needed. The box offers only OK, so
                // closing it with OK rereads the configuration and restarts the application.
                string aMsg = Resources.GetString("TopForm_RestartConsoleMsg");
                string aTitle = Resources.GetString("TopForm_ConfigChanged_MsgBox_Caption");
                MessageBoxButtons msgBtns = MessageBoxButtons.OK;
                DialogResult msgResult = AcquityMessageBox.Show(aMsg, aTitle, msgBtns, AcquityMessageBox.MessageType.Information);

                if (msgResult == DialogResult.OK)
                {
                    CMGlobals.Compat(InstrumentID).RereadConfigParameters(true);
                    Application.Restart();

                }
            }
        }

        /// <summary>
        /// Records the new zero-based choice for row 1 and marks the configuration as changed so OK
        /// will write it.
        /// </summary>
        private void dropdown1_Changed(object sender, System.EventArgs e)
        {
            config1 = dropdown1.SelectedIndex;
            preheaterConfigChanged = true;
        }

        private void dropdown2_Changed(object sender, System.EventArgs e)
        {
            config2 = dropdown2.SelectedIndex;
            preheaterConfigChanged = true;
        }

        private void dropdown3_Changed(object sender, System.EventArgs e)
        {
            config3 = dropdown3.SelectedIndex;
            preheaterConfigChanged = true;
        }

        private void dropdown4_Changed(object sender, System.EventArgs e)
        {
            config4 = dropdown4.SelectedIndex;
            preheaterConfigChanged = true;
        }

        private void dropdown5_Changed(object sender, System.EventArgs e)
        {
            config5 = dropdown5.SelectedIndex;
            preheaterConfigChanged = true;
        }

        private void dropdown6_Changed(object sender, System.EventArgs e)
        {
            config6 = dropdown6.SelectedIndex;
            preheaterConfigChanged = true;
        }

        /// <summary>
        /// Handles the OK button. When nothing was changed this does nothing and the dialog simply
        /// closes with DialogResult.OK.
        /// </summary>
        private void ok_Clicked(object sender, System.EventArgs e)
        {
            SetPreheaterConfiguration();
        }

        /// <summary>
        /// Shows or hides each row from the instrument's column map. A zero entry hides the row;
        /// any other value shows it and writes that value into the num label. Example: a map
        /// starting {3, 0, ...} shows row 1 labelled "3" and hides row 2. The map must hold at
        /// least eight entries.
        /// </summary>
        private void DisplayModuleConfiguration()
        {
            int[] map = CMGlobals.Compat(InstrumentID).ColumnsMap;

            if (map[0] == 0)
            {
                num1.Visible = false;
                if (readback1 != null)
                    readback1.Visible = false;
                if (dropdown1 != null)
                    dropdown1.Visible = false;
            }
            else
            {
                num1.Visible = true;
                if (readback1 != null)
                    readback1.Visible = true;
                if (dropdown1 != null)
                    dropdown1.Visible = true;
                num1.Text = Convert.ToString(map[0]);
            }

            if (map[1] == 0)
            {
                num2.Visible = false;
                if (readback2 != null)
                    readback2.Visible = false;
                if (dropdown2 != null)
                    dropdown2.Visible = false;
            }
            else
            {
                num2.Visible = true;
                if (readback2 != null)
                    readback2.Visible = true;
                if (dropdown2 != null)
                    dropdown2.Visible = true;
                num2.Text = Convert.ToString(map[1]);
            }

            if (map[2] == 0)
            {
                num3.Visible = false;
                if (readback3 != null)
                    readback3.Visible = false;
                if (dropdown3 != null)
                    dropdown3.Visible = false;
            }
            else
            {
                num3.Visible = true;
                if (readback3 != null)
                    readback3.Visible = true;
                if (dropdown3 != null)
                    dropdown3.Visible = true;
                num3.Text = Convert.ToString(map[2]);
            }

            if (map[3] == 0)
            {
                num4.Visible = false;
                if (readback4 != null)
                    readback4.Visible = false;
                if (dropdown4 != null)
                    dropdown4.Visible = false;
            }
            else
            {
                num4.Visible = true;
                if (readback4 != null)
                    readback4.Visible = true;
                if (dropdown4 != null)
                    dropdown4.Visible = true;
                num4.Text = Convert.ToString(map[3]);
            }

            if (map[4] == 0)
            {
                num5.Visible = false;
                if (readback5 != null)
                    readback5.Visible = false;
                if (dropdown5 != null)
                    dropdown5.Visible = false;
            }
            else
            {
                num5.Visible = true;
                if (readback5 != null)
                    readback5.Visible = true;
                if (dropdown5 != null)
                    dropdown5.Visible = true;
                num5.Text = Convert.ToString(map[4]);
            }

            if (map[5] == 0)
            {
                num6.Visible = false;
                if (readback6 != null)
                    readback6.Visible = false;
                if (dropdown6 != null)
                    dropdown6.Visible = false;
            }
            else
            {
                num6.Visible = true;
                if (readback6 != null)
                    readback6.Visible = true;
                if (dropdown6 != null)
                    dropdown6.Visible = true;
                num6.Text = Convert.ToString(map[5]);
            }

            if (map[6] == 0)
            {
                num7.Visible = false;
                if (readback7 != null)
                    readback7.Visible = false;
                if (dropdown7 != null)
                    dropdown7.Visible = false;
            }
            else
            {
                num7.Visible = true;
                if (readback7 != null)
                    readback7.Visible = true;
                if (dropdown7 != null)
                    dropdown7.Visible = true;
                num7.Text = Convert.ToString(map[6]);
            }

            if (map[7] == 0)
            {
                num8.Visible = false;
                if (readback8 != null)
                    readback8.Visible = false;
                if (dropdown8 != null)
                    dropdown8.Visible = false;
            }
            else
            {
                num8.Visible = true;
                if (readback8 != null)
                    readback8.Visible = true;
                if (dropdown8 != null)
                    dropdown8.Visible = true;
                num8.Text = Convert.ToString(map[7]);
            }
        }

        /// <summary>
        /// Stores row 7's zero-based choice for use by SetPreheaterConfiguration.
        /// </summary>
        private void dropdown7_Changed(object sender, System.EventArgs e)
        {
            config7 = dropdown7.SelectedIndex;
        }
        /// <summary>
        /// Opens the context help topic registered for this form on activation.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Stores row 8's zero-based choice for use by SetPreheaterConfiguration.
        /// </summary>
        private void dropdown8_Changed(object sender, System.EventArgs e)
        {
            config8 = dropdown8.SelectedIndex;
        }

    }
}
