using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Globalization;

using Talrelor.Controls;
using DotNetMagicLocal.Win.Controls;

namespace ElveZa
{
	//================================================================================
	////	For any console module to use this base class to run a diagnostic or preparatory test of any kind,
	////	they must provide instrument specific overrideable methods per below as well as the following:
	////	1)	set "static public string s_sClassName = typeof(name of this class).ToString();"
	////	2)	set "static public ResourceManager s_ResMgr = <resource manager for app resources>"
	////	3)	define this event:  "protected override void realtimeThread_RealTimeThreadEvent(out Object statusObject)"
	////	4)	define this event:  "protected override void realtimeThread_DisplayStatusDataEvent(Object oStatusAndData)"
	////
	////	5)	Also required when using this class as a diagnostics form is to:
	////		a)	override the Will_UnlockPublications() method to return false if a test is running and is not abortable;
	////			an exception will be shown to the user in this case
	////		b)	override the Diagnostics_TerminateTestIfRunning() to abort a test if it is running; this method should
	////			block execution until it is finished (either aborted or normal termination)
	////
	//================================================================================
	[ComVisible(false)]
	public class DiagDialogBaseClass : System.Windows.Forms.Form,
	                                   System.ComponentModel.ISupportInitialize
	{
        /// <summary>
        /// Starting maximum in seconds for the runtime counter when the instrument reports no valid
        /// TotalRunTime.
        /// </summary>
        private const double BASERUNTIME = 3.0;

        private System.ComponentModel.IContainer components;
        private RealtimeThread realtimeThread = null;
        private System.Windows.Forms.Timer startStopButtonEnableTimer;

        private string  functionName;
        private string  instrName;
        private string	functionNameToLog;

        private bool    testIsAbortable;
        private bool    testIsMultiStage;
        private int     totalStagesOfDiag;
        private int		stageOfDiagToRequestResults;
        private int     currentStage;
        private bool    issueResetAtFinalStage;

        private string	START = Resources.GetString("DiagBase_Start");
        private string	STOP = Resources.GetString("DiagBase_Stop");
        private int     startStopButtonEnableCountDown = -1;
        private bool    firstStatusHasBeenReceived = false;
        private bool    firstAbortAtt = false;
        private bool    reportedStateIsIdle;
        private bool    reportedStateIsRunning;
        private bool    reportedStateIsError;
        private bool	functionIsConsideredIdle;
        private bool    aborted = false;
        private bool	currentlyRunningThisTest = false;

		private CounterControl runtimeCounter = null;
        private Button startStopButton = null;
        private Button closeButton = null;
		private ConsoleLabel functionState = null;
		private Control bottomControl = null;
		private Button resultsButton = null;
		protected int heightHideResults = 0;
		protected int heightShowResults = 0;
		protected bool bShowResults = false;

		/// <summary>
		/// Defaults: abortable, a single stage, results at stage 1, and no reset at the final
		/// stage.
		/// </summary>
		public DiagDialogBaseClass()
		{
			try
			{
				this.testIsAbortable = true;
				this.totalStagesOfDiag = 1;
                this.stageOfDiagToRequestResults = 1;
                this.issueResetAtFinalStage = false;

                this.CommonInitialization();
			}
			catch ( Exception e ) 
			{ TraceLog.WriteException(e); }
		}

        public DiagDialogBaseClass(bool abortable)
		{
			try
			{
				this.testIsAbortable = abortable;
				this.totalStagesOfDiag = 1;
				this.stageOfDiagToRequestResults = 1;
                this.issueResetAtFinalStage = false;

				this.CommonInitialization();
			}
			catch ( Exception e ) 
			{ TraceLog.WriteException(e); }
        }

		public DiagDialogBaseClass(int totalStages, int stageToReqestResults, bool resetAtFinalStage)
		{
			try
			{
				// A staged test is always abortable.
				this.testIsAbortable = true;	// default
				this.totalStagesOfDiag = totalStages;
				// The results stage is capped at the stage count. For example, 3 stages with
				// results requested at stage 5 gives stage 3.
				this.stageOfDiagToRequestResults = ((stageToReqestResults>totalStages)?totalStages:stageToReqestResults);
                this.issueResetAtFinalStage = resetAtFinalStage;

				this.CommonInitialization();
			}
			catch ( Exception e ) 
			{ TraceLog.WriteException(e); }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
				if (components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagDialogBaseClass));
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
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CausesValidation = false;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Enabled = (bool)(resources.GetObject("$this.Enabled"));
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
		#endregion

		/// <summary>
		/// Realtime status thread ... override if data collection is implemented and you don't want to
		/// use the underlying nrxc driver to get the data, in which case, XML can be returned with this thread.
		/// </summary>
		/// <param name="statusObject">statusObject[0] is a string containing XML data returned by nrxc driver</param>
		protected virtual void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			// With no remote connection the status object stays null, and the display handler
			// ignores a null status.
			statusObject = null;
			if (Globals.s_IRemote != null)
			{
				Queue queue = GetStatusAndData();
				statusObject = queue;
			}
		}

        ////////////////////////////////////////////////////////////////////////
        //// An overrideable method to receive status and/or data from the instrument.
		////	This is the event that must be redefined to do custom data collection for
		////	all diagnostics being implemented;
		////		this method must first dequeue from the oStatusAndData queue the
		////		status XML; then, after its own processing is complete, if the queue
		////		contains more than one item (status XML in first position, 
		////		data XML or other data structures to be available in second or more positions),
		////		call the base class so the module using this class can do the same.
		////		Then the module can add extra handling after returning from the base
		////		class.
        ////////////////////////////////////////////////////////////////////////
        protected virtual void realtimeThread_DisplayStatusDataEvent(Object oStatusAndData)
        {
			try
			{
				if (oStatusAndData != null)
				{
					Queue statusAndData = (Queue)oStatusAndData;
					// The first queue item must be the status XML string. Any items after it go to
					// AdditionalUpdateWithResidualQueue.
					string statusXml = (string)statusAndData.Dequeue();
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXml);

					XmlNode root = doc.DocumentElement;

					// Cache the states we need
					this.reportedStateIsIdle	= (root["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateIdle_1"));
					this.reportedStateIsRunning = (root["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateRunning_4"));
					this.reportedStateIsError	= (root["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateError_5"));	// for Abort attempt
					bool reportedFunctionIsThisFunction  = (root["Function"].InnerText == this.functionName);
					bool reportedFunctionIsNoFunction	 = (root["Function"].InnerText == AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_NoFunction_0"));
					bool reportedFunctionIsDiagnostic	 = (root["Function"].InnerText == AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_Diagnostic_1"));

					// With a reset at the final stage, the Diagnostic function counts as idle.
					// Otherwise NoFunction counts as idle. An Idle state is always idle.
					this.functionIsConsideredIdle	= (reportedStateIsIdle
													|| (this.issueResetAtFinalStage && reportedFunctionIsDiagnostic)
													|| (!this.issueResetAtFinalStage && reportedFunctionIsNoFunction));

					// Only this line sets currentlyRunningThisTest. The stop handling below clears
					// it.
					if (reportedFunctionIsThisFunction && reportedStateIsRunning)
						this.currentlyRunningThisTest = true;

					if (this.testIsAbortable)
					{
						// Start/Stop stays disabled from assignment until the first idle status
						// arrives. Multi-stage tests use the broader idle rule.
						if (!this.firstStatusHasBeenReceived 
							&& ((!this.testIsMultiStage && reportedStateIsIdle)
									|| (this.testIsMultiStage && this.functionIsConsideredIdle)))
						{
							this.firstStatusHasBeenReceived = true;
							this.ClearResults();
							if (this.startStopButton != null)
							{
								this.startStopButton.Text = START;
								this.startStopButton.Enabled = true;
							}

							if (this.closeButton != null)
								this.closeButton.Enabled = true;

							if (this.runtimeCounter != null)
								this.runtimeCounter.Unbounded = true;

							this.FirstStatus(root);
						}
						else if (!this.firstStatusHasBeenReceived && !this.firstAbortAtt && reportedStateIsError)
						{
							//	Did NOT implement this to call issueResetAtFinalStage but, since first status has not yet been received, user should
							//	be able to do reset before attempting a test

							this.firstAbortAtt = true;
							string attEstMsg = Resources.GetString("DiagBase_ResetErrorMessage");
							AcquityMessageBox.Show(1, attEstMsg, Resources.GetString("DiagBase_ResettingCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Info);
							this.InstrumentAbort();

							this.currentStage = 1;
						}
					}
					else	// non-abortable test
					{
						// A non-abortable dialog takes the first status in any state. If another
						// function is running, Start/Stop stays disabled and Close stays enabled.
						if (!this.firstStatusHasBeenReceived)
						{
							this.firstStatusHasBeenReceived = true;
							this.ClearResults();

							if ((!testIsMultiStage && reportedStateIsIdle)
								|| (testIsMultiStage && this.functionIsConsideredIdle))
							{
								if (this.startStopButton != null)
								{
									this.startStopButton.Text = START;
									this.startStopButton.Enabled = true;
								}

								if (this.closeButton != null)
									this.closeButton.Enabled = true;

								if (this.runtimeCounter != null)
									this.runtimeCounter.Unbounded = true;
							}
							else  // this function is currently running
							{
								if (this.currentlyRunningThisTest)
								{
									if (this.runtimeCounter != null)
										this.runtimeCounter.Unbounded = false;

									if (this.startStopButton != null)
										this.startStopButton.Enabled = false;

									if (this.closeButton != null)
										this.closeButton.Enabled = true;
								}
								else	// another function is running currently, so disallow close and start/stop
								{
									if (this.startStopButton != null)
										this.startStopButton.Enabled = false;

									if (this.closeButton != null)
										this.closeButton.Enabled = true;
								}
							}

							this.FirstStatus(root);
						}
					}

					/////////////////////////////////////////////////////////////
					//// add This method now absolutely required and called to put standard numeric/image additional fields
					/////////////////////////////////////////////////////////////
					AdditionalStatusUpdateRunningOrNot(root);


					if (statusAndData.Count > 0)
						AdditionalUpdateWithResidualQueue(statusAndData);

					// Stop handling runs on Error or idle. It acts only if this dialog started the
					// test or aborted it, so statuses from other functions are ignored.
					if (reportedStateIsError
						||  ((!this.testIsMultiStage && reportedStateIsIdle)
								||(this.testIsMultiStage && this.functionIsConsideredIdle)))
					{
						if (this.currentlyRunningThisTest || this.aborted)
						{
							this.currentlyRunningThisTest = false;

							if (this.functionState != null)
								this.functionState.Text = String.Empty;

							if (this.startStopButton != null)
							{
								this.startStopButton.Text = START;
								this.startStopButton.Enabled = true;
							}

							if (this.closeButton != null)
								this.closeButton.Enabled = true;

							this.OnDiagStopped();
							// Results are fetched only at the designated stage, and never after an
							// error or abort.
							if (!this.reportedStateIsError && !this.aborted
								&& (this.currentStage == this.stageOfDiagToRequestResults))
							{
								string resultsRootString = String.Empty;
								bool xmlResults = false;
								GetResults(out resultsRootString, out xmlResults);
								if (resultsRootString!=null && resultsRootString!=String.Empty)
								{
									if (xmlResults)
									{
										XmlDocument resultsDoc = new XmlDocument();
										resultsDoc.LoadXml(resultsRootString);
										XmlNode resultsRoot = resultsDoc.DocumentElement;
										this.DisplayResults(resultsRoot);
									}
									LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
									logWriter.Diagnostic(this.functionNameToLog, instrName, resultsRootString);
									this.OnDiagResultsAvailable();
								}
							}

							// Stage advance: with 3 stages, a clean stage 1 moves to 2. Stage 3,
							// an error or an abort returns to 1.
							if (!this.reportedStateIsError && !this.aborted && (this.currentStage < this.totalStagesOfDiag))
								this.currentStage++;
							else
								this.currentStage = 1;

							this.aborted = false;
						}
					}

					if (this.currentlyRunningThisTest && reportedFunctionIsThisFunction)
					{
						if (this.runtimeCounter != null)
						{

							double sTime = Convert.ToDouble(root["RunTime"].InnerText, NumberFormatInfo.InvariantInfo);
							
							double maxTime = Convert.ToDouble(root["TotalRunTime"].InnerText, NumberFormatInfo.InvariantInfo);
						
							// sometimes TotalRunTime is not valid (<=0) in which case we should set the counter
							// to unbounded (an up-counter with no maximum) otherwise the difference between
							// consecutive sTime values is too small to tell on the maximum numnber of seconds
							// counter we set to unbounded (ie RT, BSM, & stripchartplus)
							bool isUnbounded;
							// A TotalRunTime of zero or less makes the counter unbounded, growing
							// from BASERUNTIME.
							if(maxTime <= 0) 
								isUnbounded = true; 
							else 
								isUnbounded = false; 
							
							runtimeCounter.Unbounded = isUnbounded;
							
							if( isUnbounded )
							{
								maxTime  = BASERUNTIME;
							}

							// The maximum grows by 1.3 while the elapsed time exceeds 95% of it,
							// capped at 50 rounds. For example, 10 s against 3 s grows in five
							// steps to about 11.14 s.
							int i=0; // infinite loop protection
							while(sTime > (0.95 * maxTime) && i < 50)
							{
								maxTime *= 1.3;  // smooth transition in counter control
								i++;
							}
							runtimeCounter.Value = (sTime < 0 ? 0 : sTime);  // avoid negative values in UI
							runtimeCounter.Maximum = maxTime;
						}

						if (this.functionState != null)
							this.functionState.Text = root["FunctionTextID"].InnerText;
						/////////////////////////////////////////////////////////////
						//// add This method now absolutely required and called to put standard numeric fields
						/////////////////////////////////////////////////////////////
						AdditionalStatusUpdateRunning(root);
					}
					else
					{
						// When this test is not running, every status clears the label and zeroes
						// the counter.
						if (this.functionState != null)
							this.functionState.Text = String.Empty;
						if (this.runtimeCounter != null)
							this.runtimeCounter.Value = 0;
					}
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException( e);
			}
        }

		private void closeButton_Click(object sender, System.EventArgs e)
		{
            // The derived hook runs before status updates are switched off and the form closes.
            OnCloseClicked();
            if (realtimeThread != null)
                realtimeThread.EnableUpdates = false;

			Close();
        }

		private void startStopButton_Click(object sender, System.EventArgs e)
		{
            // The button's own text picks start or stop, so START and STOP must match what the
            // button shows. StartText and StopText keep them in step.
            if (startStopButton.Text == START)
			{
				if ((!testIsMultiStage && reportedStateIsIdle)
					|| (testIsMultiStage && functionIsConsideredIdle))
				{
					this.ClearResults();

					if (testIsMultiStage)
					{
						// If Start returns false the UI is left as it was, including the Start
						// text.
						if (!Start(this.currentStage))
							return;
					}
					else
					{
						if (!Start() )
							return;
					}

					if (testIsAbortable)
					{
						this.startStopButton.Text = this.STOP;
						this.startStopButton.Enabled = false;

						if (this.closeButton != null)
							this.closeButton.Enabled = false;

						// The timer ticks every 1000 ms and counts 6 down to 0, so Start/Stop is
						// re-enabled about 6 s later. This blocks an immediate stop or restart.
						this.startStopButtonEnableCountDown = 6;
						this.startStopButtonEnableTimer.Enabled = true;
					}
					else
						this.startStopButton.Enabled = false;

					if (this.runtimeCounter != null)
					{
						this.runtimeCounter.Unbounded = true;
						this.runtimeCounter.Value = 0.0;
					}

					this.OnDiagStarted();

                    if (this.functionState != null)
                        this.functionState.Text = String.Empty;

					// Cleared after a successful start so the next stop is not treated as an
					// abort.
					this.aborted = false;
				}
                else
                {
					AcquityMessageBox.Show(1, Resources.GetString("DiagBase_InstrumentBusyMessage"), Resources.GetString("ErrorCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
                }
			}
			else
			{
				// Setting aborted makes the next Error or idle status run the stop handling even
				// if this test was never seen running. The stage restarts at 1.
				this.aborted = true;
				this.InstrumentAbort();
				this.currentStage = 1;
				this.startStopButton.Text = this.START;
				this.startStopButton.Enabled = false;

				if (this.closeButton != null)
					this.closeButton.Enabled = true;

				this.startStopButtonEnableCountDown = 6;
				this.startStopButtonEnableTimer.Enabled = true;
			}
		}

		#region properties
		public CounterControl RuntimeCounter
		{
			get { return runtimeCounter; }
			set { runtimeCounter = value; }
		}

		public System.Windows.Forms.Control BottomControl
		{
			get { return bottomControl; }
			set { 
				bottomControl = value; 
				// Only a Panel gets the sub-form background style.
				if (bottomControl is System.Windows.Forms.Panel)
					ConsoleStyles.ChangeBackground(bottomControl, BackgroundStyleType.SubForm);
			}
		}

		public System.Windows.Forms.Button ResultsButton
		{
			get { return resultsButton; }
			set { 
				resultsButton = value;
				// Each assignment adds a Click handler. A button assigned twice would get two
				// handlers.
				if (resultsButton != null)
					resultsButton.Click += new	
						System.EventHandler(this.resultsButton_Click);
			}
		}

		public Button StartStopButton
		{
			get { return startStopButton; }
			set 
			{ 
				startStopButton = value; 
				if (startStopButton != null)
				{
					// Disabled until the first usable status arrives. The realtime handler enables
					// it.
					startStopButton.Enabled = false;
					// Each assignment adds another Click handler to the button.
					startStopButton.Click += new
						System.EventHandler(this.startStopButton_Click);
				}
			}
		}

		public Button CloseButton
		{
			get { return closeButton; }
			set 
			{ 
				closeButton = value;
				if (closeButton != null)
				{
					closeButton.Enabled = true;
					// Each assignment adds another Click handler to the button.
					closeButton.Click += new
						System.EventHandler(this.closeButton_Click);
				}
			}
		}

		public ConsoleLabel FunctionStateLabel
		{
			get { return functionState; }
			set { functionState = value; }
		}

		protected string InstrIdentifier
		{
			get { return instrName; }
			set { instrName = value; }
		}

		protected string FunctionNameToLog
		{
			get { return functionNameToLog; }
			set { functionNameToLog = value; }
		}

        protected string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }

        protected int CurrentStage
        {
            get { return currentStage; }
        }

		protected string StartText
		{
			get { return this.START; }
			set { 
					// The button is renamed only while it shows the old Start text, so a button
					// showing Stop keeps its text.
					string oldVal = this.START;
                    if (this.startStopButton != null)
                    {
                        if (this.startStopButton.Text == oldVal)
                            this.startStopButton.Text = value; 
                    }
					this.START = value;
				}
		}

		protected string StopText
		{
			get { return this.STOP; }
			set { 
				// The button is renamed only while it shows the old Stop text.
				string oldVal = this.STOP;
				if (this.startStopButton != null)
				{
					if (this.startStopButton.Text == oldVal)
						this.startStopButton.Text = value; 
				}
				this.STOP = value;
			}
		}

		protected string CloseText
		{
			get 
			{ 
				if (this.closeButton != null)
					return closeButton.Text; 
				else
					return String.Empty; 
			}
			set { 
				if (this.closeButton != null)
					closeButton.Text = value; 
				}
		}

		protected bool IssueResetAtFinalStage
		{
			get { return this.issueResetAtFinalStage; }
		}
		#endregion //properties

		private void CommonInitialization()
		{
            try
            {
                this.InitializeComponent();

                this.functionName = String.Empty;
                this.functionNameToLog = String.Empty;
                this.instrName = String.Empty;

                this.reportedStateIsIdle = false;
                this.reportedStateIsRunning = false;
                this.reportedStateIsError = false;
                this.functionIsConsideredIdle = false;

                // Depends on totalStagesOfDiag, which every constructor sets before calling this
                // method.
                this.testIsMultiStage = (this.totalStagesOfDiag > 1 );
                this.currentStage = 1;

				// Status polling starts here, during construction, once the form components exist.
				realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
                realtimeThread.EnableUpdates = true; 
            }
            catch (Exception e)
            {
                TraceLog.WriteException (e);
            }
		}

		protected virtual bool Start()
		{
			// The default starts nothing. Derived tests must override the overload that matches
			// their stage count.
			return false;
		}

		protected virtual bool Start(int stageNumber)
		{
			return false;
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

		protected virtual void GetResults(out string resultsXml,out bool xmlResults)
		{
			resultsXml = String.Empty;
			xmlResults = false;
		}

		protected virtual void DisplayResults(XmlNode resultsRoot)
		{
		}

		protected virtual void FirstStatus(System.Xml.XmlNode statusRoot)
		{
		}

		protected virtual Queue GetStatusAndData()
		{
			// Derived overrides must keep the status XML as the first item in the queue.
			Queue queue = new Queue();
			queue.Enqueue(String.Empty);
			return queue;
		}

		/////////////////////////////////////////////////////////////
		//// code change: System.Xml.XmlNode statusRoot added as a parameter so derived classes can have access to root for deciding whether to do handling 
		////	on button presses, etc.
		/////////////////////////////////////////////////////////////
		protected virtual void AdditionalStatusUpdateRunning(System.Xml.XmlNode statusRoot)
		{
		}

		/////////////////////////////////////////////////////////////
		//// code change: System.Xml.XmlNode statusRoot added as a parameter so derived classes can have access to root for deciding whether to do handling 
		////	on button presses, etc.
		/////////////////////////////////////////////////////////////
		protected virtual void AdditionalStatusUpdateRunningOrNot(System.Xml.XmlNode statusRoot)
		{
		}

		protected virtual void AdditionalUpdateWithResidualQueue(Queue queue)
		{
		}

		protected string GetPrintHeader()
		{
			StringBuilder header = new StringBuilder();
			string user = Globals.User;
			string systemName = Globals.systemStyle.Name;
			string instrument = InstrIdentifier;

			// Each header part is added only when its value is non-empty.
			if (user.Length > 0)
				header.AppendFormat(Resources.GetString("DiagBase_User"), user);
			if (systemName.Length > 0)
				header.AppendFormat(Resources.GetString("DiagBase_System"), systemName);
			if (instrument.Length > 0)
				header.AppendFormat(Resources.GetString("DiagBase_Instrument"), instrument);

			header.Append("\r\n");

			return header.ToString();
		}

		protected virtual void Print(string body)
		{
			Print(this.FunctionNameToLog, body);
		}

		protected virtual void Print(string body, System.Drawing.Image image)
		{
			Print(this.FunctionNameToLog, body, image);
		}

		protected virtual void Print(string title, string body)
		{
			Print(title, body, null);
		}

		protected virtual void Print(string title, string body, System.Drawing.Image image)
		{
			string header = GetPrintHeader();

			AcquityPrintDocument apd = new AcquityPrintDocument(title, header);
			apd.AddText(body);
			if (image!=null)
				apd.AddImage(image, true);

			PrintDialog printDlg = new System.Windows.Forms.PrintDialog();
				printDlg.Document = apd;
			DialogResult dr = printDlg.ShowDialog();
			// Printing happens only if the user confirms the print dialog.
			if (dr == DialogResult.OK)
			{   
				apd.PrinterSettings = printDlg.PrinterSettings; 	                
				apd.Print();
			}
        }

        private void startStopButtonEnableTimer_Tick(object sender, System.EventArgs e)
        {
            this.startStopButtonEnableCountDown--;
            // Counts down from the value set on start or stop. At zero the timer stops and
            // Start/Stop is enabled again.
            if (this.startStopButtonEnableCountDown <= 0)
            {
                this.startStopButtonEnableTimer.Enabled = false;
                if (this.startStopButton!=null)
                    this.startStopButton.Enabled = true;
            }
        }

        private void DiagDialogBaseClass_Activated(object sender, System.EventArgs e)
        {
			// Enable 'Enter' and 'Escape' keys to work as expected on Close button
			if (closeButton != null)
			{
				this.CancelButton = closeButton;
				closeButton.CausesValidation = false;
			}

			// The collapsed height is captured once, on the first activation, so collapsing
			// restores the original size.
			if (heightHideResults == 0)
				heightHideResults = this.Size.Height;
        }

		protected void resultsButton_Click(object sender, System.EventArgs e)
		{
			bShowResults = !bShowResults;

			if ((bShowResults) && (bottomControl != null))
			{
				// The expanded height reaches the bottom of BottomControl plus the caption bar
				// height.
				heightShowResults = bottomControl.Top + bottomControl.Size.Height + SystemInformation.CaptionHeight;
				this.Height = heightShowResults;
				ResultsButton.Text = Resources.GetString("CollapseResults");
			}
			else
			{
				this.Height = heightHideResults;
				ResultsButton.Text = Resources.GetString("ExpandResults");
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// Styling is skipped when running inside the designer process.
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
		}   
    }
}
