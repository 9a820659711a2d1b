/*
 * Shows column-manager state on a page and sends user edits to the instrument through
 * CoreCMInterface.InstrumentControl, keyed by SystemName. The constructor builds the child
 * controls. InitializeDefaults then reads the configuration XML to size the valve selector, and
 * loads this page's defaults XML into the sub-controls on the UI thread. The valveCount set there
 * is what the valve handler uses to turn a selection into a position code.
 * instrumentSpecificUpdate only fetches and parses the status XML and hands it back through its
 * ref argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.CompactUtilities;
using System.Xml;

namespace ElveZa
{
    public class CMMainControl : UpdatingPageControl
    {
        private IContainer components;
        private LEDStatusControl lsc_Running;
        private ControllerReadbackLabel crl_State;
        private ControllerLabel cl_ColumnTemp;
        private ControllerLabel cl_ColumnSelection;
        private ControllerLabel cl_TempUnits;
        private ControllerReadbackLabel crl_TempStatus;
        private ControllerWritableLabel cwl_TempSetPoint;
        private ControllerSelectorLabel csl_ValveStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The set point accepts 10 to 90 with one decimal and treats zero as off. The valve
        /// selector starts with six resource items at selection 0 until updateColumnCount replaces
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CMMainControl));
            lsc_Running = new LEDStatusControl();
            crl_State = new ControllerReadbackLabel(components);
            cl_ColumnTemp = new ControllerLabel(components);
            cl_ColumnSelection = new ControllerLabel(components);
            cl_TempUnits = new ControllerLabel(components);
            crl_TempStatus = new ControllerReadbackLabel(components);
            cwl_TempSetPoint = new ControllerWritableLabel();
            csl_ValveStatus = new ControllerSelectorLabel(components);
            SuspendLayout();
            // 
            // lsc_Running
            // 
            lsc_Running.BackColor = Color.FromArgb(213, 223, 238);
            lsc_Running.CurrentLEDState = LEDState.Off;
            resources.ApplyResources(lsc_Running, "lsc_Running");
            lsc_Running.Name = "lsc_Running";
            // 
            // crl_State
            // 
            crl_State.BackColor = Color.FromArgb(213, 223, 238);
            crl_State.BackStyle = BackgroundStyleType.Opaque;
            resources.ApplyResources(crl_State, "crl_State");
            crl_State.FontStyle = FontStyleType.Status;
            crl_State.Name = "crl_State";
            crl_State.UpdateText = true;
            // 
            // cl_ColumnTemp
            // 
            cl_ColumnTemp.BackColor = Color.FromArgb(213, 223, 238);
            cl_ColumnTemp.BackStyle = BackgroundStyleType.Opaque;
            resources.ApplyResources(cl_ColumnTemp, "cl_ColumnTemp");
            cl_ColumnTemp.FontStyle = FontStyleType.Label;
            cl_ColumnTemp.Name = "cl_ColumnTemp";
            // 
            // cl_ColumnSelection
            // 
            cl_ColumnSelection.BackColor = Color.FromArgb(213, 223, 238);
            cl_ColumnSelection.BackStyle = BackgroundStyleType.Opaque;
            resources.ApplyResources(cl_ColumnSelection, "cl_ColumnSelection");
            cl_ColumnSelection.FontStyle = FontStyleType.Label;
            cl_ColumnSelection.Name = "cl_ColumnSelection";
            // 
            // cl_TempUnits
            // 
            cl_TempUnits.BackColor = Color.FromArgb(213, 223, 238);
            cl_TempUnits.BackStyle = BackgroundStyleType.Opaque;
            resources.ApplyResources(cl_TempUnits, "cl_TempUnits");
            cl_TempUnits.FontStyle = FontStyleType.Label;
            cl_TempUnits.Name = "cl_TempUnits";
            // 
            // crl_TempStatus
            // 
            crl_TempStatus.BackColor = Color.FromArgb(213, 223, 238);
            crl_TempStatus.BackStyle = BackgroundStyleType.Opaque;
            resources.ApplyResources(crl_TempStatus, "crl_TempStatus");
            crl_TempStatus.FontStyle = FontStyleType.Readback;
            crl_TempStatus.Name = "crl_TempStatus";
            crl_TempStatus.UpdateText = true;
            // 
            // cwl_TempSetPoint
            // 
            cwl_TempSetPoint.BackColor = Color.FromArgb(213, 223, 238);
            cwl_TempSetPoint.BackStyle = BackgroundStyleType.Opaque;
            cwl_TempSetPoint.ControlTabIndex = new Point(0, 0);
            resources.ApplyResources(cwl_TempSetPoint, "cwl_TempSetPoint");
            cwl_TempSetPoint.FontStyle = FontStyleType.Writable;
            cwl_TempSetPoint.Maximum = 90D;
            cwl_TempSetPoint.Minimum = 10D;
            cwl_TempSetPoint.Name = "cwl_TempSetPoint";
            cwl_TempSetPoint.Precision = 1;
            cwl_TempSetPoint.RangeExceptionValue = 0D;
            cwl_TempSetPoint.TextAlign = ContentAlignment.TopLeft;
            cwl_TempSetPoint.UpdateText = true;
            cwl_TempSetPoint.ZeroIsOff = true;
            cwl_TempSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(lbl_TempSetPoint_ValueChanged);
            // 
            // csl_ValveStatus
            // 
            csl_ValveStatus.BackColor = Color.FromArgb(213, 223, 238);
            csl_ValveStatus.BackStyle = BackgroundStyleType.Opaque;
            csl_ValveStatus.ControlTabIndex = new Point(0, 1);
            resources.ApplyResources(csl_ValveStatus, "csl_ValveStatus");
            csl_ValveStatus.FontStyle = FontStyleType.Writable;
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items"));
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items1"));
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items2"));
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items3"));
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items4"));
            csl_ValveStatus.Items.Add(resources.GetString("csl_ValveStatus.Items5"));
            csl_ValveStatus.Name = "csl_ValveStatus";
            csl_ValveStatus.Selection = 0;
            csl_ValveStatus.UpdateText = true;
            csl_ValveStatus.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(lbl_ValveStatus_ValueChanged);
            // 
            // CMMainControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(crl_TempStatus);
            Controls.Add(lsc_Running);
            Controls.Add(crl_State);
            Controls.Add(cl_ColumnTemp);
            Controls.Add(cl_ColumnSelection);
            Controls.Add(cl_TempUnits);
            Controls.Add(cwl_TempSetPoint);
            Controls.Add(csl_ValveStatus);
            Name = "CMControl";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
        }

        /// <summary>
        /// Number of column positions: 4 until the configuration says otherwise, and each enabled
        /// CHC adds 2.
        /// </summary>
        private int valveCount = 4;
        public CMMainControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void lbl_ValveStatus_ValueChanged(object sender, ControllerSelectorLabel.ValueEventArgs e)
        {
            int valve; // If we are targeting a CHC, we must give -1 for waste, -2 for bypass, otherwise the column number.
            // For example, with valveCount 4 a value of 5 becomes -1, 6 becomes -2, and 3 is
            // passed on as 3.
            if (e.Value == valveCount + 1)
                valve = -1;
            else if (e.Value == valveCount + 2)
                valve = -2;
            else
                valve = e.Value;
            CoreCMInterface.InstrumentControl.SetValvePosition(SystemName, valve);
        }

        private void lbl_TempSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            // The selected value is narrowed from double to float for SetColumnTemp.
            CoreCMInterface.InstrumentControl.SetColumnTemp(SystemName, (float) e.Value);
        }

        //Read the XML config device, The device page control will then read its sub controls for default values.
        public override bool InitializeDefaults()
        {
            String xml;
            XmlDocument xmldoc;

            try
            {
                xml = CoreCMInterface.InstrumentControl.GetConfigXml(SystemName);
                xmldoc = new XmlDocument();
                // A null resolver keeps LoadXml from fetching any external DTD or entity.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xml);

                // find out how many columns there are.
                if (xmldoc.DocumentElement["HasCM-A"] != null
                    && Boolean.Parse(xmldoc.DocumentElement["HasCM-A"].InnerText)
                    && xmldoc.DocumentElement["CM-ANumColumns"] != null)
                {
                    // A non-numeric count throws into the catch below before valveCount changes. A
                    // bad CHC flag further on throws after valveCount has been set, so the
                    // selector is not rebuilt.
                    valveCount = Int32.Parse(xmldoc.DocumentElement["CM-ANumColumns"].InnerText);
                    // Are the CHCs enabled?
                    if (xmldoc.DocumentElement["HasCHC-A1"] != null
                        && Boolean.Parse(xmldoc.DocumentElement["HasCHC-A1"].InnerText)
                        && xmldoc.DocumentElement["EnabledCHC-A1"] != null
                        && Boolean.Parse(xmldoc.DocumentElement["EnabledCHC-A1"].InnerText))
                    {
                        // For example, 6 columns with both CHCs enabled give valveCount 10.
                        valveCount += 2;
                    }
                    if (xmldoc.DocumentElement["HasCHC-A2"] != null
                        && Boolean.Parse(xmldoc.DocumentElement["HasCHC-A2"].InnerText)
                        && xmldoc.DocumentElement["EnabledCHC-A2"] != null
                        && Boolean.Parse(xmldoc.DocumentElement["EnabledCHC-A2"].InnerText))
                    {
                        valveCount += 2;
                    }

                    // Update the options in the combo-box for the valve to reflect the number of columns
                    // that are really in the system
                    updateColumnCount(valveCount);
                }

            }
            catch
            {
                // Don't really care what goes wrong but if it does then no point trying to get a page control now.
                // this probably means that the device is ready and working.. just it hasn't sent us it's config info yet...
            }


            // This gets the Xml for this page control, if it returns true then it has torked
            try
            {
                // The page name matches the Name given to this control in InitializeComponent.
                // Only failure here, not in the configuration step above, decides the return
                // value.
                xml = CoreCMInterface.InstrumentControl.GetPageControlDefaultsXml(SystemName, "CMControl");
                // Invoke waits for the UI thread, so the sub-controls hold their defaults before
                // true is returned.
                if (InvokeRequired)
                    Invoke(new UpdateUserControlsDelegate(UpdateUserControls), new[] {xml});
                else
                    UpdateUserControls(xml);
                return true; // Success!
            }
            catch
            {
                return false; // It Died
            }
        }

        //Read the XML status device, The device page will then update its sub control readbacks.  
        public override void instrumentSpecificUpdate(ref XmlNode xn)
        {
            String xml = null;
            try
            {
                // A failed fetch is ignored: xml stays null and xn keeps whatever the caller
                // passed in.
                xml = CoreCMInterface.InstrumentControl.GetControlStatusXml(SystemName);
            }
            catch (Exception)
            {
            }
            if (xml != null)
            {
                var xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                // Malformed XML makes LoadXml throw, and that exception is not caught here.
                xmldoc.LoadXml(xml);
                xn = xmldoc;
            }
        }


        public delegate void intdelegate(int numberOfColumns);

        public void updateColumnCount(int numberOfColumns)
        {
            if (csl_ValveStatus.InvokeRequired)
            {
                // BeginInvoke does not wait, so the caller returns before the items are rebuilt.
                csl_ValveStatus.BeginInvoke(new intdelegate(updateColumnCount), new object[] {numberOfColumns});
                return;
            }
            try
            {
                // Clearing drops the six designer items, and the list becomes one entry per column
                // followed by waste and bypass. For example, 3 columns give 5 entries.
                csl_ValveStatus.Items.Clear();
                var col = Resources.GetString("ValvePos_Column");
                // Column labels are numbered from 1 by filling the resource format string with
                // index + 1.
                for (var index = 0; index < numberOfColumns; ++index)
                    csl_ValveStatus.Items.Add(String.Format(col,index + 1));
                csl_ValveStatus.Items.Add(Resources.GetString("ValvePos_Waste"));
                csl_ValveStatus.Items.Add(Resources.GetString("ValvePos_Bypass"));
            }
            catch
            {}
        }
    }
}
