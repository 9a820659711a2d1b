/*
 * Runs the live control page for the CM. Changes to the temperature set point or the valve
 * selector go at once to the instrument service held in CoreCMInterface.InstrumentControl,
 * addressed by SystemName. InitializeDefaults fetches the page's default XML and applies it
 * through UpdateUserControls on the UI thread. instrumentSpecificUpdate polls the device status
 * and hands the parsed XML back through its ref parameter. Both service calls catch their own
 * fetch failures, so a lost connection shows up as false or as an unchanged node.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;
using ElveZa.CompactUtilities;

namespace ElveZa
{
    /// <summary>
    /// Page for CM Control actions.
    /// </summary>
    public class CoreCMControl
        : UpdatingPageControl
    {
        private System.ComponentModel.IContainer components;
        private ControllerLabel cl_ColumnTemp;
        private ControllerLabel cl_ColumnSelection;
        private ControllerLabel cl_TempUnits;
        private ControllerReadbackLabel crl_State;
        private ControllerReadbackLabel crl_TempStatus;
        private ControllerSelectorLabel csl_ValveStatus;
        private ControllerWritableLabel cwl_TempSetPoint;
        private LEDStatusControl lsc_Running;

        public CoreCMControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Whenever the valve position changes from the instrument this event is fired.
        /// </summary>
        /// <param name="sender">Menu Panel.</param>
        /// <param name="e">Event data.</param>
        private void lbl_ValveStatus_ValueChanged(object sender, ControllerSelectorLabel.ValueEventArgs e)
        {
            // Live to Position : Position 5 = -1
            // Position to Live : Position 6 = -2
            int newValvePosition;

            // Only selections 5 and 6 are remapped; any other value, such as 2, goes to the
            // instrument unchanged.
            if (e.Value == 5)
                newValvePosition = -1;
            else if (e.Value == 6)
                newValvePosition = -2;
            else
                newValvePosition = e.Value;


            CoreCMInterface.InstrumentControl.SetValvePosition(SystemName, newValvePosition);
        }

        /// <summary>
        /// Whenever the temperature changes from the instrument this event is fired.
        /// </summary>
        /// <param name="sender">Menu Panel.</param>
        /// <param name="e">Event data.</param>
        private void lbl_TempSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            // Sent on every ValueChanged, with the value cast to float; no reply is awaited or
            // checked here.
            CoreCMInterface.InstrumentControl.SetColumnTemp(SystemName, (float)e.Value);
        }

        /// <summary>
        /// Sets up the UI controls with values retrieved from the instrument.
        /// </summary>
        /// <returns>A value indicating whether the defaults were successfully retrieved.</returns>
        public override Boolean InitializeDefaults()
        {
            try
            {
                string defaults 
                    = CoreCMInterface.InstrumentControl.GetPageControlDefaultsXml(
                        SystemName, "CMControl");

                // Callers may run on a worker thread. Invoke blocks until UpdateUserControls
                // finishes on the UI thread, so true is returned only after the controls are
                // updated.
                if(this.InvokeRequired)
                {
                    this.Invoke(new UpdatingPageControl.UpdateUserControlsDelegate(this.UpdateUserControls), new object[] { defaults });
                }
                else
                {
                    this.UpdateUserControls(defaults);
                }

                return true;
            }
            catch
            {
                // Any failure reports false, including an exception thrown inside
                // UpdateUserControls and rethrown by Invoke.
                return false;
            }
        }

        /// <summary>
        /// Gets this control's status as it is known by the device.
        /// </summary>
        /// <param name="xn">An XML document that contains all of the
        /// observables that should be polled.</param>
        public override void instrumentSpecificUpdate(ref XmlNode xn)
        {
            // Stays null when the fetch throws, which leaves the caller's node untouched.
            string statusXml = null;
            try
            {
                // Get the status from the device
                statusXml = CoreCMInterface.InstrumentControl.GetControlStatusXml(SystemName);
                
            }
            catch  { }

            if (statusXml != null)
            {
                // Pass back the XML
                XmlDocument status = new XmlDocument();
                // LoadXml sits outside the try, so malformed status XML throws to the caller.
                status.LoadXml(statusXml);
                // The whole parsed document replaces the caller's node, since XmlDocument is
                // itself an XmlNode.
                xn = status;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMainControl));
            this.lsc_Running = new ElveZa.CompactUtilities.LEDStatusControl();
            this.crl_State = new ControllerReadbackLabel(this.components);
            this.cl_ColumnTemp = new ControllerLabel(this.components);
            this.cl_ColumnSelection = new ControllerLabel(this.components);
            this.cl_TempUnits = new ControllerLabel(this.components);
            this.crl_TempStatus = new ControllerReadbackLabel(this.components);
            this.cwl_TempSetPoint = new ControllerWritableLabel();
            this.csl_ValveStatus = new ControllerSelectorLabel(this.components);
            this.SuspendLayout();
            // 
            // lsc_Running
            // 
            this.lsc_Running.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lsc_Running.CurrentLEDState = ElveZa.CompactUtilities.LEDState.Off;
            resources.ApplyResources(this.lsc_Running, "lsc_Running");
            this.lsc_Running.Name = "lsc_Running";
            // 
            // crl_State
            // 
            this.crl_State.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.crl_State.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.crl_State, "crl_State");
            this.crl_State.FontStyle = FontStyleType.Italic25;
            this.crl_State.Name = "crl_State";
            this.crl_State.UpdateText = true;
            // 
            // cl_ColumnTemp
            // 
            this.cl_ColumnTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_ColumnTemp.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_ColumnTemp, "cl_ColumnTemp");
            this.cl_ColumnTemp.FontStyle = FontStyleType.BoldAC;
            this.cl_ColumnTemp.Name = "cl_ColumnTemp";
            // 
            // cl_ColumnSelection
            // 
            this.cl_ColumnSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_ColumnSelection.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_ColumnSelection, "cl_ColumnSelection");
            this.cl_ColumnSelection.FontStyle = FontStyleType.BoldAC;
            this.cl_ColumnSelection.Name = "cl_ColumnSelection";
            // 
            // cl_TempUnits
            // 
            this.cl_TempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_TempUnits.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_TempUnits, "cl_TempUnits");
            this.cl_TempUnits.FontStyle = FontStyleType.BoldAC;
            this.cl_TempUnits.Name = "cl_TempUnits";
            // 
            // crl_TempStatus
            // 
            this.crl_TempStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.crl_TempStatus.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.crl_TempStatus, "crl_TempStatus");
            this.crl_TempStatus.FontStyle = FontStyleType.Italic15;
            this.crl_TempStatus.Name = "crl_TempStatus";
            this.crl_TempStatus.UpdateText = true;
            // 
            // cwl_TempSetPoint
            // 
            this.cwl_TempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_TempSetPoint.BackStyle = BackgroundStyleType.Solid;
            this.cwl_TempSetPoint.ControlTabIndex = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cwl_TempSetPoint, "cwl_TempSetPoint");
            this.cwl_TempSetPoint.FontStyle = FontStyleType.BoldMetric20;
            this.cwl_TempSetPoint.Maximum = 90;
            this.cwl_TempSetPoint.Minimum = 10;
            this.cwl_TempSetPoint.Name = "cwl_TempSetPoint";
            this.cwl_TempSetPoint.Precision = 1;
            this.cwl_TempSetPoint.RangeExceptionValue = 0;
            this.cwl_TempSetPoint.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cwl_TempSetPoint.UpdateText = true;
            this.cwl_TempSetPoint.ZeroIsOff = true;
            this.cwl_TempSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.lbl_TempSetPoint_ValueChanged);
            // 
            // csl_ValveStatus
            // 
            this.csl_ValveStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.csl_ValveStatus.BackStyle = BackgroundStyleType.Solid;
            this.csl_ValveStatus.ControlTabIndex = new System.Drawing.Point(0, 1);
            resources.ApplyResources(this.csl_ValveStatus, "csl_ValveStatus");
            this.csl_ValveStatus.FontStyle = FontStyleType.BoldMetric20;
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items"));
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items1"));
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items2"));
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items3"));
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items4"));
            this.csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items5"));
            this.csl_ValveStatus.Name = "csl_ValveStatus";
            this.csl_ValveStatus.Selection = 0;
            this.csl_ValveStatus.UpdateText = true;
            this.csl_ValveStatus.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(this.lbl_ValveStatus_ValueChanged);
            // 
            // CMControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.crl_TempStatus);
            this.Controls.Add(this.lsc_Running);
            this.Controls.Add(this.crl_State);
            this.Controls.Add(this.cl_ColumnTemp);
            this.Controls.Add(this.cl_ColumnSelection);
            this.Controls.Add(this.cl_TempUnits);
            this.Controls.Add(this.cwl_TempSetPoint);
            this.Controls.Add(this.csl_ValveStatus);
            this.Name = "CMControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
