/*
 * Runs a leak test of the solvent manager's primary and accumulator as a diagnostic dialog on top
 * of DiagDialogBaseClass, using the remote pump interface passed to the constructor. The
 * constructor localizes the text, builds the status plot toolbar, loads defaults from the pump's
 * configuration and status XML, and leaves the dialog idle. The first activation wires the status
 * plot to the pump. After that, each realtime status event re-reads the pump status XML to refresh
 * the pressure, leak rate and attempt labels. Results can be printed with the plot image, and the
 * current pump status XML is handed to failure logging on request.
 */
using System; 
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using ElveZa;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Xml;

namespace MisaFen
{
	/// <summary>
	/// Dialog to test the ISM for primary and accumulator leak rates
	/// </summary>
    public partial class CoreISMLeakTest : DiagDialogBaseClass
    {
        #region Private member variables
        /// <summary>
        /// Designer component container; it is disposed only when Dispose is called with disposing
        /// true.
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Toolbar for the status plot. It is created in the constructor, shown only while the
		/// status tab is selected, and can stay null if construction fails, which
		/// tabControl_SelectionChanged checks for.
		/// </summary>
		private ConsoleToolBar statusPlotToolbar = null;
		/// <summary>
		/// Remote pump interface. It is null when the parameterless constructor is used, and most
		/// pump reads in this class are skipped in that case.
		/// </summary>
		private IRemoteISM iRemoteISM = null;
		/// <summary>
		/// Set on the first Activated event so that plot initialization and the ZoomChanged
		/// subscription run only once per dialog instance.
		/// </summary>
		private bool dialogBoxActivated = false;
		#endregion

		#region Constructors and destructor

		/// <summary>
		/// Constructs a new <see cref="CoreISMLeakTest"/> object.
		/// </summary>
		public CoreISMLeakTest()
		{
            // Failures during setup are logged, not thrown, so the dialog can still be shown with
            // whatever controls were set up before the exception.
            try
            {
				// This constructor applies only the component resources. It does not connect a
				// pump, create the plot toolbar or load defaults.
				InitializeComponent();
				ApplyResourcesLeakTest();
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
		}

		/// <summary>
		/// Constructs a new <see cref="CoreISMLeakTest"/> object.
		/// </summary>
		/// <param name="_iRemoteISM">Pointer to Interop for ISM</param>
		public CoreISMLeakTest(IRemoteISM _iRemoteISM)
		{
            try
            {
				InitializeComponent();
				ApplyResourcesLeakTest();

				// Tab titles and labels come from the application's Resources class rather than
				// from the component resource manager used in ApplyResourcesLeakTest, so these
				// strings replace whatever that step applied.
				parametersTab.Title = Resources.GetString("LeakTest_Parameters");
				statusTab.Title = Resources.GetString("LeakTest_Status");
				resultsTab.Title = Resources.GetString("LeakTest_Results");

				LeakTestIntroLabel.Text = Resources.GetString("LeakTest_Intro_Label");
				paramPressureAccLabel.Text = Resources.GetString("LeakTest_Accumulator_Label");
				paramPressurePriLabel.Text = Resources.GetString("LeakTest_Primary_Label");
				primeCheckBoxLabel.Text = Resources.GetString("LeakTest_Prime_CheckBoxLabel");
				paramSolventPrimeCheckBox.Text = Resources.GetString("LeakTest_Prime_CheckBoxText");
				paramRetriesBeginLabel.Text = Resources.GetString("LeakTest_SolventLine_Label");
				paramRetriesEndLabel.Text = Resources.GetString("LeakTest_SolventLine_LabelEnd");
                endPointLabel.Text = Resources.GetString("LeakTest_EndPoint_Label");
                paramEndPointVentValveRadioButton.Text = Resources.GetString("LeakTest_VentValve");
                paramEndPointColumnRadioButton.Text = Resources.GetString("LeakTest_Column");
                paramEndPointIncludeNeedleCheckBox.Text = Resources.GetString("LeakTest_IncludeNeedle_Checkbox");
                mainLineTextBox.Text = Resources.GetString("LeakTest_MainLine_Textbox");
				solventLineLabel.Text = Resources.GetString("LeakTest_SolventLineLabel");

				// The interface must be stored before the calls below: PumpName is read from it,
				// and ConfigureControlsToDefaults reads its configuration. A null argument makes
				// the PumpName read throw, and the catch then skips the toolbar and default setup.
				iRemoteISM = _iRemoteISM;
				FunctionName = Resources.GetICSEnumeration("tFunction", "FunctionLeakTest_1011");
				// Uses the window title that ApplyResourcesLeakTest set from
				// LeakTest_ReportLeakTest, so that method has to run before this line.
				FunctionNameToLog = this.Text;
				InstrIdentifier = iRemoteISM.PumpName;

				// The toolbar is created before the defaults are loaded. Setting SelectedTab in
				// ConfigureControlsToDefaults may raise SelectionChanged, which positions this
				// toolbar and returns early only while it is null.
				CreateStatusPlotToolbar();
				ConfigureControlsToDefaults();
				ConfigureControlsForIdle();
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                // Only managed components are released here. The base class is still disposed for
                // both values of disposing.
                if( disposing )
                    if( components != null )
                        components.Dispose();

                base.Dispose( disposing );
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
		#endregion

		#region Control creation and position
		/// <summary>
		/// Applies the layout and properties from the compiled component resources to each control.
		/// It then sets the visible text of some controls explicitly; the dialog title alone comes
		/// from the application's Resources class.
		/// </summary>
		private void ApplyResourcesLeakTest()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMLeakTest));
			resources.ApplyResources(this.startStopButton, "startStopButton");
			resources.ApplyResources(this.runTimeCounter, "runTimeCounter");
			resources.ApplyResources(this.paramSolventADropDown, "paramSolventADropDown");
			resources.ApplyResources(this.paramSolventARadioButton, "paramSolventARadioButton");
			resources.ApplyResources(this.resultsPriExplanationLabel, "resultsPriExplanationLabel");
			resources.ApplyResources(this.paramPressurePriValueLabel, "paramPressurePriValueLabel");
			resources.ApplyResources(this.paramPressurePriPsiLabel, "paramPressurePriPsiLabel");
			resources.ApplyResources(this.paramPressureAccPsiLabel, "paramPressureAccPsiLabel");
			resources.ApplyResources(this.paramPressureAccTextBox, "paramPressureAccTextBox");
			resources.ApplyResources(this.paramPressurePriLabel, "paramPressurePriLabel");
			resources.ApplyResources(this.paramPressureAccLabel, "paramPressureAccLabel");
			resources.ApplyResources(this.paramEndPointVentValveRadioButton, "paramEndPointVentValveRadioButton");
			resources.ApplyResources(this.paramEndPointColumnRadioButton, "paramEndPointColumnRadioButton");
			resources.ApplyResources(this.resultsAccMaximumPressurePsiLabel, "resultsAccMaximumPressurePsiLabel");
			resources.ApplyResources(this.resultsAccCompressedVolumeUlLabel, "resultsAccCompressedVolumeUlLabel");
			resources.ApplyResources(this.resultsAccPercentOfStrokePercentLabel, "resultsAccPercentOfStrokePercentLabel");
			resources.ApplyResources(this.resultsAccLeakRateNlMinLabel, "resultsAccLeakRateNlMinLabel");
			resources.ApplyResources(this.resultsPriMaximumPressureLabel, "resultsPriMaximumPressureLabel");
			resources.ApplyResources(this.resultsAccMaximumPressureLabel, "resultsAccMaximumPressureLabel");
			resources.ApplyResources(this.resultsPriCompressedVolumeLabel, "resultsPriCompressedVolumeLabel");
			resources.ApplyResources(this.resultsAccCompressedVolumeLabel, "resultsAccCompressedVolumeLabel");
			resources.ApplyResources(this.resultsAccPercentOfStrokeLabel, "resultsAccPercentOfStrokeLabel");
			resources.ApplyResources(this.resultsPriLeakRateLabel, "resultsPriLeakRateLabel");
			resources.ApplyResources(this.resultsAccLeakRateLabel, "resultsAccLeakRateLabel");
			resources.ApplyResources(this.resultsAccLabel, "resultsAccLabel");
			resources.ApplyResources(this.resultsPriLabel, "resultsPriLabel");
			resources.ApplyResources(this.resultsMaximumPressureLabel, "resultsMaximumPressureLabel");
			resources.ApplyResources(this.resultsCompressedVolumeLabel, "resultsCompressedVolumeLabel");
			resources.ApplyResources(this.resultsPercentOfStrokeLabel, "resultsPercentOfStrokeLabel");
			resources.ApplyResources(this.resultsLeakRateLabel, "resultsLeakRateLabel");
			resources.ApplyResources(this.resultsAccExplanationLabel, "resultsAccExplanationLabel");
			resources.ApplyResources(this.statusAccLeakRateLabel, "statusAccLeakRateLabel");
			resources.ApplyResources(this.statusAccPressureLabel, "statusAccPressureLabel");
			resources.ApplyResources(this.statusPriLeakRateLabel, "statusPriLeakRateLabel");
			resources.ApplyResources(this.statusPriPressureLabel, "statusPriPressureLabel");
			resources.ApplyResources(this.statusLeakRateLabel, "statusLeakRateLabel");
			resources.ApplyResources(this.statusPressureLabel, "statusPressureLabel");
			resources.ApplyResources(this.statusPriLabel, "statusPriLabel");
			resources.ApplyResources(this.statusAccLabel, "statusAccLabel");
			resources.ApplyResources(this.runTimeLabel, "runTimeLabel");
			resources.ApplyResources(this.closeButton, "closeButton");
			resources.ApplyResources(this.resultsPrintButton, "resultsPrintButton");
			resources.ApplyResources(this.tabControl, "tabControl");
			resources.ApplyResources(this.parametersTab, "parametersTab");
			resources.ApplyResources(this.paramRetriesEndLabel, "paramRetriesEndLabel");
			resources.ApplyResources(this.paramRetriesTextBox, "paramRetriesTextBox");
			resources.ApplyResources(this.paramRetriesBeginLabel, "paramRetriesBeginLabel");
			resources.ApplyResources(this.statusTab, "statusTab");
			resources.ApplyResources(this.statusPreviousResultValueLabel, "statusPreviousResultValueLabel");
			resources.ApplyResources(this.statusTestAttemptValueLabel, "statusTestAttemptValueLabel");
			resources.ApplyResources(this.statusPreviousResultLabel, "statusPreviousResultLabel");
			resources.ApplyResources(this.statusTestAttemptLabel, "statusTestAttemptLabel");
			resources.ApplyResources(this.leakTestPlot, "leakTestPlot");
			resources.ApplyResources(this.resultsTab, "resultsTab");
			resources.ApplyResources(this.resultsTestAttemptsLabel, "resultsTestAttemptsLabel");
			resources.ApplyResources(this.resultsCompressionAttemptsLabel, "resultsCompressionAttemptsLabel");
			resources.ApplyResources(this.resultsPriCompressionAttemptsLabel, "resultsPriCompressionAttemptsLabel");
			resources.ApplyResources(this.resultsPriMaximumPressurePsiLabel, "resultsPriMaximumPressurePsiLabel");
			resources.ApplyResources(this.resultsPriCompressedVolumeUlLabel, "resultsPriCompressedVolumeUlLabel");
			resources.ApplyResources(this.resultsPriPercentOfStrokePercentLabel, "resultsPriPercentOfStrokePercentLabel");
			resources.ApplyResources(this.resultsPriLeakRateNlMinLabel, "resultsPriLeakRateNlMinLabel");
			resources.ApplyResources(this.resultsResultLabel, "resultsResultLabel");
			resources.ApplyResources(this.functionStateLabel, "functionStateLabel");
			// "$this" is the resource key for the form itself, so the dialog's own size and
			// properties come from the resources too.
			resources.ApplyResources(this, "$this");

			this.Text = Resources.GetString("LeakTest_ReportLeakTest");
			this.closeButton.Text = resources.GetString("closeButton.Text");
			this.statusAccLabel.Text = resources.GetString("statusAccLabel.Text");
			this.statusPriLabel.Text = resources.GetString("statusPriLabel.Text");
			this.runTimeLabel.Text = resources.GetString("runTimeLabel.Text");
			this.resultsAccLabel.Text = resources.GetString("resultsAccLabel.Text");
			this.resultsPriLabel.Text = resources.GetString("resultsPriLabel.Text");
			this.resultsMaximumPressureLabel.Text = resources.GetString("resultsMaximumPressureLabel.Text");
			this.resultsCompressedVolumeLabel.Text = resources.GetString("resultsCompressedVolumeLabel.Text");
			this.resultsPercentOfStrokeLabel.Text = resources.GetString("resultsPercentOfStrokeLabel.Text");
			this.resultsLeakRateLabel.Text = resources.GetString("resultsLeakRateLabel.Text");
			this.resultsPrintButton.Text = resources.GetString("resultsPrintButton.Text");
			this.statusTestAttemptLabel.Text = resources.GetString("statusTestAttemptLabel.Text");
			this.resultsTestAttemptsLabel.Text = resources.GetString("resultsTestAttemptsLabel.Text");
			this.resultsCompressionAttemptsLabel.Text = resources.GetString("resultsCompressionAttemptsLabel.Text");


		}

		/// <summary>
		/// Builds a three-button toolbar: realtime toggle, full view and zoom out. It adds the
		/// toolbar to the status tab hidden, and its final horizontal position is set later by
		/// tabControl_SelectionChanged.
		/// </summary>
		private void CreateStatusPlotToolbar()
		{
			try
			{
				ConsoleToolBar.ToolButton[] statusPlotButtons = new ConsoleToolBar.ToolButton[] {
						ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
						ConsoleToolBar.ToolButton.PlotFullView,
						ConsoleToolBar.ToolButton.PlotZoomOut};
				statusPlotToolbar = new ConsoleToolBar(this.Size, statusPlotButtons);
				// Initial placement only: 9 pixels left of where ConsoleToolBar placed itself, at
				// y = 130. The x value is overwritten on every tab change.
				statusPlotToolbar.Location = new Point(statusPlotToolbar.Location.X - 9, 130);
				// Full view and zoom out stay disabled until LeakTestPlot_ZoomChanged reports a
				// zoom depth above zero.
				statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, false);
				statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, false);

				statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarRealtimeButton_Click));
				statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarFullViewButton_Click));
				statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarUnzoomButton_Click));

				// BringToFront keeps the toolbar above the plot on the same tab, and Hide keeps it
				// out of sight until the status tab is selected.
				statusTab.Controls.Add(statusPlotToolbar);
				statusPlotToolbar.BringToFront();
				statusPlotToolbar.Hide();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}
		#endregion

		#region Implementation helpers

		/// <summary>
		/// Resets every parameter, status and result control to its starting state. Pressure limits
		/// are converted into the display units via Globals.PressureConversionFactor, and the
		/// solvent and end-point choices are read from the pump's configuration and status XML.
		/// </summary>
		private void ConfigureControlsToDefaults()
		{
			try
			{
				tabControl.SelectedTab = parametersTab;

				// The accumulator target is limited to 3000 to 14000 in base units, converted by
				// the factor. With a factor of 1 the range is 3000 to 14000, and the value starts
				// at the maximum of 14000.
				paramPressureAccTextBox.Minimum = (float) ((double) 3000.0 * Globals.PressureConversionFactor);
				paramPressureAccTextBox.Maximum = (float) ((double) 14000.0 * Globals.PressureConversionFactor);
				paramPressureAccTextBox.Value = paramPressureAccTextBox.Maximum;

				paramPressureAccPsiLabel.Text = Globals.PressureUnits;

				// Initial primary pressure display. It is recomputed from the accumulator value
				// whenever paramPressureAccTextBox_TextChanged runs.
				paramPressurePriValueLabel.Text = ((double) 12000.0 * Globals.PressureConversionFactor).ToString();
				paramPressurePriPsiLabel.Text = Globals.PressureUnits;

				paramSolventARadioButton.Checked = true;
				paramSolventARadioButton.Show();
				// Solvent selection needs the pump. Without an interface, neither the drop-down
				// nor the main-line text box is shown or hidden here.
				if(iRemoteISM != null)
				{
                    string pumpConfig = iRemoteISM.PumpConfig;
                    XmlDocument xmlDocSys = new XmlDocument();
                    xmlDocSys.LoadXml(pumpConfig);
                    XmlNode xnSys = xmlDocSys.DocumentElement;
					// Number of positions on the solvent A selection valve, from the pump
					// configuration XML. A missing element makes the indexer return null and
					// throw, which the catch logs, and the rest of the defaults are skipped.
					int n = Convert.ToInt32(xnSys["SolventSelectionValveAPositionCount"].InnerText);
                    string pumpStatusXml = iRemoteISM.PumpStatusXml;
                    XmlDocument xmlDocSta = new XmlDocument();
                    xmlDocSta.LoadXml(pumpStatusXml);
                    XmlNode xnSta = xmlDocSta.DocumentElement;
                    // With more than one position, the drop-down lists them. With one or zero
                    // positions, only the main-line text box is shown.
                    if (n > 1)
					{
						for(int i = 1; i <= n; ++i)
						{
							// Items are appended with 1-based numbers, so a count of 4 adds
							// SolventAPrefix1 to SolventAPrefix4. The method therefore relies on
							// the list being empty when it runs.
							paramSolventADropDown.Items.Add(Resources.GetString("SolventAPrefix")+i.ToString());
						}
						// The valve position in the status XML is 1-based, so position 3 selects
						// index 2.
						paramSolventADropDown.SelectedIndex = Convert.ToInt32(xnSta["SolventSelectionValveAPosition"].InnerText) - 1;
						paramSolventADropDown.Show();
						mainLineTextBox.Hide();
						paramSolventADropDown.Enabled = true;
					}
					else
					{
						paramSolventADropDown.Hide();
						mainLineTextBox.Show();
					}
				}

				paramSolventPrimeCheckBox.Checked = true;

				paramEndPointVentValveRadioButton.Checked = true;
				paramEndPointColumnRadioButton.Checked = false;
				// The needle option starts checked but disabled. It becomes editable only when the
				// column end point is chosen, through
				// paramEndPointColumnRadioButton_CheckedChanged.
				paramEndPointIncludeNeedleCheckBox.Checked = true;
				paramEndPointIncludeNeedleCheckBox.Enabled = false;
				if(iRemoteISM != null)
				{
					// Pumps that do not support the system leak test get the needle option
					// unchecked and hidden.
					if(!iRemoteISM.SupportsSystemLeakTest())
					{
						paramEndPointIncludeNeedleCheckBox.Checked = false;
						paramEndPointIncludeNeedleCheckBox.Hide();
					}
				}

				paramRetriesTextBox.Text = "0";

				statusAccLeakRateLabel.Text = "";
				statusPriLeakRateLabel.Text = "";
				statusPressureLabel.Text = Resources.GetString("LeakTest_Pressure") + " (" + Globals.PressureUnits + "):";
				statusAccPressureLabel.Text = "";
				statusPriPressureLabel.Text = "";
				statusTestAttemptValueLabel.Text = "";
				statusPreviousResultValueLabel.Text = "";
				leakTestPlot.XAxisLabel = Resources.GetString("LeakTest_Minutes");

				resultsAccExplanationLabel.Text = "";
				resultsPriExplanationLabel.Text = "";

				resultsAccLeakRateLabel.Text = "";
				resultsPriLeakRateLabel.Text = "";
				resultsAccMaximumPressureLabel.Text = "";
				resultsAccMaximumPressurePsiLabel.Text = Globals.PressureUnits;
				resultsPriMaximumPressureLabel.Text = "";
				resultsPriMaximumPressurePsiLabel.Text = Globals.PressureUnits;
				resultsAccPercentOfStrokeLabel.Text = "";
				resultsPriPercentOfStrokeLabel.Text = "";
				resultsAccCompressedVolumeLabel.Text = "";
				resultsPriCompressedVolumeLabel.Text = "";
				resultsAccCompressionAttemptsLabel.Text = "";
				resultsPriCompressionAttemptsLabel.Text = "";
				resultsTestAttemptsValueLabel.Text = "";
				resultsPrintButton.Enabled = false;

				runTimeCounter.Units = Resources.GetString("LeakTest_Min");
				functionStateLabel.Text = "";
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}


		/// <summary>
		/// Idle state: parameters are editable, and the attempt counter, run time and function
		/// state are hidden. Hiding statusTestAttemptLabel also keeps the previous-result labels
		/// hidden in the realtime handler.
		/// </summary>
		private void ConfigureControlsForIdle()
		{
			try
			{
				parametersTab.Enabled = true;
				statusTestAttemptLabel.Hide();
				statusTestAttemptValueLabel.Hide();
				runTimeLabel.Hide();
				runTimeCounter.Hide();
				functionStateLabel.Hide();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Running state: parameters are locked and the progress labels are shown. Plot updates are
		/// re-enabled and the zoom is reset so that the new run is followed live.
		/// </summary>
		private void ConfigureControlsForRunning()
		{
			try
			{
				parametersTab.Enabled = false;
				statusTestAttemptLabel.Show();
				statusTestAttemptValueLabel.Show();

				leakTestPlot.EnableUpdates = true;
				leakTestPlot.ResetFullView();

				runTimeLabel.Show();
				runTimeCounter.Show();
				functionStateLabel.Show();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}
		#endregion

		#region User event handler methods

		/// <summary>
		/// Plot setup runs once, on the first activation, when the form has its final size. The
		/// help topic is swapped in on every activation and restored on Deactivate.
		/// </summary>
		private void CoreISMLeakTest_Activated(object sender, System.EventArgs e)
		{
			try
			{
				if(!dialogBoxActivated)
				{
					dialogBoxActivated = true;
					// Locks the initial size as the minimum, so the dialog can grow but never
					// shrink below its designed layout.
					this.MinimumSize = this.Size;
					if(Globals.Remote != null)
					{
						if(iRemoteISM != null)
						{
							string[] channelsToShow = {"PrimaryLeakRate", "AccumulatorLeakRate"};
							leakTestPlot.ChannelsToShowOnInit = channelsToShow;
							// The plot needs both the global remote connection and the pump, and
							// is fed by pump name. Pressure readings are converted with the same
							// units and factor as the rest of the dialog.
							leakTestPlot.Initialize(Globals.Remote, new string[] { iRemoteISM.PumpName }, Globals.PressureUnits, Globals.PressureConversionFactor);
							// Subscribed only once because of the dialogBoxActivated flag.
							// Subscribing again on each activation would run the handler several
							// times per zoom change.
							leakTestPlot.ZoomChanged += new ElveZa.StatusPlot.ZoomChangedEventHandler(LeakTestPlot_ZoomChanged);
						}
					}
					paramSolventARadioButton.Hide();
				}
				// Saves the help ID currently in effect, so that CoreISMLeakTest_Deactivate can
				// restore it when focus leaves this dialog.
				F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
				F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile, "/Maintaining_the_Isocratic_Solvent_Manager/testing_the_solvent_manager_for_leaks.htm");
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		private void CoreISMLeakTest_Deactivate(object sender, System.EventArgs e)
		{
			try
			{
				F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Called for each realtime status update. It ignores the passed status object and reads a
		/// fresh PumpStatusXml from the pump to fill the status labels. The base handler runs
		/// afterwards in every case, including when there is no pump or parsing fails.
		/// </summary>
		protected override void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			if(iRemoteISM != null)
			{
				try
				{
					string pumpStatusXml = iRemoteISM.PumpStatusXml;
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(pumpStatusXml);
					XmlNode xn = xmlDoc.DocumentElement;
					string tmp;

					tmp = xn["AccumulatorLeakRate"].InnerText;
					statusAccLeakRateLabel.Text = tmp;

					tmp = xn["PrimaryLeakRate"].InnerText;
					statusPriLeakRateLabel.Text = tmp;

					statusAccPressureLabel.Text = Globals.LocalizePressure(xn["AccumulatorPressure"].InnerText);
					statusPriPressureLabel.Text = Globals.LocalizePressure(xn["PrimaryPressure"].InnerText);

					// LeakTestTestAttempts controls two things: the counter is shown only for one
					// or more attempts, and a previous result exists only from the second attempt
					// on.
					int testAttempts = Convert.ToInt32(xn["LeakTestTestAttempts"].InnerText);
					if (testAttempts > 0)
					{
						statusTestAttemptValueLabel.Text = xn["LeakTestTestAttempts"].InnerText;
					}
					else
					{
						statusTestAttemptValueLabel.Text = "";
					}

					if (testAttempts > 1)
					{
						// The accumulator's previous result is shown unless it matches one of
						// three tResult enumeration values. In those three cases the primary's
						// previous result is shown instead, prefixed by its localized name.
						if (xn["LeakTestAccPreviousTestAttemptResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_1") && xn["LeakTestAccPreviousTestAttemptResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12") && xn["LeakTestAccPreviousTestAttemptResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_20"))
						{
							statusPreviousResultValueLabel.Text = Resources.GetString("LeakTest_Accumulator") + ":\r\n" + xn["LeakTestAccPreviousTestAttemptResult"].InnerText;
						}
						else
						{
							statusPreviousResultValueLabel.Text = Resources.GetString("LeakTest_Primary") + ":\r\n" + xn["LeakTestPriPreviousTestAttemptResult"].InnerText;
						}

						// The previous result is shown only while the attempt label is visible.
						// That label is visible only between ConfigureControlsForRunning and
						// ConfigureControlsForIdle.
						if (statusTestAttemptLabel.Visible)
						{
							statusPreviousResultLabel.Show();
							statusPreviousResultValueLabel.Show();
						}
						else
						{
							statusPreviousResultLabel.Hide();
							statusPreviousResultValueLabel.Hide();
						}
					}
					else
					{
						statusPreviousResultValueLabel.Text = "";
						statusPreviousResultLabel.Hide();
						statusPreviousResultValueLabel.Hide();
					}

					// Keeps the realtime button image in step with the plot state: image 1 while
					// updates are enabled and image 0 while they are paused.
					statusPlotToolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, leakTestPlot.EnableUpdates ? 1 : 0);
				}
				catch(Exception e)
				{
					TraceLog.WriteException(e);
				}
			}
			base.realtimeThread_DisplayStatusDataEvent(oStatusXml);
		}

		/// <summary>
		/// Centers the plot toolbar horizontally in the gap between the plot's right edge and the
		/// client area's right edge, then shows it only on the status tab.
		/// </summary>
		private void tabControl_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
			try
			{
				if(statusPlotToolbar == null)
					return;

				int left = leakTestPlot.Location.X + leakTestPlot.Width;
				// Integer division is used. For a plot at x 10 with width 500, a client width of
				// 600 and a toolbar width of 40, left = 510 + 45 - 20 = 535.
				left += ((ClientSize.Width - (leakTestPlot.Location.X + leakTestPlot.Width)) / 2);
				left -= (statusPlotToolbar.Width / 2);
				statusPlotToolbar.Location = new Point(left, statusPlotToolbar.Location.Y);

				if(newPage == statusTab)
					statusPlotToolbar.Show();
				else
					statusPlotToolbar.Hide();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Shows the primary pressure as the accumulator value minus TARGET_PRESSURE_DIFFERENTIAL,
		/// scaled by the conversion factor. The label is cleared first, so an out-of-range
		/// accumulator value leaves it blank.
		/// </summary>
		private void paramPressureAccTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				paramPressurePriValueLabel.Text = "";
				float val = paramPressureAccTextBox.Value;
				if(val >= paramPressureAccTextBox.Minimum && val <= paramPressureAccTextBox.Maximum)
				{
					double priVal = ((double) TARGET_PRESSURE_DIFFERENTIAL * Globals.PressureConversionFactor);
					paramPressurePriValueLabel.Text = (val - priVal).ToString();
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void paramEndPointColumnRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// The needle option is editable only with the column end point. Its checked state is
			// kept when the vent valve is chosen again.
			paramEndPointIncludeNeedleCheckBox.Enabled = paramEndPointColumnRadioButton.Checked;
		}

		/// <summary>
		/// Pauses or resumes live plotting. The button image follows on the next realtime status
		/// update.
		/// </summary>
		private void statusPlotToolbarRealtimeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				leakTestPlot.EnableUpdates = !leakTestPlot.EnableUpdates;
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void statusPlotToolbarFullViewButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				leakTestPlot.ResetFullView();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Steps back one zoom level. PopZoom is expected to raise ZoomChanged, which disables the
		/// zoom buttons again at depth zero.
		/// </summary>
		private void statusPlotToolbarUnzoomButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				leakTestPlot.PopZoom();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Full view and zoom out are meaningful only when the plot is zoomed in, so both buttons
		/// follow ZoomDepth &gt; 0.
		/// </summary>
		private void LeakTestPlot_ZoomChanged(object sender, System.EventArgs e)
		{
			try
			{
				statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, leakTestPlot.ZoomDepth > 0);
				statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, leakTestPlot.ZoomDepth > 0);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Prints the results XML as text, adding the plot image when the plot can provide one and
		/// printing text only when it cannot.
		/// </summary>
		private void resultsPrintButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				string text = XmlToText(resultsXML);
				Bitmap bitmap = leakTestPlot.GetImage();
				if(bitmap != null)
					Print(text, bitmap);
				else
					Print(text);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#endregion

		#region DiagDialogBaseClass abstract members implementation

		/// <summary>
		/// Get status and maybe data to send to failure logging
		/// </summary>
		/// <returns>Queue: Status Xml and optional data</returns>
		protected override Queue GetStatusAndData()
		{
            // Returns a queue holding the current pump status XML, or an empty queue when there is
            // no pump. It returns null only if reading the status throws.
            try
            {
                Queue sendQueue = new Queue();
                if (iRemoteISM != null)
                    sendQueue.Enqueue(iRemoteISM.PumpStatusXml);
                return sendQueue;
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
            return null;
        }
        #endregion

    }
}
