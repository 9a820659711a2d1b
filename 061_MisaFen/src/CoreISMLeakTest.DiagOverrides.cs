/*
 * Runs the isocratic solvent manager leak test from a diagnostic dialog, then shows and prints its
 * results. Start checks the inputs, turns the dialog controls into instrument arguments, asks for
 * confirmation when the test ends at the column, calls PerformLeakTest and saves the chosen
 * settings in param* fields. Because XmlToText is static yet reads those param* fields, they are
 * static, so a report shows the settings of the last Start. GetResults fetches the results XML,
 * which DisplayResults puts in the labels and XmlToText formats as text. ClearResults blanks the
 * same labels and disables printing until DisplayResults has filled every label again.
 */
using System;
using System.Text;
using System.Windows.Forms;

using MisaFen;
using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

using System.Xml;

namespace MisaFen
{
  /// <summary>
  /// Leak test diagnostic dialog for the isocratic solvent manager.
  /// </summary>
  public partial class CoreISMLeakTest : DiagDialogBaseClass
  {
    #region Overrides for Diag Dialog Base Members
    /// <summary>
    /// Starts the leak test.
    /// </summary>
    /// <returns>true = test has been started, false = test has not been started</returns>
    protected override bool Start()
    {
      // Every path that does not reach PerformLeakTest returns false: invalid input, a cancelled
      // confirmation or an exception.
      bool ret;
      try
      {
        if (!AreParametersValid())
        {
          ret = false;
          return ret;
        }

        // Format strings into their actual values
        double testPressure = paramPressureAccTextBox.Value / Globals.PressureConversionFactor;
        // Only the solvent A radio button is checked, so the solvent stays A in every case. The
        // valve position stays 0 unless the A drop-down is visible, in which case it is the
        // 1-based selection: SelectedIndex 0 gives 1 and 2 gives 3.
        ISM_SOLVENTS solvent = ISM_SOLVENTS.ISM_SOLVENT_A;
        int ssv = 0;
        if (paramSolventARadioButton.Checked)
        {
          solvent = ISM_SOLVENTS.ISM_SOLVENT_A;
          if (paramSolventADropDown.Visible)
            ssv = paramSolventADropDown.SelectedIndex + 1;
        }

        // Checked gives 2, unchecked gives 0. This value is saved as paramPrimeMinutes, and
        // XmlToText reports prime as enabled for any value above 0.
        float prime = paramSolventPrimeCheckBox.Checked ? 2f : 0f;
        // With the column end point selected, the needle check box picks the column or
        // column-through-needle variant; any other selection uses the vent valve.
        ISM_LEAK_TEST_END_POINTS endPoint;
        if (paramEndPointColumnRadioButton.Checked)
        {
          if (paramEndPointIncludeNeedleCheckBox.Checked)
            endPoint = ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_COLUMN_THRU_SM_NEEDLE;
          else
            endPoint = ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_COLUMN;
        }
        else
        {
          endPoint = ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_VENT_VALVE;
        }

        // The cast drops the fraction, so 2.9 becomes 2 retries.
        int testRetries = ( int ) paramRetriesTextBox.Value;

        // If the test does not end at the vent valve, display a message informing 
        // the user that they need to plug the needle port.
        if (endPoint != ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_VENT_VALVE)
        {
          // Shown only for the two column end points. Any answer other than OK returns false
          // before the instrument is called.
          DialogResult dr = AcquityMessageBox.Show(Resources.GetString("LeakTest_AttentionPlug"),
                                                   Resources.GetString("LeakTest_Attention"),
                                                   MessageBoxButtons.OKCancel,
                                                   AcquityMessageBox.MessageType.Attention);
          if (dr != DialogResult.OK)
          {
            ret = false;
            return ret;
          }
        }

        // If the instrument part of the starting succeeds, configure the controls for running
        ret = iRemoteISM.PerformLeakTest(( float ) testPressure, solvent, ( ISM_SOLVENT_SELECTION_VALVE_POSITIONS ) ssv, prime, endPoint, testRetries);
        if (ret == true)
        {
          ConfigureControlsForRunning();
        }

        // Switches to the status tab even when PerformLeakTest returned false.
        tabControl.SelectedTab = statusTab;

        // Saved after the instrument call whatever its result, but skipped if an exception came
        // first, so the fields then keep the previous run's values. The pressures are saved as
        // display text, so the report repeats them exactly as shown.
        paramAccTargetPressure = paramPressureAccTextBox.Text;
        paramPriTargetPressure = paramPressurePriValueLabel.Text;
        paramSolvent = solvent;
        paramSSVPosition = ( ISM_SOLVENT_SELECTION_VALVE_POSITIONS ) ssv;
        paramPrimeMinutes = prime;
        paramEndPoint = endPoint;
        paramTestRetriesMax = testRetries;
      }
      catch (Exception exception)
      {
        // Exceptions, including those from the remote call, are logged and the test is treated as
        // not started.
        TraceLog.WriteException(exception);
        ret = false;
      }
      return ret;
    }

    /// <summary>
    /// Called when the diag has started.
    /// </summary>
    protected override void OnDiagStarted()
    {
    }

    /// <summary>
    /// Called when the diag has stopped.
    /// </summary>
    protected override void OnDiagStopped()
    {
      // Puts the controls back into idle mode; a failure is logged and not passed to the caller.
      try
      {
        ConfigureControlsForIdle();
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }

    }

    /// <summary>
    /// Called to get the diag results.
    /// </summary>
    /// <param name="resultsXml">Results</param>
    /// <param name="xmlResults">XML</param>
    protected override void GetResults(out String resultsXml, out bool xmlResults)
    {
      // Defaults mean "no XML results" when the interface is null or the remote call throws;
      // xmlResults becomes true only after GetLeakTestResults returns.
      resultsXml = "";
      xmlResults = false;

      if (iRemoteISM != null)
      {
        try
        {
          iRemoteISM.GetLeakTestResults(out resultsXml);
          xmlResults = true;
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
        }
      }
    }

    /// <summary>
    /// Called to display the diag results.
    /// </summary>
    /// <param name="resultsRoot">Root of results</param>
    protected override void DisplayResults(System.Xml.XmlNode resultsRoot)
    {
      try
      {
        // Keeps the raw results XML in a field before the labels are filled.
        resultsXML = resultsRoot.OuterXml;

        // If the result of the compression part of the test is not OK, we want to display that result instead of the monitoring part's result
        if (resultsRoot["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
        {
          resultsAccExplanationLabel.Text = resultsRoot["AccCompressResult"].InnerText;
        }
        else
        {
          resultsAccExplanationLabel.Text = resultsRoot["AccMonitorResult"].InnerText;
        }

        // If the result of the compression part of the test is not OK, we want to display that result instead of the monitoring part's result
        if (resultsRoot["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
        {
          resultsPriExplanationLabel.Text = resultsRoot["PriCompressResult"].InnerText;
        }
        else
        {
          resultsPriExplanationLabel.Text = resultsRoot["PriMonitorResult"].InnerText;
        }

        // Values are shown as raw XML text except the two maximum pressures, which go through
        // LocalizePressure. A missing element makes the indexer return null and throws, which is
        // caught, so the labels after it stay blank and the print button stays disabled.
        resultsAccLeakRateLabel.Text = resultsRoot["AccLeakRateDuringAccMonitoring"].InnerText;
        resultsPriLeakRateLabel.Text = resultsRoot["PriLeakRate"].InnerText;
        resultsAccMaximumPressureLabel.Text = Globals.LocalizePressure(resultsRoot["AccPressureMax"].InnerText);
        resultsPriMaximumPressureLabel.Text = Globals.LocalizePressure(resultsRoot["PriPressureMax"].InnerText);
        resultsAccPercentOfStrokeLabel.Text = resultsRoot["AccPercentOfStrokeForCompress"].InnerText;
        resultsPriPercentOfStrokeLabel.Text = resultsRoot["PriPercentOfStrokeForCompress"].InnerText;
        resultsAccCompressedVolumeLabel.Text = resultsRoot["AccVolumeForCompress"].InnerText;
        resultsPriCompressedVolumeLabel.Text = resultsRoot["PriVolumeForCompress"].InnerText;
        resultsAccCompressionAttemptsLabel.Text = resultsRoot["AccCompressAttempts"].InnerText;
        resultsPriCompressionAttemptsLabel.Text = resultsRoot["PriCompressAttempts"].InnerText;
        resultsTestAttemptsValueLabel.Text = resultsRoot["TestAttempts"].InnerText;
        // The print button is enabled only after every label has been filled.
        resultsPrintButton.Enabled = true;
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    /// <summary>
    /// Called when the diag results are available.
    /// </summary>
    protected override void OnDiagResultsAvailable()
    {
      // Stopping plot updates keeps the last traces on screen while the results tab is shown.
      try
      {
        // Disable the plot updates
        leakTestPlot.EnableUpdates = false;

        // Set the control panel content to the results view
        tabControl.SelectedTab = resultsTab;
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    /// <summary>
    /// Clears the results.
    /// </summary>
    protected override void ClearResults()
    {
      try
      {
        // Blanks every label that DisplayResults fills, so a failed display cannot leave an older
        // run's values mixed in.
        resultsAccExplanationLabel.Text = "";
        resultsPriExplanationLabel.Text = "";
        resultsAccLeakRateLabel.Text = "";
        resultsPriLeakRateLabel.Text = "";
        resultsAccMaximumPressureLabel.Text = "";
        resultsPriMaximumPressureLabel.Text = "";
        resultsAccPercentOfStrokeLabel.Text = "";
        resultsPriPercentOfStrokeLabel.Text = "";
        resultsAccCompressedVolumeLabel.Text = "";
        resultsPriCompressedVolumeLabel.Text = "";
        resultsAccCompressionAttemptsLabel.Text = "";
        resultsPriCompressionAttemptsLabel.Text = "";
        resultsTestAttemptsValueLabel.Text = "";
        resultsPrintButton.Enabled = false;
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    /// <summary>
    /// Aborts the diags on the instrument.
    /// </summary>
    protected override void InstrumentAbort()
    {
      if (iRemoteISM != null)
      {
        try
        {
          // The pump is aborted and then reset, in that order; if AbortPump throws, ResetPump is
          // skipped and the exception is logged.
          iRemoteISM.AbortPump();
          iRemoteISM.ResetPump();
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
        }
      }
    }

    /// <summary>
    /// Called when the close button is clicked.
    /// </summary>
    protected override void OnCloseClicked()
    {
      // Tells the solvent manager to leave diagnostic mode before the base close logic. This call
      // is not wrapped in try/catch, so if it throws the base close does not run.
      if (iRemoteISM != null)
        iRemoteISM.TellSMToExitDiagnosticMode();

      base.OnCloseClicked();
    }
    #endregion

    #region IsHaveError functions
    /// <summary>
    /// Determine if all parameters are valid.
    /// </summary>
    /// <returns><b>true</b> - all parameters are valid, <b>false</b> - some parameters are not valid</returns>
    private bool AreParametersValid()
    {
      bool ret;
      try
      {
        // The checks run in order and stop at the first error, so only one message appears and
        // focus goes to the box that failed.
        if (paramPressureAccTextBox.HasError)
        {
          AcquityMessageBox.Show(Resources.GetString("LeakTest_ErrorAccumulatorPressure"),
                                 Resources.GetString("LeakTest_Error"),
                                 MessageBoxButtons.OK,
                                 AcquityMessageBox.MessageType.Error);

          paramPressureAccTextBox.Focus();
          ret = false;
          return ret;
        }

        if (paramRetriesTextBox.HasError)
        {
          AcquityMessageBox.Show(Resources.GetString("LeakTest_ErrorNumberOfRetries"),
                                 Resources.GetString("LeakTest_Error"),
                                 MessageBoxButtons.OK,
                                 AcquityMessageBox.MessageType.Error);

          paramRetriesTextBox.Focus();
          ret = false;
          return ret;
        }

        ret = true;
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
        ret = false;
      }
      return ret;
    }
    #endregion

    /// <summary>
    /// Converts an XML string to printed text.
    /// </summary>
    /// <param name="xml">XML string</param>
    /// <returns>The printed text</returns>
    public static string XmlToText(string xml)
    {
      // Builds the report from a title, a parameters block taken from the static param* fields, an
      // accumulator block, a primary block and the test attempt count. Invalid XML or a missing
      // element is logged and gives string.Empty.
      string ret;
      try
      {
        StringBuilder stringBuilder = new StringBuilder();

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        XmlNode XmlNodeRoot = xmlDocument.DocumentElement;

        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportTitle"), Resources.GetString("LeakTest_ReportLeakTest"));
        stringBuilder.Append("\r\n");
        stringBuilder.Append(Resources.GetString("LeakTest_ReportParameters"));
        // Pressures are the text saved by Start, followed by the current pressure units.
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportAccumulatorPressure"), paramAccTargetPressure, Globals.PressureUnits);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportPrimaryPressure"), paramPriTargetPressure, Globals.PressureUnits);
        if (paramPrimeMinutes > 0)
          stringBuilder.Append(Resources.GetString("LeakTest_ReportPrimeEnabled"));
        else
          stringBuilder.Append(Resources.GetString("LeakTest_ReportPrimeDisabled"));

        // If the saved end point matches none of the three values, the report has no end point
        // line.
        if (paramEndPoint == ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_VENT_VALVE)
          stringBuilder.Append(Resources.GetString("LeakTest_ReportEndPointVentValve"));
        else if (paramEndPoint == ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_COLUMN)
          stringBuilder.Append(Resources.GetString("LeakTest_ReportEndPointColumn"));
        else if (paramEndPoint == ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_COLUMN_THRU_SM_NEEDLE)
          stringBuilder.Append(Resources.GetString("LeakTest_ReportEndPointColumnIncludeNeedle"));

        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportAdditionalTestAttempts"), paramTestRetriesMax);

        stringBuilder.Append("\r\n");
        stringBuilder.Append(Resources.GetString("LeakTest_ReportAccumulator"));

        // Chooses the compression or monitor result with the same comparison as DisplayResults.
        if (XmlNodeRoot["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
        {
          stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportResult"), XmlNodeRoot["AccCompressResult"].InnerText);
        }
        else
        {
          stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportResult"), XmlNodeRoot["AccMonitorResult"].InnerText);
        }
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), XmlNodeRoot["AccLeakRateDuringAccMonitoring"].InnerText);
        // Unlike DisplayResults, this calls LocalizePressure with a second argument of 0 and adds
        // the units.
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(XmlNodeRoot["AccPressureMax"].InnerText, 0), Globals.PressureUnits);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), XmlNodeRoot["AccPercentOfStrokeForCompress"].InnerText);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), XmlNodeRoot["AccVolumeForCompress"].InnerText);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), XmlNodeRoot["AccCompressAttempts"].InnerText);

        stringBuilder.Append("\r\n");
        stringBuilder.Append(Resources.GetString("LeakTest_ReportPrimary"));
        // The primary block compares with Result_28, as DisplayResults does.
        if (XmlNodeRoot["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
        {
          stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportResult"), XmlNodeRoot["PriCompressResult"].InnerText);
        }
        else
        {
          stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportResult"), XmlNodeRoot["PriMonitorResult"].InnerText);
        }
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), XmlNodeRoot["PriLeakRate"].InnerText);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(XmlNodeRoot["PriPressureMax"].InnerText, 0), Globals.PressureUnits);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), XmlNodeRoot["PriPercentOfStrokeForCompress"].InnerText);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), XmlNodeRoot["PriVolumeForCompress"].InnerText);
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), XmlNodeRoot["PriCompressAttempts"].InnerText);

        stringBuilder.Append("\r\n");
        stringBuilder.AppendFormat(Resources.GetString("LeakTest_ReportTestAttempts"), XmlNodeRoot["TestAttempts"].InnerText);
        stringBuilder.Append("\r\n");

        ret = stringBuilder.ToString();
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
        ret = string.Empty;
      }
      return ret;
    }
  }
}
