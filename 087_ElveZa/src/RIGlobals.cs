/*
 * Static helpers that let an instrument console drive a remote RI unit through IRemoteRI. One
 * helper enables the auto-zero toolbar button from an XML status node, and another forwards an
 * auto-zero request. Three open dialogs for the recycle valve, polarity and flow cell temperature,
 * and send the user's choice only when the dialog returns OK. The static constructor builds the
 * shared help-file path from the identity info, and every dialog uses that path. Each public
 * method catches exceptions and writes them to TraceLog instead of throwing.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;

using ElveZa.Remote;



namespace ElveZa
{
    public class RIGlobals
    {
        private const string StatusIsExclusive = "IsExclusive";
        private const string BooleanTrue = "true";
        private const string HelpSeparator = "::";
        /// <summary>
        /// Values written to and read back from RadioParameterForm.Setting: a true state maps to 1
        /// and a false state to 0.
        /// </summary>
        private const int RecycleValveOpen = 1;
        private const int RecycleValveClosed = 0;
        private const int PolarityPositive = 1;
        private const int PolarityNegative = 0;
        /// <summary>
        /// Flow cell temperature bounds in degrees C, passed to the form as its Minimum and
        /// Maximum.
        /// </summary>
        private const float FlowCellMinimum = 30f;
        private const float FlowCellMaximum = 55f;

        /// <summary>
        /// Stays null unless the identity is non-null and valid.
        /// </summary>
        private static string helpFile = null;
        private static IdentityInfo identityInfo = Identity.Info();
        private static bool validIdentity = false;

        /// <summary>
        /// Protected so that the class is not created directly; all its working members are static.
        /// </summary>
        protected RIGlobals() {}
        #region Public Members

        static RIGlobals()
        {
            #region Help
            identityInfo = Identity.Info();
            validIdentity = (identityInfo != null) && identityInfo.IsValid;
            if (validIdentity)
            {
                // A HelpSubFile of "X" gives "X.chm::", and each dialog is given this path with
                // its own help keyword.
                helpFile = identityInfo.HelpSubFile + ".chm" + HelpSeparator;
            }
            #endregion
        }
        // Setting the state of the AutozeroButton
        public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                // XmlNode's indexer returns null for a missing child, so a status without
                // IsExclusive throws here; the catch logs it and leaves the button as it was.
                bool isExclusive = (XmlStatusRoot[StatusIsExclusive].InnerText == BooleanTrue);
                // The button is enabled only when the unit is online and not held exclusively.
                bool isEnabled = !(isOffLine || isExclusive);
                toolBar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, isEnabled, instID);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        // Do an auto-zero
        public static void AutoZero(IRemoteRI iRemote)
        {
            try
            {   				
                iRemote.Autozero();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        // Set recycle valve
        public static void SetRecycle(IRemoteRI iRemote, bool currentRecycle)
        {
            try
            {
                RadioParameterForm recycleForm = new RadioParameterForm(helpFile, identityInfo.HelpKeyword("set_recycle_valve_dialog"));
                recycleForm.AutoScaleMode = AutoScaleMode.Font;
                recycleForm.Text = Resources.GetString("RI_SetRecyclePrompt");
                recycleForm.Prompt = Resources.GetString("RISchematic_ValvePosition");
                recycleForm.Option1 = Resources.GetString("RISchematic_Waste");
                recycleForm.Option2 = Resources.GetString("RISchematic_Recycle");
                // Preselects the valve's current position.
                recycleForm.Setting = (currentRecycle? RecycleValveOpen : RecycleValveClosed);
                            
                if (recycleForm.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling sends nothing to the unit.
                    iRemote.SetRecycleValve(recycleForm.Setting == RecycleValveOpen);
                }			        
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        public static void SetPolarity(IRemoteRI iRemote, bool currentPolarity) 
        {
            try
            {
                RadioParameterForm polarityForm = new RadioParameterForm(helpFile, identityInfo.HelpKeyword("set_polarity_dialog"));
                polarityForm.AutoScaleMode = AutoScaleMode.Font;
                polarityForm.Text = Resources.GetString("SetPolarityTitle");
                polarityForm.Prompt = Resources.GetString("SetPolarityPrompt");
                polarityForm.Option1 = Resources.GetString("PolarityNegative");
                polarityForm.Option2 = Resources.GetString("PolarityPositive");
				// Preselects the current polarity.
				polarityForm.Setting = (currentPolarity ? PolarityPositive : PolarityNegative);
				            
                if (polarityForm.ShowDialog() == DialogResult.OK)
                {
					// As with the valve, only OK sends the choice.
					iRemote.SetPolarity(polarityForm.Setting == PolarityPositive);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
		}

		public static bool ShowSetFlowCellTemp(IRemoteRI iRemoteRI, string setting)
		{
			bool result = false;
			try
			{
				// When offline, no dialog is shown and the method returns false.
				if (iRemoteRI.IsOnLine)
				{
                    // Save the help state so it can be restored once the dialog closes.
                    string helpID = null, helpRoot = null;
                    F1HelpFilter.GetHelpID(ref helpID, ref helpRoot);

					ParameterForm setFlowCellTemp = new ParameterForm(helpFile, identityInfo.HelpKeyword("set_flow_cell_temperature_dialog"));
					setFlowCellTemp.Text = Resources.GetString("SetFlowCellTemperature");

					setFlowCellTemp.OffIsZero = true;
					setFlowCellTemp.Prompt = Resources.GetString("RIFlowCellTemperature");
					setFlowCellTemp.Units = Resources.GetString("DegreeC");
					setFlowCellTemp.Minimum = FlowCellMinimum;
					setFlowCellTemp.Maximum = FlowCellMaximum;
					setFlowCellTemp.Setting = setting;

					if (setFlowCellTemp.ShowDialog() == DialogResult.OK)
					{
						// With OffIsZero set, a value of 0 means the heater is switched off.
						bool enableFlowCellTemp = (setFlowCellTemp.SettingValue != 0);
						if (setFlowCellTemp.SettingValue == 0) 
							setFlowCellTemp.Setting = Resources.GetICSEnumeration("gBoolean","BooleanOff_0B");
						// The invariant culture keeps parsing independent of the UI locale's
						// decimal separator. When the heater is disabled, -1 is sent in place of a
						// temperature.
						iRemoteRI.SetFlowCellTemp(enableFlowCellTemp, enableFlowCellTemp? Convert.ToSingle(setFlowCellTemp.SettingInvariant, System.Globalization.CultureInfo.InvariantCulture) : -1);
					}
					// True whenever the unit was online, even if the user cancelled.
					result = true;
                
                    // Not reached if an exception is thrown above, so the saved help state is not
                    // restored in that case.
                    F1HelpFilter.SetPreviousHelpID(helpID, helpRoot);
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
				result = false;
			}
			return result;
		}

        #endregion
	}
}
