/*
 * Runs the console page from which automated instrument set-up tasks (resolution, calibration,
 * tune and method development, system check) are chosen, started, aborted and watched. A realtime
 * thread calls GetStatusThread to fetch an XML status report, then DisplayStatusData parses it and
 * hands the root node to UpdateMainPage. That method refreshes the security-gated panels, the task
 * lozenges, the page text, the LEDs and the toolbar buttons. Checkbox choices are mirrored into
 * the shared IntelliStartConfiguration by SyncSettings and by the per-box handlers: they are
 * loaded on activation and saved on deactivation and close. The Sequence and Resolve toolbar
 * buttons start or abort runs on intelliStartRunner, and its completion event writes the resulting
 * method names back into configuration keys built from the selected analysis type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Xml;

using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;
using MSInterop;

using ElveZa;

namespace ElveZa
{
    /// <summary>
    /// Summary description for IntelliStartMainForm.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class IntelliStartMainForm : ConsoleForm
    {
        #region UI

        #region Members

        /// <summary>
        /// Help file name, filled by F1HelpFilter.GetHelpID each time the form is activated.
        /// </summary>
        private string filename;
        /// <summary>
        /// Help keyword, filled together with filename on activation.
        /// </summary>
        private string keyword;
        /// <summary>
        /// Assigned only in UpdateMainPage and only for the instrument families listed there, so on
        /// other models it keeps its initial false; read again by UpdateSequenceButton when it
        /// decides whether a sequence may start.
        /// </summary>
        private bool nanoFlowSourceFitted = false;

        /// <summary>
        /// Set on activation and cleared on deactivation or close; GetStatusThread fetches nothing
        /// while it is false.
        /// </summary>
        private bool active = false;
        /// <summary>
        /// Holds the SYSTEM_QC_ERROR flag from the previous status update, so the warning box fires
        /// on a false-to-true change and not on every poll.
        /// </summary>
        private bool systemQcErrorShown = false;
		private MSToolBar toolbar;
		private MenuControl topMenu;

        /// <summary>
        /// Empty until the first status report arrives; "".StartsWith("Nano") and the other prefix
        /// tests are false, so early calls treat it as an ordinary source.
        /// </summary>
        private string ionMode = "";

        /// <summary>
        /// One dialog instance reused for every sequence start, so its InvokeMOPage and tune-file
        /// values after a run still describe the last run configured.
        /// </summary>
        private IntelliStartConfigurationForm intelliStartConfigForm = new IntelliStartConfigurationForm();
        /// <summary>
        /// Owns the Progress object that every lozenge, button and text update reads; its
        /// completion event is wired in the constructor.
        /// </summary>
        private IntelliStartRunner intelliStartRunner = new IntelliStartRunner();
        /// <summary>
        /// Maps a health translation ID to the repair function and method used by the Resolve
        /// button.
        /// </summary>
        private DiagnosticsConfig diagnosticsConfig = DiagnosticConfigAccessor.Instance();

		/// <summary>
		/// Used to set FreezePainting around every layout change, so moving group boxes and
		/// resizing the panel repaint once.
		/// </summary>
		private IParentForm iParentForm;
		/// <summary>
		/// Created in the constructor with handlers for fetching status and for displaying it; its
		/// EnableUpdates follows the form's activation.
		/// </summary>
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Created lazily on the first poll and set back to null after any failure, so the next
		/// poll builds a fresh one.
		/// </summary>
		private DocumentClass progressDoc = null;
                
        // For the manual optimisation control
		private MSFormManager msForm;

        // For the resolve
        private string failedISDErrorAction = string.Empty;
        /// <summary>
        /// Copy of the current health translation ID, used as the title of the BLOCK or WARN
        /// message in sequenceButton_Click.
        /// </summary>
        private string failedISDTranslationID = string.Empty;

        /// <summary>
        /// Set at the end of a successful constructor, so Instance returns the most recently built
        /// form and stays null if construction threw.
        /// </summary>
        private static IntelliStartMainForm instance;

        /// <summary>
        /// Container for the tooltip component; disposed with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ConsoleLabel typeOfAnalysisLabel;
        private ConsolePanel ledPanel;
        internal ConsoleStatusLED powerLed;
        private ConsoleLabel power;
        internal ConsoleStatusLED operateStandbyLed;
        private ConsoleLabel operate;
        private ConsolePanel IntelliStartPanel;
        private ConsoleDropdown typeOfAnalysisDropdown;
        private ConsoleLabel ionModeLabel;
        private ConsoleLabel resolutionText;
        private ConsoleLabel ionModeTitleLabel;
        private System.Windows.Forms.Button advancedButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.ProgressBar resolutionProgressBar;
        private ConsoleLabel infoText;
        private System.Windows.Forms.GroupBox instrumentSetupGroupBox;
        private System.Windows.Forms.Panel instrumentResolutionPanel;
        private ConsoleCheckBox instrumentResolutionNegativeIonModeCheckBox;
        private ConsoleCheckBox instrumentResolutionPositiveIonModeCheckBox;
        private System.Windows.Forms.PictureBox instrumentResolutionLogo;
        private ConsoleCheckBox instrumentResolutionCheckBox;
        private System.Windows.Forms.PictureBox instrumentResolutionIndicator;
        private System.Windows.Forms.Panel instrumentCalibrationPanel;
        private ConsoleCheckBox instrumentCalibrationCheckBox;
        private System.Windows.Forms.PictureBox instrumentCalibrationIndicator;
        private System.Windows.Forms.PictureBox instrumentCalibrationLogo;
        private ConsoleCheckBox sequenceCalibrationPreCheckCheckBox;
        private System.Windows.Forms.GroupBox developmentGroupBox;
        private System.Windows.Forms.Panel tuneAndMethodDevelopmentPanel;
        private ConsoleCheckBox tuneAndMethodDevelopmentNegativeCheckBox;
        private System.Windows.Forms.PictureBox tuneAndMethodDevelopmentLogo;
        private ConsoleCheckBox tuneAndMethodDevelopmentPositiveCheckBox;
        private ConsoleCheckBox tuneAndMethodDevelopmentCheckBox;
        private System.Windows.Forms.PictureBox tuneAndMethodDevelopmentIndicator;
        private System.Windows.Forms.GroupBox checksGroupBox;
        private System.Windows.Forms.Panel systemCheckPanel;
        private ConsoleLabel systemQCResultDetailLabel;
        private ConsoleLabel systemQCResultLabel;
        private ConsoleLabel systemQCLastRunDetailLabel;
        private ConsoleLabel systemQCLastRunLabel;
        private System.Windows.Forms.PictureBox systemCheckIndicator;
        private ConsoleCheckBox systemCheckCheckBox;
        private System.Windows.Forms.PictureBox systemCheckLogo;
        private System.Windows.Forms.ToolTip toolTip;
        private ConsoleCheckBox tuneAndMethodDevelopmentDualNegativeCheckBox;
        private ConsoleCheckBox tuneAndMethodDevelopmentDualPositiveCheckBox;
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel intelliStartWarningText;

        /// <summary>
        /// Signature used with Invoke to run invokeMoPage on the form's thread.
        /// </summary>
        private delegate void ManualOptimisation();
        /// <summary>
        /// Signature used by SetIonModeLabel to marshal itself onto the label's thread.
        /// </summary>
        private delegate void SetIonModeLabelDelegate(bool value);

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls first, because the menu, toolbar and style overrides all act on
        /// controls that InitializeComponent creates.
        /// </summary>
        public IntelliStartMainForm(MSDetectorTopForm parent, IParentForm iParentForm)
		{
			try
			{
				this.iParentForm = iParentForm;
                msForm = parent.msForm;

				// Must run before OverrideStyle and the Update calls, which read the checkboxes,
				// labels and panels it creates.
				InitializeComponent();

				// The menu must exist before OverrideStyle, which restyles topMenu.
				topMenu = parent.AddMenu(this);
				// The toolbar must exist before UpdateSequenceButton, which enables and relabels
				// its Sequence button.
				AddToolbar();

                // Runs after AddMenu so the menu receives the coloured background and menu font.
                OverrideStyle();

                // Tooltips show even when the form is not the active window.
                toolTip.ShowAlways = true;

                stateText.Text = string.Empty;
				alarmText.Text = string.Empty;
				infoText.Text = string.Empty;
                resolutionText.Text = string.Empty;

                // Empty means neither BLOCK nor WARN, so a sequence may start before the first
                // status report arrives.
                failedISDErrorAction = string.Empty;

                // Sets the initial Sequence button state; with ionMode still empty no
                // source-specific rule applies yet.
                UpdateSequenceButton();
                // Sets the polarity checkbox labels and visibility from the compatible ion modes
                // in configuration.
                UpdateTuneAndMethodDevelopModes();

				// The thread calls GetStatusThread to fetch a report and DisplayStatusData to show
				// it; polling stays off until Activated sets EnableUpdates.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

                // Subscribed once here; OnIntelliStartComplete stores the run results and may open
                // the manual optimisation form.
                intelliStartRunner.OnCompleteEvent += new IntelliStartRunner.CompleteEvent(OnIntelliStartComplete);
                // Applies the security provider's permissions before any status arrives, so
                // forbidden tasks start disabled and unchecked.
                UpdateSecurity();
                // Paints the initial lozenge images and tooltips from the runner's progress.
                UpdateLozenges();

                instance = this;
            }
            catch (Exception)
			{
				// Rethrows unchanged with the original stack; instance is left unset.
				throw;
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// The toolbar built by AddToolbar, or null before that.
        /// </summary>
        public MSToolBar Toolbar
        {
            get { return toolbar; }
        }

        /// <summary>
        /// The most recently constructed form, or null if none finished construction.
        /// </summary>
        public static IntelliStartMainForm Instance
        {
            get { return instance; }
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Colours the form and menu, then copies the form's resulting BackColor onto the four task
        /// panels.
        /// </summary>
        private void OverrideStyle()
        {
            // Override the styles applied during automatic conversion from MFC
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Colored);
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Colored);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);

            // Reads BackColor after ChangeBackground has run, so the panels match the restyled
            // form.
            instrumentResolutionPanel.BackColor = BackColor;
            instrumentCalibrationPanel.BackColor = BackColor;
            tuneAndMethodDevelopmentPanel.BackColor = BackColor;
            systemCheckPanel.BackColor = BackColor;
        }

		/// <summary>
		/// Builds the toolbar in display order: stop flow, optional return home, Resolve and
		/// Sequence, then operate, gas, optional collision gas and Tune.
		/// </summary>
		private void AddToolbar()
		{
			toolbar = new MSToolBar(this.Size);
			toolbar.AddButton(MSToolBar.ToolButton.StopFlow);
			toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));	
			// KESTREL systems get no Return Home button or the separator before it.
			if(Globals.systemStyle.Type != SystemTypes.KESTREL)
			{
				toolbar.AddButton(MSToolBar.ToolButton.Separator);
				toolbar.AddButton(MSToolBar.ToolButton.ReturnHome);		
				toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
			}
			toolbar.AddButton(MSToolBar.ToolButton.Separator);
			
			// Image index 0 is the idle icon and index 1 the stop icon; UpdateResolveButton and
			// UpdateSequenceButton switch between them by index.
			AddToolbarButton(ref toolbar, "Resolve", 
				"ElveZa.Images.ResolveTool_large.gif",
                "ElveZa.Images.StopTool_large.gif",
				"ToolBarButton_Resolve", 
				"ToolBarButton_ResolveTooltip",
				new MSToolBar.MSToolButtonDelegate(resolveButton_Click));
			AddToolbarButton(ref toolbar, "Sequence", 
				"ElveZa.Images.Start.gif",
				"ElveZa.Images.StopTool_large.gif",
				"ToolBarButton_Sequence",
				"ToolBarButton_SequenceTooltip", 
				new MSToolBar.MSToolButtonDelegate(sequenceButton_Click));

			toolbar.AddButton(MSToolBar.ToolButton.Separator);
			AddToolbarButton(ref toolbar, "Operate", 
				"ElveZa.Images.OperateOffTool_large.gif",
				"ElveZa.Images.OperateOnTool_large.gif",
				"ToolBarButton_Operate",
				"ToolBarButton_OperateTooltip",
				new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));
			AddToolbarButton(ref toolbar, "Gas", 
				"ElveZa.Images.GasOffTool_large.gif",
				"ElveZa.Images.GasOnTool_large.gif",
				"ToolBarButton_GasOn",
				"ToolBarButton_GasOnTooltip",
				new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

            // Collision gas appears only on the three tandem instrument types tested here.
            if (MSGlobals.RemoteMS.IsTQ || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                AddToolbarButton( ref toolbar, "CollisionGas",
				    "ElveZa.Images.GasOffTool_large.gif",
				    "ElveZa.Images.GasOnTool_large.gif",
				    "ToolBarButton_CollisionGasOn",
				    "ToolBarButton_CollisionGasOnTooltip",
				    new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
            }

			// A null on-image gives the Tune button a single bitmap.
			AddToolbarButton(ref toolbar, "Tune", 
				"ElveZa.Images.TuneTool_large.gif", null,
				"ToolBarButton_TuneShow",
				"ToolBarButton_TuneShowTooltip",
				new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));


			// Added last so every button is in place before the toolbar joins the form's controls.
			this.Controls.Add(toolbar);
		}

		/// <summary>
		/// Loads one bitmap when on_image is null, otherwise two in the order off then on, so index
		/// 1 is always the on image. text and tooltip are resource keys, and tag is the name later
		/// used by EnableButton, SetButtonImage and the other tag-based calls.
		/// </summary>
		private static void AddToolbarButton(ref MSToolBar toolbar, string tag, string off_image, string on_image, string text, string tooltip, MSToolBar.MSToolButtonDelegate del)
		{
			// Assembly from which MSToolBar.LoadBitmap reads the embedded images.
			string assembly = "ElveZa.MSDetector";
            Bitmap[] bitmaps;
			if (on_image == null)
			{
                bitmaps = new Bitmap[1];
                bitmaps[0] = MSToolBar.LoadBitmap(assembly, off_image);
			}
			else
			{
                bitmaps = new Bitmap[2];
                bitmaps[0] = MSToolBar.LoadBitmap(assembly, off_image);
                bitmaps[1] = MSToolBar.LoadBitmap(assembly, on_image);
			}

            // Text and tooltip are looked up in Resources here, so callers pass keys and not
            // display strings.
            toolbar.AddButton(bitmaps, Resources.GetString(text), Resources.GetString(tooltip), tag);
            // Binds the click handler by tag, so the tag must be unique on the toolbar.
            toolbar.SetButtonDelegate(tag, del);
		}

        #endregion

        #region Advanced options methods

        /// <summary>
        /// Does nothing when the set-up group is already visible, so repeated calls never shift the
        /// boxes below it twice.
        /// </summary>
        private void ShowAdvancedOptions()
        {
            if (instrumentSetupGroupBox.Visible == false)
            {
                iParentForm.FreezePainting = true;

                instrumentSetupGroupBox.Visible = true;
                // Shifts the development box down by the group height plus a 5-pixel gap; with a
                // group 120 high it moves 125 pixels.
                developmentGroupBox.Location = new System.Drawing.Point(developmentGroupBox.Left, developmentGroupBox.Top + instrumentSetupGroupBox.Height + 5);

                // The checks box is moved only when system check is supported, matching Activated,
                // which hides it otherwise.
                if (MSGlobals.RemoteMS.IsSystemCheckSupported())
                {
                    checksGroupBox.Location = new System.Drawing.Point(checksGroupBox.Left, checksGroupBox.Top + instrumentSetupGroupBox.Height + 5);
                }

                advancedButton.Text = Resources.GetString("InstrumentSetupOptionsTextHide");
                // Grows the outer panel by the same height plus 5, so the shifted boxes stay
                // inside it.
                IntelliStartPanel.Size = new System.Drawing.Size(IntelliStartPanel.Size.Width, IntelliStartPanel.Size.Height + instrumentSetupGroupBox.Height + 5);

                iParentForm.FreezePainting = false;
            }
        }

        /// <summary>
        /// Reverses ShowAdvancedOptions using the same height plus 5 offsets, so the two calls must
        /// stay paired.
        /// </summary>
        private void HideAdvancedOptions()
        {
            if (instrumentSetupGroupBox.Visible)
            {
                iParentForm.FreezePainting = true;

                instrumentSetupGroupBox.Visible = false;
                developmentGroupBox.Location = new System.Drawing.Point(developmentGroupBox.Left, developmentGroupBox.Top - instrumentSetupGroupBox.Height - 5);

                if (MSGlobals.RemoteMS.IsSystemCheckSupported())
                {
                    checksGroupBox.Location = new System.Drawing.Point(checksGroupBox.Left, checksGroupBox.Top - instrumentSetupGroupBox.Height - 5);
                }

                advancedButton.Text = Resources.GetString("InstrumentSetupOptionsTextShow");
                IntelliStartPanel.Size = new System.Drawing.Size(IntelliStartPanel.Size.Width, IntelliStartPanel.Size.Height - instrumentSetupGroupBox.Height - 5);

                iParentForm.FreezePainting = false;
            }

            // Clears both set-up tasks even when the group was already hidden, so a hidden group
            // never leaves resolution or calibration selected for a sequence.
            instrumentResolutionCheckBox.Checked = false;
            instrumentCalibrationCheckBox.Checked = false;
        }

        #endregion

        #region Display status and control update methods

        /// <summary>
        /// Shows the offline state after an empty or unreadable status report: offline texts,
        /// progress at 0, and every control locked.
        /// </summary>
        private void DisableMainPage()
        {
            stateText.TruncatedText = Resources.GetString("targetOffline");
            alarmText.TruncatedText = Resources.GetString("alarmCommsErrorText");

            resolutionProgressBar.Value = 0;
            infoText.Text = string.Empty;
            resolutionText.Text = string.Empty;

			//	identify offline
			toolbar.SetOffline("MS", true);
			
			// disable all
			IntelliStartPanel.Enabled = false;
			// Passing true locks these controls, the same sense UpdateToolbars uses when acquiring
			// or busy.
			MSGlobals.SetOperateControl(toolbar, true);
			MSGlobals.SetGasControl(toolbar, true);
			MSGlobals.SetCollisionGasControl(toolbar, true);
			MSGlobals.SetTuneControl(toolbar, true);
			// Resolve and Sequence stay disabled until a later good report runs UpdateToolbars.
			toolbar.EnableButton("Resolve", false);
			toolbar.EnableButton("Sequence", false);
        }

        /// <summary>
        /// Enables each task panel from its security permission; the tune-and-development panel
        /// needs either sample tune or method development rights.
        /// </summary>
        private void UpdateSecurity()
        {
            // Disabling the outer panel also disables every control inside it.
            IntelliStartPanel.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.IntelliStartAllowed;
            instrumentResolutionPanel.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.ResolutionTuneAllowed;
            instrumentCalibrationPanel.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.CalibrationAllowed;
            tuneAndMethodDevelopmentPanel.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.SampleTuneAllowed || IntelliStartConfiguration.Instance.SecurityProvider.MethodDevelopAllowed;
            systemCheckPanel.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.SystemCheckAllowed;

            // If tasks are disabled, default the checkboxes to off (to prevent accidental execution)
            if (instrumentResolutionPanel.Enabled == false)
            {
                instrumentResolutionCheckBox.Checked = false;
            }
            if (instrumentCalibrationPanel.Enabled == false)
            {
                instrumentCalibrationCheckBox.Checked = false;
            }
            if (tuneAndMethodDevelopmentPanel.Enabled == false)
            {
                tuneAndMethodDevelopmentCheckBox.Checked = false;
            }
            if (systemCheckPanel.Enabled == false)
            {
                systemCheckCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Consumes one status report: reads health and ion mode, sets the source warning,
        /// refreshes lozenges, text, LEDs and toolbars, raises a system QC warning once, and
        /// decides whether advanced options may be shown. Any missing element throws, and
        /// DisplayStatusData catches that and goes offline.
        /// </summary>
        private void UpdateMainPage(XmlNode MSRoot)
        {
            // Re-read on every report, so permission changes take effect without reopening the
            // page.
            UpdateSecurity();

            // The health translation ID drives the page text, the Resolve button lookup and the
            // BLOCK or WARN titles.
            string statusID = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
            // Stored in the field so button handlers outside this update see the latest ion mode.
            ionMode = MSRoot["ION_MODE"].InnerText;

            if (MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                // When the probe is fitted, product id returned is an arbitrary value above the normal probe range.
                // These products are not supported and IntelliStart is disabled from running.
                // Therefore, if the ion mode value is returned as Nano, check to see if the probe product id value matches.
                // Note: 7 is the Talrelor probe product id for a APGC probe, but Spitfire does not support APGC.

                // Vulcan, SQD2, TQD2 contain an ion mode probe detection facility for Nano Flow Source (NFS) in Nano Flow mode. This run time detection mechanism is not fully implemented or supported.
                // Therefore, if the ion mode value returned is ES, but the NFS probe product id is detected, effectively disable IntelliStart.
                const double NANO_FLOW_SOURCE_ID = 7;
                // Parsed with the invariant culture so the comparison does not depend on the
                // machine's decimal separator.
                nanoFlowSourceFitted = (NANO_FLOW_SOURCE_ID == Convert.ToDouble(MSRoot["PROBE_IDENTIFICATION_ID"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo));
            }

            // The warning is hidden only for a plain ES mode with no nano flow source; for example
            // "ES+" hides it, while "ESCi+" shows it, since ESCi also starts with ES.
            intelliStartWarningText.Visible = nanoFlowSourceFitted || (ionMode.StartsWith("ES") == false || ionMode.StartsWith("ESCi"));

            // Picks the warning text; the nano branch comes first, so a fitted nano source wins
            // over whatever ion mode string is reported.
            if ((nanoFlowSourceFitted == true) || (ionMode.StartsWith("Nano") == true))
            {
                // These families get the plain nano warning; other nano cases get the text saying
                // IntelliStart is disabled.
                if (MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                {
                    intelliStartWarningText.Text = Resources.GetString("IntelliStartWarning_NanoFlowSource");
                }
                else
                {
                    intelliStartWarningText.Text = Resources.GetString("IntelliStartWarning_NanoFlowSourceDisabled");
                }
            }
            else if (ionMode.StartsWith("APGC"))
            {
                intelliStartWarningText.Text = Resources.GetString("IntelliStartWarning_APGCSource");
            }
            else if (ionMode.StartsWith("ASAP"))
            {
                intelliStartWarningText.Text = Resources.GetString("IntelliStartWarning_ASAPSource");
            }
            else
            {
                intelliStartWarningText.Text = Resources.GetString("IntelliStartWarning_NotESSource");
            }

            // Lozenges come before the text and toolbars, but all of them read the same runner
            // progress, so the order does not change what they show.
            UpdateLozenges();
            UpdatePageText(statusID, ionMode);
            // The LED state string is mapped in UpdateLeds; unknown values leave the operate LED
            // as it was.
            UpdateLeds(MSRoot["LedState"].InnerText);
            UpdateToolbars(statusID);

            // Default source for the stop-flow button state, replaced below on families that
            // report the LC pump state instead.
            bool pumpFlowing = SystemParameters.ToBool("IsPumpFlowing");
            if (MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                // SemaLib does not support isPumpFlowing, so the LC pump state is used instead.
                pumpFlowing = bool.Parse(MSRoot["LC_PUMP_STATE"].InnerText);            
            }

			// Stop Flow is enabled only while the pump is reported as flowing.
			toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, pumpFlowing);

            // Check for and present an error if performing a System Qc run ended abnormally: once
            // when the flag turns "true", and again only after it has cleared and been raised again
            bool systemQcError = (MSRoot["SYSTEM_QC_ERROR"].InnerText == "true");
            // Rising-edge detection: with the flag going false, true, true, false, true the
            // warning appears on the second and fifth reports only.
            bool showSystemQcError = systemQcError && !systemQcErrorShown;
            // Stored after the test, so the next report compares against this one.
            systemQcErrorShown = systemQcError;
            if (showSystemQcError)
            {
                // Obtain the status message to display to the user       
                string currentstateErrorText = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
                // A failed check gets its own message; any other abnormal end gets the generic run
                // error.
                if(currentstateErrorText == "tSystemCheckFailed")
                {
                    MessageBox.Show(Resources.GetString("SystemQcFailError"), Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                }
                else
                {
                     MessageBox.Show(Resources.GetString("SystemQcRunError"), Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Obtain the intellistart self diagnostic errors
            failedISDErrorAction = MSRoot["MS_HEALTH_IS_START_ERROR_ACTION"].InnerText;
            // Kept for the title of the BLOCK or WARN message shown when Sequence is pressed.
            failedISDTranslationID = statusID;

            // We should not be allowing advanced options for ASAP or APGC.
            // We should not be allowing advanced options for Nano, VUE, Sciex or low polarity instruments
            // However, if resolution or calibration fail, allow the users to run these tasks.
            // However, we now allow advanced options to be visible in all circumstances.

            string healthTranslationId = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText; 

            // Advanced options are allowed for nano mode on the listed families or for ES modes
            // other than ESCi; every other mode disables the button and hides the group.
            if ((ionMode.StartsWith("Nano") && (MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)) ||
               (ionMode.StartsWith("ES") && !ionMode.StartsWith("ESCi")))
            {
                // If resolution or calibration failed, show advanced options
                if ((healthTranslationId == "tInstrumentResolutionInvalid_PosNeg") || 
                    (healthTranslationId == "tInstrumentResolutionInvalid_Pos") ||
                    (healthTranslationId == "tInstrumentResolutionInvalid_Neg") ||
                    (healthTranslationId == "tInstrumentCalibrationInvalid"))
                {
                    // The button is disabled while the group is forced open, so it cannot be
                    // hidden while resolution or calibration is invalid.
                    advancedButton.Enabled = false;

                    ShowAdvancedOptions();
                }
                else
                {
                    // In an allowed mode with no invalid state the user may toggle the group
                    // freely; its current visibility is left as it is.
                    advancedButton.Enabled = true;
                }
            }
            else
            {
                advancedButton.Enabled = false;
                // Hiding also unchecks resolution and calibration, so unsupported modes never
                // carry those tasks into a sequence.
                HideAdvancedOptions();
            }
        }

        /// <summary>
        /// Sets all four lozenges; tune and development show the merged progress of its two tasks,
        /// while system check always shows the idle image.
        /// </summary>
        private void UpdateLozenges()
        {
            UpdateTaskLozenge( instrumentResolutionIndicator,
                               intelliStartRunner.Progress["Instrument Resolution"],
                               IntelliStartConfiguration.Instance.SecurityProvider.ResolutionTuneAllowed );

            UpdateTaskLozenge( instrumentCalibrationIndicator,
                               intelliStartRunner.Progress["Instrument Calibration"],
                               IntelliStartConfiguration.Instance.SecurityProvider.CalibrationAllowed );

            UpdateTaskLozenge( tuneAndMethodDevelopmentIndicator,
                               intelliStartRunner.Progress.GetMergedProgress( new string[] { "Sample Tune", "Develop Method" } ),
                               IntelliStartConfiguration.Instance.SecurityProvider.SampleTuneAllowed || IntelliStartConfiguration.Instance.SecurityProvider.MethodDevelopAllowed );

            UpdateTaskLozenge( systemCheckIndicator,
                               intelliStartRunner.Progress.IdleTask,
                               IntelliStartConfiguration.Instance.SecurityProvider.SystemCheckAllowed );
        }

        /// <summary>
        /// Shows the locked image whenever the task or IntelliStart as a whole is not permitted,
        /// regardless of the task's real progress.
        /// </summary>
        private void UpdateTaskLozenge( PictureBox lozenge, IntelliStartProgress.TaskProgress taskProgress, bool allowed )
        {
            if( ( allowed == false ) || ( IntelliStartConfiguration.Instance.SecurityProvider.IntelliStartAllowed == false ) )
            {
                taskProgress = intelliStartRunner.Progress.LockedTask;
            }

            // The image and tooltip come from the same TaskProgress, so they always agree.
            lozenge.Image = taskProgress.indicator;
            toolTip.SetToolTip( lozenge, taskProgress.tooltip );
        }

        /// <summary>
        /// Fills progress, state and info texts from the health ID, shows the run details or an
        /// internal error text, and stores the ion mode in configuration when it has changed.
        /// </summary>
        private void UpdatePageText(string healthTranslationId, string ionMode)
        {
			// The cast to int drops any fraction, so 42.7 percent would show as 42.
			resolutionProgressBar.Value = (int)intelliStartRunner.Progress.PercentComplete;

            alarmText.TruncatedText = string.Empty;
            // Both texts are looked up from the same health ID, under different attribute names.
            stateText.TruncatedText = Resources.GetICSEnumeration(healthTranslationId, "message");
            infoText.Text = Resources.GetICSEnumeration(healthTranslationId, "consoletext");
            // An internal error replaces the run details with a fixed message.
            if (IntelliStartProgress.IntelliStartState.INTERNAL_ERROR == intelliStartRunner.Progress.State)
            {
                resolutionText.Text = Resources.GetString("IntelliStartInternalError");
            }
            else
            {
                resolutionText.Text = intelliStartRunner.Progress.Details;
            }

            // Update ionMode
            ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);

            // Reset Tune and Development checkbox selections if the sampling polarity has changed
            // For example when the instrument has been standby'd we can default to positive
            if (ionMode != IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode"))
            {
                // The new mode is saved before the checkboxes are relabelled, because
                // UpdateTuneAndMethodDevelopModes reads the configuration.
                IntelliStartConfiguration.Instance.SetSetting("Ion Mode", ionMode);
                UpdateTuneAndMethodDevelopModes();
            }
        }

        /// <summary>
        /// Locks operate, gas, collision gas and tune while acquiring, without tune-page access, or
        /// while a sequence or resolve runs, then refreshes Resolve and Sequence.
        /// </summary>
        private void UpdateToolbars(string healthTranslationId)
        {
			// get the tunepage access security (fine grain operate and gas)
			bool noTuneAccess = !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;
            bool busy = false;

            // Either kind of run counts as busy.
            if (intelliStartRunner.Progress.RunningSequence || intelliStartRunner.Progress.RunningResolve)
            {
                busy = true;
            }

			MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring || noTuneAccess || busy);
			MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring || noTuneAccess || busy);
			MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring || noTuneAccess || busy);
			// Tune ignores acquisition and is locked only for missing access or a run.
			MSGlobals.SetTuneControl(toolbar, noTuneAccess || busy);

			// Exclusive was computed in DisplayStatusData from the same report.
			toolbar.SetExclusive("MS", Exclusive);
			
            UpdateResolveButton(healthTranslationId);
            UpdateSequenceButton();
        }

        /// <summary>
        /// Enables Sequence when the instrument is online, there is no internal error, at least one
        /// task is checked, the source permits a run, and no resolve is running; while a sequence
        /// runs the button becomes Stop instead.
        /// </summary>
        private void UpdateSequenceButton()
        {
            // Sequence button is available if at least one IS task is selected
            bool sequenceButtonAvailable =
                MSGlobals.isOnLine &&
                MSGlobals.RemoteMS.IsOnLine &&
                (IntelliStartProgress.IntelliStartState.INTERNAL_ERROR != intelliStartRunner.Progress.State);

			{
				// OR-ing the four task boxes makes isSelected true when any one is checked.
				bool isSelected = false;
				isSelected |= instrumentResolutionCheckBox.Checked;
				isSelected |= instrumentCalibrationCheckBox.Checked;
				isSelected |= tuneAndMethodDevelopmentCheckBox.Checked;
                isSelected |= systemCheckCheckBox.Checked;

                // A nano source clears the selection except on the families listed, so Sequence
                // stays disabled there.
                if ((nanoFlowSourceFitted == true) || (ionMode.StartsWith("Nano") == true))
                {
                    if (!(MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem))
                    {
                        // Run IntelliStart in Nano Flow only for Vulcan, Xevo QDa instruments
                        isSelected = false;
                    }
                }

                // These two sources always clear the selection, so Sequence stays disabled.
                if (ionMode.StartsWith("APGC") || ionMode.StartsWith("ASAP"))
                {
                    // Sequence would fail when we have probe/source supported by IntelliStart.
                    isSelected = false;
                }

                // While running, Stop stays available whatever is checked, so a sequence can
                // always be aborted while online.
                if (intelliStartRunner.Progress.RunningSequence)
                {
                    // Image index 1 is the stop icon loaded second in AddToolbarButton.
                    toolbar.EnableButton("Sequence", sequenceButtonAvailable);
                    toolbar.SetButtonImage("Sequence", 1);
                    toolbar.SetButtonText("Sequence", Resources.GetString("ToolBarButton_Stop"));
                    toolbar.SetButtonTooltip("Sequence", Resources.GetString("ToolBarButton_StopTooltip"));
                }
                else
                {
                    // Not running: the button needs a selected task, an online instrument and no
                    // resolve in progress.
                    toolbar.EnableButton("Sequence", isSelected && sequenceButtonAvailable && !intelliStartRunner.Progress.RunningResolve);
                    toolbar.SetButtonImage("Sequence", 0);
                    toolbar.SetButtonText("Sequence", Resources.GetString("ToolBarButton_Sequence"));

                    // Chooses the tooltip by source: with a nano source, Vulcan gets the nano-flow
                    // text and every other model gets the disabled text.
                    if ((nanoFlowSourceFitted == true) || (ionMode.StartsWith("Nano") == true))
                    {
                        if (MSGlobals.RemoteMS.IsVulcan)
                        {
                            toolbar.SetButtonTooltip("Sequence", Resources.GetString("ToolBarButton_NanoFlowSequenceTooltip"));
                        }
                        else
                        {
                            toolbar.SetButtonTooltip("Sequence", Resources.GetString("ToolBarButton_NanoFlowDisabledSequenceTooltip"));
                        }
                    }
                    else
                    {
                        toolbar.SetButtonTooltip("Sequence", Resources.GetString("ToolBarButton_SequenceTooltip"));
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a repair for the current health ID; a non-empty value other than NONE in any
        /// letter case arms the runner and enables Resolve unless a sequence runs.
        /// </summary>
        private void UpdateResolveButton(string healthTranslationId)
        {
            // An empty or null ID skips the lookup and counts as no repair.
            string resolveFunc = string.IsNullOrEmpty(healthTranslationId) ? string.Empty : diagnosticsConfig.getRepairFn(healthTranslationId);
            // For example "none" or "None" counts as no repair, since the test upper-cases first.
            bool validRepair = !string.IsNullOrEmpty(resolveFunc) && (resolveFunc.ToUpper() != "NONE");

            if (validRepair)
            {
                // Stored on the runner so resolveButton_Click can start the repair without another
                // lookup.
                intelliStartRunner.ResolveFunction = resolveFunc;
                intelliStartRunner.ResolveParameter = diagnosticsConfig.getRepairMethod(healthTranslationId);

                toolbar.EnableButton("Resolve", !intelliStartRunner.Progress.RunningSequence);
            }
            else
            {
                // Clearing both means a stale repair can never be started after the health state
                // changes.
                intelliStartRunner.ResolveFunction = string.Empty;
                intelliStartRunner.ResolveParameter = string.Empty;

                toolbar.EnableButton("Resolve", false);
            }

            // The Stop icon and text follow whether a resolve is running, independent of whether a
            // repair is currently available.
            if (intelliStartRunner.Progress.RunningResolve)
            {
                toolbar.SetButtonImage("Resolve", 1);
                toolbar.SetButtonText("Resolve", Resources.GetString("ToolBarButton_Stop"));
                toolbar.SetButtonTooltip("Resolve", Resources.GetString("ToolBarButton_StopTooltip"));
            }
            else
            {
                toolbar.SetButtonImage("Resolve", 0);
                toolbar.SetButtonText("Resolve", Resources.GetString("ToolBarButton_Resolve"));
                toolbar.SetButtonTooltip("Resolve", Resources.GetString("ToolBarButton_ResolveTooltip"));
            }
        }

        /// <summary>
        /// Relabels the polarity boxes from the compatible ion modes: none hides all four; two or
        /// more show all four, with entry 1 on the single boxes and entry 0 on the dual boxes;
        /// exactly one shows only the single pair. The negative list is indexed the same way, so it
        /// needs as many entries as the positive list.
        /// </summary>
        private void UpdateTuneAndMethodDevelopModes()
        {
            List<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
            List<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);

            // Count 0 hides all four, leaving only the main tune checkbox.
            if (positiveIonModes.Count == 0)
            {
                tuneAndMethodDevelopmentPositiveCheckBox.Visible = false;
                tuneAndMethodDevelopmentNegativeCheckBox.Visible = false;
                tuneAndMethodDevelopmentDualPositiveCheckBox.Visible = false;
                tuneAndMethodDevelopmentDualNegativeCheckBox.Visible = false;
            }
            else if (positiveIonModes.Count > 1)
            {
                tuneAndMethodDevelopmentPositiveCheckBox.Visible = true;
                tuneAndMethodDevelopmentNegativeCheckBox.Visible = true;
                // Entry 1 labels the single boxes and entry 0 the dual boxes.
                tuneAndMethodDevelopmentPositiveCheckBox.Text = Resources.GetString("IonMode_" + positiveIonModes[1]);
                tuneAndMethodDevelopmentNegativeCheckBox.Text = Resources.GetString("IonMode_" + negativeIonModes[1]);
                tuneAndMethodDevelopmentDualPositiveCheckBox.Text = Resources.GetString("IonMode_" + positiveIonModes[0]);
                tuneAndMethodDevelopmentDualNegativeCheckBox.Text = Resources.GetString("IonMode_" + negativeIonModes[0]);
                tuneAndMethodDevelopmentDualPositiveCheckBox.Visible = true;
                tuneAndMethodDevelopmentDualNegativeCheckBox.Visible = true;
            }
            else
            {
                // Single-mode case: only the two single boxes are shown, both labelled from entry
                // 0.
                tuneAndMethodDevelopmentPositiveCheckBox.Visible = true;
                tuneAndMethodDevelopmentNegativeCheckBox.Visible = true;
                tuneAndMethodDevelopmentPositiveCheckBox.Text = Resources.GetString("IonMode_" + positiveIonModes[0]);
                tuneAndMethodDevelopmentNegativeCheckBox.Text = Resources.GetString("IonMode_" + negativeIonModes[0]);
                tuneAndMethodDevelopmentDualPositiveCheckBox.Visible = false;
                tuneAndMethodDevelopmentDualNegativeCheckBox.Visible = false;

                // If the List box for tune and method development checkbox is not displayed for the current Ion Mode
                // tuneAndMethodDevelopmentPositiveCheckBox or tuneAndMethodDevelopmentNegativeCheckBox is unchecked 
                // and the other polarity will not be checked for current analysis as well.
                // So necessary checking of the polarity is done here before saving the configuration from the GUI to Registry
                if ((false == tuneAndMethodDevelopmentNegativeCheckBox.Checked)
                    && (false == tuneAndMethodDevelopmentPositiveCheckBox.Checked))
                {
                    // Setting Checked also raises the positive box handler, which saves the same
                    // setting and adjusts the negative box.
                    tuneAndMethodDevelopmentPositiveCheckBox.Checked = true;
                    IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Positive Ion Mode", tuneAndMethodDevelopmentPositiveCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);
                }
            }
        }

        #endregion

        #region Toolbar handlers

        /// <summary>
        /// Lets the user pick an ion mode; an empty choice shows an error, otherwise the mode is
        /// sent to the instrument and the advanced button is enabled or disabled to match.
        /// </summary>
        private void ionModeLabel_Click(object sender, EventArgs e)
        {
            SetMSIonModeForm setIonModeForm = new SetMSIonModeForm();
            // The dialog starts from the mode last stored in configuration, not from the label
            // text.
            setIonModeForm.IonMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");

			// Cancelling the dialog changes nothing.
			if (DialogResult.OK == setIonModeForm.ShowDialog())
			{
                if (String.IsNullOrEmpty(setIonModeForm.IonMode))
				{
					string caption = Resources.GetString("IonModeSelectTitle");
					string text = Resources.GetString("IonModeSelectError");
					AcquityMessageBox.Show(text, caption, MessageBoxButtons.OK, 
						AcquityMessageBox.MessageType.Error);
				}
				else
				{
                    // Sends the new mode to the instrument; the configuration value is updated
                    // later when a status report shows the new mode.
                    MSStatusUpdater.Instance.SetIonMode(setIonModeForm.IonMode);
                    
                    // Only Vulcan is tested for nano here, unlike the wider family list in
                    // UpdateMainPage, which may override this on its next report.
                    if (((setIonModeForm.IonMode.StartsWith("Nano")) && MSGlobals.RemoteMS.IsVulcan) ||
                        ((setIonModeForm.IonMode.StartsWith("ES")) && !(setIonModeForm.IonMode.StartsWith("ESCi"))))
                    {
                        advancedButton.Enabled = true;
                    }
                    else
                    {
                        advancedButton.Enabled = false;

                        if (instrumentSetupGroupBox.Visible)
                        {
                            // Hiding also unchecks resolution and calibration.
                            HideAdvancedOptions();
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Acts as a toggle: it aborts whatever the runner is running, otherwise starts the repair
        /// stored by UpdateResolveButton.
        /// </summary>
        private void resolveButton_Click(object sender, System.EventArgs e)
        {
            // Tests the runner state, not RunningResolve; the button is disabled during a
            // sequence, so a click here while running normally means a resolve.
            if (IntelliStartProgress.IntelliStartState.RUNNING == intelliStartRunner.Progress.State)
            {
                intelliStartRunner.Abort();
            }
            else
            {
                // Passes the function and parameter stored on the runner by the latest
                // UpdateResolveButton call.
                intelliStartRunner.StartResolveISD(intelliStartRunner.ResolveFunction, intelliStartRunner.ResolveParameter);
            }
        }

        /// <summary>
        /// With nothing running, applies the BLOCK or WARN diagnostic rule, checks for overwriting
        /// stored methods, saves settings, shows the configuration dialog and, on Yes, checks LC
        /// flow before starting; with a sequence running it aborts it.
        /// </summary>
        private void sequenceButton_Click(object sender, System.EventArgs e)
        {
            // Display the warning and give user choice to accept or reject
            string title     = Resources.GetICSEnumeration(failedISDTranslationID, "name");
            // Stays empty when the action is neither BLOCK nor WARN, and no message is shown.
            string alertText = string.Empty;

            // BLOCK returns before the RUNNING test below only when nothing is running, so a
            // running sequence can still be aborted. WARN shows its message and then carries on.
            if (failedISDErrorAction == "BLOCK" && IntelliStartProgress.IntelliStartState.RUNNING != intelliStartRunner.Progress.State)
            {
                // The title is the name looked up for the failed health ID.
                alertText = "IntelliStart could not run any tasks as an ISD check:\n \"" + title + "\" has failed." + 
                            "Please take corrective action";
                MessageBox.Show(alertText, Resources.GetString("stateErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (failedISDErrorAction == "WARN")
            {
                alertText = "IntelliStart self diagnostic check :\"" + title + "\" has failed." + "\n" +
                            "IntelliStart would continue with tasks but might not work as expected." ;
                MessageBox.Show(alertText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }

            // Abort is reached even after the WARN message, so stopping a running sequence also
            // shows that warning.
            if (IntelliStartProgress.IntelliStartState.RUNNING == intelliStartRunner.Progress.State)
            {
                intelliStartRunner.Abort();
            }
            else
            {
                // Pre-check cases that would change the existing calibration method
                // 1. User attempts to calibrate with an existing calibration but no resolution.
                // 2. User attempts to resolve positive and calibrate but only resolution has been requested.
                // 3. User attempts to resolve, calibrate and sample-tune, but they are overwriting an existing sample-tune.

                bool checkResolve = instrumentResolutionCheckBox.Checked;
                // These three reads are the user's current choices, taken before any dialog can
                // change them.
                bool checkCalibrate = instrumentCalibrationCheckBox.Checked;
                bool checkSampleTune = tuneAndMethodDevelopmentCheckBox.Checked;

                // Set when calibration needs a positive resolve that the user did not select;
                // passed to the configuration dialog.
                bool forcePositiveResolve = false;
                // Cleared only when the user answers No to an overwrite warning, which skips the
                // rest of the start.
                bool showOverwriteWarnings = true;

                string overwriteWarning = null;

                // Resolve without calibrate warns when a calibration method is already stored for
                // the analysis type, for example under the key prefix plus "X:Calibration Method"
                // for analysis type X.
                if (checkResolve && !checkCalibrate)
                {
                    // Case 1
                    string calMethodKey = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                          + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                          + ":Calibration Method";

                    // Both existence and non-empty are required; a key holding an empty string
                    // counts as no method.
                    if (IntelliStartConfiguration.Instance.SettingExists(calMethodKey) &&
                        (!String.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(calMethodKey))))
                    {
                        overwriteWarning = Resources.GetString("CalAndSampleTuneOverwriteWarning");
                    }
                }
                else if (!checkResolve && checkCalibrate)
                {
                    // Case 2
                    forcePositiveResolve = true;
                }
                else if (checkResolve && checkCalibrate)
                {
                    // Case 3
                    string posResMethodKey = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                             + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                             + ":Positive Resolution Method";

                    // Resolve and calibrate: a stored positive resolution method with positive
                    // resolution not selected forces a positive resolve.
                    bool methodExists = IntelliStartConfiguration.Instance.SettingExists(posResMethodKey) &&
                        (!String.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(posResMethodKey)));
                    // instrumentResolutionCheckBox.Checked is already true in this branch, so this
                    // reduces to the positive box.
                    bool resolvingPos = (instrumentResolutionPositiveIonModeCheckBox.Checked && instrumentResolutionCheckBox.Checked);

                    if (methodExists && !resolvingPos)
                    {
                        forcePositiveResolve = true;
                    }
                    // Only when sample tune is not chosen does a stored sample tune method raise a
                    // warning.
                    if (!checkSampleTune)
                    {
                        string sampleTuneKey = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                               + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                               + ":Sample Tune Method";

                        if (IntelliStartConfiguration.Instance.SettingExists(sampleTuneKey) &&
                            (!String.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(sampleTuneKey))))
                        {
                            overwriteWarning = Resources.GetString("SampleTuneOverwriteWarning");
                        }
                    }
                }

                // At most one overwrite warning is shown; case 1 and case 3 never both apply.
                if (!String.IsNullOrEmpty(overwriteWarning))
                {
                    DialogResult ow = MessageBox.Show(overwriteWarning,
                                                      Resources.GetString("MessageBoxWarningCaption"),
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Warning);
                    // No stops the start; Yes continues as if no warning had been shown.
                    if (DialogResult.No == ow)
                    {
                        showOverwriteWarnings = false;
                    }
                }

                // Reached when there was no warning or the user answered Yes.
                if (showOverwriteWarnings)
                {
                    // Calibration alone still sets the resolve flag for the dialog, so it gets the
                    // resolve settings whenever either set-up task is chosen.
                    bool resolve = checkResolve || checkCalibrate;
                    bool systemCheck = systemCheckCheckBox.Checked;

                    // Save config to registry without prompting
                    SyncSettings(IntelliStartConfiguration.SyncDirection.Save);

                    // The first argument is true on every call from this form; the rest carry the
                    // choices gathered above.
                    intelliStartConfigForm.ConfigureDialog(true, resolve, checkResolve, forcePositiveResolve, checkSampleTune, systemCheck);

                    // Yes starts the sequence below, OK only reloads settings, and Cancel
                    // refreshes the analysis types.
                    DialogResult configDialogResult = intelliStartConfigForm.ShowDialog();
                
                    // If the sequence is about to run, force save the configuration after all.
                    if (DialogResult.Yes == configDialogResult || DialogResult.OK == configDialogResult)
                    {
                        // Reload pulls back whatever the dialog saved into the checkboxes and the
                        // dropdown.
                        SyncSettings(IntelliStartConfiguration.SyncDirection.Load);
                        // Ion mode label is disabled since the ion mode can be changed by the running tasks
                        ionModeLabel.Enabled = false;
                    }
                    else if (DialogResult.Cancel == configDialogResult)
                    {
                        // User has removed outstanding analysis types, so update the drop down menu to match registry entries
                        UpdateAnalysisTypeDropDown();
                    }

                    // Only Yes starts the run, after OK's reload above.
                    if (DialogResult.Yes == configDialogResult)
                    {
                        // Fluidics must be enabled and an LC flow path chosen for the flow-rate
                        // check below to apply.
                        bool pumpFlow = IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics");

                        bool pumpFlowPath = (resolve && 1 == IntelliStartConfiguration.Instance.GetSetting<int>("Instrument Setup Flow Path")) || 
                                            (checkSampleTune && 1 == IntelliStartConfiguration.Instance.GetSetting<int>("Develop Method Flow Path")); // 1 == use LC

                        string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");

                        // Nano ion modes skip the flow check entirely.
                        if (ionMode.StartsWith("Nano"))
                        {
                            pumpFlow = false;
                        }

                        // With fluidics on, an LC path chosen and a flow rate of exactly 0 the run
                        // is refused with a message; any other flow rate lets it start.
                        if (pumpFlow && pumpFlowPath && MSGlobals.LCFlowRate == 0)
                        {
                            MessageBox.Show(Resources.GetString("InletNotRunningMessage"), Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Starts asynchronously; completion arrives later through
                            // OnIntelliStartComplete.
                            intelliStartRunner.StartSequence();
                        }
                    }
                }
            }

            // Runs after every path, including the early BLOCK return being skipped, so the button
            // shows Stop or Sequence to match the runner.
            UpdateSequenceButton();
        }

        /// <summary>
        /// Toggles the set-up group; hiding also unchecks resolution and calibration.
        /// </summary>
        private void advancedButton_Click(object sender, System.EventArgs e)
        {
            if (instrumentSetupGroupBox.Visible)
            {
                HideAdvancedOptions();
            }
            else
            {
                ShowAdvancedOptions();
            }
        }
        #endregion

        #region Form events
        // This mechanism is currently used to pass in the MSFormManager which is aggregated at a lower lever.
		// It is not currently possible to pass this across the process boundary and therefore MSFormManager
		// is created on the lower level and a reference set inside of this form to the reference outside.
		//
		// For a cleaner solution, MSFormManager could be moved to a higher level (in our case all the way to
		// MSDetectorControl) and have a reference passed in each time a new form is created. Unfortunately the 
		// refactoring exercise relies on updating all methods that are called by ConnecTest. It is still to be 
		// decided whether this is a desireable change.
		//
		// There are several other examples of this implementation behaving slightly differently from other 
		// forms. Most noticeably the call SetMSFormManager.
        public void SetMSFormManager(MSFormManager newForm)
        {
            // Replaces the manager used by invokeMoPage; it must be set before a run's manual
            // optimisation step shows its form.
            msForm = newForm;
        }

        /// <summary>
        /// On load, checks the inlet configuration in the registry unless the fluidics flow state
        /// is "Infusion", and warns if the autosampler or pump entry is missing or empty.
        /// </summary>
        private void IntelliStartMainForm_Load(object sender, EventArgs e)
        {
			string flow_state="";
			// Reads from the target's registry; flow_state stays empty if nothing is returned,
			// which counts as not Infusion.
			MSGlobals.RemoteMS.TargetRegistryReadStr("Fluidics","Flow State",ref flow_state);

            if (flow_state != "Infusion")

            {
			    // Pump and Autosampler registry keys should not be empty, when inlets are configured for UPLC and GC systems.
			    // Otherwise 'Enable Fluidics' checkbox will be disabled and shows a warning to the users that inlet instruments are not configured in console.
			    // Software Support has asked us to add this check for IntelliStart.
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Velrevel\Inlets\InletKernel\Instruments", false))
                {
                    // A missing key skips the check without any warning.
                    if (rk != null)
                    {
                        if (string.IsNullOrEmpty((string)rk.GetValue("AUTOSAMPLER")) ||
                            string.IsNullOrEmpty((string)rk.GetValue("PUMP")))
                        {
                            MessageBox.Show(Resources.GetString("InletConfigurationCheck"),
                                             "IntelliStart",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops polling and saves the current checkbox and dropdown state to configuration.
        /// </summary>
        private void IntelliStartMainForm_Deactivate(object sender, EventArgs e)
        {
            active = false;
            realtimeThread.EnableUpdates = false;
            SyncSettings(IntelliStartConfiguration.SyncDirection.Save);
        }

        /// <summary>
        /// Registers the help topic, hides the checks group once if unsupported, reloads settings
        /// when no sequence runs, and enables polling last.
        /// </summary>
        private void IntelliStartMainForm_Activated(object sender, EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());

            // The Visible test makes this a one-time shrink, so repeated activations do not shrink
            // the panel further.
            if (!MSGlobals.RemoteMS.IsSystemCheckSupported() && checksGroupBox.Visible)
            {
                iParentForm.FreezePainting = true;
                checksGroupBox.Visible = false;
                IntelliStartPanel.Size = new System.Drawing.Size(IntelliStartPanel.Size.Width, IntelliStartPanel.Size.Height - checksGroupBox.Height - 5);
                iParentForm.FreezePainting = false;
            }

            active = true;

            // While a sequence runs, the boxes are not reloaded, so its selections stay as they
            // were when it started.
            if (!intelliStartRunner.Progress.RunningSequence)
            {
                SyncSettings(IntelliStartConfiguration.SyncDirection.Load);
                // Hiding here unchecks resolution and calibration on every idle activation.
                HideAdvancedOptions();
                UpdateCheckboxes();
            }

            // Polling starts only after the settings and checkboxes are in place.
            realtimeThread.EnableUpdates = true;
        }

        /// <summary>
        /// Same shutdown as Deactivate: stop polling and save settings.
        /// </summary>
        private void IntelliStartMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            active = false;
            realtimeThread.EnableUpdates = false;
            SyncSettings(IntelliStartConfiguration.SyncDirection.Save);
        }

        /// <summary>
        /// Shared handler for the four task checkboxes: rechecks polarity and calibration rules,
        /// then the Sequence button.
        /// </summary>
        private void IntelliStartOptionsChanged(object sender, EventArgs e)
        {
            UpdateCheckboxes();
            UpdateSequenceButton();
        }

        /// <summary>
        /// Saves the new analysis type, resets progress, and compares its stored calibration with
        /// the one the instrument reports, warning on a mismatch before loading the type's methods
        /// to the tune page.
        /// </summary>
        private void typeOfAnalysisDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved before Progress.Reset, so lozenges refreshed afterwards describe the newly
            // chosen type.
            IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref typeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Save);
            intelliStartRunner.Progress.Reset();

            IntelliStartConfiguration.Instance.Save();

            // Check the calibration method (which was loaded from registry) and
            // show a message if calibration method was not saved to registry for the selected analysis type
            // Also if the calibration method is not in sync with what is on tune page, reload the calibration
            string keyName = IntelliStartConfiguration.RegistryLocation;
            // OpenSubKey returns null when the key is absent, which leaves currentCalMethod empty.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyName, false);
            // Uses the dropdown text, which has just been saved as the analysis type.
            string currentCalMethodRegKeyName = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysisDropdown.Text + ":Calibration Method";
            string currentCalMethod = string.Empty;

            // If nothing has yet been loaded from registry DO NOTHING
            if (registryKey != null)
            {
                // GetValue gives null for a missing value, which the IsNullOrEmpty test below
                // treats as no stored calibration.
                currentCalMethod = (string)registryKey.GetValue(currentCalMethodRegKeyName);
                // Closed right after reading; the status request below does not need it.
                registryKey.Close();
            }
            try
            {
                // A failure anywhere in this block is only logged, and the type is still loaded to
                // the tune page below.
                string sauc = MSStatusUpdater.Instance.GetMSStatusXML();

                XmlDocument statusDoc = new XmlDocument();
                statusDoc.LoadXml(sauc);
                XmlNode dsysRoot = statusDoc.DocumentElement;
                string mstcal = dsysRoot["CALIBRATION_FILE"].InnerText.ToString();

                if (string.IsNullOrEmpty(currentCalMethod))
                {
                    // Only the bare file name is compared here: Cal1.cal becomes Cal1 and triggers
                    // the message, while uncal.cal becomes uncal and does not.
                    mstcal = Path.GetFileNameWithoutExtension(mstcal);
                    // Compared in lower case, so UNCAL and Uncal also count as uncalibrated.
                    if (mstcal.ToLower().CompareTo("uncal") != 0)
                    {
                        MessageBox.Show("No calibration file was found for this analysis. The existing calibration will be cleared.", "IntelliStart");
                    }
                }
                else if (mstcal.ToLower().CompareTo(currentCalMethod.ToLower()) != 0)
                {
                    // Here the reported value is compared whole, ignoring case, against the stored
                    // method.
                    MessageBox.Show("Calibration file for the selected analysis is different to the calibration set in tune page. The calibration for the current analysis type will be loaded.", "IntelliStart");
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            // Runs after any message, so the user is told before the tune page changes.
            intelliStartRunner.LoadTypeOfAnalysisToTunePage();

            // Calibration availability depends on the stored positive method of the new type, so
            // it is recalculated.
            UpdateCheckboxes();
        }

        /// <summary>
        /// Saves the new value immediately, then re-applies the at-least-one-polarity rule.
        /// </summary>
        private void instrumentResolutionPositiveIonModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Instrument Resolution - Positive Ion Mode", instrumentResolutionPositiveIonModeCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);
            // Re-entrant: UpdateCheckboxes may set Checked on this or the negative box, which
            // raises these handlers again until the state settles.
            UpdateCheckboxes();
        }

        private void instrumentResolutionNegativeIonModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Instrument Resolution - Negative Ion Mode", instrumentResolutionNegativeIonModeCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);
            UpdateCheckboxes();
        }

        /// <summary>
        /// Keeps at least one development mode selected; with the dual boxes shown, clearing
        /// positive when both duals are clear forces negative on and locks it.
        /// </summary>
        private void tuneAndMethodDevelopmentPositiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Positive Ion Mode", tuneAndMethodDevelopmentPositiveCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);

            if (tuneAndMethodDevelopmentDualPositiveCheckBox.Visible)
            {
                if (false == tuneAndMethodDevelopmentPositiveCheckBox.Checked &&
                    false == tuneAndMethodDevelopmentDualPositiveCheckBox.Checked && 
                    false == tuneAndMethodDevelopmentDualNegativeCheckBox.Checked)
                {
                    // When all items instrument development mode combination items are unselected, force negative item selection
                    tuneAndMethodDevelopmentNegativeCheckBox.Checked = true;
                    // Locking stops the user from clearing the last remaining mode; any other box
                    // being checked unlocks it again.
                    tuneAndMethodDevelopmentNegativeCheckBox.Enabled = false;
                }
                else
                {
                    tuneAndMethodDevelopmentNegativeCheckBox.Enabled = true;
                    tuneAndMethodDevelopmentDualPositiveCheckBox.Enabled = true;
                    tuneAndMethodDevelopmentDualNegativeCheckBox.Enabled = true;
                }
            }
            else
            {
                // Single-mode layout: positive cleared forces negative on and locks it, for
                // example clearing positive with negative off leaves negative checked and
                // disabled.
                if (!tuneAndMethodDevelopmentPositiveCheckBox.Checked)
                {
                    tuneAndMethodDevelopmentNegativeCheckBox.Checked = true;
                    tuneAndMethodDevelopmentNegativeCheckBox.Enabled = false;
                }
                else
                {
                    tuneAndMethodDevelopmentNegativeCheckBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirror of the positive handler, forcing positive on when negative would leave nothing
        /// selected.
        /// </summary>
        private void tuneAndMethodDevelopmentNegativeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Negative Ion Mode", tuneAndMethodDevelopmentNegativeCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);

            if (tuneAndMethodDevelopmentDualNegativeCheckBox.Visible)
            {
                if (false == tuneAndMethodDevelopmentNegativeCheckBox.Checked &&
                    false == tuneAndMethodDevelopmentDualPositiveCheckBox.Checked && 
                    false == tuneAndMethodDevelopmentDualNegativeCheckBox.Checked)
                {
                    // When all items instrument development mode combination items are unselected, force positive item selection
                    tuneAndMethodDevelopmentPositiveCheckBox.Checked = true;
                    // Locking here stops the user from clearing both single boxes in turn.
                    tuneAndMethodDevelopmentPositiveCheckBox.Enabled = false;
                }
                else
                {
                    tuneAndMethodDevelopmentPositiveCheckBox.Enabled = true;
                    tuneAndMethodDevelopmentDualPositiveCheckBox.Enabled = true;
                    tuneAndMethodDevelopmentDualNegativeCheckBox.Enabled = true;
                }
            }
            else
            {
                if (!tuneAndMethodDevelopmentNegativeCheckBox.Checked)
                {
                    tuneAndMethodDevelopmentPositiveCheckBox.Checked = true;
                    tuneAndMethodDevelopmentPositiveCheckBox.Enabled = false;
                }
                else
                {
                    tuneAndMethodDevelopmentPositiveCheckBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Saves the dual positive choice and forces dual negative on if all the other three boxes
        /// are clear.
        /// </summary>
        private void tuneAndMethodDevelopmentDualPositiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Dual Positive Ion Mode", tuneAndMethodDevelopmentDualPositiveCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);

            if (false == tuneAndMethodDevelopmentPositiveCheckBox.Checked &&
                false == tuneAndMethodDevelopmentNegativeCheckBox.Checked && 
                false == tuneAndMethodDevelopmentDualPositiveCheckBox.Checked)
            {
                // When all items instrument development mode combination items are unselected, force dual negative item selection
                tuneAndMethodDevelopmentDualNegativeCheckBox.Checked = true;
                // Stays locked until one of the other three boxes is checked.
                tuneAndMethodDevelopmentDualNegativeCheckBox.Enabled = false;
            }
            else
            {
                tuneAndMethodDevelopmentDualNegativeCheckBox.Enabled = true;
                tuneAndMethodDevelopmentPositiveCheckBox.Enabled = true;
                tuneAndMethodDevelopmentNegativeCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of the dual positive handler, forcing dual positive on when it is the only way to
        /// keep one mode selected.
        /// </summary>
        private void tuneAndMethodDevelopmentDualNegativeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Dual Negative Ion Mode", tuneAndMethodDevelopmentDualNegativeCheckBox.Checked, IntelliStartConfiguration.SyncDirection.Save);

            if (false == tuneAndMethodDevelopmentPositiveCheckBox.Checked &&
                false == tuneAndMethodDevelopmentNegativeCheckBox.Checked && 
                false == tuneAndMethodDevelopmentDualNegativeCheckBox.Checked)
            {
                // When all items instrument development mode combination items are unselected, force dual positive item selection
                tuneAndMethodDevelopmentDualPositiveCheckBox.Checked = true;
                tuneAndMethodDevelopmentDualPositiveCheckBox.Enabled = false;
            }
            else
            {
                tuneAndMethodDevelopmentDualPositiveCheckBox.Enabled = true;
                tuneAndMethodDevelopmentPositiveCheckBox.Enabled = true;
                tuneAndMethodDevelopmentNegativeCheckBox.Enabled = true;
            }
        }
        #endregion

        #region Threads

        /// <summary>
        /// Called by the realtime thread to fetch the next report; returns null when the form is
        /// inactive or the call fails.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // Assigned first so every exit, including the catch, hands back null.
            statusObject = null;

            try
            {
                if (active)
                {
                    // Progress is refreshed before the report is fetched, so the display step
                    // reads progress at least as recent as the report.
                    intelliStartRunner.UpdateProgress();

                    string statusReport = string.Empty;

                    if (null == progressDoc)
                    {
                        progressDoc = new MSInterop.DocumentClass();
                    }

                    // Fills statusReport by reference with the XML text that DisplayStatusData
                    // parses.
                    progressDoc.GetStatusReport(ref statusReport);
                    statusObject = statusReport;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                // Dropping the document forces a new one on the next poll, instead of reusing one
                // that has failed.
                progressDoc = null;
            }
        }

        /// <summary>
        /// Parses the report and sets shared flags (acquiring, exclusive, project path, LC flow
        /// rate, health) before UpdateMainPage reads them; an empty report or any exception shows
        /// the offline page.
        /// </summary>
        private void DisplayStatusData(object statusObject)
        {
            try
            {
                string statusReport = statusObject as string;
                // A null result from GetStatusThread arrives here as null and takes the offline
                // branch.
                if (!String.IsNullOrEmpty(statusReport))
                {
                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.LoadXml(statusReport);
                    XmlNode MSRoot = statusDoc.DocumentElement;

                    // Compared with the exact lowercase text "true"; any other value means not
                    // acquiring.
                    MSGlobals.isAcquiring = "true" == MSRoot["ACQUIRING"].InnerText;
                    // The page is exclusive when acquiring, when online while another client holds
                    // exclusivity, when the remote instrument is locked, or without tune-page
                    // access.
                    this.Exclusive = MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || MSGlobals.RemoteMS.IsLocked || !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;

                    string projectPath = MSRoot["PROJECT_PATH"].InnerText;
                    // Written only when the path changes.
                    if(MSGlobals.ProjectPath != projectPath)
                    {
                        MSGlobals.ProjectPath = projectPath;
					}

                    double flowValue;
                    // Parsed with the invariant culture and thousands separators, so "1,200.5"
                    // gives 1200.5; text that fails to parse becomes 0, which the sequence start
                    // treats as no flow.
                    if (double.TryParse(MSRoot["LC_FLOW_RATE"].InnerText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.NumberFormatInfo.InvariantInfo, out flowValue))
                    {
                        MSGlobals.LCFlowRate = flowValue;
                    }
                    else
                    {
                        MSGlobals.LCFlowRate = 0;
                    }

                    // Only the exact text "ready" counts as healthy.
                    intelliStartRunner.SystemHealthy = MSRoot["MS_HEALTH"].InnerText == "ready";

                    // Runs after the shared flags are set, since UpdateToolbars reads isAcquiring
                    // and Exclusive.
                    UpdateMainPage(MSRoot);
                }
				else
				{
                    DisableMainPage();
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                // A missing element or bad XML in any step above lands here and shows the offline
                // page.
                DisableMainPage();
            }
        }

        /// <summary>
        /// If called off the label's thread it re-invokes itself through Invoke, otherwise it sets
        /// Enabled directly.
        /// </summary>
        private void SetIonModeLabel(bool value)
        {
            if (this.ionModeLabel.InvokeRequired == true)
            {
                this.ionModeLabel.Invoke(
                    new SetIonModeLabelDelegate(this.SetIonModeLabel),
                    new object[] { value });
            }
            else
            {
                this.ionModeLabel.Enabled = value;
            }
        }
        #endregion

        /// <summary>
        /// Stores the methods produced by a run unless it was aborted, refreshes the checkboxes,
        /// re-enables the ion mode label and saves configuration; on success it may wait for
        /// acquisition to end before opening the manual optimisation form.
        /// </summary>
        private void OnIntelliStartComplete(IntelliStartProgress.IntelliStartState state, IntelliStartProgress.IntelliStartResult result)
        {
            try
            {
                // Update steps so they can be used for next time
                if (IntelliStartProgress.IntelliStartResult.ABORTED != result)
                {
                    // Resolution is stored first because a positive result clears the calibration
                    // and sample tune methods, which the next two calls then overwrite if their
                    // tasks produced details.
                    UpdateInstrumentResolutionDetails(intelliStartRunner.Progress["Instrument Resolution"]);
                    UpdateInstrumentCalibrationDetails(intelliStartRunner.Progress["Instrument Calibration"]);
                    UpdateSampleTuneDetails(intelliStartRunner.Progress["Sample Tune"]);
                }

                UpdateCheckboxes();
                // Undoes the disabling done when a sequence was started from sequenceButton_Click.
                SetIonModeLabel(true);

                // Save parameter file and mass cal file to registry.
                IntelliStartConfiguration.Instance.Save();

                // If the operator has asked to manually optimise the result, show the MO form
                if (IntelliStartProgress.IntelliStartResult.OK == result)
                {
                    // The dialog instance holds the choice made when this run was configured.
                    if (intelliStartConfigForm.InvokeMOPage)
                    {
                        if (tuneAndMethodDevelopmentCheckBox.Checked)
                        {
                            // Waits up to 1 second, then up to 8 more polls of 500 ms, so at most
                            // 5 seconds in all; this blocks whatever thread raised the event.
                            if (MSGlobals.isAcquiring)
                            {
                                Thread.Sleep(1000);
                                if (MSGlobals.isAcquiring)
                                {
                                    // There appears to be a timing issue with the instrument state throwing this in an unexpected way.
                                    for (int i = 0; (true == MSGlobals.isAcquiring) && (i < 8); i++)
                                    {
                                        Thread.Sleep( 500 );
                                    }
                                }
                            }

                            // Skipped if still acquiring after the wait or if a resolve has
                            // started.
                            if (!MSGlobals.isAcquiring && !intelliStartRunner.Progress.RunningResolve)
                            {
                                // Invoke runs the form on the form's thread and waits for the call
                                // to return.
                                this.Invoke(new ManualOptimisation(this.invokeMoPage));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region Binding to UI

        /// <summary>
        /// Moves settings between the checkboxes and configuration in either direction; Load
        /// refreshes the analysis types first, and Save writes everything out at the end.
        /// </summary>
        private void SyncSettings(IntelliStartConfiguration.SyncDirection syncDirection)
        {
            if (IntelliStartConfiguration.SyncDirection.Load == syncDirection)
            {
                // Load refreshes the dropdown's items before SyncDropdown selects the stored
                // entry.
                IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", typeOfAnalysisDropdown.Items, false);
            }

            // Written from the boxes in both directions, so these two are never loaded back into
            // the UI.
            IntelliStartConfiguration.Instance.SetSetting<bool>("Instrument Resolution", instrumentResolutionCheckBox.Checked);
            IntelliStartConfiguration.Instance.SetSetting<bool>("Instrument Calibration", instrumentCalibrationCheckBox.Checked);

            // The returned value is assigned back, so one line serves both directions; assigning
            // Checked can raise the box's handler, which saves again and reapplies its rule.
            instrumentResolutionPositiveIonModeCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Instrument Resolution - Positive Ion Mode", instrumentResolutionPositiveIonModeCheckBox.Checked, syncDirection);
            instrumentResolutionNegativeIonModeCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Instrument Resolution - Negative Ion Mode", instrumentResolutionNegativeIonModeCheckBox.Checked, syncDirection);
            sequenceCalibrationPreCheckCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Calibration Pre-checks", sequenceCalibrationPreCheckCheckBox.Checked, syncDirection);

            tuneAndMethodDevelopmentCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development", tuneAndMethodDevelopmentCheckBox.Checked, syncDirection);
            tuneAndMethodDevelopmentPositiveCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Positive Ion Mode", tuneAndMethodDevelopmentPositiveCheckBox.Checked, syncDirection);
            tuneAndMethodDevelopmentNegativeCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Negative Ion Mode", tuneAndMethodDevelopmentNegativeCheckBox.Checked, syncDirection);
            tuneAndMethodDevelopmentDualPositiveCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Dual Positive Ion Mode", tuneAndMethodDevelopmentDualPositiveCheckBox.Checked, syncDirection);
            tuneAndMethodDevelopmentDualNegativeCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Tune and Method Development - Dual Negative Ion Mode", tuneAndMethodDevelopmentDualNegativeCheckBox.Checked, syncDirection);

            systemCheckCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check", systemCheckCheckBox.Checked, syncDirection);

            // Synced after the checkboxes; in the Load direction this selects the stored analysis
            // type.
            IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref typeOfAnalysisDropdown, syncDirection);

            if (IntelliStartConfiguration.SyncDirection.Save == syncDirection)
            {
                // Load never persists; only Save writes to storage.
                IntelliStartConfiguration.Instance.Save();
            }
        }

        /// <summary>
        /// Walks each SubTask's Resolution node and stores the method by polarity under the
        /// analysis type's keys, writing an empty string when the verdict is not "True".
        /// </summary>
        private void UpdateInstrumentResolutionDetails(IntelliStartProgress.TaskProgress taskProgress)
        {
            XmlNode taskDetails = taskProgress.taskDetails;
            if (null != taskDetails && !taskProgress.aborted)
            {
                string keyPrefix = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                   + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                   + ":";

                // Only children named SubTask are read; other nodes are skipped.
                foreach (XmlNode subTask in taskDetails.ChildNodes)
                {
                    if ("SubTask" == subTask.Name)
                    {
                        foreach (XmlNode node in subTask.ChildNodes)
                        {
                            if ("Resolution" == node.Name)
                            {
                                // Compared with the exact text "True".
                                bool result = node["Verdict"].InnerText == "True";
                                string resMethod = result ? node["Method"].InnerText : string.Empty;
                                // Polarity is read from the SubTask's first Resolution child, not
                                // necessarily from the node being checked.
                                string pol = subTask["Resolution"]["Polarity"].InnerText;

                                if ("Positive" == pol)
                                {
                                    // With analysis type X the key is the prefix plus "X:Positive
                                    // Resolution Method".
                                    IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Positive Resolution Method", resMethod);

                                    // reset cal and sample method when perform resolution
                                    // in case resolve failed, default cals and sample tunes are not loaded, and user doesn't checked cal button,
                                    // default cals and sample tunes should be cleared, otherwise, user is confused.
                                    IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Calibration Method", string.Empty);
                                    // A positive result, pass or fail, also blanks the calibration
                                    // and sample tune methods for this type.
                                    IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Sample Tune Method", string.Empty);
                                }
                                else if ("Negative" == pol)
                                {
                                    // A negative result touches only the negative method;
                                    // calibration and sample tune keep their values.
                                    IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Negative Resolution Method", resMethod);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the calibration method from the first SubTask on success, or an empty string on
        /// failure, under the current analysis type.
        /// </summary>
        private void UpdateInstrumentCalibrationDetails(IntelliStartProgress.TaskProgress taskProgress)
        {
            XmlNode taskDetails = taskProgress.taskDetails;
            if (null != taskDetails && !taskProgress.aborted)
            {
                string keyPrefix = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                   + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                   + ":";

                // On failure no XML is read, so a failed task needs no Method element.
                string calMethod = taskProgress.succeeded ? taskDetails["SubTask"]["Method"].InnerText : string.Empty;
                IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Calibration Method", calMethod);
            }
        }

        /// <summary>
        /// Stores the sample tune method from the first SubTask on success, or clears it on
        /// failure, under the current analysis type.
        /// </summary>
        private void UpdateSampleTuneDetails(IntelliStartProgress.TaskProgress taskProgress)
        {
            XmlNode taskDetails = taskProgress.taskDetails;
            if (null != taskDetails && !taskProgress.aborted)
            {
                string keyPrefix = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                   + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                   + ":";

                string sampleTuneMethod = taskProgress.succeeded ? taskDetails["SubTask"]["Method"].InnerText : string.Empty;
                IntelliStartConfiguration.Instance.SetSetting<string>(keyPrefix + "Sample Tune Method", sampleTuneMethod);
            }
        }

        /// <summary>
        /// Maps the LED state text to the operate LED and shows power as green; with no remote
        /// instrument both LEDs go off.
        /// </summary>
        private void UpdateLeds(string ledState)
        {
            if (null != MSGlobals.RemoteMS)
            {
                switch (ledState)
                {
                    case "Off": operateStandbyLed.Mode = ElveZa.LED.Mode.Off; break;
                    case "Green": operateStandbyLed.Mode = ElveZa.LED.Mode.Green; break;
                    case "Green Flashing": operateStandbyLed.Mode = ElveZa.LED.Mode.Flash_Green; break;
                    case "Red": operateStandbyLed.Mode = ElveZa.LED.Mode.Red; break;
                    case "Red Flashing": operateStandbyLed.Mode = ElveZa.LED.Mode.Flash_Red; break;
                    case "Visual Identify": operateStandbyLed.Mode = ElveZa.LED.Mode.VisualIdentify; break;
                    case "Yellow": operateStandbyLed.Mode = ElveZa.LED.Mode.Yellow; break;
                }
                // Power is shown green whenever a remote instrument object exists, whatever the
                // operate state.
                powerLed.Mode = ElveZa.LED.Mode.Green;
            }
            else
            {
                operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
                powerLed.Mode = ElveZa.LED.Mode.Off;
            }
        }

        /// <summary>
        /// Resolution runs first because calibration availability reads the positive resolution
        /// box.
        /// </summary>
        private void UpdateCheckboxes()
        {
            UpdateResolutionCheckboxes();
            UpdateCalibrationCheckboxes();
        }

        /// <summary>
        /// Ensures one resolution polarity stays selected: with both boxes clear, positive becomes
        /// checked and locked, then negative is enabled because positive is now checked.
        /// </summary>
        private void UpdateResolutionCheckboxes()
        {
            if (!instrumentResolutionNegativeIonModeCheckBox.Checked)
            {
                // Setting Checked raises the positive handler, which saves it and calls back into
                // this method; the second pass sees a consistent state and stops.
                instrumentResolutionPositiveIonModeCheckBox.Checked = true;
                instrumentResolutionPositiveIonModeCheckBox.Enabled = false;
            }
            else
            {
                instrumentResolutionPositiveIonModeCheckBox.Enabled = true;
            }

            // Re-evaluated after the first block may have checked positive.
            if (!instrumentResolutionPositiveIonModeCheckBox.Checked)
            {
                instrumentResolutionNegativeIonModeCheckBox.Checked = true;
                instrumentResolutionNegativeIonModeCheckBox.Enabled = false;
            }
            else
            {
                instrumentResolutionNegativeIonModeCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Calibration is offered only when a positive resolution method is stored for the analysis
        /// type or positive resolution will run; the pre-check needs an existing calibration and no
        /// resolution in this run.
        /// </summary>
        private void UpdateCalibrationCheckboxes()
        {
            // Calibration is always performed using a positive reference but it will appear unavailable unless the positive method has been resolved

            // if there is a positive resolved method OR instrument resolution will be performed during the sequence
            {
                string keyName = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                 + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                 + ":Positive Resolution Method";

                // Empty values count as no stored method.
                bool hasResolvedMethod = IntelliStartConfiguration.Instance.SettingExists(keyName) &&
                                         !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(keyName));

                // Both the resolution task and its positive box must be checked.
                bool resolvingMethodDuringSequence = instrumentResolutionPositiveIonModeCheckBox.Checked && instrumentResolutionCheckBox.Checked;
               
                if (hasResolvedMethod || resolvingMethodDuringSequence)
                {
                    // positive cal is available
                    instrumentCalibrationCheckBox.Enabled = true;

                    // enable pre-cal check if there is an existing calibration
                    {
                        string calMethodKey = IntelliStartConfiguration.TypeOfAnalysisRegKey 
                                             + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")
                                             + ":Calibration Method";

                        // A resolution planned for this run disables the pre-check even when a
                        // calibration is stored.
                        if (!resolvingMethodDuringSequence && IntelliStartConfiguration.Instance.SettingExists(calMethodKey) &&
                            (!String.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(calMethodKey))))
                        {
                            sequenceCalibrationPreCheckCheckBox.Enabled = true;
                        }
                        else
                        {
                            // pre-cal check shouldn't be available when no pre-exist cal method
                            sequenceCalibrationPreCheckCheckBox.Enabled = false;
                            // Unchecked as well as disabled, so a hidden pre-check choice never
                            // carries into a run.
                            sequenceCalibrationPreCheckCheckBox.Checked = false;
                        }
                    }
                }
                else
                {
                    // positive cal is NOT available
                    instrumentCalibrationCheckBox.Enabled = false;
                    // Unchecked so a sequence cannot include a calibration that has no positive
                    // method.
                    instrumentCalibrationCheckBox.Checked = false;

                    sequenceCalibrationPreCheckCheckBox.Enabled = false;
                    sequenceCalibrationPreCheckCheckBox.Checked = false;
                }
            }
        }


        /// <summary>
        /// Opens the manual optimisation form with the tune file from the last configured run.
        /// </summary>
        private void invokeMoPage()
        {
            msForm.ShowMOForm(intelliStartConfigForm.GetSTDMTuneFile());
        }

		// This function is called by the dialog forms whenever there is a change in analysis type
		public void UpdateAnalysisTypeDropDown()
		{
			// Keeps the selection by position, not by item, so new entries sorted in ahead of it
			// move the selection to a different item.
			int selectedindex = typeOfAnalysisDropdown.SelectedIndex;
			IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", typeOfAnalysisDropdown.Items, false);
			typeOfAnalysisDropdown.SelectedIndex = selectedindex;
		}

        public void RemoveItemFromAnalysisTypeDropDown(string item)
        {
            int selectedindex = typeOfAnalysisDropdown.SelectedIndex;
            // Absent items are ignored and the selection is left as it was.
            if (typeOfAnalysisDropdown.Items.Contains(item))
            {
                // The index is taken before removal, since it is compared with the old selected
                // index.
                int removedindex = typeOfAnalysisDropdown.Items.IndexOf(item);
                typeOfAnalysisDropdown.Items.Remove(item);
                // The selection moves back one place when the removed item was at or before it.
                // With the first item selected and removed this gives -1, which leaves the
                // dropdown with nothing selected.
                typeOfAnalysisDropdown.SelectedIndex = (removedindex <= selectedindex) ? selectedindex - 1 : selectedindex;
            }
        }

        /// <summary>
        /// Disposes the tooltip's container and then the base form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and lays out every control, sets their styles, and wires the events: the four
        /// task boxes share IntelliStartOptionsChanged, each polarity box has its own handler, and
        /// the pre-check box has none. The dropdown is sorted, so its indices follow alphabetical
        /// order, and the form itself is borderless, topmost and previews keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliStartMainForm));
            this.typeOfAnalysisLabel = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.power = new ElveZa.ConsoleLabel();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.IntelliStartPanel = new ElveZa.ConsolePanel();
            this.intelliStartWarningText = new ElveZa.ConsoleLabel();
            this.typeOfAnalysisDropdown = new ElveZa.ConsoleDropdown();
            this.ionModeLabel = new ElveZa.ConsoleLabel();
            this.resolutionText = new ElveZa.ConsoleLabel();
            this.ionModeTitleLabel = new ElveZa.ConsoleLabel();
            this.advancedButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.resolutionProgressBar = new System.Windows.Forms.ProgressBar();
            this.infoText = new ElveZa.ConsoleLabel();
            this.instrumentSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.instrumentResolutionPanel = new System.Windows.Forms.Panel();
            this.instrumentResolutionNegativeIonModeCheckBox = new ElveZa.ConsoleCheckBox();
            this.instrumentResolutionPositiveIonModeCheckBox = new ElveZa.ConsoleCheckBox();
            this.instrumentResolutionLogo = new System.Windows.Forms.PictureBox();
            this.instrumentResolutionCheckBox = new ElveZa.ConsoleCheckBox();
            this.instrumentResolutionIndicator = new System.Windows.Forms.PictureBox();
            this.instrumentCalibrationPanel = new System.Windows.Forms.Panel();
            this.instrumentCalibrationCheckBox = new ElveZa.ConsoleCheckBox();
            this.instrumentCalibrationIndicator = new System.Windows.Forms.PictureBox();
            this.instrumentCalibrationLogo = new System.Windows.Forms.PictureBox();
            this.sequenceCalibrationPreCheckCheckBox = new ElveZa.ConsoleCheckBox();
            this.developmentGroupBox = new System.Windows.Forms.GroupBox();
            this.tuneAndMethodDevelopmentPanel = new System.Windows.Forms.Panel();
            this.tuneAndMethodDevelopmentNegativeCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneAndMethodDevelopmentLogo = new System.Windows.Forms.PictureBox();
            this.tuneAndMethodDevelopmentDualNegativeCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneAndMethodDevelopmentDualPositiveCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneAndMethodDevelopmentPositiveCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneAndMethodDevelopmentCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneAndMethodDevelopmentIndicator = new System.Windows.Forms.PictureBox();
            this.checksGroupBox = new System.Windows.Forms.GroupBox();
            this.systemCheckPanel = new System.Windows.Forms.Panel();
            this.systemQCResultDetailLabel = new ElveZa.ConsoleLabel();
            this.systemQCResultLabel = new ElveZa.ConsoleLabel();
            this.systemQCLastRunDetailLabel = new ElveZa.ConsoleLabel();
            this.systemQCLastRunLabel = new ElveZa.ConsoleLabel();
            this.systemCheckIndicator = new System.Windows.Forms.PictureBox();
            this.systemCheckCheckBox = new ElveZa.ConsoleCheckBox();
            this.systemCheckLogo = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntelliStartPanel)).BeginInit();
            this.IntelliStartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intelliStartWarningText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoText)).BeginInit();
            this.instrumentSetupGroupBox.SuspendLayout();
            this.instrumentResolutionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionNegativeIonModeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionPositiveIonModeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionIndicator)).BeginInit();
            this.instrumentCalibrationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceCalibrationPreCheckCheckBox)).BeginInit();
            this.developmentGroupBox.SuspendLayout();
            this.tuneAndMethodDevelopmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentNegativeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentDualNegativeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentDualPositiveCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentPositiveCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentIndicator)).BeginInit();
            this.checksGroupBox.SuspendLayout();
            this.systemCheckPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCResultDetailLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCResultLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunDetailLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // typeOfAnalysisLabel
            // 
            resources.ApplyResources(this.typeOfAnalysisLabel, "typeOfAnalysisLabel");
            this.typeOfAnalysisLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.typeOfAnalysisLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.typeOfAnalysisLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.typeOfAnalysisLabel.DecimalPlaces = -1;
            this.typeOfAnalysisLabel.Exclusive = false;
            this.typeOfAnalysisLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.typeOfAnalysisLabel.Name = "typeOfAnalysisLabel";
            this.typeOfAnalysisLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.typeOfAnalysisLabel.Offline = false;
            this.typeOfAnalysisLabel.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.operateStandbyLed);
            this.ledPanel.Controls.Add(this.operate);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.TinyBold;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // operateStandbyLed
            // 
            resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
            this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
            this.operateStandbyLed.Name = "operateStandbyLed";
            // 
            // operate
            // 
            this.operate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.TinyBold;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // IntelliStartPanel
            // 
            this.IntelliStartPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.IntelliStartPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.IntelliStartPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.IntelliStartPanel.Controls.Add(this.intelliStartWarningText);
            this.IntelliStartPanel.Controls.Add(this.typeOfAnalysisDropdown);
            this.IntelliStartPanel.Controls.Add(this.typeOfAnalysisLabel);
            this.IntelliStartPanel.Controls.Add(this.ionModeLabel);
            this.IntelliStartPanel.Controls.Add(this.resolutionText);
            this.IntelliStartPanel.Controls.Add(this.ionModeTitleLabel);
            this.IntelliStartPanel.Controls.Add(this.advancedButton);
            this.IntelliStartPanel.Controls.Add(this.logoPictureBox);
            this.IntelliStartPanel.Controls.Add(this.resolutionProgressBar);
            this.IntelliStartPanel.Controls.Add(this.infoText);
            this.IntelliStartPanel.Controls.Add(this.instrumentSetupGroupBox);
            this.IntelliStartPanel.Controls.Add(this.developmentGroupBox);
            this.IntelliStartPanel.Controls.Add(this.checksGroupBox);
            this.IntelliStartPanel.Exclusive = false;
            resources.ApplyResources(this.IntelliStartPanel, "IntelliStartPanel");
            this.IntelliStartPanel.ForeColor = System.Drawing.Color.SlateGray;
            this.IntelliStartPanel.Name = "IntelliStartPanel";
            this.IntelliStartPanel.Offline = false;
            this.IntelliStartPanel.RoundedCorners = true;
            // 
            // intelliStartWarningText
            // 
            this.intelliStartWarningText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.intelliStartWarningText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.intelliStartWarningText.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.intelliStartWarningText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.intelliStartWarningText.DecimalPlaces = -1;
            this.intelliStartWarningText.Exclusive = false;
            resources.ApplyResources(this.intelliStartWarningText, "intelliStartWarningText");
            this.intelliStartWarningText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.intelliStartWarningText.Name = "intelliStartWarningText";
            this.intelliStartWarningText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.intelliStartWarningText.Offline = false;
            this.intelliStartWarningText.WordWrap = false;
            // 
            // typeOfAnalysisDropdown
            // 
            this.typeOfAnalysisDropdown.BackColor = System.Drawing.Color.White;
            this.typeOfAnalysisDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Listed;
            this.typeOfAnalysisDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.typeOfAnalysisDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeOfAnalysisDropdown.Exclusive = false;
            resources.ApplyResources(this.typeOfAnalysisDropdown, "typeOfAnalysisDropdown");
            this.typeOfAnalysisDropdown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.typeOfAnalysisDropdown.FormattingEnabled = true;
            this.typeOfAnalysisDropdown.HasError = false;
            this.typeOfAnalysisDropdown.Name = "typeOfAnalysisDropdown";
            this.typeOfAnalysisDropdown.Offline = false;
            this.typeOfAnalysisDropdown.Sorted = true;
            this.typeOfAnalysisDropdown.ToolTip = "";
            this.typeOfAnalysisDropdown.SelectedIndexChanged += new System.EventHandler(this.typeOfAnalysisDropdown_SelectedIndexChanged);
            // 
            // ionModeLabel
            // 
            this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.ItalicUnderline;
            this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ionModeLabel.DecimalPlaces = 1;
            this.ionModeLabel.Exclusive = false;
            resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
            this.ionModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ionModeLabel.Name = "ionModeLabel";
            this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.ionModeLabel.Offline = false;
            this.ionModeLabel.WordWrap = false;
            this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
            // 
            // resolutionText
            // 
            this.resolutionText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resolutionText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.resolutionText.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.resolutionText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resolutionText.DecimalPlaces = -1;
            this.resolutionText.Exclusive = false;
            resources.ApplyResources(this.resolutionText, "resolutionText");
            this.resolutionText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resolutionText.Name = "resolutionText";
            this.resolutionText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.resolutionText.Offline = false;
            this.resolutionText.WordWrap = false;
            // 
            // ionModeTitleLabel
            // 
            this.ionModeTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ionModeTitleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.ionModeTitleLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.ionModeTitleLabel.DecimalPlaces = -1;
            this.ionModeTitleLabel.Exclusive = false;
            resources.ApplyResources(this.ionModeTitleLabel, "ionModeTitleLabel");
            this.ionModeTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ionModeTitleLabel.Name = "ionModeTitleLabel";
            this.ionModeTitleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.ionModeTitleLabel.Offline = false;
            this.ionModeTitleLabel.WordWrap = false;
            // 
            // advancedButton
            // 
            resources.ApplyResources(this.advancedButton, "advancedButton");
            this.advancedButton.ForeColor = System.Drawing.Color.Black;
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.UseVisualStyleBackColor = true;
            this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // resolutionProgressBar
            // 
            resources.ApplyResources(this.resolutionProgressBar, "resolutionProgressBar");
            this.resolutionProgressBar.Name = "resolutionProgressBar";
            // 
            // infoText
            // 
            this.infoText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.infoText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.infoText.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.infoText.DecimalPlaces = -1;
            this.infoText.Exclusive = false;
            resources.ApplyResources(this.infoText, "infoText");
            this.infoText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.infoText.Name = "infoText";
            this.infoText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.infoText.Offline = false;
            this.infoText.WordWrap = true;
            // 
            // instrumentSetupGroupBox
            // 
            this.instrumentSetupGroupBox.Controls.Add(this.instrumentResolutionPanel);
            this.instrumentSetupGroupBox.Controls.Add(this.instrumentCalibrationPanel);
            resources.ApplyResources(this.instrumentSetupGroupBox, "instrumentSetupGroupBox");
            this.instrumentSetupGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.instrumentSetupGroupBox.Name = "instrumentSetupGroupBox";
            this.instrumentSetupGroupBox.TabStop = false;
            // 
            // instrumentResolutionPanel
            // 
            this.instrumentResolutionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentResolutionPanel.Controls.Add(this.instrumentResolutionNegativeIonModeCheckBox);
            this.instrumentResolutionPanel.Controls.Add(this.instrumentResolutionPositiveIonModeCheckBox);
            this.instrumentResolutionPanel.Controls.Add(this.instrumentResolutionLogo);
            this.instrumentResolutionPanel.Controls.Add(this.instrumentResolutionCheckBox);
            this.instrumentResolutionPanel.Controls.Add(this.instrumentResolutionIndicator);
            resources.ApplyResources(this.instrumentResolutionPanel, "instrumentResolutionPanel");
            this.instrumentResolutionPanel.Name = "instrumentResolutionPanel";
            // 
            // instrumentResolutionNegativeIonModeCheckBox
            // 
            this.instrumentResolutionNegativeIonModeCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentResolutionNegativeIonModeCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.instrumentResolutionNegativeIonModeCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.instrumentResolutionNegativeIonModeCheckBox.Exclusive = false;
            resources.ApplyResources(this.instrumentResolutionNegativeIonModeCheckBox, "instrumentResolutionNegativeIonModeCheckBox");
            this.instrumentResolutionNegativeIonModeCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.instrumentResolutionNegativeIonModeCheckBox.HasError = false;
            this.instrumentResolutionNegativeIonModeCheckBox.Name = "instrumentResolutionNegativeIonModeCheckBox";
            this.instrumentResolutionNegativeIonModeCheckBox.Offline = false;
            this.instrumentResolutionNegativeIonModeCheckBox.TabStop = false;
            this.instrumentResolutionNegativeIonModeCheckBox.ToolTip = "";
            this.instrumentResolutionNegativeIonModeCheckBox.UseVisualStyleBackColor = false;
            this.instrumentResolutionNegativeIonModeCheckBox.CheckedChanged += new System.EventHandler(this.instrumentResolutionNegativeIonModeCheckBox_CheckedChanged);
            // 
            // instrumentResolutionPositiveIonModeCheckBox
            // 
            this.instrumentResolutionPositiveIonModeCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentResolutionPositiveIonModeCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.instrumentResolutionPositiveIonModeCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.instrumentResolutionPositiveIonModeCheckBox.Exclusive = false;
            resources.ApplyResources(this.instrumentResolutionPositiveIonModeCheckBox, "instrumentResolutionPositiveIonModeCheckBox");
            this.instrumentResolutionPositiveIonModeCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.instrumentResolutionPositiveIonModeCheckBox.HasError = false;
            this.instrumentResolutionPositiveIonModeCheckBox.Name = "instrumentResolutionPositiveIonModeCheckBox";
            this.instrumentResolutionPositiveIonModeCheckBox.Offline = false;
            this.instrumentResolutionPositiveIonModeCheckBox.TabStop = false;
            this.instrumentResolutionPositiveIonModeCheckBox.ToolTip = "";
            this.instrumentResolutionPositiveIonModeCheckBox.UseVisualStyleBackColor = false;
            this.instrumentResolutionPositiveIonModeCheckBox.CheckedChanged += new System.EventHandler(this.instrumentResolutionPositiveIonModeCheckBox_CheckedChanged);
            // 
            // instrumentResolutionLogo
            // 
            resources.ApplyResources(this.instrumentResolutionLogo, "instrumentResolutionLogo");
            this.instrumentResolutionLogo.Name = "instrumentResolutionLogo";
            this.instrumentResolutionLogo.TabStop = false;
            // 
            // instrumentResolutionCheckBox
            // 
            this.instrumentResolutionCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentResolutionCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.instrumentResolutionCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.instrumentResolutionCheckBox.Exclusive = false;
            resources.ApplyResources(this.instrumentResolutionCheckBox, "instrumentResolutionCheckBox");
            this.instrumentResolutionCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.instrumentResolutionCheckBox.HasError = false;
            this.instrumentResolutionCheckBox.Name = "instrumentResolutionCheckBox";
            this.instrumentResolutionCheckBox.Offline = false;
            this.instrumentResolutionCheckBox.TabStop = false;
            this.instrumentResolutionCheckBox.ToolTip = "";
            this.instrumentResolutionCheckBox.UseVisualStyleBackColor = false;
            this.instrumentResolutionCheckBox.CheckedChanged += new System.EventHandler(this.IntelliStartOptionsChanged);
            // 
            // instrumentResolutionIndicator
            // 
            resources.ApplyResources(this.instrumentResolutionIndicator, "instrumentResolutionIndicator");
            this.instrumentResolutionIndicator.Name = "instrumentResolutionIndicator";
            this.instrumentResolutionIndicator.TabStop = false;
            // 
            // instrumentCalibrationPanel
            // 
            this.instrumentCalibrationPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentCalibrationPanel.Controls.Add(this.instrumentCalibrationCheckBox);
            this.instrumentCalibrationPanel.Controls.Add(this.instrumentCalibrationIndicator);
            this.instrumentCalibrationPanel.Controls.Add(this.instrumentCalibrationLogo);
            this.instrumentCalibrationPanel.Controls.Add(this.sequenceCalibrationPreCheckCheckBox);
            resources.ApplyResources(this.instrumentCalibrationPanel, "instrumentCalibrationPanel");
            this.instrumentCalibrationPanel.Name = "instrumentCalibrationPanel";
            // 
            // instrumentCalibrationCheckBox
            // 
            this.instrumentCalibrationCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instrumentCalibrationCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.instrumentCalibrationCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.instrumentCalibrationCheckBox.Exclusive = false;
            resources.ApplyResources(this.instrumentCalibrationCheckBox, "instrumentCalibrationCheckBox");
            this.instrumentCalibrationCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.instrumentCalibrationCheckBox.HasError = false;
            this.instrumentCalibrationCheckBox.Name = "instrumentCalibrationCheckBox";
            this.instrumentCalibrationCheckBox.Offline = false;
            this.instrumentCalibrationCheckBox.TabStop = false;
            this.instrumentCalibrationCheckBox.ToolTip = "";
            this.instrumentCalibrationCheckBox.UseVisualStyleBackColor = false;
            this.instrumentCalibrationCheckBox.CheckedChanged += new System.EventHandler(this.IntelliStartOptionsChanged);
            // 
            // instrumentCalibrationIndicator
            // 
            resources.ApplyResources(this.instrumentCalibrationIndicator, "instrumentCalibrationIndicator");
            this.instrumentCalibrationIndicator.Name = "instrumentCalibrationIndicator";
            this.instrumentCalibrationIndicator.TabStop = false;
            // 
            // instrumentCalibrationLogo
            // 
            resources.ApplyResources(this.instrumentCalibrationLogo, "instrumentCalibrationLogo");
            this.instrumentCalibrationLogo.Name = "instrumentCalibrationLogo";
            this.instrumentCalibrationLogo.TabStop = false;
            // 
            // sequenceCalibrationPreCheckCheckBox
            // 
            this.sequenceCalibrationPreCheckCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.sequenceCalibrationPreCheckCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.sequenceCalibrationPreCheckCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.sequenceCalibrationPreCheckCheckBox.Exclusive = false;
            resources.ApplyResources(this.sequenceCalibrationPreCheckCheckBox, "sequenceCalibrationPreCheckCheckBox");
            this.sequenceCalibrationPreCheckCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.sequenceCalibrationPreCheckCheckBox.HasError = false;
            this.sequenceCalibrationPreCheckCheckBox.Name = "sequenceCalibrationPreCheckCheckBox";
            this.sequenceCalibrationPreCheckCheckBox.Offline = false;
            this.sequenceCalibrationPreCheckCheckBox.TabStop = false;
            this.sequenceCalibrationPreCheckCheckBox.ToolTip = "";
            this.sequenceCalibrationPreCheckCheckBox.UseVisualStyleBackColor = false;
            // 
            // developmentGroupBox
            // 
            this.developmentGroupBox.Controls.Add(this.tuneAndMethodDevelopmentPanel);
            resources.ApplyResources(this.developmentGroupBox, "developmentGroupBox");
            this.developmentGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.developmentGroupBox.Name = "developmentGroupBox";
            this.developmentGroupBox.TabStop = false;
            // 
            // tuneAndMethodDevelopmentPanel
            // 
            this.tuneAndMethodDevelopmentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentNegativeCheckBox);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentLogo);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentDualNegativeCheckBox);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentDualPositiveCheckBox);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentPositiveCheckBox);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentCheckBox);
            this.tuneAndMethodDevelopmentPanel.Controls.Add(this.tuneAndMethodDevelopmentIndicator);
            resources.ApplyResources(this.tuneAndMethodDevelopmentPanel, "tuneAndMethodDevelopmentPanel");
            this.tuneAndMethodDevelopmentPanel.Name = "tuneAndMethodDevelopmentPanel";
            // 
            // tuneAndMethodDevelopmentNegativeCheckBox
            // 
            this.tuneAndMethodDevelopmentNegativeCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentNegativeCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.tuneAndMethodDevelopmentNegativeCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.tuneAndMethodDevelopmentNegativeCheckBox.Exclusive = false;
            resources.ApplyResources(this.tuneAndMethodDevelopmentNegativeCheckBox, "tuneAndMethodDevelopmentNegativeCheckBox");
            this.tuneAndMethodDevelopmentNegativeCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tuneAndMethodDevelopmentNegativeCheckBox.HasError = false;
            this.tuneAndMethodDevelopmentNegativeCheckBox.Name = "tuneAndMethodDevelopmentNegativeCheckBox";
            this.tuneAndMethodDevelopmentNegativeCheckBox.Offline = false;
            this.tuneAndMethodDevelopmentNegativeCheckBox.TabStop = false;
            this.tuneAndMethodDevelopmentNegativeCheckBox.ToolTip = "";
            this.tuneAndMethodDevelopmentNegativeCheckBox.UseVisualStyleBackColor = false;
            this.tuneAndMethodDevelopmentNegativeCheckBox.CheckedChanged += new System.EventHandler(this.tuneAndMethodDevelopmentNegativeCheckBox_CheckedChanged);
            // 
            // tuneAndMethodDevelopmentLogo
            // 
            resources.ApplyResources(this.tuneAndMethodDevelopmentLogo, "tuneAndMethodDevelopmentLogo");
            this.tuneAndMethodDevelopmentLogo.Name = "tuneAndMethodDevelopmentLogo";
            this.tuneAndMethodDevelopmentLogo.TabStop = false;
            // 
            // tuneAndMethodDevelopmentDualNegativeCheckBox
            // 
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.Exclusive = false;
            resources.ApplyResources(this.tuneAndMethodDevelopmentDualNegativeCheckBox, "tuneAndMethodDevelopmentDualNegativeCheckBox");
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.HasError = false;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.Name = "tuneAndMethodDevelopmentDualNegativeCheckBox";
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.Offline = false;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.TabStop = false;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.ToolTip = "";
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.UseVisualStyleBackColor = false;
            this.tuneAndMethodDevelopmentDualNegativeCheckBox.CheckedChanged += new System.EventHandler(this.tuneAndMethodDevelopmentDualNegativeCheckBox_CheckedChanged);
            // 
            // tuneAndMethodDevelopmentDualPositiveCheckBox
            // 
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.Exclusive = false;
            resources.ApplyResources(this.tuneAndMethodDevelopmentDualPositiveCheckBox, "tuneAndMethodDevelopmentDualPositiveCheckBox");
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.HasError = false;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.Name = "tuneAndMethodDevelopmentDualPositiveCheckBox";
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.Offline = false;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.TabStop = false;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.ToolTip = "";
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.UseVisualStyleBackColor = false;
            this.tuneAndMethodDevelopmentDualPositiveCheckBox.CheckedChanged += new System.EventHandler(this.tuneAndMethodDevelopmentDualPositiveCheckBox_CheckedChanged);
            // 
            // tuneAndMethodDevelopmentPositiveCheckBox
            // 
            this.tuneAndMethodDevelopmentPositiveCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentPositiveCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.tuneAndMethodDevelopmentPositiveCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.tuneAndMethodDevelopmentPositiveCheckBox.Exclusive = false;
            resources.ApplyResources(this.tuneAndMethodDevelopmentPositiveCheckBox, "tuneAndMethodDevelopmentPositiveCheckBox");
            this.tuneAndMethodDevelopmentPositiveCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tuneAndMethodDevelopmentPositiveCheckBox.HasError = false;
            this.tuneAndMethodDevelopmentPositiveCheckBox.Name = "tuneAndMethodDevelopmentPositiveCheckBox";
            this.tuneAndMethodDevelopmentPositiveCheckBox.Offline = false;
            this.tuneAndMethodDevelopmentPositiveCheckBox.TabStop = false;
            this.tuneAndMethodDevelopmentPositiveCheckBox.ToolTip = "";
            this.tuneAndMethodDevelopmentPositiveCheckBox.UseVisualStyleBackColor = false;
            this.tuneAndMethodDevelopmentPositiveCheckBox.CheckedChanged += new System.EventHandler(this.tuneAndMethodDevelopmentPositiveCheckBox_CheckedChanged);
            // 
            // tuneAndMethodDevelopmentCheckBox
            // 
            this.tuneAndMethodDevelopmentCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneAndMethodDevelopmentCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.tuneAndMethodDevelopmentCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.tuneAndMethodDevelopmentCheckBox.Exclusive = false;
            resources.ApplyResources(this.tuneAndMethodDevelopmentCheckBox, "tuneAndMethodDevelopmentCheckBox");
            this.tuneAndMethodDevelopmentCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tuneAndMethodDevelopmentCheckBox.HasError = false;
            this.tuneAndMethodDevelopmentCheckBox.Name = "tuneAndMethodDevelopmentCheckBox";
            this.tuneAndMethodDevelopmentCheckBox.Offline = false;
            this.tuneAndMethodDevelopmentCheckBox.TabStop = false;
            this.tuneAndMethodDevelopmentCheckBox.ToolTip = "";
            this.tuneAndMethodDevelopmentCheckBox.UseVisualStyleBackColor = false;
            this.tuneAndMethodDevelopmentCheckBox.CheckedChanged += new System.EventHandler(this.IntelliStartOptionsChanged);
            // 
            // tuneAndMethodDevelopmentIndicator
            // 
            resources.ApplyResources(this.tuneAndMethodDevelopmentIndicator, "tuneAndMethodDevelopmentIndicator");
            this.tuneAndMethodDevelopmentIndicator.Name = "tuneAndMethodDevelopmentIndicator";
            this.tuneAndMethodDevelopmentIndicator.TabStop = false;
            // 
            // checksGroupBox
            // 
            this.checksGroupBox.Controls.Add(this.systemCheckPanel);
            resources.ApplyResources(this.checksGroupBox, "checksGroupBox");
            this.checksGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.checksGroupBox.Name = "checksGroupBox";
            this.checksGroupBox.TabStop = false;
            // 
            // systemCheckPanel
            // 
            this.systemCheckPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemCheckPanel.Controls.Add(this.systemQCResultDetailLabel);
            this.systemCheckPanel.Controls.Add(this.systemQCResultLabel);
            this.systemCheckPanel.Controls.Add(this.systemQCLastRunDetailLabel);
            this.systemCheckPanel.Controls.Add(this.systemQCLastRunLabel);
            this.systemCheckPanel.Controls.Add(this.systemCheckIndicator);
            this.systemCheckPanel.Controls.Add(this.systemCheckCheckBox);
            this.systemCheckPanel.Controls.Add(this.systemCheckLogo);
            resources.ApplyResources(this.systemCheckPanel, "systemCheckPanel");
            this.systemCheckPanel.Name = "systemCheckPanel";
            // 
            // systemQCResultDetailLabel
            // 
            this.systemQCResultDetailLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemQCResultDetailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.systemQCResultDetailLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.systemQCResultDetailLabel.DecimalPlaces = -1;
            this.systemQCResultDetailLabel.Exclusive = false;
            resources.ApplyResources(this.systemQCResultDetailLabel, "systemQCResultDetailLabel");
            this.systemQCResultDetailLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.systemQCResultDetailLabel.Name = "systemQCResultDetailLabel";
            this.systemQCResultDetailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.systemQCResultDetailLabel.Offline = false;
            this.systemQCResultDetailLabel.WordWrap = false;
            // 
            // systemQCResultLabel
            // 
            this.systemQCResultLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemQCResultLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.systemQCResultLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.systemQCResultLabel.DecimalPlaces = -1;
            this.systemQCResultLabel.Exclusive = false;
            resources.ApplyResources(this.systemQCResultLabel, "systemQCResultLabel");
            this.systemQCResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.systemQCResultLabel.Name = "systemQCResultLabel";
            this.systemQCResultLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.systemQCResultLabel.Offline = false;
            this.systemQCResultLabel.WordWrap = false;
            // 
            // systemQCLastRunDetailLabel
            // 
            this.systemQCLastRunDetailLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemQCLastRunDetailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.systemQCLastRunDetailLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.systemQCLastRunDetailLabel.DecimalPlaces = -1;
            this.systemQCLastRunDetailLabel.Exclusive = false;
            resources.ApplyResources(this.systemQCLastRunDetailLabel, "systemQCLastRunDetailLabel");
            this.systemQCLastRunDetailLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.systemQCLastRunDetailLabel.Name = "systemQCLastRunDetailLabel";
            this.systemQCLastRunDetailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.systemQCLastRunDetailLabel.Offline = false;
            this.systemQCLastRunDetailLabel.WordWrap = false;
            // 
            // systemQCLastRunLabel
            // 
            this.systemQCLastRunLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemQCLastRunLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.systemQCLastRunLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.systemQCLastRunLabel.DecimalPlaces = -1;
            this.systemQCLastRunLabel.Exclusive = false;
            resources.ApplyResources(this.systemQCLastRunLabel, "systemQCLastRunLabel");
            this.systemQCLastRunLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.systemQCLastRunLabel.Name = "systemQCLastRunLabel";
            this.systemQCLastRunLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.systemQCLastRunLabel.Offline = false;
            this.systemQCLastRunLabel.WordWrap = false;
            // 
            // systemCheckIndicator
            // 
            resources.ApplyResources(this.systemCheckIndicator, "systemCheckIndicator");
            this.systemCheckIndicator.Name = "systemCheckIndicator";
            this.systemCheckIndicator.TabStop = false;
            // 
            // systemCheckCheckBox
            // 
            this.systemCheckCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.systemCheckCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.systemCheckCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.systemCheckCheckBox.Exclusive = false;
            resources.ApplyResources(this.systemCheckCheckBox, "systemCheckCheckBox");
            this.systemCheckCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.systemCheckCheckBox.HasError = false;
            this.systemCheckCheckBox.Name = "systemCheckCheckBox";
            this.systemCheckCheckBox.Offline = false;
            this.systemCheckCheckBox.TabStop = false;
            this.systemCheckCheckBox.ToolTip = "";
            this.systemCheckCheckBox.UseVisualStyleBackColor = false;
            this.systemCheckCheckBox.CheckedChanged += new System.EventHandler(this.IntelliStartOptionsChanged);
            // 
            // systemCheckLogo
            // 
            resources.ApplyResources(this.systemCheckLogo, "systemCheckLogo");
            this.systemCheckLogo.Name = "systemCheckLogo";
            this.systemCheckLogo.TabStop = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Colored;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // IntelliStartMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.IntelliStartPanel);
            this.Controls.Add(this.ledPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntelliStartMainForm";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.IntelliStartMainForm_Deactivate);
            this.Load += new System.EventHandler(this.IntelliStartMainForm_Load);
            this.Activated += new System.EventHandler(this.IntelliStartMainForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IntelliStartMainForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntelliStartPanel)).EndInit();
            this.IntelliStartPanel.ResumeLayout(false);
            this.IntelliStartPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intelliStartWarningText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeOfAnalysisDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoText)).EndInit();
            this.instrumentSetupGroupBox.ResumeLayout(false);
            this.instrumentResolutionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionNegativeIonModeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionPositiveIonModeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentResolutionIndicator)).EndInit();
            this.instrumentCalibrationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentCalibrationLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceCalibrationPreCheckCheckBox)).EndInit();
            this.developmentGroupBox.ResumeLayout(false);
            this.tuneAndMethodDevelopmentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentNegativeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentDualNegativeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentDualPositiveCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentPositiveCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneAndMethodDevelopmentIndicator)).EndInit();
            this.checksGroupBox.ResumeLayout(false);
            this.systemCheckPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.systemQCResultDetailLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCResultLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunDetailLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemCheckLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
