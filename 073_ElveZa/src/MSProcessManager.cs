using System;
using Microsoft.Win32;


namespace ElveZa
{
	/// <summary>
	/// The sole object the MSReady control interfaces with; passing process status (completion, progress, etc.)
	/// Processes are run sequentially only, no reentrancy; will not allow a new process while one is running.
	/// </summary>
	public class MSProcessManager
	{
		#region pvt members
		/// <summary>
		/// Sequence flags are read from this subkey under HKEY_LOCAL_MACHINE each time a sequence
		/// is primed.
		/// </summary>
		private const string keyName = "Software\\Velrevel\\IntelliStart\\Configuration\\";

		//current state tracking
		private MSProcessManager.State state = State.IDLE;
		private MSProcessManager.ProcessMode mode = ProcessMode.NONE;
		private GetMSReadyForm ctlForm;

		//System health repair data
		private string RepairFn;
		private string translation_id;
		private bool Ready;

		//sequence tracking
		private string lastFnName;
		private bool lastFnSucceeded = false;
		private int updateCyclesWaited = 0;
		#endregion

		#region helpers

		/// <summary>
		/// Load from the registry stored sequence settings used to automate the use of the IntelliStart UI.
		/// </summary>
		private void LoadSequenceSettings()
		{
			// A missing subkey leaves the flags as they were, which start out false. Any
			// exception, including a stored value that is not a string, resets them to instrument
			// setup with pre-checks and nothing else.
			try
			{
				RegistryKey root = Registry.LocalMachine;
				RegistryKey configuration = root.OpenSubKey(keyName);
				if (configuration != null)
				{
					// Only the exact string "True" enables a step; "true", "1" or an absent value
					// all read as false.
					SequenceInstrumentSetup = "True" == (string)configuration.GetValue("SequenceInstrumentSetup");
					SequenceSampleTune = "True" == (string)configuration.GetValue("SequenceSampleTuneCheck");
					SequencePreChecks = "True" == (string)configuration.GetValue("SequencePreChecks");
					SequenceMethodDeveloper = "True" == (string)configuration.GetValue("SequenceMethodDeveloper");
					SequenceSysCheck = "True" == (string)configuration.GetValue("SequenceSysCheck");
				}
			}
			catch (Exception)
			{
				SequenceInstrumentSetup = true;
				SequenceSampleTune = false;
				SequencePreChecks = true;
				SequenceMethodDeveloper = false;
				SequenceSysCheck = false;
			}
		}
		#endregion

		public enum ProcessMode
		{
			NONE = 0,
			PROCESS = 1,
			HEALTH = 2,
			HEALTH_AUTO = 3,
			SEQUENCE = 4
		}

		private enum State
		{
			IDLE = 0,
			PAUSE = 1,
			STARTING = 2,
			RUNNING = 3
		}

		#region additional members
		private bool SequenceInstrumentSetup;
		private bool SequenceSampleTune;
		private bool SequencePreChecks;
		private bool SequenceMethodDeveloper;
		private bool SequenceSysCheck;
		#endregion

		public MSProcessManager(GetMSReadyForm _ctlForm, string serialNumber)
		{
			this.ctlForm = _ctlForm;
			state = State.IDLE;
			mode = ProcessMode.NONE;
		}

		public bool IsRunning()
		{
			return state == State.RUNNING;
		}

		public bool IsIdle()
		{
			return state == State.IDLE;
		}

		/// <summary>
		/// Reloads the registry, then picks the first enabled step in fixed priority order.
		/// Pre-checks switch a tune step to its check variant. Returns an empty string when no step
		/// is enabled.
		/// </summary>
		public string FirstItem()
		{
			LoadSequenceSettings();

			// Start with instrument tune ...
			if (SequenceInstrumentSetup)
				return this.SequencePreChecks ? "INSTRUMENT_TUNE_CHECK" : "INSTRUMENT_TUNE";

			// Start with sample tune ...
			if (SequenceSampleTune)
				return this.SequencePreChecks ? "SOURCE_TUNE_CHECK" : "SOURCE_TUNE";
			
			// Start with method developer ...
			if (SequenceMethodDeveloper)
				return "DEVELOP_METHOD";
			
			// Start with sys check ...
			if (SequenceSysCheck)
				return "SYSTEM_QC";
			
			// Just in case; however, no sense of doing anything ...
			return "";
		}

		public string GetMode()
		{
			return this.mode.ToString();
		}

		/// <summary>
		/// Mode and lastFnName are set before StartProcess checks for IDLE, so they change even
		/// when the start is refused.
		/// </summary>
		public bool RunFixHealth(bool bAuto)
		{
			//get recommended fix
			RepairFn = "";
			mode = bAuto ? ProcessMode.HEALTH_AUTO : ProcessMode.HEALTH;
			lastFnName = "";

			//used delayed response for automation
			if (bAuto)
				return NextFn();

			//manual call
			ctlForm.GetHealth(out RepairFn, out translation_id, out Ready);
			ctlForm.OnHealthNext(translation_id);
			return StartProcess(RepairFn, ctlForm.GetProcessParameters(RepairFn, translation_id, true), translation_id);
		}

		public bool Run(string processName, string processParam)
		{
			//can't run anything while another function is in progress
			if (State.IDLE != state)
				return false;

			lastFnName = "";
			mode = ProcessMode.PROCESS;
			// Passes whatever translation_id the last health query left behind.
			return StartProcess(processName, processParam, translation_id);
		}

		public bool RunSequence()
		{
			//prime the sequence settings
			LoadSequenceSettings();

			return RunSequence(FirstItem());
		}

		public bool RunSequence(string initalProcessName)
		{
			//prime the sequence settings
			LoadSequenceSettings();

			//can't run anything while another function is in progress
			if (State.IDLE != state)
				return false;

			//jump over to sys check protocol if scheduled as the first process
			if ("SYSTEM_QC" == initalProcessName)
			{
				ctlForm.SysCheckStart();
				return true;
			}

			lastFnName = "";
			mode = ProcessMode.SEQUENCE;

			//start the user shell protocol timer
			ctlForm.OnSequenceNext();

			//not sys check so start with the initial protocol call
			return StartProcess(initalProcessName, ctlForm.GetProcessParameters(initalProcessName, translation_id, true), translation_id);
		}

		/// <summary>
		/// Only the mode is cleared here. State returns to IDLE when the form reports "STOPPED"
		/// through Update.
		/// </summary>
		public bool StopProcess()
		{
			mode = ProcessMode.NONE;
			return ctlForm.StopProcess();
		}

		private bool StartProcess(string processName, string processMethod, string translation_id)
		{
			//can't run anything while another function is in progress
			if (State.IDLE != state)
				return false;
			// STARTING blocks any other Run call until the form's first Update moves the state to
			// RUNNING.
			state = State.STARTING;
			ctlForm.OnRun(processName, translation_id);
			return ctlForm.StartProcess(processName, processMethod);
		}

		/// <summary>
		/// Callback from the top GUI control as a way to hear about process status updates.
		/// </summary>
		/// <param name="name">Process name, as executed by GetMSReadyForm.StartProcess.</param>
		/// <param name="status">State of the process, as executed by GetMSReadyForm.StartProcess.</param>
		/// <param name="text">Displayable status of the process, as executed by GetMSReadyForm.StartProcess.</param>
		/// <param name="progress">Progress indicator [0,100], as executed by GetMSReadyForm.StartProcess.</param>
		/// <param name="translation_id">Text identifier matching a property key in translate.ini for the nicely formatted missing component description for this process.  Empty if n/a</param>
		public void Update(string name, string status, string text, int progress, string translation_id)
		{
			//if this is the first reply back post warmup make sure that the process is in our running state
			if ("RUNNING" == status)
				state = State.RUNNING;

			//still waiting to start or to wrap up the last process?
			switch (state)
			{
				// updateCyclesWaited is reset to 0 on entering PAUSE. The first Update makes it 1
				// and the second makes it 2, so NextFn runs on the second Update after the step
				// ends. That Update's own status is not inspected.
				case State.PAUSE:
				{
					//wait two ticks to make sure the UI is shut down before taking actions or starting new ones
					this.updateCyclesWaited++;
					if (1 < this.updateCyclesWaited)
					{
						// IDLE must be set before NextFn, because StartProcess refuses to start
						// unless the state is IDLE.
						state = State.IDLE;
						NextFn();
					}
				}
					break;
				case State.STARTING:
				{
					state = State.RUNNING;
				}
					break;
				case State.RUNNING:
				{
					//end-of-process states
					if ("SUCCEEDED" == status)
					{
						state = State.IDLE;
						lastFnName = name;
						lastFnSucceeded = true;

						//delay to clear a few states
						if (ProcessMode.SEQUENCE == mode)
						{
							this.updateCyclesWaited = 0;
							state = State.PAUSE;
						}
						else
							NextFn();

						//update the form
						ctlForm.OnSucceed(name, text, translation_id);
					}

						//failure message
					else if ("FAILED" == status)
					{
						state = State.IDLE;
						lastFnName = name;
						lastFnSucceeded = false;

						ctlForm.OnFail(name, text, translation_id);

						//delay to clear a few states
						if (ProcessMode.SEQUENCE == mode)
						{
							this.updateCyclesWaited = 0;
							state = State.PAUSE;
							// Returns early so nothing below runs; the sequence resumes from PAUSE
							// on later Updates.
							return;
						}
					}

						//canceled by user message
					else if ("STOPPED" == status)
					{
						state = State.IDLE;
						lastFnName = name;
						lastFnSucceeded = false;
						ctlForm.OnStop(name, text, translation_id);
					}

						//misc idle message - eg we should never get this from running a process
					else if ("NONE" == status)
					{
						state = State.IDLE;
						ctlForm.OnIdle();
					}

						//interim messages
					else
					{
						this.ctlForm.OnProgress(progress, text);
					}
				}
					break;
			}
		}

		/// <summary>
		/// Helper method that maintains system state after reporting on a previous success,
		/// depending upon the ProcessMode it will either stop back to IDLE or move on to the
		/// next function before changing the state.
		/// </summary>
		/// <returns>True unless starting the next function fails.</returns>
		private bool NextFn()
		{
			// Every path that returns without starting a process must leave mode at NONE, or the
			// next Update may act on a stale mode. The fall-through after the switch does this
			// together with OnComplete.
			switch (mode)
			{
				case ProcessMode.HEALTH_AUTO:
				{
					String lastFn = RepairFn;
					ctlForm.GetHealth(out RepairFn, out translation_id, out Ready);
					// When the health check reports ready, the loop ends through OnComplete below.
					if (!Ready)
					{
						// The same repair being recommended again is not rerun. Mode stays
						// HEALTH_AUTO and OnComplete is not called.
						if (RepairFn == lastFn)
						{
							//redefine a health(auto) rerun as the status for the way through
							this.ctlForm.OnHealthSameFn(RepairFn, translation_id);
							return true;
						}
						else
						{
							//redefine a health(auto) rerun as the status for the way through
							this.ctlForm.OnHealthNext(translation_id);
							return StartProcess(RepairFn, ctlForm.GetProcessParameters(RepairFn, translation_id, false), translation_id);
						}
					}
				}
					break;

				case ProcessMode.SEQUENCE:
				{
					//keep track of how to move through the sequence based on state
					if ("INSTRUMENT_TUNE_CHECK" == lastFnName)
					{
						//start the user shell protocol timer
						if (lastFnSucceeded)
						{
							ctlForm.OnSequenceNext();
							// Sequence steps after the first pass an empty translation_id and
							// false for the last parameter of GetProcessParameters, unlike the
							// first step.
							return StartProcess("CALIBRATE_CHECK", ctlForm.GetProcessParameters("CALIBRATE_CHECK", "", false), "");
						}
						else
						{
							ctlForm.OnSequenceNext();
							return StartProcess("INSTRUMENT_TUNE", ctlForm.GetProcessParameters("INSTRUMENT_TUNE", "", false), "");
						}
					}
					else if ("CALIBRATE_CHECK" == lastFnName)
					{
						//start the user shell protocol timer
						if (lastFnSucceeded)
						{
							ctlForm.OnSequenceNext();
							return StartProcess("SOURCE_TUNE_CHECK", ctlForm.GetProcessParameters("SOURCE_TUNE_CHECK", "", false), "");
						}
						else
						{
							ctlForm.OnSequenceNext();
							return StartProcess("INSTRUMENT_TUNE", ctlForm.GetProcessParameters("INSTRUMENT_TUNE", "", false), "");
						}
					}
					else if ("INSTRUMENT_TUNE" == lastFnName)
					{
						//start the user shell protocol timer
						if (lastFnSucceeded)
						{
							ctlForm.OnSequenceNext();
							return StartProcess("CALIBRATE", ctlForm.GetProcessParameters("CALIBRATE", "", false), "");
						}
						else
						{
							ctlForm.OnFail("INSTRUMENT_TUNE", "SEQUENCE_FAILED", "");
							mode = ProcessMode.NONE;
							return true;
						}
					}
					else if ("CALIBRATE" == lastFnName)
					{
						//start the user shell protocol timer
						if (lastFnSucceeded)
						{
							ctlForm.OnSequenceNext();
							return StartProcess("SOURCE_TUNE", ctlForm.GetProcessParameters("SOURCE_TUNE", "", false), "");
						}
						else
						{
							ctlForm.OnFail("CALIBRATE", "SEQUENCE_FAILED", "");
							mode = ProcessMode.NONE;
							return true;
						}
					}
					else
					{
						// Note the SOURCE_TUNE_CHECK and SOURCE_TUNE can occur in different points of the sequence
						if ("SOURCE_TUNE_CHECK" == lastFnName)
						{
							//start the user shell protocol timer
							if (lastFnSucceeded)
							{
								// Method development takes precedence over system check. If
								// neither is enabled, control falls to OnComplete below.
								if (this.SequenceMethodDeveloper)
								{
									ctlForm.OnSequenceNext();
									return StartProcess("DEVELOP_METHOD", ctlForm.GetProcessParameters("DEVELOP_METHOD", "", false), "");
								}
								else if (this.SequenceSysCheck)
								{
									// System check is started by the form rather than through
									// StartProcess, so the sequence ends here with mode NONE and
									// no OnComplete.
									ctlForm.SysCheckStart();
									mode = ProcessMode.NONE;
									return true;
								}
							}
							else
							{
								ctlForm.OnSequenceNext();
								return StartProcess("SOURCE_TUNE", ctlForm.GetProcessParameters("SOURCE_TUNE", "", false), "");
							}
						}
						else if ("SOURCE_TUNE" == lastFnName)
						{
							//start the user shell protocol timer
							if (lastFnSucceeded)
							{
								if (this.SequenceMethodDeveloper)
								{
									ctlForm.OnSequenceNext();
									return StartProcess("DEVELOP_METHOD", ctlForm.GetProcessParameters("DEVELOP_METHOD", "", false), "");
								}
								else if (this.SequenceSysCheck)
								{
									ctlForm.SysCheckStart();
									mode = ProcessMode.NONE;
									return true;
								}
							}
							else
							{
								ctlForm.OnFail("SOURCE_TUNE", "SEQUENCE_FAILED", "");
								mode = ProcessMode.NONE;
								return true;
							}
						}
						else if ("DEVELOP_METHOD" == lastFnName)
						{
							// A successful DEVELOP_METHOD with no system check, or an unrecognised
							// lastFnName, falls through to OnComplete.
							if (lastFnSucceeded)
							{
								if (this.SequenceSysCheck)
								{
									ctlForm.SysCheckStart();
									mode = ProcessMode.NONE;
									return true;
								}
							}
							else
							{
								ctlForm.OnFail("DEVELOP_METHOD", "SEQUENCE_FAILED", "");
								mode = ProcessMode.NONE;
								return true;
							}
						}
					}
				}

					break;
			}

			//stop running - only if the NextFn doesn't throw back true and start a new function
			ctlForm.OnComplete();
			mode = ProcessMode.NONE;
			return true;
		}
	}
}
