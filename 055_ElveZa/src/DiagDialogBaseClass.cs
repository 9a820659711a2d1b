using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Text;

using Crownwood.DotNetMagic.Common;
using ElveZa;
using ElveZa.Remote;
using Talrelor.Controls;

namespace ElveZa
{
	/// <summary>
	/// Base class for Diagnostic user controls
	/// </summary>
	[ComVisible(false)]
	public class DiagDialogBaseClass : System.Windows.Forms.Form, ISupportInitialize
	{
        #region Variables

		private string	START = Resources.GetString("DiagBase_Start");
		private string	STOP = Resources.GetString("DiagBase_Stop");

		// Timer used to keep from disabling startstop button too long
		const double	BASERUNTIME = 3.0;	// Observed basic reported runtime when not running, in seconds

		System.ComponentModel.IContainer components;
		
        private RealtimeThread realtimeThread;
		System.Windows.Forms.Timer	startStopButtonEnableTimer;
		int		startStopButtonEnableCountDown = -1;

		// Controls
        private Talrelor.Controls.CounterControl runtimeCounter = null;  // test runtime counter
        private System.Windows.Forms.Button startStopButton = null;    // to start/stop tests
        private System.Windows.Forms.Button closeButton = null;        // close diag dialog
        private ConsoleLabel functionState = null;
        private System.Windows.Forms.Control bottomControl = null;     // contains printing/results
        private System.Windows.Forms.Button resultsButton = null;      // expands/collapses results

        //strings to accumulate text data for printing until known
		private string functionName;
		private string functionNameToLog;
		private string instrName;

		private bool testIsAbortable;
		private bool testIsMultiStage;
		private int totalStagesOfDiag;
		private int stageOfDiagToRequestResults;
		private int currentStage;
		/// <summary>
		/// The constructor arguments fix this, and it decides whether a Diagnostic or a NoFunction
		/// function counts as idle between stages.
		/// </summary>
		private bool issueResetAtFinalStage;				//run a reset so the instr doesn't just sit in a pre-state

		//monitor the Status.  first "status" is usually state before user diag
		private bool firstStatusHasBeenReceived = false;
		private bool firstAbortAtt = false;

		//state machine
		private bool reportedStateIsIdle;
		private bool reportedStateIsRunning;
		private bool reportedStateIsError;
		private bool functionIsConsideredIdle;
		private bool aborted = false;
		private bool currentlyRunningThisTest = false;

		//Diag dialogs can be constructed to ignore Idle-unLoad, and allow Errors so the instrument can be reset on Close
		protected bool shouldShowErrorOnStartCommandIfStatusIsNotIdle = true;
		protected bool shouldShowErrorOnInitializationAndAttemptInstrumentResetIfStatusIsError = true;

		//Diag dialogs can be constructed as the only control, so instr stop is not metered
		protected bool shouldUseStartStopButtonEnableTimer = true;

		//Resize using show results
		protected int		heightHideResults = 0;
		protected int		heightShowResults = 0;
		protected bool		bShowResults = false;

		#endregion Variables
        #region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public DiagDialogBaseClass()
		{
			try
			{
				testIsAbortable = true;
				totalStagesOfDiag = 1;
				stageOfDiagToRequestResults = 1;
				issueResetAtFinalStage = false;
				CommonInitialization();
			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="abortable">true for if test can be aborted before completion</param>
		public DiagDialogBaseClass(bool abortable)
		{
            try
			{
				testIsAbortable = abortable;
                totalStagesOfDiag = 1;
				stageOfDiagToRequestResults = 1;
				issueResetAtFinalStage = false;
				CommonInitialization();
			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="totalStages">Total number of stages</param>
		/// <param name="stageToReqestResults">Stage to request diag results</param>
		/// <param name="resetAtFinalStage">true to issue the ResetMsg at the end of a multiStage</param>
		public DiagDialogBaseClass(int totalStages, int stageToReqestResults, bool resetAtFinalStage)
		{
            try
			{
				testIsAbortable = true;
				totalStagesOfDiag = totalStages;
				// The results stage is clamped to the total. For example, 3 stages with results
				// requested at stage 5 gives results at stage 3.
				if(stageToReqestResults <= totalStages)
					stageOfDiagToRequestResults = stageToReqestResults;
				else
					stageOfDiagToRequestResults = totalStages;
				issueResetAtFinalStage = resetAtFinalStage;
				CommonInitialization();
			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}
		#endregion Constructors
        #region Dispose/Initialization

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagDialogBaseClass));
			this.components = new System.ComponentModel.Container();
			this.startStopButtonEnableTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// startStopButtonEnableTimer
			// 
			this.startStopButtonEnableTimer.Enabled = false;
			this.startStopButtonEnableTimer.Interval = 1000;
			this.startStopButtonEnableTimer.Tick += new System.EventHandler(this.startStopButtonEnableTimer_Tick);
			// 
			// DiagDialogBaseClass
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CausesValidation = false;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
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
			this.Name = "DiagDialogBaseClass";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Activated += new System.EventHandler(this.DiagDialogBaseClass_Activated);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Dispose/Initialization
        #region Constructor Functions

		/// <summary>
		/// Called by the real-time thread to collect the status and data.
		/// </summary>
		/// <param name="statusObject">Queue of status and data, null when not connected</param>
		protected virtual void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			//Assume GUI Does Not Exist
			statusObject = null;
			// Without a remote connection no status is collected, so the display handler receives
			// null and does nothing.
			if(Globals.Remote != null)
			{
				Queue statusQueue = GetStatusAndData();
				statusObject = statusQueue;
			}
		}

		/// <summary>
		/// Called by the real-time thread to display the collected status and data.
		/// </summary>
		/// <param name="oStatusAndData">Queue whose first entry is the instrument status xml</param>
		protected virtual void realtimeThread_DisplayStatusDataEvent(Object oStatusAndData)
		{
			try
			{
				if(oStatusAndData != null)
				{
					Queue statusQueue = (Queue) oStatusAndData;
					// The first queue entry must be the status XML. The base GetStatusAndData
					// enqueues an empty string, which makes LoadXml throw, and that is caught and
					// logged below.
					string status = (string) statusQueue.Dequeue();
        
					XmlDocument statusAndData = new XmlDocument();
					statusAndData.LoadXml(status);
					XmlNode statusRoot = statusAndData.DocumentElement;

					// the status depth is 1 relative to the statusRoot
					reportedStateIsIdle = (statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateIdle_1"));
					reportedStateIsRunning = (statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateRunning_4"));
					reportedStateIsError = (statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateError_5"));

					bool functionIsCurrentTest = (statusRoot["Function"].InnerText == functionName);
					bool functionIsFnNone = (statusRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_NoFunction_0"));
					bool functionIsDiag = (statusRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_Diagnostic_1"));

					//whether to issue a reset after last stage, or just sit there
					functionIsConsideredIdle = reportedStateIsIdle ||
												(issueResetAtFinalStage == true && functionIsDiag) ||
												(issueResetAtFinalStage == false && functionIsFnNone) ;

					//running can be:      Func=Diagnostic, Lab=YourDiagnosticTest, State=Running, currentlyRunningThisTest=true
					//or after busy state: Func=NoFunction, Lab=NoFunction,        State=Idle

					if( (functionIsCurrentTest) && (reportedStateIsRunning) )
						currentlyRunningThisTest = true;

					//This class originally was done with only state, now has Function
					//since some diags multi-stage clients have processing sequences during Idle
					if(testIsAbortable == true)
					{
						// An abortable dialog enables its buttons only once the instrument first
						// reports idle. Until then, a reported error triggers a single abort
						// attempt.
						if( (firstStatusHasBeenReceived == false) &&
							(  (testIsMultiStage == false && reportedStateIsIdle) ||
									(testIsMultiStage && functionIsConsideredIdle)
							)   )
						{
							firstStatusHasBeenReceived = true;
							ClearResults();
							if(startStopButton != null)
							{
								startStopButton.Text = START;
								startStopButton.Enabled = true;
							}
							if(closeButton != null)
								closeButton.Enabled = true;
							if(this.runtimeCounter != null)
								this.runtimeCounter.Unbounded = true;
							FirstStatus(statusRoot);
						}
						else if(firstStatusHasBeenReceived == false)
						{
							// firstAbortAtt allows only one reset prompt per dialog, even though
							// error status keeps arriving.
							if(reportedStateIsError && firstAbortAtt == false &&  shouldShowErrorOnInitializationAndAttemptInstrumentResetIfStatusIsError == true )
							{
								firstAbortAtt = true;
								string	oopsMessage =  Resources.GetString("DiagBase_ResetErrorMessage");
								AcquityMessageBox.Show(1, oopsMessage, Resources.GetString("DiagBase_ResettingCaption"),
									MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
								InstrumentAbort();
								currentStage = 1;
							}
						}
					}
					else	//if(testIsAbortable == true)
					{
						// A non-abortable dialog takes the first status it gets. If the instrument
						// is busy, Start stays disabled and only Close is offered.
						if(firstStatusHasBeenReceived == false)
						{
							firstStatusHasBeenReceived = true;
							ClearResults();
							if( (testIsMultiStage == false && reportedStateIsIdle) ||
								(testIsMultiStage == true && functionIsConsideredIdle))
							{
								if(startStopButton != null)
								{
									startStopButton.Text = START;
									startStopButton.Enabled = true;
								}
								if(closeButton != null)
									closeButton.Enabled = true;
								if(this.runtimeCounter != null)
									this.runtimeCounter.Unbounded = true;
							}
							else// No buttons for a multi-stage till idle again, ex PCR
							{
								if(currentlyRunningThisTest == true)
								{
									// Just obtained Status, still running this, but user left
									if(RuntimeCounter != null)
										RuntimeCounter.Unbounded = false;
									if (this.startStopButton != null)
										startStopButton.Enabled = false;
									if (this.closeButton != null)
										closeButton.Enabled = true;
								}
								else
								{
									// Just obtained Status, but not from state invoked by this diag
									if (this.startStopButton != null)
										startStopButton.Enabled = false;
									if (this.closeButton != null)
										closeButton.Enabled = true;
								}
							}
							FirstStatus(statusRoot);
						}
					}

					//Do additional monitoring independent of running
					AdditionalStatusUpdateRunningOrNot(statusRoot);

					// The status entry has already been dequeued, so anything left is extra data
					// for derived classes.
					if(statusQueue.Count > 0)
						AdditionalUpdateWithResidualQueue(statusQueue);

					//state machine to cleanup and set up for rerun or stage switch
					if( (reportedStateIsError == true)  ||
						( (testIsMultiStage == false) && (reportedStateIsIdle == true) )   ||
						( (testIsMultiStage == true) && (functionIsConsideredIdle == true) ) )
					{
						// Cleanup runs only for a run started or aborted from this dialog, so idle
						// status from other activity does not reset the buttons.
						if(currentlyRunningThisTest || aborted)
						{
							currentlyRunningThisTest = false;	//regardless what it was this last time

							//Clear Running Function Indicator
							if(functionState != null)
								functionState.Text = string.Empty;

							if(startStopButton != null)
							{
								startStopButton.Text = START;
								startStopButton.Enabled = true;
							}
							if(closeButton != null)
								closeButton.Enabled = true;

							OnDiagStopped();	//ready for Print button upon stop, must click START for Results

							// Results are fetched only after a clean finish of the stage chosen
							// for results, never after an error or an abort.
							if(reportedStateIsError == false && aborted == false && this.currentStage == stageOfDiagToRequestResults)
							{
								string resultsData = string.Empty;
								bool isXml;
								GetResults(out resultsData, out isXml);//	always there when enabled
								if(resultsData != null && resultsData != string.Empty)
								{
									if(isXml == true)
									{
										XmlDocument resultsDocument = new XmlDocument();
										resultsDocument.LoadXml(resultsData);
										XmlNode resultsRoot = resultsDocument.DocumentElement;
										DisplayResults(resultsRoot); // call the derived class to show result
									}

									//Log Results, derived class strings should be translated already
									LogWriter logWriter = new LogWriter(Globals.Remote.RemoteSystem.GetContext());
									logWriter.Diagnostic(functionNameToLog, instrName, resultsData);

									//tell derived classes that it's okay to print
									OnDiagResultsAvailable();
								}
							}
							//state machine
							if(reportedStateIsError == false && aborted == false && this.currentStage <  totalStagesOfDiag)
								currentStage++;	//go to next one
							else
								currentStage = 1;	// else set for new run

							aborted = false;
						}
					}

					//Now that we know the test state, can set Status and Counter indicators
					if(currentlyRunningThisTest && functionIsCurrentTest)
					{
						if(this.runtimeCounter != null)
						{
							double rt = Convert.ToDouble(statusRoot["RunTime"].InnerText,  
													NumberFormatInfo.InvariantInfo);
							double ttrt = Convert.ToDouble(statusRoot["TotalRunTime"].InnerText,  
													NumberFormatInfo.InvariantInfo);

							// A total runtime of zero or less means the length is unknown, so the
							// counter is shown unbounded against the three-second base scale.
							this.runtimeCounter.Unbounded = ttrt <= 0;

							if (this.runtimeCounter.Unbounded)
								ttrt = BASERUNTIME;
							
							int numberOfTimesOffScale = 0;
							// The scale grows by 30% whenever the runtime passes 95% of it, at
							// most 50 times. For example, rt 3.5 with a scale of 3 becomes a scale
							// of 3.9.
							while(rt > (0.95 * ttrt) && numberOfTimesOffScale < 50 )
							{
								ttrt *= 1.30;
								numberOfTimesOffScale++;
							}
							//guard against rt negative
							this.runtimeCounter.Value = rt < 0 ? 0 : rt;
							this.runtimeCounter.Maximum = ttrt;

						}
				
						if(functionState != null)
							functionState.Text = statusRoot["FunctionTextID"].InnerText;

						//Do additional monitoring while running
						AdditionalStatusUpdateRunning(statusRoot);
					}
					else
					{
						//Both controls externaly supplied
						if(functionState != null)
							functionState.Text = string.Empty;
						if(this.runtimeCounter != null)
							this.runtimeCounter.Value = 0;
					}
				}
			}
			catch (Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}

		/// <summary>
		/// Handle the click of the close button.
		/// </summary>
		/// <param name="sender">Button initiating call.</param>
		/// <param name="e">Event arguments.</param>
		private void closeButton_Click(System.Object sender, EventArgs e)
		{
			OnCloseClicked();

			// Stop the real-time thread.
			if(realtimeThread != null)
				realtimeThread.EnableUpdates = false;

			Close();
		}

		/// <summary>
		/// Handle the click of the start/stop button.
		/// </summary>
		/// <param name="sender">Parent control that started the method call.</param>
		/// <param name="e">Event argument defined method arguments.</param>
		private void startStopButton_Click(object sender, EventArgs e)
		{
			// The button text is the state, so changing START or STOP must go through StartText or
			// StopText to keep the comparison valid.
			if(startStopButton.Text == START)	// == CountersForm.COUNTER_START state for id's
			{	//start the diag

				//choose to always send tests, and make clients check status
				if(shouldShowErrorOnStartCommandIfStatusIsNotIdle == false)
				{
					//causes check to not be dependent on the state, we'll just send it
					reportedStateIsIdle = true;	
					functionIsConsideredIdle = true;
				}
				if( (testIsMultiStage == false && reportedStateIsIdle)
					||
					(testIsMultiStage == true && functionIsConsideredIdle) )
				{
					//Clear graph, label, and other displays from prior value --
					ClearResults();

					//now tell the client to do the run
					if(testIsMultiStage == true)
					{
						// If the derived Start returns false, nothing changes. The base versions
						// always return false.
						if( ! Start(currentStage) )
							return;
					}
					else
					{
						if( ! Start() )
							return;
					}

					//set up for invocation	
					if(testIsAbortable == true)
					{	
						//Button becomes stop button
						startStopButton.Text = STOP;
						//Don't let them click it very fast
						startStopButton.Enabled = false;
						if(closeButton != null)
							closeButton.Enabled = false;
						// Six timer ticks of 1000 ms each, so the Stop button is enabled again
						// after about six seconds.
						startStopButtonEnableCountDown = (int) (BASERUNTIME + 3);  //make it a few sec long
						// If the timer is turned off, the button stays disabled until the status
						// thread enables it again.
						startStopButtonEnableTimer.Enabled = shouldUseStartStopButtonEnableTimer;
					}
					else
						startStopButton.Enabled = false;

					//Update states so it starts displaying
					if(runtimeCounter != null)
					{
						runtimeCounter.Unbounded = true;  //in case it's a diag client that can do bounded but doesn't know the total runtime
						runtimeCounter.Value = 0;
					}
					//Update Titlebar to tell the world
					OnDiagStarted();
				
					if(functionState != null)
						functionState.Text = string.Empty;
					aborted = false;
				}
				else
				{
					//the instrument is not idle, so the test cannot be started
					if(shouldShowErrorOnStartCommandIfStatusIsNotIdle == true)
						AcquityMessageBox.Show(1, Resources.GetString("DiagBase_InstrumentBusyMessage"), Resources.GetString("ErrorCaption"),
							MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
				}
			}
			else	//startstop button now says "Stop"
			{
				//asked to stop
				aborted = true;

				//issue abort
				InstrumentAbort();
				// Aborting always restarts a multi-stage sequence from the first stage.
				currentStage = 1;

				// Reset Start/Stop button
				startStopButton.Text = START;
				// Start stays disabled until the timer runs out, or until the next idle status
				// when the timer is off.
				startStopButton.Enabled = false;		//cancel means we're done, you can close
				if(closeButton != null)
					closeButton.Enabled = true;
				startStopButtonEnableCountDown = (int) (BASERUNTIME + 3);  //make it a few sec long, BASE + safety
				startStopButtonEnableTimer.Enabled = shouldUseStartStopButtonEnableTimer;
			}
		}
		#endregion Constructor Functions
        #region Public Properties

		/// <summary>
		/// Attach runtime counter
		/// </summary>
        public Talrelor.Controls.CounterControl RuntimeCounter
        {
            get { return this.runtimeCounter; }
            set { this.runtimeCounter = value; }
        }

        /// <summary>
        /// Gets/sets the bottom control in this diagnostic dialog, and changes its background style.
        /// Originally designed for the saveresultpanel.  This panel is moved down when resultsbutton
        /// selected, its position is restored on another click.
        /// </summary>
        public Control BottomControl
        {
            get { return this.bottomControl; }
            set
            {
                this.bottomControl = value;

                // Set the background color to GradientRightToLeft.
                if (this.bottomControl is Panel)
                {
                    ConsoleStyles.ChangeBackground(bottomControl, BackgroundStyleType.GradientRightToLeft);
                }
            }
        }

		/// <summary>
		/// Gets/sets the results button.
		/// Expands the form to show bottomcontrol, when clicked.
		/// </summary>
		public Button ResultsButton
		{
			get	{ return this.resultsButton; }
			set
			{
				this.resultsButton = value;
				// Each assignment adds another Click handler, so setting the same button twice
				// makes one click toggle twice.
				if(this.resultsButton != null)
					this.resultsButton.Click += new EventHandler(this.resultsButton_Click);
			}
		}

		/// <summary>
		/// Gets/sets the startstop button.
		/// </summary>
		public Button StartStopButton
		{
			get	{ return this.startStopButton; }
			set
			{
				startStopButton = value;
				if(this.startStopButton != null)
				{
					// The button is disabled until the first idle status or the timer enables it.
					this.startStopButton.Enabled = false;	//disabled until connected, client initialized
					this.startStopButton.Click += new EventHandler(this.startStopButton_Click);
				}
			}
		}

		/// <summary>
		/// Gets/sets the close button.
		/// </summary>
		public Button CloseButton
		{
			get
			{
				return this.closeButton;
			}
			set
			{
				this.closeButton = value;
				if(this.closeButton != null)
				{
					this.closeButton.Enabled = true;
					this.closeButton.Click += new EventHandler(this.closeButton_Click);
				}
			}
		}

        /// <summary>
        /// Gets/sets the label used to display the instrument function state
        /// </summary>
        public ConsoleLabel FunctionStateLabel
        {
            get { return this.functionState; }
            set { this.functionState = value; }
        }

		#endregion Public Properties
        #region Protected Properties

		/// <summary>
		/// Gets/sets implementing class instrumentname for log filename
		/// </summary>
		protected string InstrIdentifier
		{
			get { return instrName; }
			set { instrName = value; }
		}

		/// <summary>
		/// Gets/sets implementing class function type
		/// </summary>
		protected string FunctionNameToLog
		{
			get { return functionNameToLog; }
			set { functionNameToLog = value; }
		}
		/// <summary>
		/// Gets/sets the instrument/module name for the subsystem in what is stored in Status message FunctionID
		/// DiagDialogBaseClass uses it to monitor states.
		/// </summary>
		protected string FunctionName
		{
			get	{ return functionName; }
			set	{ functionName = value; }
		}

		/// <summary>
		/// Returns the current diag stage run
		/// </summary>
		protected int CurrentStage
		{
			get	{ return currentStage; }
		}

		/// <summary>
		/// returns the start button text, sets text of either button if it matches state name
		/// </summary>
		protected string StartText
		{
			get	{ return START; }
			set
			{
				if(this.startStopButton != null)
				{
					// Only a button currently in the start state is relabelled, so the new text
					// keeps matching the state test in the click handler.
					if(startStopButton.Text == START)
						startStopButton.Text = value;
				}
				START = value;
			}
		}

		/// <summary>
		/// returns the stop button text, sets text of either button if it matches state name
		/// </summary>
		protected string StopText
		{
			get	{ return STOP; }
			set
			{
				if(this.startStopButton != null)
				{
					if(startStopButton.Text == STOP)
						startStopButton.Text = value;
				}
				STOP = value;
			}
		}

		/// <summary>
		/// gets/sets the close button text
		/// </summary>
		protected string CloseText
		{
			get
			{
				if(this.closeButton != null)
					return closeButton.Text;
				return string.Empty;
			}
			set
			{
				if(this.closeButton != null)
					closeButton.Text = value;
			}
		}

		/// <summary>
		/// Gets the issuResetAtFinalStage boolean (get-only)
		/// </summary>
		protected bool IssueResetAtFinalStage 
		{
			get	{ return issueResetAtFinalStage; }
		}

		#endregion Protected Properties
        #region Protected Functions

		protected virtual bool Start()
		{
			return false;
		}

		protected virtual bool Start(int stageNumber)
		{
			return false;
		}

		/// <summary>
		/// Initialize instance for opening
		/// </summary>
		void CommonInitialization()
		{
			try
			{
				this.InitializeComponent();

				//local vars
				functionName = string.Empty;
				functionNameToLog = string.Empty;
				instrName = string.Empty;
				reportedStateIsIdle = false;
				reportedStateIsRunning = false;
				reportedStateIsError = false;
				functionIsConsideredIdle = false;

				//input data
				testIsMultiStage = (totalStagesOfDiag > 1);
				currentStage = 1;

				// Initialize the real-time thread.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent	+= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent		+= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				// The thread is turned on last, after both handlers are attached, so no event is
				// raised without a listener.
				realtimeThread.EnableUpdates = true;  //Turn it on just in time

			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}

		protected virtual void OnDiagStarted()
		{
			
		}

		protected virtual void OnDiagStopped()
		{

		}

		protected virtual void OnDiagResultsAvailable()
		{

		}

		protected virtual void OnCloseClicked()
		{
		}

		protected virtual void ClearResults()
		{
		}

		protected virtual void InstrumentAbort()
		{
		}

		protected virtual void GetResults(out string resultsXml, out bool xmlResults)
		{
		   resultsXml = string.Empty;
			xmlResults = false;
		}

		protected virtual void DisplayResults(XmlNode resultsRoot)
		{
		}

		protected virtual void FirstStatus(XmlNode statusRoot)
		{
		}

		protected virtual Queue GetStatusAndData()
		{
			Queue statusQueue = new Queue();

			statusQueue.Enqueue(string.Empty);

			return statusQueue;
		}

		protected virtual void AdditionalStatusUpdateRunning(XmlNode statusRoot)
		{
		}

		protected virtual void AdditionalStatusUpdateRunningOrNot(XmlNode statusRoot)
		{
		}

		protected virtual void AdditionalUpdateWithResidualQueue(Queue queue)
		{
		}

		protected string GetPrintHeader()
		{
			StringBuilder sb = new StringBuilder();
			// Username.
			string username = Globals.User;

			// System.
			string systemStyles = Globals.systemStyle.Name;

			// Instrument ID
			string instrumentID = InstrIdentifier;

			// Globals.User, the style name and InstrIdentifier must not be null. Empty parts are
			// left out of the header.
			if(username.Length > 0)
				sb.AppendFormat(Resources.GetString("DiagBase_User"), username);
			if(systemStyles.Length > 0)
				sb.AppendFormat(Resources.GetString("DiagBase_System"), systemStyles);
			if(instrumentID.Length > 0)
				sb.AppendFormat(Resources.GetString("DiagBase_Instrument"), instrumentID);
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// prints body with header, using filename for title
		/// </summary>
		/// <param name="body"></param>
		protected virtual void Print(string body)
		{
			Print(FunctionNameToLog, body);
		}

		protected virtual void Print(string body, Image image)
		{
			Print(FunctionNameToLog, body, image);
		}

		/// <summary>
		/// prints body with header, using title
		/// </summary>
		/// <param name="title"></param>
		/// <param name="body"></param>
		protected virtual void Print(string title, string body)
		{
			Print(title, body, null);
		}

		/// <summary>
		/// prints body with header and image, using title
		/// </summary>
		/// <param name="title"></param>
		/// <param name="body"></param>
		protected virtual void Print(string title, string body, Image image)
		{
			string header = GetPrintHeader();

			AcquityPrintDocument document = new AcquityPrintDocument(title, header);
			document.AddText(body);
			if(image != null)
				document.AddImage(image, true);

			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = document;
			// The document prints only when the user confirms the dialog, using the printer chosen
			// there.
			DialogResult result = printDialog.ShowDialog();

			// If the result is OK then print the document.
			if (result==DialogResult.OK)
			{
				document.PrinterSettings = printDialog.PrinterSettings;
				document.Print();
			}
		}
		#endregion Functions
        #region Events

		/// <summary>
		/// Enables stop button after short delay, because it runs too fast where you could click it twice
		/// and trash the diag class handling, so do a little protection to make
		/// the Start button reachable again.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void startStopButtonEnableTimer_Tick(object sender, EventArgs e)
		{
			startStopButtonEnableCountDown--;
			if(startStopButtonEnableCountDown <= 0)
			{
				startStopButtonEnableTimer.Enabled = false;
				if(this.startStopButton != null)
					this.startStopButton.Enabled = true;
			}
		}

		/// <summary>
		/// Control initialization
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DiagDialogBaseClass_Activated(object sender, System.EventArgs e)
		{
			if(closeButton != null)
			{
				this.CancelButton = this.closeButton;
				this.closeButton.CausesValidation = false;
			}

			// The collapsed height is captured only once, at the first activation, and a height of
			// 0 means it has not been captured yet.
			if (0 == heightHideResults)
				heightHideResults = Size.Height;	//Once get initial height
		}

		/// <summary>
		/// Increase or decrease the size of the window for printing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void resultsButton_Click(object sender, System.EventArgs e)
		{
			bShowResults = !bShowResults;	//for initing size above

			if(bShowResults == true && bottomControl != null)
			{
				// The expanded height reaches the bottom of the results panel plus the caption
				// bar; it is recomputed on each expand.
				this.heightShowResults = this.bottomControl.Top + this.bottomControl.Size.Height
					+SystemInformation.CaptionHeight;
				this.Height = heightShowResults;
				ResultsButton.Text = Resources.GetString("CollapseResults");
			}
			else
			{
				this.Height = heightHideResults;
				ResultsButton.Text = Resources.GetString("ExpandResults");
			}
		}

		#endregion Events
		#region ISupportInitialize Members

		public void BeginInit()
		{
		}

        /// <summary>
        /// Called at the end of object initialize.
        /// </summary>
        public void EndInit()
        {
			// Set the background style.
			if(Process.GetCurrentProcess().ProcessName != "devenv")
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.GradientLeftToRight);
        }
		#endregion
	}
}
