/*
 * Bridges a control-panel page to an ISM instrument, which each method looks up by system name.
 * CoreISMCom turns commands (reset, flow, solvent valves, pump prime, seal wash, stop) into calls
 * on that instrument. It checks the instrument's exclusive flag, and for some commands its status
 * or configuration XML, before each call. Every method logs what it was asked to do and logs any
 * exception without rethrowing it. ISMCom builds the page's XML skeleton once in
 * XmlInitialization. GetControlStatusXml then rewrites that same shared document from the
 * instrument's status XML on every poll and returns it serialized.
 */
using System;
using System.Text;
using System.Xml;

using System.Threading;
using System.Globalization;

using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

using System.Reflection;

namespace MisaFen
{
	/// <summary>
	/// Command half of the panel; each public method follows the same pattern: log the request,
	/// fetch the instrument, check the guard flags, then issue one remote call or log why not.
	/// </summary>
	public class CoreISMCom : InstrCom
	{
		/// <summary>
		/// Sealed, so subclasses cannot change where the page configuration comes from.
		/// </summary>
		protected sealed override string PageConfigFilename
		{
			get
			{
				// GetType returns the runtime type, so for an ISMCom instance this is the simple
				// name of the assembly that defines ISMCom.
				return base.GetType().Assembly.GetName().Name;
			}
		}

		//----------------------------------------------------------
		// reset

		public void ResetInstrument(string systemname)
		{
			// The whole body sits in a try so that a failed lookup, cast or remote call only
			// produces a log entry; callers get no return value or exception to tell them the
			// reset did not happen.
			try
			{
				LCCLogging.LogMessage(string.Format("ResetInstrument(systemname={0})", systemname), "ISMCom");

				// The lookup result is cast straight to IRemoteISM; an instrument of another kind
				// raises InvalidCastException, which the catch below logs.
				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				// While the instrument is held exclusively, commands from this panel are refused
				// and only a log line records it.
				if (!instrument.IsExclusive)
				{
					instrument.ResetInstrument();
				}
				else
				{
					LCCLogging.LogMessage("Failed to ResetInstrument because IsExclusive=true", "ISMCom");
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged under the "ISMCom" category and swallowed.
				LCCLogging.LogException(e, "ISMCom");
			}
		}

		//----------------------------------------------------------

		public void SetFlowParameters(string systemname, float flowRate, float percentA, float percentB, float percentC, float percentD)
		{
			try
			{
				LCCLogging.LogMessage(string.Format("SetFlowParameters(systemname={0}, flowRate={1}, pA={2}, pB={3}, pC={4}, pD={5})", systemname, flowRate, percentA, percentB, percentC, percentD), "ISMCom");

				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				if (!instrument.IsExclusive)
				{
					// Flow rate and the four composition percentages go to the instrument exactly
					// as given; nothing here checks ranges or that A+B+C+D adds up to 100.
					instrument.SetFlow(flowRate, percentA, percentB, percentC, percentD);
				}
				else
				{
					LCCLogging.LogMessage("Failed to SetFlowParameters because IsExclusive=true", "ISMCom");
				}
			}
			catch (Exception e)
			{
				LCCLogging.LogException(e, "ISMCom");
			}
		}

		//----------------------------------------------------------

		public void SetSolventSelectionValvePosition(string systemname, int valve, int selection)
		{
			try
			{
				LCCLogging.LogMessage(string.Format("SetSolventSelectionValvePosition(systemname={0}, valve={1}, selection={2})", systemname, valve, selection), "ISMCom");

				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				XmlDocument doc = new XmlDocument();
				// Support for a valve is read from the instrument's configuration XML rather than
				// its status, and is fetched fresh on every call.
				doc.LoadXml(instrument.ConfigurationXml);


				bool isSupported = false;
				// Placeholder enum value; it reaches the instrument only if isSupported becomes
				// true, which happens only inside one of the four branches below.
				ISM_SOLVENTS solvent = (ISM_SOLVENTS)(-1);


				// valve 0..3 selects solvent line A..D. For example, valve 2 with
				// SolventSelectionValveCPositionCount "6" gives ISM_SOLVENT_C and isSupported
				// true, while a count of "0" marks the line unsupported.
				if (valve == 0)
				{
					solvent = ISM_SOLVENTS.ISM_SOLVENT_A;
					// A missing element makes the indexer return null and a non-numeric count
					// makes int.Parse throw; either way the catch logs the exception and nothing
					// is sent.
					isSupported = (int.Parse(doc.DocumentElement["SolventSelectionValveAPositionCount"].InnerText) != 0);
				}
				else if (valve == 1)
				{
					solvent = ISM_SOLVENTS.ISM_SOLVENT_B;
					isSupported = (int.Parse(doc.DocumentElement["SolventSelectionValveBPositionCount"].InnerText) != 0);
				}
				else if (valve == 2)
				{
					solvent = ISM_SOLVENTS.ISM_SOLVENT_C;
					isSupported = (int.Parse(doc.DocumentElement["SolventSelectionValveCPositionCount"].InnerText) != 0);
				}
				else if (valve == 3)
				{
					solvent = ISM_SOLVENTS.ISM_SOLVENT_D;
					isSupported = (int.Parse(doc.DocumentElement["SolventSelectionValveDPositionCount"].InnerText) != 0);
				}

				// Also reached for any valve outside 0..3, since isSupported keeps its initial
				// false.
				if (!isSupported)
				{
					LCCLogging.LogMessage(string.Format("Failed to SetSolventSelectionValvePosition because specified solvent line not supported"), "ISMCom");

				}
				else
				{
					if (!instrument.IsExclusive)
					{
						// selection is passed through unchanged; the valve's position count is
						// only tested for zero, not used to bound selection.
						instrument.SetSolventSelectionValvePosition(solvent, selection);
					}
					else
					{
						LCCLogging.LogMessage("Failed to SetSolventSelectionValvePosition because IsExclusive=true", "ISMCom");
					}
				}
			}
			catch (Exception e)
			{
				LCCLogging.LogException(e, "ISMCom");
			}
		}

		//----------------------------------------------------------

		public void PrimePump(string systemname, float duration, bool[] SolventA, bool[] SolventB, bool[] SolventC, bool[] SolventD)
		{
			try
			{
				LCCLogging.LogMessage(string.Format("PrimePump(systemname={0}, duration={1}, SolventA={2}, SolventB={3})", systemname, duration, SolventA, SolventB), "ISMCom");

				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				// Status is read only when the instrument is not exclusive, so no status query is
				// made for a refused command.
				if (!instrument.IsExclusive)
				{
					XmlDocument statusDoc = new XmlDocument();
					statusDoc.LoadXml(instrument.StatusXml);
					XmlNode statusRootNode = statusDoc.DocumentElement;

					// Priming is started only if the instrument's current function is not already
					// the prime function; a second call during a prime does nothing and logs
					// nothing.
					if (statusRootNode["Function"].InnerText != this.Resources.GetICSEnumeration("tFunction", "FunctionPrime_1002"))
					{
						// The ISM's contract primes the lines of one selection (PrimePump(duration, lines, sealWash)).
						instrument.PrimePump(duration, SolventA, false);
					}
				}
				else
				{
					LCCLogging.LogMessage("Failed to PrimePump because IsExclusive=true", "ISMCom");
				}
			}
			catch (Exception e)
			{
				LCCLogging.LogException(e, "ISMCom");
			}
		}

		//----------------------------------------------------------

		public void PrimeSealWash(string systemname)
		{
			try
			{
				LCCLogging.LogMessage(string.Format("PrimeSealWash(systemname={0})", systemname), "ISMCom");

				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				// Unlike the other commands, this one also requires the instrument to be online,
				// and both conditions are checked on every call.
				if (instrument.IsOnLine && !instrument.IsExclusive)
				{
					XmlDocument statusDoc = new XmlDocument();
					// Seal-wash state comes from PumpStatusXml, a different document from the
					// StatusXml used for priming checks.
					statusDoc.LoadXml(instrument.PumpStatusXml);
					XmlNode statusRootNode = statusDoc.DocumentElement;

					// The state text is compared with the localized enumeration string, so both
					// sides must come from the same resource set for the match to work.
					string state = statusRootNode["SealWashPumpState"].InnerText;
					string primingString = this.Resources.GetICSEnumeration("tSealWashPumpState", "SealWashPumpStatePriming_2");
					bool priming = (state == primingString);
				    
					// Acts as a toggle: if the seal-wash pump is priming, the call turns seal wash
					// off; in any other state it turns it on.
					if (!priming)
					{
						instrument.SetSealWash(true);
					}
					else
					{
						instrument.SetSealWash(false);
					}
				}
				else
				{
					// Both checks run independently, so an instrument that is exclusive and
					// offline produces two log lines.
					if (instrument.IsExclusive)
					{
						LCCLogging.LogMessage("Failed to PrimeSealWash because IsExclusive=true", "ISMCom");
					}

					if (!instrument.IsOnLine)
					{
						LCCLogging.LogMessage("Failed to PrimeSealWash because IsOnline=false", "ISMCom");
					}
				}
			}
			catch (Exception e)
			{
				LCCLogging.LogException(e, "ISMCom");
			}
		}

		//----------------------------------------------------------

		public void StopPump(string systemname)
		{
			try
			{
				LCCLogging.LogMessage(string.Format("StopPump(systemname={0})", systemname), "ISMCom");

				IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

				// Sent without the exclusive or online checks the other commands use, so a stop
				// request is always passed to the instrument.
				instrument.StopPump();
			}
			catch (Exception e)
			{
				LCCLogging.LogException(e, "ISMCom");
			}
		}
	}

	/// <summary>
	/// Status half of the panel: it owns the page document layout and fills it from the
	/// instrument's status on each poll.
	/// </summary>
	public class ISMCom : CoreISMCom
	{
		public ISMCom()
			: base() { }

		//----------------------------------------------------------

		protected override void XmlInitialization()
		{
			// Adds this panel's nodes to the page document. Each control gets a child element
			// (Text, Error or Selection) because GetControlStatusXml writes through two-level
			// indexers such as PageControlsState["csl_A"]["Selection"], which would hit a null
			// reference if these children were missing.
			PageRoot["Name"].InnerText = "ISMControl";

			PageGeneralStatus.AppendChild(XD.CreateElement("IsPriming"));
			PageGeneralStatus.AppendChild(XD.CreateElement("IsSealWashActive"));

			PageControlsState.AppendChild(XD.CreateElement("crl_State"));

			PageControlsState.AppendChild(XD.CreateElement("lsc_Flow"));
			PageControlsState.AppendChild(XD.CreateElement("crl_PressureStatus"));
			PageControlsState.AppendChild(XD.CreateElement("cl_PressureUnits"));
			PageControlsState.AppendChild(XD.CreateElement("cwl_FlowStatus"));
			PageControlsState.AppendChild(XD.CreateElement("cl_FlowUnits"));

			PageControlsState.AppendChild(XD.CreateElement("cwl_CompA"));
			PageControlsState.AppendChild(XD.CreateElement("cwl_CompB"));
			PageControlsState.AppendChild(XD.CreateElement("cwl_CompC"));
			PageControlsState.AppendChild(XD.CreateElement("cwl_CompD"));

			PageControlsState.AppendChild(XD.CreateElement("csl_A"));
			PageControlsState.AppendChild(XD.CreateElement("csl_B"));
			PageControlsState.AppendChild(XD.CreateElement("csl_C"));
			PageControlsState.AppendChild(XD.CreateElement("csl_D"));

			// crl_State has both Text and Error, since the status poll writes either the state
			// message or the error message together with an error flag.
			PageControlsState["crl_State"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["crl_State"].AppendChild(XD.CreateElement("Error"));

			PageControlsState["lsc_Flow"].AppendChild(XD.CreateElement("Selection"));

			PageControlsState["crl_PressureStatus"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cl_PressureUnits"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cwl_FlowStatus"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cl_FlowUnits"].AppendChild(XD.CreateElement("Text"));

			PageControlsState["cwl_CompA"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cwl_CompB"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cwl_CompC"].AppendChild(XD.CreateElement("Text"));
			PageControlsState["cwl_CompD"].AppendChild(XD.CreateElement("Text"));

			PageControlsState["csl_A"].AppendChild(XD.CreateElement("Selection"));
			PageControlsState["csl_B"].AppendChild(XD.CreateElement("Selection"));
			PageControlsState["csl_C"].AppendChild(XD.CreateElement("Selection"));
			PageControlsState["csl_D"].AppendChild(XD.CreateElement("Selection"));


            // The base initialization runs after this panel's nodes are appended.
            base.XmlInitialization();


		}

		//----------------------------------------------------------

		public string GetControlStatusXml(string systemname)
		{
            // Must be called after XmlInitialization; otherwise the page indexers return null, the
            // exception is caught, and the method returns null.
            Console.WriteLine("ISM GetControlStatusXml()");

            try
            {

                // Defaults used when no instrument is found: offline, not exclusive, no error.
                bool offline = true;
                bool exclusive = false;
                bool error = false;
                string statemessage = "";
                string errormessage = "";

                bool isSealWashActive = false;

                IRemoteISM instrument = (IRemoteISM)GetInstrumentInterface(systemname);

                // A null instrument takes the not-connected branch below instead of throwing.
                if (instrument != null)
                {
                    string statuszmlite = instrument.StatusXml;

                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.LoadXml(statuszmlite);
                    XmlNode statusRootNode = statusDoc.DocumentElement;

                    // holds the LED error text
                    XmlNode ledAlarm = statusRootNode["LedAlarm"];

                    offline = !instrument.IsOnLine;
                    // The exclusive flag is taken from the status XML text, not from the
                    // IsExclusive property; bool.Parse accepts "true"/"false" in any case and
                    // throws on anything else, which makes the method return null.
                    exclusive = bool.Parse(statusRootNode["IsExclusive"].InnerText);

                    // Is IsSealWashActive by determining state of the SealWash pump
                    isSealWashActive = (statusRootNode["SealWashPumpState"].InnerText == this.Resources.GetICSEnumeration("tSealWashPumpState", "SealWashPumpStatePriming_2"));

                    // Is IsPriming by determining system function
                    if (statusRootNode["Function"].InnerText != this.Resources.GetICSEnumeration("tFunction", "FunctionPrime_1002"))
                    {
                        // IsPriming uses the same prime-function comparison that PrimePump uses to
                        // decide whether to start a prime.
                        PageGeneralStatus["IsPriming"].InnerText = "false";
                    }
                    else
                    {
                        PageGeneralStatus["IsPriming"].InnerText = "true";
                    }

                    // Flow units are fixed text; the flow value itself is copied verbatim from the
                    // status.
                    PageControlsState["cl_FlowUnits"]["Text"].InnerText = "mL/min";
                    PageControlsState["cwl_FlowStatus"]["Text"].InnerText = statusRootNode["Flow"].InnerText;

                    // Composition values are copied as the instrument formats them, without any
                    // parsing or localization.
                    PageControlsState["cwl_CompA"]["Text"].InnerText = statusRootNode["CompositionA"].InnerText;
                    PageControlsState["cwl_CompB"]["Text"].InnerText = statusRootNode["CompositionB"].InnerText;
                    PageControlsState["cwl_CompC"]["Text"].InnerText = statusRootNode["CompositionC"].InnerText;
                    PageControlsState["cwl_CompD"]["Text"].InnerText = statusRootNode["CompositionD"].InnerText;

                    // interpret 1 - 6  as 0 - 5
                    // resets selection combo boxes even if they are not supported


                    // reset solvent valves to default position 0
                    // this will prevent combo boxes remain blank when instrument is offline
                    // and modules are replaced with alternate configurations
                    try
                    {
                        PageControlsState["csl_A"]["Selection"].InnerText = "0";
                        PageControlsState["csl_B"]["Selection"].InnerText = "0";
                        PageControlsState["csl_C"]["Selection"].InnerText = "0";
                        PageControlsState["csl_D"]["Selection"].InnerText = "0";

                        // set from dom
                        int sel;

                        // Valve positions are 1-based in the status and 0-based in the page.
                        // Position "3" becomes selection "2", while "0" or "7" give -1 or 6 and
                        // leave the default "0". If a Parse throws, for example on B, then A keeps
                        // its value and B, C and D keep "0", because the empty catch ends the
                        // block.
                        sel = int.Parse(statusRootNode["SolventSelectionValveAPosition"].InnerText) - 1;
                        if (sel <= 5 && sel >= 0)
                        {
                            PageControlsState["csl_A"]["Selection"].InnerText = sel.ToString(); 
                        }

                        sel = int.Parse(statusRootNode["SolventSelectionValveBPosition"].InnerText) - 1;
                        if (sel <= 5 && sel >= 0)
                        {
                            PageControlsState["csl_B"]["Selection"].InnerText = sel.ToString(); 
                        }

                        sel = int.Parse(statusRootNode["SolventSelectionValveCPosition"].InnerText) - 1;
                        if (sel <= 5 && sel >= 0)
                        {
                           PageControlsState["csl_C"]["Selection"].InnerText = sel.ToString(); 
                        }

                        sel = int.Parse(statusRootNode["SolventSelectionValveDPosition"].InnerText) - 1;
                        if (sel <= 5 && sel >= 0)
                        {
                            PageControlsState["csl_D"]["Selection"].InnerText = sel.ToString(); 
                        }

                    }
                    catch
                    {
                    }

                    // localization of Culture
                    if (AcquityResources.Culture == "zh-CHS")
                    {
                        // The legacy names zh-CHS and zh-CHT are mapped to specific cultures; any
                        // other value is used directly. This changes the calling thread's culture,
                        // and the change remains after the method returns.
                        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("zh-CN");
                    }
                    else if (AcquityResources.Culture == "zh-CHT")
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("zh-TW");
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(AcquityResources.Culture);
                    }

                    // The UI culture is set separately, from the neutral culture setting.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture);

                    // Pressure units are reset before the pressure is localized, so the value text
                    // and the units label below come from the same setting.
                    ElveZa.Globals.ResetPressureUnits();

                    // sets text and units
                    PageControlsState["crl_PressureStatus"]["Text"].InnerText = ElveZa.Globals.LocalizePressure(statusRootNode["Pressure"].InnerText);
                    PageControlsState["cl_PressureUnits"]["Text"].InnerText = ElveZa.Globals.PressureUnits;

                    // Set the LED State
                    PageControlsState["lsc_Flow"]["Selection"].InnerText = LEDHelper(statusRootNode["LedState"].InnerText);

                    // parse the status XML to determine specific state
                    if (statusRootNode["State"].InnerText == this.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                    {
                        // Only this branch sets error, so only the instrument's error state puts
                        // the error text on the page and marks it as an error.
                        error = true;
                        // The LED alarm text is used when it is not empty; otherwise the generic
                        // error-state text is shown.
                        if (ledAlarm["Text"].InnerText != "")
                        {
                            statemessage = this.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            errormessage = ledAlarm["Text"].InnerText;
                        }
                        else
                        {
                            statemessage = this.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            errormessage = this.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                        }
                    }
                    else if (statusRootNode["State"].InnerText == this.Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"))
                    {
                        if (statusRootNode["Function"].InnerText != this.Resources.GetICSEnumeration("tFunction", "FunctionInject_1001"))
                        {
                            // While running any function other than inject, the message joins
                            // function and text id. For example, a Function of X with a
                            // FunctionTextID of Y gives "X: Y". During inject the bare state text
                            // is shown instead.
                            statemessage = statusRootNode["Function"].InnerText + ": " + statusRootNode["FunctionTextID"].InnerText;
                        }
                        else
                        {
                            statemessage = statusRootNode["State"].InnerText;
                        }
                    }
                    else if (statusRootNode["State"].InnerText == this.Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"))
                    {
                        // While initializing, the message is the function text id on its own.
                        statemessage = statusRootNode["FunctionTextID"].InnerText;
                    }
                    else if (statusRootNode["State"].InnerText == this.Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"))
                    {
                        // When idle, a message is shown only during equilibration or automatic
                        // prime; any other idle function clears the message.
                        if (statusRootNode["Function"].InnerText == this.Resources.GetICSEnumeration("tFunction", "FunctionEquilibration_1009") ||
                            statusRootNode["Function"].InnerText == this.Resources.GetICSEnumeration("tFunction", "FunctionAutomaticPrime_1010"))
                        {
                            statemessage = statusRootNode["FunctionTextID"].InnerText;
                        }
                        else
                        {
                            statemessage = "";
                        }
                    }
                    else if (statusRootNode["State"].InnerText == this.Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2"))
                    {
                        if (statusRootNode["Function"].InnerText == this.Resources.GetICSEnumeration("tFunction", "FunctionEquilibration_1009") ||
                            statusRootNode["Function"].InnerText == this.Resources.GetICSEnumeration("tFunction", "FunctionAutomaticPrime_1010"))
                        {
                            statemessage = statusRootNode["FunctionTextID"].InnerText;
                        }
                        else if (statusRootNode["FunctionTextID"].InnerText == this.Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDSynchronizingStartOfRun_300"))
                        {
                            // While getting ready, the start-of-run synchronization text id is
                            // shown in addition to the equilibration and automatic-prime cases.
                            statemessage = statusRootNode["FunctionTextID"].InnerText;
                        }
                        else
                        {
                            statemessage = "";
                        }
                    }
                    else
                    {
                        // Any other state is shown as its raw state text.
                        statemessage = statusRootNode["State"].InnerText;
                    }
                }
                else 
                {
                    // In the not-connected case error stays false, so the page shows statemessage
                    // (the error-state text) with Error "false", and the LED is forced off.
                    PageControlsState["lsc_Flow"]["Selection"].InnerText = LEDHelper(LED.Mode.Off);
                    offline = true;
                    statemessage = this.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    errormessage = this.Resources.GetString("ISMControlPanel_NotConnected");
                }


                // An error puts errormessage in the state control; otherwise statemessage goes
                // there. The side-bar status message below copies whichever one was chosen.
                if (error)
                {
                    PageControlsState["crl_State"]["Text"].InnerText = errormessage;
                    PageControlsState["crl_State"]["Error"].InnerText = "true";
                }
                else
                {
                    PageControlsState["crl_State"]["Text"].InnerText = statemessage;
                    PageControlsState["crl_State"]["Error"].InnerText = "false";
                }

                // These flags are written on every poll, including the not-connected case, so
                // values from an earlier poll never remain.
                PageGeneralStatus["Offline"].InnerText = offline ? "true" : "false";
                PageGeneralStatus["Exclusive"].InnerText = exclusive ? "true" : "false";
                PageGeneralStatus["Error"].InnerText = error ? "true" : "false";
                PageGeneralStatus["IsSealWashActive"].InnerText = isSealWashActive ? "true" : "false";

                // set the Control Panel Side Bar 
                PageGeneralStatus["StatusMessage"].InnerText = PageControlsState["crl_State"]["Text"].InnerText;

                // Returns the whole shared page document serialized, not only the nodes updated in
                // this call.
                return XD.OuterXml;

            } 
            
            catch(Exception ex)
            {
                Console.WriteLine("EXCEPTION ISM GetControlStatusXml(): "+ex.Message);
                TraceLog.WriteException(ex);
            }

            // Reached only after an exception, which has been written to the console and the trace
            // log.
            return null;
        }

	}
}
