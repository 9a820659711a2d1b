/*
 * Presents a dialog for the autosampler's loop, needle and sample syringe volumes, each chosen
 * from a dropdown of localized option strings. A RealtimeThread repeatedly asks
 * RealTimeThreadEvent for the remote status XML and hands the result to DisplayStatusDataEvent,
 * which on the first non-null status fills the dropdowns, records the original values and enables
 * the controls and OK button. On OK, after a Yes to a confirmation prompt, each changed dropdown
 * is mapped back to a server enumeration by matching its text against the stored option strings,
 * sent through the remote interface, and logged. Activated and Deactivate swap this dialog's F1
 * help context in and restore the previous one.
 */
using System;
using System.Drawing;
using System.ComponentModel ;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ElveZa ;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Volume Configuration dialog for FTN Sampler Manager.
	/// </summary>
    [ComVisible(false)]
    public class VolumeConfigurationForm : ConsoleForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Remote autosampler interface; stays null when the parameterless constructor is used, in
        /// which case the status poll returns null and the dropdowns are never filled.
        /// </summary>
        protected IRemoteSM iRemoterFTN = null;
       
        // Used for backgroud threading
        protected RealtimeThread realtimeThread;


		protected ConsoleDropdown loopSize;
		protected ConsoleDropdown needleSize;
		protected ConsoleDropdown sampSyrSize;
		protected ConsoleLabel loopSizeLabel;
		protected ConsoleLabel needleSizeLabel;
		protected ConsoleLabel syringeSizeLabel;
		protected ConsoleLabel needleSizeUnits;
		protected ConsoleLabel loopSizeUnits;
		protected ConsoleLabel syringeSizeUnits;

        /// <summary>
        /// Raw element text from the first status XML, compared as strings against the reformatted
        /// dropdown values when OK is clicked.
        /// </summary>
        protected string originalLoopSize;
        protected string originalNeedleSize;
        protected string originalSyringeSize;
        protected string  syrSizeUnits;
		protected int [] syrsizeArray;
		protected int [] loopSizeArray;
		protected int [] needleSizeArray;

        private System.Windows.Forms.ErrorProvider errorProvider1;

		//added for F1 help support
		private string filename;
		private string keyword;
        private string chmfilename;


		// Instantiate current instrument identification info
        protected bool firstStatus = false;
        protected Microsoft.Samples.LocalizationFilter localizationFilter1;

		protected ConsoleButton cancelButton;
		protected ConsoleButton okButton;

        protected IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// Localized option strings, used both as dropdown items and as the keys that map a
		/// selection back to a server enumeration value.
		/// </summary>
		string Sm100uL;
		string Sm250uL;
		string Sm500uL;
		string Needle15uL;
		string Needle30uL;
		string Loop0uL;
		string Loop50uL;		
		string Loop100uL;
		string Loop250uL;
		string Loop1000uL;
        private ConsoleButton helpButton;

#region Construction and Initialization
        /// <summary>
        /// Initializes a new instance of the VolumeConfigurationForm class.
        /// </summary>
        public VolumeConfigurationForm()
        {
            try
            {
                // Builds only the controls: no dropdown items and no status thread. Exceptions are
                // logged and not rethrown, so the form may open partly built.
                InitializeComponent();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Initializes a new instance of the VolumeConfigurationForm class.
        /// </summary>
        public VolumeConfigurationForm(IRemoteSM _iRemoterFTN)
        {
            try
            {
                this.iRemoterFTN = _iRemoterFTN;
                InitializeComponent();

                // Setup combo boxes

                Loop0uL = Resources.GetICSEnumeration("tLoopSize", "LoopSize0uL_0"); 
                Loop50uL = Resources.GetICSEnumeration("tLoopSize", "LoopSize50uL_1"); 
                Loop100uL = Resources.GetICSEnumeration("tLoopSize", "LoopSize100uL_2");
                Loop250uL = Resources.GetICSEnumeration("tLoopSize", "LoopSize250uL_3"); 
                Loop1000uL = Resources.GetICSEnumeration("tLoopSize", "LoopSize1000uL_4"); 

                // Items are added in the same order as the _0.._4 suffixes of the enumeration keys
                // and server values they map to.
                loopSize.Items.Add(Loop0uL);
                loopSize.Items.Add(Loop50uL);
                loopSize.Items.Add(Loop100uL);
                loopSize.Items.Add(Loop250uL);
                loopSize.Items.Add(Loop1000uL);

                Needle15uL = Resources.GetICSEnumeration("tNeedleVolumeSize", "NeedleVolumeSize15uL_0"); 
                Needle30uL = Resources.GetICSEnumeration("tNeedleVolumeSize", "NeedleVolumeSize30uL_1"); 

                needleSize.Items.Add(Needle15uL);
                needleSize.Items.Add(Needle30uL);

                Sm100uL = Resources.GetICSEnumeration("tSampleSyringeSize", "SampleSyringeSize_0");
                Sm250uL = Resources.GetICSEnumeration("tSampleSyringeSize", "SampleSyringeSize_1");
                Sm500uL = Resources.GetICSEnumeration("tSampleSyringeSize", "SampleSyringeSize_2");

                sampSyrSize.Items.Add(Sm100uL);
                sampSyrSize.Items.Add(Sm250uL);
                sampSyrSize.Items.Add(Sm500uL);

                // Both handlers are attached before EnableUpdates is set.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
                realtimeThread.EnableUpdates = true;
                
              }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }
#endregion 


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">Indicates whether managed resources or both managed and unmanaged resources should be disposed</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeConfigurationForm));
            this.sampSyrSize = new ConsoleDropdown();
            this.syringeSizeLabel = new ConsoleLabel();
            this.loopSizeLabel = new ConsoleLabel();
            this.loopSizeUnits = new ConsoleLabel();
            this.needleSizeLabel = new ConsoleLabel();
            this.needleSizeUnits = new ConsoleLabel();
            this.needleSize = new ConsoleDropdown();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.loopSize = new ConsoleDropdown();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.syringeSizeUnits = new ConsoleLabel();
            this.cancelButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.helpButton = new ConsoleButton();
            this.sampSyrSize.BeginInit();
            this.syringeSizeLabel.BeginInit();
            this.loopSizeLabel.BeginInit();
            this.loopSizeUnits.BeginInit();
            this.needleSizeLabel.BeginInit();
            this.needleSizeUnits.BeginInit();
            this.needleSize.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.loopSize.BeginInit();
            this.syringeSizeUnits.BeginInit();
            this.cancelButton.BeginInit();
            this.okButton.BeginInit();
            this.helpButton.BeginInit();
            this.BeginInit();
            this.SuspendLayout();
            // 
            // sampSyrSize
            // 
            this.sampSyrSize.BackColor = System.Drawing.Color.White;
            this.sampSyrSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackClientAreaFormBackStyle;
            this.sampSyrSize.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.sampSyrSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampSyrSize.Exclusive = false;
            this.sampSyrSize.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.sampSyrSize.ForeColor = System.Drawing.Color.Navy;
            this.sampSyrSize.HasError = false;
            this.errorProvider1.SetIconAlignment(this.sampSyrSize, ((System.Windows.Forms.ErrorIconAlignment.MiddleLeft)));
            this.sampSyrSize.Images = null;
            this.sampSyrSize.ItemHeight = 13;
            resources.ApplyResources(this.sampSyrSize, "sampSyrSize");
            this.sampSyrSize.Name = "sampSyrSize";
            this.sampSyrSize.Offline = false;
            this.sampSyrSize.TabIndex = 7;
            this.sampSyrSize.ToolTip = "";
            // 
            // syringeSizeLabel
            // 
            this.syringeSizeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.syringeSizeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.syringeSizeLabel.ConsoleFontStyle = ElveZa.FontStyleType.NavyBoldFormFontStyle;
            this.syringeSizeLabel.DecimalPlaces = -1;
            this.syringeSizeLabel.Exclusive = false;
            this.syringeSizeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.syringeSizeLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeSizeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.syringeSizeLabel, "syringeSizeLabel");
            this.syringeSizeLabel.Name = "syringeSizeLabel";
            this.syringeSizeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.syringeSizeLabel.Offline = false;
            this.syringeSizeLabel.TabIndex = 6;
            this.syringeSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.syringeSizeLabel.WordWrap = false;
            // 
            // loopSizeLabel
            // 
            this.loopSizeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.loopSizeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.loopSizeLabel.ConsoleFontStyle = ElveZa.FontStyleType.NavyBoldFormFontStyle;
            this.loopSizeLabel.DecimalPlaces = -1;
            this.loopSizeLabel.Exclusive = false;
            this.loopSizeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.loopSizeLabel.ForeColor = System.Drawing.Color.Navy;
            this.loopSizeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.loopSizeLabel, "loopSizeLabel");
            this.loopSizeLabel.Name = "loopSizeLabel";
            this.loopSizeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.loopSizeLabel.Offline = false;
            this.loopSizeLabel.TabIndex = 0;
            this.loopSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.loopSizeLabel.WordWrap = false;
            // 
            // loopSizeUnits
            // 
            this.loopSizeUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.loopSizeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.loopSizeUnits.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.loopSizeUnits.DecimalPlaces = -1;
            this.loopSizeUnits.Exclusive = false;
            this.loopSizeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.loopSizeUnits.ForeColor = System.Drawing.Color.Navy;
            this.loopSizeUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.loopSizeUnits, "loopSizeUnits");
            this.loopSizeUnits.Name = "loopSizeUnits";
            this.loopSizeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.loopSizeUnits.Offline = false;
            this.loopSizeUnits.TabIndex = 2;
            this.loopSizeUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.loopSizeUnits.WordWrap = false;
            // 
            // needleSizeLabel
            // 
            this.needleSizeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.needleSizeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.needleSizeLabel.ConsoleFontStyle = ElveZa.FontStyleType.NavyBoldFormFontStyle;
            this.needleSizeLabel.DecimalPlaces = -1;
            this.needleSizeLabel.Exclusive = false;
            this.needleSizeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.needleSizeLabel.ForeColor = System.Drawing.Color.Navy;
            this.needleSizeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.needleSizeLabel, "needleSizeLabel");
            this.needleSizeLabel.Name = "needleSizeLabel";
            this.needleSizeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.needleSizeLabel.Offline = false;
            this.needleSizeLabel.TabIndex = 3;
            this.needleSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.needleSizeLabel.WordWrap = false;
            // 
            // needleSizeUnits
            // 
            this.needleSizeUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.needleSizeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.needleSizeUnits.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.needleSizeUnits.DecimalPlaces = -1;
            this.needleSizeUnits.Exclusive = false;
            this.needleSizeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.needleSizeUnits.ForeColor = System.Drawing.Color.Navy;
            this.needleSizeUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.needleSizeUnits, "needleSizeUnits");
            this.needleSizeUnits.Name = "needleSizeUnits";
            this.needleSizeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.needleSizeUnits.Offline = false;
            this.needleSizeUnits.TabIndex = 5;
            this.needleSizeUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.needleSizeUnits.WordWrap = false;
            // 
            // needleSize
            // 
            this.needleSize.BackColor = System.Drawing.Color.White;
            this.needleSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackClientAreaFormBackStyle;
            this.needleSize.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.needleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.needleSize.Exclusive = false;
            this.needleSize.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.needleSize.ForeColor = System.Drawing.Color.Navy;
            this.needleSize.HasError = false;
            this.errorProvider1.SetIconAlignment(this.needleSize, ((System.Windows.Forms.ErrorIconAlignment.MiddleLeft)));
            this.needleSize.Images = null;
            this.needleSize.ItemHeight = 13;
            resources.ApplyResources(this.needleSize, "needleSize");
            this.needleSize.Name = "needleSize";
            this.needleSize.Offline = false;
            this.needleSize.TabIndex = 4;
            this.needleSize.ToolTip = "";
            this.needleSize.Validating += new System.ComponentModel.CancelEventHandler(this.needleSize_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // loopSize
            // 
            this.loopSize.BackColor = System.Drawing.Color.White;
            this.loopSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackClientAreaFormBackStyle;
            this.loopSize.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.loopSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loopSize.Exclusive = false;
            this.loopSize.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.loopSize.ForeColor = System.Drawing.Color.Navy;
            this.loopSize.HasError = false;
            this.errorProvider1.SetIconAlignment(this.loopSize, ((System.Windows.Forms.ErrorIconAlignment.MiddleLeft)));
            this.loopSize.Images = null;
            this.loopSize.ItemHeight = 13;
            resources.ApplyResources(this.loopSize, "loopSize");
            this.loopSize.Name = "loopSize";
            this.loopSize.Offline = false;
            this.loopSize.TabIndex = 1;
            this.loopSize.ToolTip = "";
            // 
            // syringeSizeUnits
            // 
            this.syringeSizeUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.syringeSizeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackStyle;
            this.syringeSizeUnits.ConsoleFontStyle = ElveZa.FontStyleType.BlueNavyControlFontConsoleFontStyle;
            this.syringeSizeUnits.DecimalPlaces = -1;
            this.syringeSizeUnits.Exclusive = false;
            this.syringeSizeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.syringeSizeUnits.ForeColor = System.Drawing.Color.Navy;
            this.syringeSizeUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.syringeSizeUnits, "syringeSizeUnits");
            this.syringeSizeUnits.Name = "syringeSizeUnits";
            this.syringeSizeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IcsNumericFormat;
            this.syringeSizeUnits.Offline = false;
            this.syringeSizeUnits.TabIndex = 88;
            this.syringeSizeUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.syringeSizeUnits.WordWrap = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBackStyle;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFontStyle;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 90;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBackStyle;
            this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFontStyle;
            this.okButton.Enabled = false;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 89;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBackStyle;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFontStyle;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // VolumeConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.ClientSize = new System.Drawing.Size(358, 164);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.syringeSizeUnits);
            this.Controls.Add(this.loopSize);
            this.Controls.Add(this.needleSize);
            this.Controls.Add(this.needleSizeUnits);
            this.Controls.Add(this.needleSizeLabel);
            this.Controls.Add(this.syringeSizeLabel);
            this.Controls.Add(this.loopSizeLabel);
            this.Controls.Add(this.sampSyrSize);
            this.Controls.Add(this.loopSizeUnits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.VolumeConfigurationForm_Activated);
            this.Deactivate += new System.EventHandler(this.VolumeConfigurationForm_Deactivate);
            this.sampSyrSize.EndInit();
            this.syringeSizeLabel.EndInit();
            this.loopSizeLabel.EndInit();
            this.loopSizeUnits.EndInit();
            this.needleSizeLabel.EndInit();
            this.needleSizeUnits.EndInit();
            this.needleSize.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.loopSize.EndInit();
            this.syringeSizeUnits.EndInit();
            this.cancelButton.EndInit();
            this.okButton.EndInit();
            this.helpButton.EndInit();
            this.EndInit();
            this.ResumeLayout(false);

		}
#endregion

        /// <summary>
        /// Supplies the status object for the thread: the current status XML string, or null when
        /// there is no remote interface or no status yet.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
  
            statusObject = null;
              
            if ((this.iRemoterFTN != null) && (this.iRemoterFTN.AutosamplerStatusXml != null))
            {
                String str = this.iRemoterFTN.AutosamplerStatusXml;
                statusObject = str;
                
            }
        }

        /// <summary>
        /// Runs once per poll but acts only on the first non-null status.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            if (!this.firstStatus && oStatusXml != null)
            {
              // The latch is set before parsing, so a missing element or malformed XML is logged
              // once and never retried, leaving the controls as the designer left them.
              this.firstStatus = true;
              try
              {

                    if (oStatusXml != null)
                    {
                            String statusXml = (String)oStatusXml;
                            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                            xmlDoc.LoadXml(statusXml);
                            System.Xml.XmlNode root = xmlDoc.DocumentElement;


                            // Update the Syringe Configuration
                            this.needleSize.Text = root["NeedleSizeUl"].InnerText;
                            this.loopSize.Text = root["LoopSizeUl"].InnerText;
                            sampSyrSize.Text = root["SampleSyrSizeUl"].InnerText;
                            
                            // Original values are kept as the XML text, for example "250", not as
                            // the localized dropdown strings.
                            originalLoopSize = root["LoopSizeUl"].InnerText; 
                            originalNeedleSize = root["NeedleSizeUl"].InnerText;
                            originalSyringeSize = root["SampleSyrSizeUl"].InnerText;
                            
                            sampSyrSize.Enabled = true;
                            needleSize.Enabled = true;
                            loopSize.Enabled = true;
                            okButton.Enabled = true;
                        
                    }
               }
               catch (Exception exception)
               {
                 TraceLog.WriteException(exception);
               }
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        protected virtual void acceptButton_Click(object sender, EventArgs e)
        {
            // The dropdown text is parsed as a float and reformatted before comparing: an original
            // of "250" with "250" selected gives 250 and then "250", so nothing is reported
            // changed; selecting "1000" marks it changed.
            bool changedSyringeSize = originalSyringeSize != Convert.ToSingle(this.sampSyrSize.Text, AcquityResources.NumericFormat).ToString() ? true : false;            
            bool changedLoopSize = originalLoopSize != Convert.ToSingle(this.loopSize.Text, AcquityResources.NumericFormat).ToString() ? true : false;
            bool changedNeedleSize = originalNeedleSize != Convert.ToSingle(this.needleSize.Text, AcquityResources.NumericFormat).ToString() ? true : false; ;
       	
			bool doClose = true ;

			// Save Current Config ?
			if ((AcquityMessageBox.Show(Resources.GetString("SMConfigVolumes_SaveConfigPrompt"), Resources.GetString("SMConfigVolumes_Caption_SaveConfig"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning)) ==
			DialogResult.Yes)
			{
                // A value is sent only if its text equals one of the stored option strings
                // exactly; if nothing matches, no call is made.
                if (changedSyringeSize == true)
                {
                    if (sampSyrSize.Text == this.Sm100uL)
                        iRemoterFTN.SetSampSyrSize(ServerLibEnum.SampleSyringeSizes.VSampleSyringeSize100uL_0);
                    else if (sampSyrSize.Text == this.Sm250uL)
                        iRemoterFTN.SetSampSyrSize(ServerLibEnum.SampleSyringeSizes.VSampleSyringeSize250uL_1);
                    else if (sampSyrSize.Text == this.Sm500uL)
                        iRemoterFTN.SetSampSyrSize(ServerLibEnum.SampleSyringeSizes.VSampleSyringeSize500uL_2);
                
                }
                
                if (changedLoopSize == true)
                {
                    if (loopSize.Text == this.Loop0uL)  
                       iRemoterFTN.SetLoopSize(ServerLibEnum.LoopSize.VLoop0uL_0);
                    else if (loopSize.Text == this.Loop50uL)
                       iRemoterFTN.SetLoopSize(ServerLibEnum.LoopSize.VLoop50uL_1);
                    else if (loopSize.Text == this.Loop100uL)
                       iRemoterFTN.SetLoopSize(ServerLibEnum.LoopSize.VLoop100uL_2);
                    else if (loopSize.Text == this.Loop250uL)
                       iRemoterFTN.SetLoopSize(ServerLibEnum.LoopSize.VLoop250uL_3);
                    else if (loopSize.Text == this.Loop1000uL)
                       iRemoterFTN.SetLoopSize(ServerLibEnum.LoopSize.VLoop1000uL_4);
                }

                if (changedNeedleSize == true)
                {
                    if (needleSize.Text == this.Needle15uL)
                        iRemoterFTN.SetNeedleSize(ServerLibEnum.NeedleSize.VNeedleSize15uL_0);
                   else if (needleSize.Text == this.Needle30uL)
                       iRemoterFTN.SetNeedleSize(ServerLibEnum.NeedleSize.VNeedleSize30uL_1);


                }

				// The diagnostic entry is written after any Yes answer, even when nothing changed,
				// and records the current text of all three dropdowns.
				LogWriter log = new LogWriter(Globals.Remote.RemoteSystem.GetContext());
				log.Diagnostic(Resources.GetString("SM_ConfigVolumes"),
                    iRemoterFTN.AutosamplerName,
					string.Format(Resources.GetString("SM_ConfigVolumes_Log"),
					loopSize.Text, needleSize.Text, sampSyrSize.Text));
			}	

			// The form closes whether the prompt was answered Yes or No.
			if (doClose)
				Close();
		}

		private void VolumeConfigurationForm_Activated(object sender, System.EventArgs e) 
        {
			// Saves the current help file, keyword and chm name into the fields by reference
			// before installing this dialog's help ID; Deactivate puts the saved values back.
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Config_Volumes");
		}

		private void VolumeConfigurationForm_Deactivate(object sender, System.EventArgs e) 
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// Checks that the needle text parses as a number between 6 and 500 after truncation to
		/// int. For example, "5.9" becomes 5 and is rejected, while "500.7" becomes 500 and passes.
		/// </summary>
		private void needleSize_Validating(object sender, CancelEventArgs e)
		{
			double size;
			
			// This test is to ensure the value entered is at least a potential numeric value
			bool parseResult;
			// Invariant culture with Float style: '.' is the decimal point, and a thousands
			// separator such as "1,000" makes parsing fail.
			parseResult = Double.TryParse(needleSize.Text, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out size);
			
			int rangeLow = 6;
			int rangeHigh = 500;
            if (!parseResult || ((int)size < rangeLow || (int)size > rangeHigh))
        	{
				errorProvider1.SetError((Control)sender, 
					string.Format(Resources.GetString("SMConfigVolumes_RangeError"), rangeLow, rangeHigh));
				// Cancelling keeps focus on the dropdown. The Cancel button does not cause
				// validation, so it can still be clicked while the error is shown.
				e.Cancel = true;
			}
			else
			{
				// An empty message clears any error icon left by an earlier failed check.
				errorProvider1.SetError((Control)sender, "");
			}
		}

        /// <summary>
        /// Help Button.
        /// </summary>
		private void helpButton_Click(object sender, System.EventArgs e)
        {
            // Shows help for the context that was set when the form was activated.
            F1HelpFilter.ShowContextHelp();
        }
    }
}
