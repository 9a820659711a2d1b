/*
 * Builds and refreshes an XML description of a TUV control panel's display. XmlInitialization
 * appends the control elements and the child slots (Text, Visible, Selection) that later code
 * writes. It must run before GetControlStatusXml, whose indexers would otherwise return null
 * nodes. Each GetControlStatusXml call parses the instrument's StatusXml and maps its state, lamp,
 * channel and alarm values into the shared PageControlsState and PageGeneralStatus nodes, then
 * returns the whole document XD as a string. These nodes persist between calls, so any value not
 * rewritten on a poll keeps its previous content.
 */
using System;
using System.Xml;
using System.Globalization;

using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
	/// <summary>
	/// Provides the interface for the TUV control.
	/// </summary>
	public class TUVCom : CoreTUVCom
	{
		#region constructors
		public TUVCom()
		{
		}
		#endregion

		#region Internal Initialization

		/// <summary>
		/// Each control gets only the child slots later written for it. For example,
		/// cwl_ChannelBAbsorbance gets both Text and Visible because it is filled in dual mode and
		/// hidden otherwise, while cl_ChannelAWaveUnits and cl_ChannelALabel get no children.
		/// </summary>
		protected override void XmlInitialization()
		{
			{
				//header info
				PageRoot["Name"].InnerText = "TUVControl";

				//control states
				PageControlsState.AppendChild(XD.CreateElement("crl_State"));
				PageControlsState.AppendChild(XD.CreateElement("crl_Alarm"));
				PageControlsState.AppendChild(XD.CreateElement("lsc_Lamp"));
				PageControlsState.AppendChild(XD.CreateElement("cwl_ChannelAAbsorbance"));
				PageControlsState.AppendChild(XD.CreateElement("cwl_ChannelAWave"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelAAbsUnits"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelAWaveUnits"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelALabel"));
				PageControlsState.AppendChild(XD.CreateElement("cwl_ChannelBAbsorbance"));
				PageControlsState.AppendChild(XD.CreateElement("cwl_ChannelBWave"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelBAbsUnits"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelBWaveUnits"));
				PageControlsState.AppendChild(XD.CreateElement("cl_ChannelBLabel"));

				//sub control state children
				PageControlsState["crl_State"].AppendChild(XD.CreateElement("Text"));
                PageControlsState["crl_Alarm"].AppendChild(XD.CreateElement("Text"));
                PageControlsState["lsc_Lamp"].AppendChild(XD.CreateElement("Selection"));
				PageControlsState["cwl_ChannelAAbsorbance"].AppendChild(XD.CreateElement("Text"));
				PageControlsState["cwl_ChannelAWave"].AppendChild(XD.CreateElement("Text"));
				PageControlsState["cl_ChannelAAbsUnits"].AppendChild(XD.CreateElement("Visible"));
				PageControlsState["cwl_ChannelBAbsorbance"].AppendChild(XD.CreateElement("Text"));
				PageControlsState["cwl_ChannelBAbsorbance"].AppendChild(XD.CreateElement("Visible"));
				PageControlsState["cwl_ChannelBWave"].AppendChild(XD.CreateElement("Text"));
				PageControlsState["cwl_ChannelBWave"].AppendChild(XD.CreateElement("Visible"));
				PageControlsState["cl_ChannelBAbsUnits"].AppendChild(XD.CreateElement("Visible"));
				PageControlsState["cl_ChannelBWaveUnits"].AppendChild(XD.CreateElement("Visible"));
				PageControlsState["cl_ChannelBLabel"].AppendChild(XD.CreateElement("Visible"));

				//general status
				PageGeneralStatus.AppendChild(XD.CreateElement("LampOn"));
			}

			base.XmlInitialization();
		}
		#endregion

		#region Control

		/// <summary>
		/// Returns the full page XML after updating it from the instrument, or null if anything
		/// throws. The flags start as offline, not exclusive and not in error, which is what the
		/// page reports when no interface is found.
		/// </summary>
		public string GetControlStatusXml(string systemname)
		{
			try
			{
				bool isOffline = true;
				bool isExclusive = false;
				bool isError = false;
				bool isLampOn = false;
				bool isLampNA = false;
				bool isLampError = false;
				bool isDataDual = false;

				// These resource texts are compared by plain string equality with values from the
				// status XML, so a state or lamp value matches only when the instrument reports
				// exactly the same text.
				string systemStateInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
				string systemStateIdle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
				string systemStateRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
				string systemStateError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
				// notConnected holds the Error_TUVError text shown in error states. defaultStatus
				// holds the not-connected text used when there is no interface.
				string notConnected = Resources.GetString("Error_TUVError");
				string defaultStatus = Resources.GetString("TUVControlPanel_NotConnected");
				string stateDelim = Resources.GetString("State_Delimiter");

				string lampOnStateText = Resources.GetICSEnumeration("tLampState", "LampOn_3");
				string lampOffStateText = Resources.GetICSEnumeration("tLampState", "LampOff_0");
				string lampLightingStateText = Resources.GetICSEnumeration("tLampState", "LampLighting_1");
				string lampWarmupStateText = Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
				string fidLcChromatogramText = Resources.GetICSEnumeration("tFunction", "Fid_LcChromatogram_1001");
				string noiseNullText = Resources.GetICSEnumeration("tFunctionTextID", "FidState_NoiseNull_140_0");

				IRemoteTUV iFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if(iFace != null)
				{
					string statusXml = iFace.StatusXml;
					{
						XmlDocument doc = new XmlDocument();
						// LoadXml throws on malformed XML, and each docElem[...] lookup returns
						// null for an absent element. A missing State, Lamp, ChannelA, LampHours
						// or similar node therefore ends in the catch with a null result.
						doc.LoadXml(statusXml);
						XmlNode docElem = doc.DocumentElement;

						string sState = docElem["State"].InnerText;
						string function = docElem["Function"].InnerText;
						string functionTextID = docElem["FunctionTextID"].InnerText;
						// The noise-null function text is blanked so it never appears in the state
						// line built below.
						if(functionTextID == noiseNullText)
						{
							functionTextID = "";
						}
						string position = docElem["FilterPosition"].InnerText;
                        string lampState = docElem["Lamp"].InnerText;
                        string ledMode = docElem["LedState"].InnerText;
                        XmlNode channelA = docElem["ChannelA"];

						isOffline = !iFace.IsOnLine;
						isExclusive = iFace.IsExclusive;

						//**** Lamp Life check here
						float lmpHoursThreshold = Convert.ToSingle(docElem["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
						// Lamp hours are parsed with the invariant culture, so the status must use
						// a dot as the decimal separator. An unparseable value throws, and the
						// method returns null.
						float lmpHours = Convert.ToSingle(docElem["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
						int warnings = 0;
						string lampLifeWarning = "";

						// The warning needs a positive threshold, so 0 disables it. For example,
						// 2100 hours against a threshold of 2000 counts one warning.
						if((lmpHours > lmpHoursThreshold) && (lmpHoursThreshold > 0.0f))
						{
							warnings++;
							lampLifeWarning = lampLifeWarning + Resources.GetString("TUVLampHoursWarning") + "\n";
						}


						isLampOn = lampState == lampOnStateText;
						// Any lamp text outside the four known states (off, lighting, warmup, on)
						// counts as a lamp error.
						isLampError = (lampState != lampOffStateText) && (lampState != lampLightingStateText) && (lampState != lampWarmupStateText) && (lampState != lampOnStateText);
                        // True only while online, not held exclusively and without a lamp error.
                        // It is passed to SetLampControl as isLampAvailable.
                        isLampNA = (!isOffline) && (!isExclusive) && (!isLampError);

                        // Multiwavelength channel A
                        bool showLampState = !isLampOn;
                        // Units are shown only while the lamp is on. Otherwise the absorbance
                        // field shows the raw lamp state text, so during warmup it reads the
                        // warmup text with no units.
                        PageControlsState["cl_ChannelAAbsUnits"]["Visible"].InnerText = showLampState ? "false" : "true";
                        if (showLampState)
                        {
                            // Lamp not on: show the lamp status instead of the absorbance
                            PageControlsState["cwl_ChannelAAbsorbance"]["Text"].InnerText = lampState;
                        }
                        else
                        {
                            PageControlsState["cwl_ChannelAAbsorbance"]["Text"].InnerText = channelA["Absorbance"].InnerText;
                        }
                        PageControlsState["cwl_ChannelAWave"]["Text"].InnerText = channelA["Wavelength"].InnerText;

                        isDataDual = docElem["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");

                        // ChannelB is read only when DataMode matches the DataDual_4 text, so
                        // single-mode status may omit it.
                        if (isDataDual)
                        {
                            // Multiwavelength channel B 
                            XmlNode channelB = docElem["ChannelB"];
                            PageControlsState["cl_ChannelBAbsUnits"]["Visible"].InnerText = showLampState ? "false" : "true";
                            if (showLampState)
                            {
                                // Lamp not on: show the lamp status instead of the absorbance
                                PageControlsState["cwl_ChannelBAbsorbance"]["Text"].InnerText = lampState;
                            }
                            else
                            {
                                PageControlsState["cwl_ChannelBAbsorbance"]["Text"].InnerText = channelB["Absorbance"].InnerText;
                            }
                            PageControlsState["cwl_ChannelBWave"]["Text"].InnerText = channelB["Wavelength"].InnerText;
                        }
                        // Called in both modes, so channel B fields are hidden in single mode.
                        // Their Text values are not cleared and keep whatever the last dual-mode
                        // poll wrote.
                        SetChannelBVisibility(isDataDual);
                        SetLampControl(isLampOn, isLampNA, isLampError);

                        PageControlsState["lsc_Lamp"]["Selection"].InnerText = LEDHelper(ledMode);

						// In the error state the state line always shows notConnected. The alarm
						// shows the LedAlarm text when non-empty, else notConnected as well.
						// isError later makes the alarm text the status message.
						if(sState == systemStateError)
						{
							XmlNode alarm = docElem["LedAlarm"];
							if(alarm["Text"].InnerText != "")
							{
								SetStateText(notConnected);
								SetAlarmText(alarm["Text"].InnerText);
							}
							else
							{
								SetStateText(notConnected);
								SetAlarmText(notConnected);
							}
							isError = true;
						}
						else if(sState == systemStateRunning)
						{
							// While running, any function other than the LC chromatogram is shown
							// as function, delimiter and function text.
							if(function != fidLcChromatogramText)
							{
								SetStateText(function + stateDelim + functionTextID);
							}
							else
							{
								string mbfString = docElem["MbfCountdown"].InnerText;
								double mbfValue = 0.0;
								// TryParse does not throw, so empty or malformed text counts like
								// zero. For example, "12.5" shows the state plus the function
								// text, while "0" or unparseable text shows the state alone.
								bool mbfOK = double.TryParse(mbfString, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out mbfValue);
								if(mbfOK && (mbfValue > 0.0))
								{
									SetStateText(sState + stateDelim + functionTextID );
								}
								else
								{
									SetStateText(sState);
								}
							}

						}
						else if(sState == systemStateInitializing)
						{
							// Shows only the function text, which is empty when it was the
							// noise-null value.
							SetStateText(functionTextID );
						}
						else if(sState == systemStateIdle )
						{
							SetStateText("");
						}
						else
						{
							SetStateText(sState);
						}
					}
				}
				else
				{
					// Without an interface the lamp LED is forced off and the default text is
					// shown. The channel fields keep their previous values.
					PageControlsState["lsc_Lamp"]["Selection"].InnerText = LEDHelper(LED.Mode.Off);
					isOffline = true;
					SetStateText(defaultStatus);
				}

				// Offline, Exclusive, Error and StatusMessage are not added by XmlInitialization,
				// so they must already exist in PageGeneralStatus. Otherwise indexing returns null
				// and the call returns null.
				PageGeneralStatus["Offline"].InnerText = isOffline ? "true" : "false";
				PageGeneralStatus["Exclusive"].InnerText = isExclusive ? "true" : "false";
				PageGeneralStatus["Error"].InnerText = isError ? "true" : "false";

				if(isError)
				{
					PageGeneralStatus["StatusMessage"].InnerText = PageControlsState["crl_Alarm"]["Text"].InnerText;
				}
				else
				{
					PageGeneralStatus["StatusMessage"].InnerText = PageControlsState["crl_State"]["Text"].InnerText;
                    // StatusMessage is copied before the alarm is cleared. Outside error states
                    // the alarm is blanked on every poll, while an error keeps it until the next
                    // non-error poll.
                    SetAlarmText("");
				}

				return XD.OuterXml;
			}
			catch(Exception exp)
			{
				// Writes happen in place, so an exception midway can leave the page partly updated
				// even though null is returned.
				Console.WriteLine("EXCEPTION TUV GetControlStatusXml(): " + exp.Message);
				TraceLog.WriteException(exp);
			}
			return null;
		}

		/// <summary>
		/// Writes the Text child that XmlInitialization created under crl_State; SetAlarmText does
		/// the same for crl_Alarm.
		/// </summary>
		private void SetStateText(string text)
		{
			PageControlsState["crl_State"]["Text"].InnerText = text;
		}
		private void SetAlarmText(string text)
		{
			PageControlsState["crl_Alarm"]["Text"].InnerText = text;
		}

        /// <summary>
        /// All five channel B display fields share one visibility value, written as lowercase true
        /// or false.
        /// </summary>
        private void SetChannelBVisibility(bool dual)
        {
            string visibleText = dual ? "true" : "false";
            PageControlsState["cwl_ChannelBAbsorbance"]["Visible"].InnerText = visibleText;
            PageControlsState["cwl_ChannelBWave"]["Visible"].InnerText = visibleText;
            PageControlsState["cl_ChannelBAbsUnits"]["Visible"].InnerText = visibleText;
            PageControlsState["cl_ChannelBWaveUnits"]["Visible"].InnerText = visibleText;
            PageControlsState["cl_ChannelBLabel"]["Visible"].InnerText = visibleText;
        }

        private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampError)
		{
            // bool.ToString writes True or False with capitals, unlike the lowercase flags written
            // by GetControlStatusXml.
            PageGeneralStatus["LampOn"].InnerText = isLampOn.ToString();
        }
        #endregion
	}
}
