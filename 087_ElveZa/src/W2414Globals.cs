namespace ElveZa
{
    using System;
    using System.Windows.Forms;
    using ElveZa.Remote;

    /// <summary>
    /// Global variables for the W2414 RI Detector.
    /// </summary>
    public class W2414Globals : RIGlobals
    {
        // *************** METHODS ***************

        #region W2414Globals methods 
        //**************************************************************
        /// <summary>
        /// Display the set external column temperature dialog.
        /// </summary>
        /// <param name="iRemoteRI">The RI detector interface.</param>
        /// <param name="setting">The current setting.</param>
        /// <returns>True if the value was set.</returns>
        //**************************************************************
        public static bool ShowSetExtColumnTemp(IRemoteW2414 iRemoteRI, string setting)
        {
            bool returnValue = false;

            try
            {
                // disable unless we are online
                if (iRemoteRI.IsOnLine)
                {
					// Calling F1HelpFilter to set/save helpID
					string preHelpId = null; 
					string preHelpSubId = null;
					// The current help IDs are captured here so they can be restored once the
					// dialog closes.
					F1HelpFilter.GetHelpID(ref preHelpId, ref preHelpSubId);
					// Popup the dialog
					ParameterForm dlg = new ParameterForm(Identity.Info().HelpSubFile + ".chm::", 
                        Identity.Info().HelpKeyword("set_ext_column_temperature_dialog"));
                    dlg.Text = Resources.GetString("SetExtColumnTemperature");

                    // OffIsZero lets 0 be accepted as off alongside the 30 to 150 range below.
                    dlg.OffIsZero = true;
                    dlg.Prompt = Resources.GetString("RIExtColumnTemperature");
                    dlg.Units = Resources.GetString("DegreeC");
                    // Allowed temperatures are 30 to 150 °C inclusive.
                    dlg.Minimum = 30.0f;
                    dlg.Maximum = 150.0f;

					dlg.Setting = setting;

                    // show the dialog
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // With OffIsZero set, a value of 0 stands for off, so zero disables the
                        // external column and any other value enables it.
                        bool enabled = (dlg.SettingValue == 0.0f) ? false : true;
                        // On off, the setting text is replaced with the Off enumeration value, and
                        // the instrument gets -1 rather than a parsed temperature.
                        if (dlg.SettingValue == 0.0f)
                            dlg.Setting = Resources.GetICSEnumeration(
                                "gBoolean", "BooleanOff_0B");

                        // set in instrument
                        iRemoteRI.SetExtColumnTemp(enabled,
                            enabled ? System.Convert.ToSingle(dlg.SettingInvariant, System.Globalization.CultureInfo.InvariantCulture) : -1.0f);
                    }

                    returnValue = true;
					 
					// Calling F1HelpFilter to reset helpID
					F1HelpFilter.SetPreviousHelpID(preHelpId, preHelpSubId);
				}
            }
            catch (Exception ex)
            {
				// Any failure from the dialog or the instrument call is logged and reported as
				// false.
				TraceLog.WriteException(ex);
                returnValue = false;
            }

            return returnValue;
        }
        #endregion W2414Globals methods 
    }
}
