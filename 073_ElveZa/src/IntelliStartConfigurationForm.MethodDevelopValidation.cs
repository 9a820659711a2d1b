/*
 * Shows or hides warning icons on the method-development settings, cleans up the report, tune and
 * method file names the user types, and checks that the reference files hold enough masses. Most
 * settings exist twice, as an "a" control used in advanced mode and a "b" control used otherwise,
 * and the path validators copy each rewritten value into its twin so both sets agree.
 * CheckForMinPeaks picks the positive and/or negative reference file from a TypeOfAnalysis.
 * CheckForMinimumMassesInRef then counts the reference masses that fall inside the analysis mass
 * range and returns false with a message when fewer than four are found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace ElveZa
{
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        #region Enums

        /// <summary>
        /// Only Polarity and ResolutionMode are used in this file.
        /// </summary>
        private enum FileType { Tune, Experiment, Report };

        /// <summary>
        /// Its ToString text ("Positive" or "Negative") is put into the insufficient-masses
        /// message.
        /// </summary>
        private enum Polarity { Positive, Negative };

        /// <summary>
        /// Selects which reference files CheckForMinPeaks reads; None reads nothing and makes the
        /// check return false.
        /// </summary>
        private enum ResolutionMode { PositiveOnly, NegativeOnly, Both, None };

        #endregion

        #region Display methods

        /// <summary>
        /// Owner-draws each channel entry and shows its full text in a balloon tooltip while that
        /// entry is selected. When the list is empty nothing is drawn at all.
        /// </summary>
        private void aSystemCheckChannelDropdown_DrawItem(object sender, DrawItemEventArgs e)
        {

            if (aSystemCheckChannelDropdown.Items.Count > 0)
            {
                // A fresh ToolTip is made on every draw so any balloon left from an earlier item
                // is discarded before the new one is shown.
                toolTip1.Dispose();
                toolTip1 = new ToolTip();
                string text;
                // Index -1 means there is no item to draw, so a fixed "no channels" text is shown
                // in its place.
                if (e.Index == -1)
                {
                    text = Resources.GetString("SystemCheckNoChannelsFound");
                }
                else
                {
                    text = aSystemCheckChannelDropdown.GetItemText(aSystemCheckChannelDropdown.Items[e.Index]);
                }
                e.DrawBackground();
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(text,
                        e.Font,
                        brush,
                        e.Bounds);
                }

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    toolTip1.IsBalloon = true;
                    // The balloon sits 20 px left of the item's right edge and 25 px above its
                    // top.
                    toolTip1.Show(text, aSystemCheckChannelDropdown, 
                        new Point(e.Bounds.Right - 20, e.Bounds.Top - 25));
                    aSystemCheckChannelDropdown.Update();
                    toolTip1.UseFading = true;
                }
                else
                {
                    toolTip1.Hide(aSystemCheckChannelDropdown);
                }
                e.DrawFocusRectangle();
            }
        }

        private void bSTDMFluidicsFlowPathDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strCurrentSelectedText = bSTDMFluidicsFlowPathDropdown.Text;

            // The inlet warning icon appears only when the flow path text is exactly "Combined".
            if (strCurrentSelectedText.CompareTo("Combined") == 0)
            {
                bInletConfigureWarnPicBox.Visible = true;
            }
            else
            {
                bInletConfigureWarnPicBox.Visible = false;
            }
        }

        /// <summary>
        /// Refreshes the "end mass low" warning icon each time the tab changes, using the advanced
        /// ("a") controls or the basic ("b") controls depending on advancedMode. The icon is shown
        /// only when multiply charged parents is checked, a named type of analysis (not Custom and
        /// not empty) is chosen, and the parsed mass is below endMassLimit. Every other case hides
        /// it.
        /// </summary>
        private void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            // When the method-development tab is not shown, the icons keep whatever state they
            // had.
            if (!showMethodDevelopTab) return;
            if (advancedMode)
            {
                if (aSTDMMultplyChargedParentsCheckbox.Checked)
                {
                    if (aRCTypeOfAnalysisDropdown.Text != Resources.GetString("CustomText"))
                    {
                        if (!string.IsNullOrEmpty(aRCTypeOfAnalysisDropdown.Text))
                        {
                            string strStartMass = string.Empty;
                            string strEndMass = string.Empty;

                            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[aRCTypeOfAnalysisDropdown.Text];
                            // The value filled into strStartMass, the last argument, is the one
                            // compared with endMassLimit below.
                            IntelliStartRunner.GetStartEndMasses(typeOfAnalysis, ref strEndMass, ref strStartMass);
                            if (double.Parse(strStartMass) < endMassLimit)
                            {
                                aEndMassLowPicBox.Visible = true;
                            }
                            else
                            {
                                aEndMassLowPicBox.Visible = false;
                            }
                        }
                        else
                        {
                            aEndMassLowPicBox.Visible = false;
                        }
                    }
                    else
                    {
                        aEndMassLowPicBox.Visible = false;
                    }
                }
                else
                {
                    aEndMassLowPicBox.Visible = false;
                }
            }
            else //Advanced mode is unchecked
            {
                if (bSTDMMultplyChargedParentsCheckbox.Checked)
                {
                    if (bRCTypeOfAnalysisDropdown.Text != Resources.GetString("CustomText"))
                    {
                        if (!string.IsNullOrEmpty(bRCTypeOfAnalysisDropdown.Text))
                        {
                            string strStartMass = string.Empty;
                            string strEndMass = string.Empty;
                            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[bRCTypeOfAnalysisDropdown.Text];
                            IntelliStartRunner.GetStartEndMasses(typeOfAnalysis, ref strEndMass, ref strStartMass);
                            if (double.Parse(strStartMass) < endMassLimit)
                            {
                                bEndMassLowPicBox.Visible = true;
                            }
                            else
                            {
                                bEndMassLowPicBox.Visible = false;
                            }
                        }
                        else
                        {
                            bEndMassLowPicBox.Visible = false;
                        }
                    }
                    else
                    {
                        bEndMassLowPicBox.Visible = false;
                    }
                }
                else
                {
                    bEndMassLowPicBox.Visible = false;
                }
            }
        }

        private void aSTDMFluidicsFlowPathDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strCurrentSelectedText = aSTDMFluidicsFlowPathDropdown.Text;

            if (strCurrentSelectedText.CompareTo("Combined") == 0)
            {
                aInletConfigureWarnPicBox.Visible = true;
            }
            else
            {
                aInletConfigureWarnPicBox.Visible = false;
            }
        }

        /// <summary>
        /// Reduces the typed report name to a bare name, so "C:\Data\Run1.rpt" becomes "Run1".
        /// e.Cancel is never set, so focus always moves on.
        /// </summary>
        private void aSTDMSaveReportAs_Validating(object sender, CancelEventArgs e)
        {
            try
            {

                string reportName = Path.GetFileNameWithoutExtension(aSTDMSaveReportAs.Text);
                if (reportName != aSTDMSaveReportAs.Text)
                {
                    aSTDMSaveReportAs.Text = reportName;
                }

            }
            catch (ArgumentException)
            {
            }
        }

        private void bSTDMSaveReportAs_Validating(object sender, CancelEventArgs e)
        {
            try
            {

                string reportName = Path.GetFileNameWithoutExtension(bSTDMSaveReportAs.Text);
                if (reportName != bSTDMSaveReportAs.Text)
                {
                    bSTDMSaveReportAs.Text = reportName;
                }

            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// When the typed path has no usable folder, it is rebuilt under the project's Acqudb
        /// folder. For example, "MyTune" has an empty directory, so it becomes ProjectPath +
        /// "\Acqudb\MyTune". "C:\MyTune" has the directory "C:\", whose length is 3, so it is kept.
        /// The result is copied to the advanced-mode twin.
        /// </summary>
        private void bSTDMSaveTuneAs_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // GetDirectoryName gives null for a root path and an empty string for a bare file
                // name; the length test below catches both.
                string directory = Path.GetDirectoryName(bSTDMSaveTuneAs.Text);
                if (directory == null || directory.Length < 3)
                {
                    bSTDMSaveTuneAs.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(bSTDMSaveTuneAs.Text);
                    aSTDMSaveTuneAs.Text = bSTDMSaveTuneAs.Text;
                    ScrollToEnd(bSTDMSaveTuneAs);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Mirror of bSTDMSaveTuneAs_Validating: the advanced-mode field is rebuilt under Acqudb
        /// when it lacks a folder, then copied to the basic field.
        /// </summary>
        private void aSTDMSaveTuneAs_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(aSTDMSaveTuneAs.Text);
                if (directory == null || directory.Length < 3)
                {
                    aSTDMSaveTuneAs.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(aSTDMSaveTuneAs.Text);
                    bSTDMSaveTuneAs.Text = aSTDMSaveTuneAs.Text;
                    ScrollToEnd(aSTDMSaveTuneAs);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Applies the same Acqudb defaulting as the tune path to the SIR method name and copies
        /// the result to the advanced-mode field.
        /// </summary>
        private void bSTDMSIRMethodName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(bSTDMSIRMethodName.Text);
                if (directory == null || directory.Length < 3)
                {
                    bSTDMSIRMethodName.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(bSTDMSIRMethodName.Text);
                    aSTDMSIRMethodName.Text = bSTDMSIRMethodName.Text;
                    ScrollToEnd(bSTDMSIRMethodName);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Applies the same Acqudb defaulting as the tune path to the advanced SIR method name and
        /// copies the result to the basic field.
        /// </summary>
        private void aSTDMSIRMethodName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(aSTDMSIRMethodName.Text);
                if (directory == null || directory.Length < 3)
                {
                    aSTDMSIRMethodName.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(aSTDMSIRMethodName.Text);
                    bSTDMSIRMethodName.Text = aSTDMSIRMethodName.Text;
                    ScrollToEnd(aSTDMSIRMethodName);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Applies the same Acqudb defaulting as the tune path to the MRM method name and copies
        /// the result to the advanced-mode field.
        /// </summary>
        private void bSTDMMRMMethodName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(bSTDMMRMMethodName.Text);
                if (directory == null || directory.Length < 3)
                {
                    bSTDMMRMMethodName.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(bSTDMMRMMethodName.Text);
                    aSTDMMRMMethodName.Text = bSTDMMRMMethodName.Text;
                    ScrollToEnd(bSTDMMRMMethodName);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Applies the same Acqudb defaulting as the tune path to the advanced MRM method name and
        /// copies the result to the basic field.
        /// </summary>
        private void aSTDMMRMMethodName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(aSTDMMRMMethodName.Text);
                if (directory == null || directory.Length < 3)
                {
                    aSTDMMRMMethodName.Text = MSGlobals.ProjectPath + @"\Acqudb\" + Path.GetFileName(aSTDMMRMMethodName.Text);
                    bSTDMMRMMethodName.Text = aSTDMMRMMethodName.Text;
                    ScrollToEnd(aSTDMMRMMethodName);
                }
            }
            catch (ArgumentException)
            {
            }
        }
         
        /// <summary>
        /// Moves the caret to the end of the text so that ScrollToCaret shows the file-name end of
        /// a long path instead of its drive letter.
        /// </summary>
        private void ScrollToEnd(ConsoleTextBox tb)
        {
            int len = tb.Text.Length;
            tb.Select(len, len);
            tb.ScrollToCaret();
        }

        /// <summary>
        /// Builds each reference file path as root directory + "Ref\" + reference name + ".ref" and
        /// checks it against the analysis mass range. In Both mode the negative file is read only
        /// if the positive one passes, so errMessage describes whichever check failed first. None
        /// returns false with an empty message.
        /// </summary>
        private bool CheckForMinPeaks(TypeOfAnalysis typeOfAnalysis, ResolutionMode resMode, out string errMessage)
        {
            bool result = false;

            string refFile = string.Empty;
            double startMass = typeOfAnalysis.MassRange.Start;
            double endMass = typeOfAnalysis.MassRange.End;
            errMessage = string.Empty;

            switch (resMode)
            {
                case ResolutionMode.PositiveOnly:
                    refFile = MSGlobals.GetRootDirectory() + @"Ref\" + typeOfAnalysis.Reference.Positive.ToString() + ".ref";
                    result = CheckForMinimumMassesInRef(refFile, Polarity.Positive, startMass, endMass, out errMessage);
                    break;
                case ResolutionMode.NegativeOnly:
                    refFile = MSGlobals.GetRootDirectory() + @"Ref\" + typeOfAnalysis.Reference.Negative.ToString() + ".ref";
                    result = CheckForMinimumMassesInRef(refFile, Polarity.Negative, startMass, endMass, out errMessage);
                    break;
                case ResolutionMode.Both:
                    refFile = MSGlobals.GetRootDirectory() + @"Ref\" + typeOfAnalysis.Reference.Positive.ToString() + ".ref";
                    result = CheckForMinimumMassesInRef(refFile, Polarity.Positive, startMass, endMass, out errMessage);
                    if (result)
                    {
                        refFile = MSGlobals.GetRootDirectory() + @"Ref\" + typeOfAnalysis.Reference.Negative.ToString() + ".ref";
                        result = CheckForMinimumMassesInRef(refFile, Polarity.Negative, startMass, endMass, out errMessage);
                    }
                    break;
                case ResolutionMode.None:
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Counts the lines of a reference file whose first field is a mass inside [startMass,
        /// endMass], with both ends included. Example: for the range 100–1000 and lines "150.1 a",
        /// "500.2 b" and "1200 c", two masses are counted, which is fewer than 4, so the method
        /// returns false. A read error also returns false, with the exception message in
        /// errMessage.
        /// </summary>
        private bool CheckForMinimumMassesInRef(string referenceFile, Polarity polarity, double startMass, double endMass, out string errMessage)
        {
            List<String> massList = new List<String>();
            StreamReader sr = null;
            errMessage = string.Empty;
            bool result = true;
            int minPeaksRequired = 4;
            try
            {
                if ((sr = new StreamReader(referenceFile)) != null)
                {
                    // Splitting on both '\r' and '\n' leaves empty entries between CRLF pairs; the
                    // empty-line check below skips them.
                    string[] strLines = sr.ReadToEnd().Split("\r\n".ToCharArray());
                    double testValue;
                    string strMassNoSpaces;
                    foreach (string strLine in strLines)
                    {
                        strMassNoSpaces = string.Empty;

                        // Lines starting with ';' are skipped; this is tested before trimming.
                        if (strLine.IndexOf(';') == 0)
                            continue;

                        strMassNoSpaces = strLine.Trim();

                        if (strMassNoSpaces.Length == 0)
                            continue;

                        int firstSpace = strMassNoSpaces.IndexOf(' ');
                        int firstTab = strMassNoSpaces.IndexOf('\t');
                        // Only lines with a space or tab after the first field are counted; a line
                        // holding just a number is ignored. The line is cut at the first space if
                        // there is one, otherwise at the first tab.
                        if ((firstSpace > 0) || (firstTab > 0))
                        {
                            if (firstSpace > 0)
                            {
                                strMassNoSpaces = strMassNoSpaces.Remove(firstSpace);
                            }
                            else
                            {
                                strMassNoSpaces = strMassNoSpaces.Remove(firstTab);
                            }
                            testValue = 0.0;
                            // If parsing fails, testValue stays 0, so such a line counts only when
                            // the range includes 0.
                            double.TryParse(strMassNoSpaces, out testValue);
                            if ((testValue >= startMass) && (testValue <= endMass))
                            {
                                massList.Add(strMassNoSpaces);
                            }
                        }

                    }
                    sr.Close();
                    if (massList.Count < minPeaksRequired)
                    {
                        errMessage = string.Format("Insufficient number of masses for {0} reference.\r\nPlease ensure {1} reference masses are within selected range.", polarity.ToString(), minPeaksRequired);
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (sr != null) sr.Close();
                errMessage = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the tune path from whichever control set matches the current mode; the
        /// validators above keep the two fields in step after each edit.
        /// </summary>
        public string GetSTDMTuneFile()
        {
            if (advancedMode == true)
            {
                return aSTDMSaveTuneAs.Text;
            }

             return bSTDMSaveTuneAs.Text;
        }

        #endregion Display methods

    }
}
