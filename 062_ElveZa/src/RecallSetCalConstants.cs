/*
 * A dialog that reads the two calibration constants of a remote PDA through
 * PDAGlobals.Compat(iRemotePDA.Name), shows each as invariant-culture text with three decimals,
 * and lets the user edit and write them back as a manual calibration. Editing works only when the
 * constructor gets serviceMode true; otherwise both boxes are read-only and disabled, Apply and
 * Retrieve are disabled and a warning label shows. Apply asks for Yes/No confirmation, writes the
 * values, then logs the text from the last read beside the new text. Activated and Deactivate swap
 * the F1 help context, saving the previous one in filename and keyword.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using ElveZa.Remote;

namespace ElveZa
{
    public class RecallSetCalConstants : System.Windows.Forms.Form
    {
        /// <summary>
        /// Detector whose Name picks the compatibility object for every read and write; the
        /// parameterless constructor leaves it null.
        /// </summary>
        private ElveZa.Remote.IRemotePDA iRemotePDA;

        private ConsoleTextBox ctrlLambda1;
        private ConsoleTextBox ctrlLambda512;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Help context that was active before this form was activated; filled in Activated and
        /// handed back in Deactivate.
        /// </summary>
        string filename;
        string keyword;
        private ConsoleLabel pixel1Label;
        private ConsoleLabel pixel1Units;
        private ConsoleLabel pixel512Label;

        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button retrieveButton;
        private System.Windows.Forms.Button closeButton;
        private ConsoleLabel pixel512Units;
        /// <summary>
        /// Text shown right after the last read from the detector, used as the before value in the
        /// diagnostic log entry written by Apply.
        /// </summary>
        private string retrievedLambda1Str;
        private string retrievedLambda512Str;
        private static string helpSubFile;
        private static string helpFile;
        private string helpKeyword;
        
        private System.Windows.Forms.Label labelWarning;
        private ConsoleButton helpButton;
        private bool validIdentity;
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Builds the controls only: no detector, tooltips, service-mode settings or values are
        /// set, and a failure while building goes to the trace log.
        /// </summary>
        public RecallSetCalConstants()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Builds the controls, sets help names and background, reads the current constants, then
        /// applies the serviceMode rules to the buttons, boxes and warning label.
        /// </summary>
        public RecallSetCalConstants(IRemotePDA iRemote, bool serviceMode)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Help names are set only when identity info exists and reports valid; otherwise
                // the static fields keep their earlier values.
                validIdentity = (identityInfo != null) && identityInfo.IsValid;
                if(validIdentity)
                {
                    helpSubFile = identityInfo.HelpSubFile + ".chm::";
                    helpFile = identityInfo.HelpFile + ".chm";
                    helpKeyword = "Maintaining_the_PDA_Detector/Calibrating_the_PDA_detector.htm";
                }
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackGround);

                iRemotePDA = iRemote;
                // Must come after iRemotePDA is assigned, because the read uses iRemotePDA.Name.
                // A failed read leaves Apply off.
                bool retrieved = true;
                try
                {
                    RetrieveCalibrationConstants();
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                    retrieved = false;
                }
                toolTip1.SetToolTip(ctrlLambda1, Resources.GetString("CalConst_ToolTipLambda1"));
                toolTip1.SetToolTip(ctrlLambda512, Resources.GetString("CalConst_ToolTipLambda512"));
                toolTip1.SetToolTip(applyButton, Resources.GetString("CalConst_ToolTipApply"));
                toolTip1.SetToolTip(retrieveButton, Resources.GetString("CalConst_ToolTipRetrieve"));

                // The warning label is visible only outside service mode, where nothing can be
                // changed.
                if (serviceMode)
                    labelWarning.Hide();
                else
                    labelWarning.Show();

                // Example: serviceMode true with a failed read leaves Apply disabled but Retrieve
                // enabled, and a later successful Retrieve then enables Apply.
                applyButton.Enabled = serviceMode && retrieved;
                retrieveButton.Enabled = serviceMode;
                ctrlLambda1.ReadOnly = !serviceMode;
                ctrlLambda512.ReadOnly = !serviceMode;

                ctrlLambda1.Enabled = serviceMode;
                ctrlLambda512.Enabled = serviceMode;
            }
            catch (Exception)
            {
            }
        }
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(RecallSetCalConstants));
            this.pixel512Label = new ConsoleLabel();
            this.pixel1Label = new ConsoleLabel();
            this.ctrlLambda1 = new ConsoleTextBox();
            this.ctrlLambda512 = new ConsoleTextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.retrieveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pixel1Units = new ConsoleLabel();
            this.pixel512Units = new ConsoleLabel();
            this.closeButton = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda512)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // pixel512Label
            // 
            this.pixel512Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.pixel512Label.ConsoleBackStyle = BackgroundStyleType.BackGround;
            this.pixel512Label.ConsoleFontStyle = FontStyleType.NormalBodyPrimary;
            this.pixel512Label.DecimalPlaces = -1;
            this.pixel512Label.Exclusive = false;
            resources.ApplyResources(this.pixel512Label, "pixel512Label");
            this.pixel512Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.pixel512Label.Name = "pixel512Label";
            this.pixel512Label.NumericFormat = ConsoleLabel.NumericFormatEnum.ioNumeric;
            this.pixel512Label.Offline = false;
            this.pixel512Label.WordWrap = false;
            // 
            // pixel1Label
            // 
            this.pixel1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.pixel1Label.ConsoleBackStyle = BackgroundStyleType.BackGround;
            this.pixel1Label.ConsoleFontStyle = FontStyleType.NormalBodyPrimary;
            this.pixel1Label.DecimalPlaces = -1;
            this.pixel1Label.Exclusive = false;
            resources.ApplyResources(this.pixel1Label, "pixel1Label");
            this.pixel1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.pixel1Label.Name = "pixel1Label";
            this.pixel1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.ioNumeric;
            this.pixel1Label.Offline = false;
            this.pixel1Label.WordWrap = false;
            // 
            // ctrlLambda1
            // 
            this.ctrlLambda1.BackColor = System.Drawing.Color.White;
            this.ctrlLambda1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlLambda1.ConsoleBackStyle = BackgroundStyleType.Display;
            this.ctrlLambda1.ConsoleFontStyle = FontStyleType.ReadOnlyBody;
            this.ctrlLambda1.DecimalPlaces = 3;
            this.ctrlLambda1.Exclusive = false;
            resources.ApplyResources(this.ctrlLambda1, "ctrlLambda1");
            this.ctrlLambda1.ForeColor = System.Drawing.Color.Navy;
            this.ctrlLambda1.HasError = false;
            this.ctrlLambda1.InitializationType = ConsoleTextBox.InitializationTypeEnum.OffValue;
            this.ctrlLambda1.InvariantText = "0.000";
            this.ctrlLambda1.Name = "ctrlLambda1";
            this.ctrlLambda1.OffIsZero = false;
            this.ctrlLambda1.Offline = false;
            this.ctrlLambda1.ToolTip = "";
            this.ctrlLambda1.ValidationElement = null;
            this.ctrlLambda1.ValidationSchema = null;
            this.ctrlLambda1.ValidationXPath = null;
            this.ctrlLambda1.Value = ((float)(0));
            this.ctrlLambda1.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlLambda1_Validating);
            // 
            // ctrlLambda512
            // 
            this.ctrlLambda512.BackColor = System.Drawing.Color.White;
            this.ctrlLambda512.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlLambda512.ConsoleBackStyle = BackgroundStyleType.Display;
            this.ctrlLambda512.ConsoleFontStyle = FontStyleType.ReadOnlyBody;
            this.ctrlLambda512.DecimalPlaces = 3;
            this.ctrlLambda512.Exclusive = false;
            resources.ApplyResources(this.ctrlLambda512, "ctrlLambda512");
            this.ctrlLambda512.ForeColor = System.Drawing.Color.Navy;
            this.ctrlLambda512.HasError = false;
            this.ctrlLambda512.InitializationType = ConsoleTextBox.InitializationTypeEnum.OffValue;
            this.ctrlLambda512.InvariantText = "0.000";
            this.ctrlLambda512.Name = "ctrlLambda512";
            this.ctrlLambda512.OffIsZero = false;
            this.ctrlLambda512.Offline = false;
            this.ctrlLambda512.ToolTip = "";
            this.ctrlLambda512.ValidationElement = null;
            this.ctrlLambda512.ValidationSchema = null;
            this.ctrlLambda512.ValidationXPath = null;
            this.ctrlLambda512.Value = ((float)(0));
            this.ctrlLambda512.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlLambda512_Validating);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Click += new System.EventHandler(this.ctrlButtonApply_Click);
            // 
            // retrieveButton
            // 
            resources.ApplyResources(this.retrieveButton, "retrieveButton");
            this.retrieveButton.Name = "retrieveButton";
            this.retrieveButton.Click += new System.EventHandler(this.ctrlButtonRetrieve_Click);
            // 
            // pixel1Units
            // 
            this.pixel1Units.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.pixel1Units.ConsoleBackStyle = BackgroundStyleType.BackGround;
            this.pixel1Units.ConsoleFontStyle = FontStyleType.NormalBodyPrimary;
            this.pixel1Units.DecimalPlaces = -1;
            this.pixel1Units.Exclusive = false;
            resources.ApplyResources(this.pixel1Units, "pixel1Units");
            this.pixel1Units.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.pixel1Units.Name = "pixel1Units";
            this.pixel1Units.NumericFormat = ConsoleLabel.NumericFormatEnum.ioNumeric;
            this.pixel1Units.Offline = false;
            this.pixel1Units.WordWrap = false;
            // 
            // pixel512Units
            // 
            this.pixel512Units.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.pixel512Units.ConsoleBackStyle = BackgroundStyleType.BackGround;
            this.pixel512Units.ConsoleFontStyle = FontStyleType.NormalBodyPrimary;
            this.pixel512Units.DecimalPlaces = -1;
            this.pixel512Units.Exclusive = false;
            resources.ApplyResources(this.pixel512Units, "pixel512Units");
            this.pixel512Units.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.pixel512Units.Name = "pixel512Units";
            this.pixel512Units.NumericFormat = ConsoleLabel.NumericFormatEnum.ioNumeric;
            this.pixel512Units.Offline = false;
            this.pixel512Units.WordWrap = false;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.BackStyle;
            this.helpButton.ConsoleFontStyle = FontStyleType.ButtonLabel;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // RecallSetCalConstants
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.pixel512Units);
            this.Controls.Add(this.pixel1Units);
            this.Controls.Add(this.retrieveButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.ctrlLambda512);
            this.Controls.Add(this.ctrlLambda1);
            this.Controls.Add(this.pixel1Label);
            this.Controls.Add(this.pixel512Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecallSetCalConstants";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.RecallSetCalConstants_Activated);
            this.Deactivate += new System.EventHandler(this.RecallSetCalConstants_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlLambda512)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel1Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixel512Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

     

        private void ctrlButtonModify_Click(object sender, System.EventArgs e)
        {
            applyButton.Enabled = true;
            ctrlLambda1.Enabled = true;
            ctrlLambda512.Enabled = true;
        }

        /// <summary>
        /// Reads both constants for the detector's name and shows each with three decimals in the
        /// invariant culture, for example 190.25 becomes "190.250"; the shown text also becomes the
        /// baseline for the log. Exceptions from the read are not caught here: the constructor
        /// catches them, the Retrieve click does not.
        /// </summary>
        private void RetrieveCalibrationConstants()
        {
            float lambda1;
            float lambda512;
            ServerLibEnum.PDACalType calType;
            PDAGlobals.Compat(iRemotePDA.Name).GetCalibrationConstants(out lambda1, out lambda512, out calType);
            ctrlLambda1.Text = lambda1.ToString("0.000", System.Globalization.NumberFormatInfo.InvariantInfo);
            ctrlLambda512.Text = lambda512.ToString("0.000", System.Globalization.NumberFormatInfo.InvariantInfo);
            retrievedLambda1Str = ctrlLambda1.Text;
            retrievedLambda512Str = ctrlLambda512.Text;
        }

        /// <summary>
        /// Runs only if the user answers Yes. Both texts are parsed before SetCalibrationConstants
        /// is called, so text Convert.ToSingle cannot read throws before anything is written, and
        /// nothing is logged if the parse or the write throws. The baseline strings are not
        /// refreshed here, so a second Apply without Retrieve logs the same before values.
        /// </summary>
        private void ctrlButtonApply_Click(object sender, System.EventArgs e)
        {			
            if (AcquityMessageBox.Show(2, Resources.GetString("CalConstants_Modify"), Resources.GetString("MODIFY"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.AcquityWarning)==DialogResult.Yes)
            {
                // Parsed with the invariant culture, as displayed; Convert.ToSingle throws on text it cannot
                // parse.
                PDAGlobals.Compat(iRemotePDA.Name).SetCalibrationConstants(System.Convert.ToSingle(ctrlLambda1.Text, System.Globalization.NumberFormatInfo.InvariantInfo),
                                          System.Convert.ToSingle(ctrlLambda512.Text, System.Globalization.NumberFormatInfo.InvariantInfo),
                                          ServerLibEnum.PDACalType.ctManual);
                //
                // Write the updated calibration value to the diagnostic log
                //
                LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());

                // get the product name
                IPDAFormManagerCompatibility compat = PDAGlobals.Compat(iRemotePDA.Name);
                string prodname = compat.ProductName;

                // Format arguments in order: calibration type name, the two baseline strings, then
                // the two new texts.
                logWriter.Diagnostic(Resources.GetString("PDA_Calibration_Updated"),
                prodname,
                string.Format(Resources.GetString("PDA_Calibration_Log"),
                ElveZa.Remote.ServerLibEnum.PDACalType.ctManual.ToString(),
                retrievedLambda1Str,retrievedLambda512Str,
                ctrlLambda1.Text,ctrlLambda512.Text));
            }
        
        }
        
        /// <summary>
        /// Re-reads the detector, replacing both box texts and the baseline, then enables Apply; a
        /// failed read throws out of this handler and leaves Apply as it was.
        /// </summary>
        private void ctrlButtonRetrieve_Click(object sender, System.EventArgs e)
        {
            RetrieveCalibrationConstants();
            applyButton.Enabled = true;
        }
     
        /// <summary>
        /// Checks the text with EditBoxValidation.ValidationFloat using 0 for both bounds; when
        /// that check fails, setting Cancel keeps focus in the box so the user cannot leave it.
        /// </summary>
        private void ctrlLambda1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            float min = 0;
            float max = 0;

            float doubVal;
            String errString;

            if (!EditBoxValidation.ValidationFloat(ctrlLambda1.Text, min, max, false, out doubVal, out errString))
                e.Cancel = true;
        }

        /// <summary>
        /// Same check as for the lambda1 box, applied to the lambda512 text.
        /// </summary>
        private void ctrlLambda512_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            float min = 0;
            float max = 0;

            float doubVal;
            String errString;

            if (!EditBoxValidation.ValidationFloat(ctrlLambda512.Text, min, max, false, out doubVal, out errString))
                e.Cancel = true;
        }


        private void RecallSetCalConstants_Activated(object sender, System.EventArgs e)
        {
            //Get the previous help filter id and pass the help context to the current form.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Installs this form's help topic only after the previous one has been saved, so the
            // order of these two calls matters.
            F1HelpFilter.SetHelpID(Identity.Info(), this, "HelpID_CalibratingThePDA");
        }
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Restores the help context saved in Activated when focus leaves this form.
        /// </summary>
        private void RecallSetCalConstants_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
    }
}
