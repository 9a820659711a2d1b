/*
 * Builds a dashboard page that shows a lamp indicator, a state readback, and absorbance and
 * wavelength readouts for channels A and B. Each refresh, instrumentSpecificUpdate fetches status
 * XML from CoreTUVInterface.InstrumentControl, and UpdateControls reads from it whether channel
 * B's absorbance is visible. When channel B is hidden, the channel A controls slide 80 pixels
 * right; when it shows again they return to positions saved on the first change. Edited
 * wavelengths and lamp requests go straight to the instrument, keyed by SystemName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa.CompactUtilities;
using System.Xml;

namespace ElveZa
{
    #region Display
    public class CoreTUVControl : UpdatingPageControl, ILamp
    {
        private IContainer components;
        private LEDStatusControl lsc_Lamp;
        private ControllerReadbackLabel crl_State;
        private ControllerReadbackLabel cwl_ChannelAAbsorbance;
        private ControllerWritableLabel cwl_ChannelAWave;
        private ControllerReadbackLabel cwl_ChannelBAbsorbance;
        private ControllerWritableLabel cwl_ChannelBWave;
        private ControllerLabel cl_ChannelALabel;
        private ControllerLabel cl_ChannelBLabel;
        private ControllerLabel cl_ChannelAAbsUnits;
        private ControllerLabel cl_ChannelAWaveUnits;
        private ControllerLabel cl_ChannelBAbsUnits;
        private ControllerLabel cl_ChannelBWaveUnits;
        /// <summary>
        /// Changed only through the LampOn setter; SetLamp never updates it.
        /// </summary>
        private bool _LampOn = false;

        #region Dispose
        /// Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// Required method for Designer support - do not modify the contents of this method with the code editor.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVMainControl));
            this.lsc_Lamp = new ElveZa.CompactUtilities.LEDStatusControl();
            this.crl_State = new ElveZa.ControllerReadbackLabel(this.components);
            this.cwl_ChannelAAbsorbance = new ElveZa.ControllerReadbackLabel(this.components);
            this.cwl_ChannelAWave = new ElveZa.ControllerWritableLabel();
            this.cwl_ChannelBAbsorbance = new ElveZa.ControllerReadbackLabel(this.components);
            this.cwl_ChannelBWave = new ElveZa.ControllerWritableLabel();
            this.cl_ChannelALabel = new ElveZa.ControllerLabel(this.components);
            this.cl_ChannelBLabel = new ElveZa.ControllerLabel(this.components);
            this.cl_ChannelAAbsUnits = new ElveZa.ControllerLabel(this.components);
            this.cl_ChannelAWaveUnits = new ElveZa.ControllerLabel(this.components);
            this.cl_ChannelBAbsUnits = new ElveZa.ControllerLabel(this.components);
            this.cl_ChannelBWaveUnits = new ElveZa.ControllerLabel(this.components);
            this.SuspendLayout();
            // 
            // lsc_Lamp
            // 
            this.lsc_Lamp.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.lsc_Lamp.CurrentLEDState = ElveZa.CompactUtilities.LEDState.OnGreen;
            resources.ApplyResources(this.lsc_Lamp, "lsc_Lamp");
            this.lsc_Lamp.Name = "lsc_Lamp";
            this.lsc_Lamp.Selection = 0;
            // 
            // crl_State
            // 
            this.crl_State.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.crl_State.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.crl_State, "crl_State");
            this.crl_State.FontStyle = ElveZa.FontStyleType.MultiStateReadback;
            this.crl_State.Name = "crl_State";
            this.crl_State.UpdateText = true;
            // 
            // cwl_ChannelAAbsorbance
            // 
            this.cwl_ChannelAAbsorbance.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_ChannelAAbsorbance.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cwl_ChannelAAbsorbance, "cwl_ChannelAAbsorbance");
            this.cwl_ChannelAAbsorbance.FontStyle = ElveZa.FontStyleType.LCD;
            this.cwl_ChannelAAbsorbance.Name = "cwl_ChannelAAbsorbance";
            this.cwl_ChannelAAbsorbance.UpdateText = true;
            // 
            // cwl_ChannelAWave
            // 
            this.cwl_ChannelAWave.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_ChannelAWave.BackStyle = ElveZa.BackgroundStyleType.Window;
            this.cwl_ChannelAWave.ControlTabIndex = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cwl_ChannelAWave, "cwl_ChannelAWave");
            this.cwl_ChannelAWave.FontStyle = ElveZa.FontStyleType.ControlLCD;
            this.cwl_ChannelAWave.Maximum = 2147483647;
            this.cwl_ChannelAWave.Minimum = -2147483648;
            this.cwl_ChannelAWave.Name = "cwl_ChannelAWave";
            this.cwl_ChannelAWave.Precision = 0;
            this.cwl_ChannelAWave.RangeExceptionValue = System.Double.NaN;
            this.cwl_ChannelAWave.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_ChannelAWave.UpdateText = true;
            this.cwl_ChannelAWave.ZeroIsOff = false;
            this.cwl_ChannelAWave.ValueChanged += new ElveZa.ControllerWritableLabel.ValueChangedEventHandler(this.cwl_ChannelAWave_ValueChanged);
            // 
            // cwl_ChannelBAbsorbance
            // 
            this.cwl_ChannelBAbsorbance.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_ChannelBAbsorbance.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cwl_ChannelBAbsorbance, "cwl_ChannelBAbsorbance");
            this.cwl_ChannelBAbsorbance.FontStyle = ElveZa.FontStyleType.LCD;
            this.cwl_ChannelBAbsorbance.Name = "cwl_ChannelBAbsorbance";
            this.cwl_ChannelBAbsorbance.UpdateText = true;
            // 
            // cwl_ChannelBWave
            // 
            this.cwl_ChannelBWave.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_ChannelBWave.BackStyle = ElveZa.BackgroundStyleType.Window;
            this.cwl_ChannelBWave.ControlTabIndex = new System.Drawing.Point(1, 0);
            resources.ApplyResources(this.cwl_ChannelBWave, "cwl_ChannelBWave");
            this.cwl_ChannelBWave.FontStyle = ElveZa.FontStyleType.ControlLCD;
            this.cwl_ChannelBWave.Maximum = 700;
            this.cwl_ChannelBWave.Minimum = 190;
            this.cwl_ChannelBWave.Name = "cwl_ChannelBWave";
            this.cwl_ChannelBWave.Precision = 0;
            this.cwl_ChannelBWave.RangeExceptionValue = System.Double.NaN;
            this.cwl_ChannelBWave.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_ChannelBWave.UpdateText = true;
            this.cwl_ChannelBWave.ZeroIsOff = false;
            this.cwl_ChannelBWave.ValueChanged += new ElveZa.ControllerWritableLabel.ValueChangedEventHandler(this.cwl_ChannelBWave_ValueChanged);
            // 
            // cl_ChannelALabel
            // 
            this.cl_ChannelALabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelALabel.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelALabel, "cl_ChannelALabel");
            this.cl_ChannelALabel.FontStyle = ElveZa.FontStyleType.Title;
            this.cl_ChannelALabel.Name = "cl_ChannelALabel";
            // 
            // cl_ChannelBLabel
            // 
            this.cl_ChannelBLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelBLabel.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelBLabel, "cl_ChannelBLabel");
            this.cl_ChannelBLabel.FontStyle = ElveZa.FontStyleType.Title;
            this.cl_ChannelBLabel.Name = "cl_ChannelBLabel";
            // 
            // cl_ChannelAAbsUnits
            // 
            this.cl_ChannelAAbsUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelAAbsUnits.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelAAbsUnits, "cl_ChannelAAbsUnits");
            this.cl_ChannelAAbsUnits.FontStyle = ElveZa.FontStyleType.Settings;
            this.cl_ChannelAAbsUnits.Name = "cl_ChannelAAbsUnits";
            // 
            // cl_ChannelAWaveUnits
            // 
            this.cl_ChannelAWaveUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelAWaveUnits.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelAWaveUnits, "cl_ChannelAWaveUnits");
            this.cl_ChannelAWaveUnits.FontStyle = ElveZa.FontStyleType.Settings;
            this.cl_ChannelAWaveUnits.Name = "cl_ChannelAWaveUnits";
            // 
            // cl_ChannelBAbsUnits
            // 
            this.cl_ChannelBAbsUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelBAbsUnits.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelBAbsUnits, "cl_ChannelBAbsUnits");
            this.cl_ChannelBAbsUnits.FontStyle = ElveZa.FontStyleType.Settings;
            this.cl_ChannelBAbsUnits.Name = "cl_ChannelBAbsUnits";
            // 
            // cl_ChannelBWaveUnits
            // 
            this.cl_ChannelBWaveUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_ChannelBWaveUnits.BackStyle = ElveZa.BackgroundStyleType.Window;
            resources.ApplyResources(this.cl_ChannelBWaveUnits, "cl_ChannelBWaveUnits");
            this.cl_ChannelBWaveUnits.FontStyle = ElveZa.FontStyleType.Settings;
            this.cl_ChannelBWaveUnits.Name = "cl_ChannelBWaveUnits";
            // 
            // TUVControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cl_ChannelBLabel);
            this.Controls.Add(this.cl_ChannelALabel);
            this.Controls.Add(this.cl_ChannelBWaveUnits);
            this.Controls.Add(this.cl_ChannelBAbsUnits);
            this.Controls.Add(this.cl_ChannelAWaveUnits);
            this.Controls.Add(this.cl_ChannelAAbsUnits);
            this.Controls.Add(this.cwl_ChannelBWave);
            this.Controls.Add(this.cwl_ChannelBAbsorbance);
            this.Controls.Add(this.cwl_ChannelAWave);
            this.Controls.Add(this.cwl_ChannelAAbsorbance);
            this.Controls.Add(this.crl_State);
            this.Controls.Add(this.lsc_Lamp);
            this.Name = "TUVControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion


        #region Constructor
        public CoreTUVControl()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Applies the defaults XML through base.UpdateUserControls, marshalling onto the UI thread
        /// with Invoke when called from another thread. Any exception, from fetching or applying,
        /// is reported as false rather than thrown.
        /// </summary>
        public override bool InitializeDefaults()
        {
            try
            {
                string defaultString = CoreTUVInterface.InstrumentControl.GetPageControlDefaultsXml(SystemName, Identity.LCCMainControlName);
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUserControlsDelegate(base.UpdateUserControls), new object[] { defaultString });
                }
                else
                {
                    base.UpdateUserControls(defaultString);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Ensures channel A positions are captured once, before any shift, so later restores use
        /// the designer layout.
        /// </summary>
        private bool firstCall=true;
        /// <summary>
        /// Starts false, so a first report of channel B visible changes nothing and captures
        /// nothing.
        /// </summary>
        private bool noChannelB = false;
        private Dictionary<string, System.Drawing.Point> controlPositions;
        /// <summary>
        /// Replaces xn only when status XML is returned; a null status leaves the caller's node
        /// untouched.
        /// </summary>
        public override void instrumentSpecificUpdate(ref System.Xml.XmlNode xn)
        {
            string statusString = CoreTUVInterface.InstrumentControl.GetControlStatusXml(SystemName);
            if (statusString != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(statusString);
                xn = doc;
            }
        }

        public override void UpdateControls(object statusXMLNode)
        {
            try
            {
            
                // Skipped while hidden, but the finally block still passes the node to the base
                // class.
                if (Visible)
                {
                    // Anything other than an XmlDocument ends the layout check early.
                    if (statusXMLNode == null || !(statusXMLNode is XmlDocument))
                    {
                        return;
                    }
                    XmlDocument doc = ((System.Xml.XmlDocument)statusXMLNode);
                    try
                    {
                        // Reads root, first child, ControlsState, cwl_ChannelBAbsorbance, Visible;
                        // a missing element or non-boolean text throws and is swallowed, leaving
                        // the layout as it was.
                        setNoChannelBLayout(!Boolean.Parse(doc.DocumentElement.FirstChild["ControlsState"]["cwl_ChannelBAbsorbance"]["Visible"].InnerText));
                    }
                    catch 
                    {
                    }
                }
            }
            finally
            {
                base.UpdateControls(statusXMLNode);
            }
        }

        /// <summary>
        /// Acts only when the state flips, so shifts never pile up. Example: channel B hides, a
        /// control at X=10 is saved at 10 and moved to 90; when B reappears it returns to 10.
        /// </summary>
        private void setNoChannelBLayout(bool nochannelb)
        {
            if (noChannelB != nochannelb)
            {
                if (firstCall)
                {
                    controlPositions = new Dictionary<string, System.Drawing.Point>();
                    controlPositions.Add(cwl_ChannelAAbsorbance.Name, cwl_ChannelAAbsorbance.Location);
                    controlPositions.Add(cl_ChannelAAbsUnits.Name, cl_ChannelAAbsUnits.Location);
                    controlPositions.Add(cl_ChannelALabel.Name, cl_ChannelALabel.Location);
                    controlPositions.Add(cwl_ChannelAWave.Name, cwl_ChannelAWave.Location);
                    controlPositions.Add(cl_ChannelAWaveUnits.Name, cl_ChannelAWaveUnits.Location);
                    firstCall = false;
                }
                if (!nochannelb)
                {
                    cwl_ChannelAAbsorbance.Location = controlPositions[cwl_ChannelAAbsorbance.Name];
                    cl_ChannelAAbsUnits.Location = controlPositions[cl_ChannelAAbsUnits.Name];
                    cl_ChannelALabel.Location = controlPositions[cl_ChannelALabel.Name];
                    cwl_ChannelAWave.Location = controlPositions[cwl_ChannelAWave.Name];
                    cl_ChannelAWaveUnits.Location = controlPositions[cl_ChannelAWaveUnits.Name];
                }
                else
                {
                    // Moves each control right from its current X by this many pixels.
                    int moveright = 80;
                    cwl_ChannelAAbsorbance.Left = cwl_ChannelAAbsorbance.Location.X + moveright;
                    cl_ChannelAAbsUnits.Left = cl_ChannelAAbsUnits.Location.X + moveright;
                    cl_ChannelALabel.Left = cl_ChannelALabel.Location.X + moveright;
                    cwl_ChannelAWave.Left = cwl_ChannelAWave.Location.X + moveright;
                    cl_ChannelAWaveUnits.Left = cl_ChannelAWaveUnits.Location.X + moveright;
                }
                noChannelB = nochannelb;
            }
        }

        #region Event handling
        /// <summary>
        /// The value is narrowed to float with no range check here; channel B's editor is limited
        /// to 190–700 in the designer, channel A's to the full int range.
        /// </summary>
        private void cwl_ChannelAWave_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            CoreTUVInterface.InstrumentControl.SetAWaveLength(SystemName, (float)e.Value);
        }
        private void cwl_ChannelBWave_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            CoreTUVInterface.InstrumentControl.SetBWaveLength(SystemName, (float)e.Value);
        }
        #endregion

        #region Lamp
        /// <summary>
        /// Stores the flag only; setting it sends nothing to the instrument.
        /// </summary>
        public bool LampOn
        {
            get
            {
                return _LampOn;
            }
            set
            {
                _LampOn = value;
            }

        }

        /// <summary>
        /// Commands the instrument directly without updating LampOn.
        /// </summary>
        public void SetLamp(bool on)
        {
            CoreTUVInterface.InstrumentControl.LampOn(SystemName, on);
        }

        #endregion
    }
    #endregion
}
