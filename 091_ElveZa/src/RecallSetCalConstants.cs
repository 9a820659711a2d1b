using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Globalization;
using ServerLib = ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    /// <summary>
    /// Summary description for RecallSetCalConstants.
    /// </summary>
    public class RecallSetCalConstants : Form
    {
        /// <summary>
        /// Remote interface to the PDA. 
        /// </summary>
        private IRemotePDA iRemotePDA;
        /// <summary>
        /// Both boxes hold text in the fixed "0.000" format. Apply parses that text back into
        /// floats, so it must stay numeric.
        /// </summary>
        private ConsoleTextBox ctrlLambda1;
        private ConsoleTextBox ctrlLambda512;
        private ToolTip toolTip1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// filename is used for filtering
        /// </summary>
        private string filename = null;
        /// <summary>
        /// keyword is used for filtering
        /// </summary>
        private string keyword = null;
        /// <summary>
        /// used for displaying help on pressing F1
        /// </summary>
        private string helpKeyword = null;

        private ConsoleLabel pixel1Label;
        private ConsoleLabel pixel1Units;
        private ConsoleLabel pixel512Label;

        private Button applyButton;
        private Button retrieveButton;
        private Button closeButton;
        /// <summary>
        /// retrievedLambda1Str and retrievedLambda512Str keep the text shown at the last retrieval.
        /// They become the "old" values written to the log on Apply.
        /// </summary>
        private ConsoleLabel pixel512Units;
        private string retrievedLambda1Str;
        private string retrievedLambda512Str;
        private ServerLib.PDACalType retrievedCalType;

        //The variable validIdentity indicates if IdentityInfo object obtained from Identity.Info() is valid or not. 
        private bool validIdentity = false;

        // Identity string - needed to set the correct Help file name
        private IdentityInfo identityInfo = Identity.Info();

        // Name of the help file.
        static string helpSubFile = null;
        static string helpFile = null;
        private System.Windows.Forms.Label labelWarning;
        private ConsoleButton helpButton;

        #region Constructors
        
        /// <summary>
        /// constructor to RecallSetCalConstants
        /// </summary>
        public RecallSetCalConstants()
        {
            // A designer failure is logged and not rethrown, so the form may exist with some
            // controls still null.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// constructor to RecallSetCalConstants
        /// </summary>
        /// <param name="iRemote"></param>
        public RecallSetCalConstants(IRemotePDA iRemote, bool serviceMode)
        {
            // Any exception from here on is logged and leaves Apply off. The form can then open
            // with partly configured controls and their default "0.000" text.
            try
            {
                ////
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Help file names are set only for a valid identity. Otherwise helpSubFile,
                // helpFile and helpKeyword keep their earlier values or null.
                validIdentity = identityInfo != null && identityInfo.IsValid;
                if (validIdentity)
                {
                    helpSubFile = identityInfo.HelpSubFile + ".chm::";
                    helpFile = identityInfo.HelpFile + ".chm";
                    helpKeyword = "Maintaining_the_PDA_Detector/Calibrating_the_PDA_detector.htm";
                }

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);

                // iRemotePDA must be assigned before RetrieveCalibrationConstants, which reads its
                // Name to find the compatibility manager.
                iRemotePDA = iRemote;

                // The retrieval runs before the service-mode settings below, so the boxes show
                // device values even when they end up read-only. A failed read leaves Apply off.
                bool retrieved = true;
                try
                {
                    RetrieveCalibrationConstants();
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                    retrieved = false;
                }

                toolTip1.SetToolTip(ctrlLambda1, Resources.GetString("CalConst_ToolTipLambda1"));
                toolTip1.SetToolTip(ctrlLambda512, Resources.GetString("CalConst_ToolTipLambda512"));
                toolTip1.SetToolTip(applyButton, Resources.GetString("CalConst_ToolTipApply"));
                toolTip1.SetToolTip(retrieveButton, Resources.GetString("CalConst_ToolTipRetrieve"));

                // serviceMode gates every edit path. When it is false, the warning is shown, both
                // buttons are disabled and both boxes are read-only and disabled.
                if (serviceMode)
                    labelWarning.Hide();
                else
                    labelWarning.Show();

                applyButton.Enabled = serviceMode && retrieved;
                retrieveButton.Enabled = serviceMode;

                ctrlLambda1.ReadOnly = !serviceMode;
                ctrlLambda512.ReadOnly = !serviceMode;

                ctrlLambda1.Enabled = serviceMode;
                ctrlLambda512.Enabled = serviceMode;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                if (applyButton != null)
                    applyButton.Enabled = false;
            }
        }

        #endregion Constructors

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also releases the tooltip.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose
#region Designer Generated Code

        /// <summary>
        /// Sizing and appearance of all console controls are directly controlled by the alignment of the controls
        /// in this method.
        /// THEREFORE: console style guide formatting changes need to be reflected in this method! --and in the
        /// corresponding designer sections of subordinate controls!
        ///
        /// WARNING: ADD SPECIAL CONTROL PROPERTY SETTINGS AFTER THE INITIALIZATION SECTIONS.
        /// </summary>

        /// <summary>
        /// Required method for Designer support - Member variables that have been added as a result of
        /// using the ConsoleStyleSheetTool are initialized in this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecallSetCalConstants));
            this.pixel512Label = new ElveZa.ConsoleLabel();
            this.pixel1Label = new ElveZa.ConsoleLabel();
            this.ctrlLambda1 = new ElveZa.ConsoleTextBox();
            this.ctrlLambda512 = new ElveZa.ConsoleTextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.retrieveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pixel1Units = new ElveZa.ConsoleLabel();
            this.pixel512Units = new ElveZa.ConsoleLabel();
            this.closeButton = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda512)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // pixel512Label
            // 
            this.pixel512Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.pixel512Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
            this.pixel512Label.ConsoleFontStyle = ElveZa.FontStyleType.CaptionText;
            this.pixel512Label.DecimalPlaces = -1;
            this.pixel512Label.Exclusive = false;
            resources.ApplyResources(this.pixel512Label, "pixel512Label");
            this.pixel512Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pixel512Label.Name = "pixel512Label";
            this.pixel512Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatF;
            this.pixel512Label.Offline = false;
            this.pixel512Label.WordWrap = false;
            // 
            // pixel1Label
            // 
            this.pixel1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.pixel1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
            this.pixel1Label.ConsoleFontStyle = ElveZa.FontStyleType.CaptionText;
            this.pixel1Label.DecimalPlaces = -1;
            this.pixel1Label.Exclusive = false;
            resources.ApplyResources(this.pixel1Label, "pixel1Label");
            this.pixel1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pixel1Label.Name = "pixel1Label";
            this.pixel1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatF;
            this.pixel1Label.Offline = false;
            this.pixel1Label.WordWrap = false;
            // 
            // ctrlLambda1
            // 
            this.ctrlLambda1.BackColor = System.Drawing.Color.White;
            this.ctrlLambda1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlLambda1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleConstantDataEntry;
            this.ctrlLambda1.ConsoleFontStyle = ElveZa.FontStyleType.EditableCaptionText;
            this.ctrlLambda1.DecimalPlaces = 3;
            this.ctrlLambda1.Exclusive = false;
            resources.ApplyResources(this.ctrlLambda1, "ctrlLambda1");
            this.ctrlLambda1.ForeColor = System.Drawing.Color.Navy;
            this.ctrlLambda1.HasError = false;
            this.ctrlLambda1.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Parameter;
            this.ctrlLambda1.InvariantText = "0.000";
            this.ctrlLambda1.Name = "ctrlLambda1";
            this.ctrlLambda1.OffIsZero = false;
            this.ctrlLambda1.Offline = false;
            this.ctrlLambda1.ToolTip = "";
            this.ctrlLambda1.ValidationElement = null;
            this.ctrlLambda1.ValidationSchema = null;
            this.ctrlLambda1.ValidationXPath = null;
            this.ctrlLambda1.Value = 0F;
            this.ctrlLambda1.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlLambda1_Validating);
            // 
            // ctrlLambda512
            // 
            this.ctrlLambda512.BackColor = System.Drawing.Color.White;
            this.ctrlLambda512.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlLambda512.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleConstantDataEntry;
            this.ctrlLambda512.ConsoleFontStyle = ElveZa.FontStyleType.EditableCaptionText;
            this.ctrlLambda512.DecimalPlaces = 3;
            this.ctrlLambda512.Exclusive = false;
            resources.ApplyResources(this.ctrlLambda512, "ctrlLambda512");
            this.ctrlLambda512.ForeColor = System.Drawing.Color.Navy;
            this.ctrlLambda512.HasError = false;
            this.ctrlLambda512.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Parameter;
            this.ctrlLambda512.InvariantText = "0.000";
            this.ctrlLambda512.Name = "ctrlLambda512";
            this.ctrlLambda512.OffIsZero = false;
            this.ctrlLambda512.Offline = false;
            this.ctrlLambda512.ToolTip = "";
            this.ctrlLambda512.ValidationElement = null;
            this.ctrlLambda512.ValidationSchema = null;
            this.ctrlLambda512.ValidationXPath = null;
            this.ctrlLambda512.Value = 0F;
            this.ctrlLambda512.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlLambda512_Validating);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Click += new System.EventHandler(this.ctrlButtonApply_Click);
            // 
            // retrieveButton
            // 
            resources.ApplyResources(this.retrieveButton, "retrieveButton");
            this.retrieveButton.Name = "retrieveButton";
            this.retrieveButton.Click += new System.EventHandler(this.ctrlButtonRetrieve_Click);
            // 
            // pixel1Units
            // 
            this.pixel1Units.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.pixel1Units.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
            this.pixel1Units.ConsoleFontStyle = ElveZa.FontStyleType.CaptionText;
            this.pixel1Units.DecimalPlaces = -1;
            this.pixel1Units.Exclusive = false;
            resources.ApplyResources(this.pixel1Units, "pixel1Units");
            this.pixel1Units.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pixel1Units.Name = "pixel1Units";
            this.pixel1Units.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatF;
            this.pixel1Units.Offline = false;
            this.pixel1Units.WordWrap = false;
            // 
            // pixel512Units
            // 
            this.pixel512Units.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.pixel512Units.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
            this.pixel512Units.ConsoleFontStyle = ElveZa.FontStyleType.CaptionText;
            this.pixel512Units.DecimalPlaces = -1;
            this.pixel512Units.Exclusive = false;
            resources.ApplyResources(this.pixel512Units, "pixel512Units");
            this.pixel512Units.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pixel512Units.Name = "pixel512Units";
            this.pixel512Units.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatF;
            this.pixel512Units.Offline = false;
            this.pixel512Units.WordWrap = false;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            //
            // helpButton
            //
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.RemoteAccessOptional;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.NormalText;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // RecallSetCalConstants
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.pixel512Units);
            this.Controls.Add(this.pixel1Units);
            this.Controls.Add(this.retrieveButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.ctrlLambda512);
            this.Controls.Add(this.ctrlLambda1);
            this.Controls.Add(this.pixel1Label);
            this.Controls.Add(this.pixel512Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecallSetCalConstants";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.RecallSetCalConstants_Activated);
            this.Deactivate += new System.EventHandler(this.RecallSetCalConstants_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda512)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion Designer Generated Code

		#region Private methods
		
		/// <summary>
		/// Event Handler for Modify command.
		/// Enables the edit boxes to allow the user to modify calibration constants,
		/// and enables the apply button.
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// </summary>
		private void ctrlButtonModify_Click(object sender, EventArgs e)
		{
			applyButton.Enabled = true;
			ctrlLambda1.Enabled = true;
			ctrlLambda512.Enabled = true;
		}

        /// <summary>
        /// Method to recall calibration constants
        /// and display results on the screen.
        /// </summary>
        private void RetrieveCalibrationConstants()
        {
            float lambda1;
            float lambda512;
            ServerLib.PDACalType calType;
            // The manager is looked up by the PDA name each time rather than cached.
            IPDAFormManagerCompatibility mgrComp = PDAGlobals.Compat(iRemotePDA.Name);
            mgrComp.GetCalibrationConstants(out lambda1, out lambda512, out calType);
            // The fixed three-decimal format matches DecimalPlaces = 3 on the boxes. For example,
            // 190.5f is shown as "190.500".
            ctrlLambda1.Text = lambda1.ToString("0.000", NumberFormatInfo.InvariantInfo);
            ctrlLambda512.Text = lambda512.ToString("0.000", NumberFormatInfo.InvariantInfo);
            retrievedCalType = calType;
            // The baseline is taken from the formatted text, so it is rounded to three decimals.
            // Each Retrieve resets the baseline that Apply logs as the previous value.
            retrievedLambda1Str = ctrlLambda1.Text;
            retrievedLambda512Str = ctrlLambda512.Text;
        }

        /// <summary>
        /// Event Handler for Apply command.
        /// Prompts the user for confirmation to change the calibration constants. Once confirmed the
        /// new constants are uploaded to the server and the change is logged.
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void ctrlButtonApply_Click(object sender, EventArgs e)
        {
            // Nothing is sent to the detector unless the user answers Yes.
            if (AcquityMessageBox.Show(2, Resources.GetString("CalConstants_Modify"), Resources.GetString("MODIFY"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Information) == DialogResult.Yes)
            {
                IPDAFormManagerCompatibility mgrComp = PDAGlobals.Compat(iRemotePDA.Name);
                // Both texts are parsed with the invariant culture, so '.' is the decimal
                // separator. Convert.ToSingle throws FormatException on non-numeric text, and then
                // neither the upload nor the log entry happens.
                mgrComp.SetCalibrationConstants((float)Convert.ToSingle(ctrlLambda1.Text, NumberFormatInfo.InvariantInfo), (float)Convert.ToSingle(ctrlLambda512.Text, NumberFormatInfo.InvariantInfo), retrievedCalType);
                // The log entry is written only after SetCalibrationConstants returns without
                // throwing.
                LogWriter log = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                IPDAFormManagerCompatibility mgr = PDAGlobals.Compat(iRemotePDA.Name);
                // The log text carries the calibration type, the two retrieved values and the two
                // new values, in that order, for the resource format string.
                log.Diagnostic(Resources.GetString("PDA_Calibration_Updated"), mgr.ProductName,
                    String.Format(Resources.GetString("PDA_Calibration_Log"), retrievedCalType.ToString(),
                    retrievedLambda1Str, retrievedLambda512Str, ctrlLambda1.Text, ctrlLambda512.Text));
            }
        }

		/// <summary>
		/// Event Handler for Retrieve All command.
		/// Retrieves calibration constants from the server, converts them to a string with 3 decimal places,
		/// sets the retrived values in the edit boxes with 3 decimal places.
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// </summary>
		private void ctrlButtonRetrieve_Click(object sender, EventArgs e)
		{
			RetrieveCalibrationConstants();
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Event Handler for validating pixel 1 text box 'Validating' events.
		/// Validates text box contents for a valid float.
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// </summary>
		private void ctrlLambda1_Validating(object sender, CancelEventArgs e)
		{
			float minPixel = 0.0f;
			float maxPixel = 0.0f;
			float result;
			string message;

			// A failed check cancels the event, which keeps focus in the box until its text
			// passes.
			if (!EditBoxValidation.ValidationFloat(ctrlLambda1.Text, minPixel, maxPixel, false, out result, out message))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Event Handler for validating pixel 512 text box 'Validating' events.
		/// Validates text box contents for a valid float.
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// </summary>
		private void ctrlLambda512_Validating(object sender, CancelEventArgs e)
		{
			float minPixel = 0.0f;
			float maxPixel = 0.0f;
			float result;
			string message;

			// This is the same rule as for the pixel 1 box.
			if (!EditBoxValidation.ValidationFloat(ctrlLambda512.Text, minPixel, maxPixel, false, out result, out message))
			{
				e.Cancel = true;
			}
		}

        /// <summary>
        /// filter the help when this form is activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecallSetCalConstants_Activated(object sender, EventArgs e)
        {
            // get the previous help ID
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // set the filter for this form
            F1HelpFilter.SetHelpID(Identity.Info(), this, "HelpID_CalibratingThePDA");
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// remove the help filter on deactivating this form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecallSetCalConstants_Deactivate(object sender, EventArgs e)
        {
            // This restores the help ID saved on activation, so F1 elsewhere no longer points at
            // this form's topic.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
        #endregion Private methods
    }
}
