/*
 * Shows one instrument's column temperature readback beside a writable set point, and sends set
 * point edits straight to the instrument with SetColumnTemp. InitializeDefaults reads the
 * configuration XML for InstrumentID and copies the minimum and maximum set point limits onto the
 * writable label. Each instrumentSpecificUpdate call fetches control status and instrument status.
 * setStatus1 takes Offline and Exclusive from the first, and setStatus2 takes the set point and
 * current temperature from the second. Each XML result is applied on the UI thread, and a missing
 * or unreadable reply marks the control offline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using ElveZa.CompactUtilities;

namespace ElveZa
{
    public class CMSystemControl : AColumnManagerComponent
    {
        private IContainer components;
        private ControllerWritableLabel cwl_ColumnTempSetPoint;
        private ControllerReadbackLabel crl_ColumnTempSetPointText;
        private ControllerReadbackLabel crl_ColumnTempStatus;
        private ControllerLabel cl_ColumnTempUnits;
        private ControllerLabel cl_ColumnTempName;

        /// <summary>
        /// Lets the XML handlers re-run themselves on the UI thread with the same string.
        /// </summary>
        private delegate void stringDelegate(string xml);

        public CMSystemControl()
        {
            InitializeComponent();
            Initialize();
        }

        public override bool IsOffline
        {
            get { return Offline; }
        }

        public override bool IsExclusive
        {
            get { return Exclusive; }
        }

        public override ControlCollection SubControls
        {
            get { return Controls; }
        }

        /// <summary>
        /// Always reports "False" and ignores assignments.
        /// </summary>
        public override string Value
        {
            get { return Boolean.FalseString; }
            set { }
        }

        public override bool InitializeDefaults()
        {
            try
            {
                string xml = CoreCMInterface.InstrumentControl.GetConfigXml(InstrumentID);

                // A null or empty configuration counts as failure without touching the limits.
                if (!string.IsNullOrEmpty(xml))
                {
                    updateCMConfigDefaults(xml);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public override void instrumentSpecificUpdate(ref XmlNode xn)
        {
            try
            {
                string xmlExclOff = CoreCMInterface.InstrumentControl.GetControlStatusXml(SystemName);
                string xmlDevice = CoreCMInterface.InstrumentControl.GetInstrumentStatusXml(SystemName, InstrumentID);

                // Both replies must be non-empty. If either is missing, Offline is set, while
                // Exclusive and the readbacks keep their last values; xn is never assigned here.
                if (!string.IsNullOrEmpty(xmlExclOff) && !string.IsNullOrEmpty(xmlDevice))
                {
                    // Process Device status result
                    setStatus1(xmlExclOff);

                    // Process Get Readback
                    setStatus2(xmlDevice);
                }
                else
                {
                    Offline = true;
                }
            }
            catch
            {
                Offline = true;
            }
        }

        /// <summary>
        /// Nothing to apply: set point edits are sent as soon as the label raises ValueChanged.
        /// </summary>
        public override void ApplyChanges(bool acknowledge)
        {
        }

        private void updateCMConfigDefaults(string xml)
        {
            // Invoke blocks until the limits are set, so InitializeDefaults reports true only
            // after they are in place. An exception on the UI thread comes back through Invoke to
            // that method's catch.
            if (InvokeRequired)
                Invoke(new stringDelegate(updateCMConfigDefaults), new[] {xml});
            else
            {
                var xstr = new StringReader(xml);
                var reader = XmlReader.Create(xstr);
                try
                {
                    // The reader only moves forward, so the minimum must come before the maximum
                    // in the document. A missing element leaves the reader unpositioned, and the
                    // read throws.
                    if (reader.Name != "minColumnManagerTempDegC")
                        reader.ReadToFollowing("minColumnManagerTempDegC");
                    // Double.Parse uses the current culture's number format.
                    cwl_ColumnTempSetPoint.Minimum = Double.Parse(reader.ReadElementContentAsString());
                    if (reader.Name != "maxColumnManagerTempDegC")
                        reader.ReadToFollowing("maxColumnManagerTempDegC");
                    cwl_ColumnTempSetPoint.Maximum = Double.Parse(reader.ReadElementContentAsString());
                }
                finally
                {
                    ((IDisposable) reader)?.Dispose();
                }
            }
        }

        private void setStatus1(string xml)
        {
            // BeginInvoke queues the work and returns, so the fields may still hold old values
            // when instrumentSpecificUpdate returns.
            if (InvokeRequired)
                BeginInvoke(new stringDelegate(setStatus1), new[] {xml});
            else
            {
                XmlReader reader = null;
                try
                {
                    reader = XmlReader.Create(new StringReader(xml));
                    // Offline must appear before Exclusive, for the same forward-only reason as
                    // the configuration limits.
                    if (reader.Name != "Offline")
                        reader.ReadToFollowing("Offline");
                    Offline = Boolean.Parse(reader.ReadElementContentAsString());

                    if (reader.Name != "Exclusive")
                        reader.ReadToFollowing("Exclusive");
                    Exclusive = Boolean.Parse(reader.ReadElementContentAsString());
                }
                catch
                {
                    // Any read or parse failure is treated as an offline, non-exclusive
                    // instrument.
                    Exclusive = false;
                    Offline = true;
                }
                finally
                {
                    reader?.Close();
                }
            }
        }

        private void setStatus2(string xml)
        {
            if (InvokeRequired)
                BeginInvoke(new stringDelegate(setStatus2), new[] {xml});
            else
            {
                XmlReader reader = null;
                try
                {
                    reader = XmlReader.Create(new StringReader(xml));
                    if (reader.Name != "ColumnTemperatureSetPoint")
                        reader.ReadToFollowing("ColumnTemperatureSetPoint");
                    // The set point is handed over as text and must precede ColumnTemperature in
                    // the reply.
                    cwl_ColumnTempSetPoint.Value = reader.ReadElementContentAsString();

                    if (reader.Name != "ColumnTemperature")
                        reader.ReadToFollowing("ColumnTemperature");
                    crl_ColumnTempStatus.Text = reader.ReadElementContentAsString();
                }
                catch
                {
                    // A bad readback reply changes the connection flags, not the displayed values.
                    Exclusive = false;
                    Offline = true;
                }
                finally
                {
                    reader?.Close();
                }
            }
        }

        private void lbl_ColumnTempStatus_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            // The double from the label is narrowed to float for SetColumnTemp.
            CoreCMInterface.InstrumentControl.SetColumnTemp(SystemName, (float) e.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set point limits start at the full Int32 range and are narrowed once the configuration
        /// is read. The nested readback label is docked to fill the writable label.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            cwl_ColumnTempSetPoint = new ControllerWritableLabel();
            crl_ColumnTempSetPointText = new ControllerReadbackLabel(components);
            crl_ColumnTempStatus = new ControllerReadbackLabel(components);
            cl_ColumnTempUnits = new ControllerLabel(components);
            cl_ColumnTempName = new ControllerLabel(components);
            cwl_ColumnTempSetPoint.SuspendLayout();
            SuspendLayout();
            // 
            // cwl_ColumnTempSetPoint
            // 
            cwl_ColumnTempSetPoint.BackColor = Color.FromArgb(213, 223, 238);
            cwl_ColumnTempSetPoint.BackStyle = BackgroundStyleType.Opaque;
            cwl_ColumnTempSetPoint.Controls.Add(crl_ColumnTempSetPointText);
            cwl_ColumnTempSetPoint.ControlTabIndex = new Point(0, 2);
            cwl_ColumnTempSetPoint.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold);
            cwl_ColumnTempSetPoint.FontStyle = FontStyleType.Writable;
            cwl_ColumnTempSetPoint.Location = new Point(223, 7);
            cwl_ColumnTempSetPoint.Maximum = 2147483647D;
            cwl_ColumnTempSetPoint.Minimum = -2147483648D;
            cwl_ColumnTempSetPoint.Name = "cwl_ColumnTempSetPoint";
            cwl_ColumnTempSetPoint.Precision = 1;
            cwl_ColumnTempSetPoint.RangeExceptionValue = 0D;
            cwl_ColumnTempSetPoint.Size = new Size(35, 22);
            cwl_ColumnTempSetPoint.TabIndex = 59;
            cwl_ColumnTempSetPoint.TabStop = false;
            cwl_ColumnTempSetPoint.Text = "Off";
            cwl_ColumnTempSetPoint.TextAlign = ContentAlignment.TopRight;
            cwl_ColumnTempSetPoint.UpdateText = true;
            cwl_ColumnTempSetPoint.ZeroIsOff = true;
            cwl_ColumnTempSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(lbl_ColumnTempStatus_ValueChanged);
            // 
            // crl_ColumnTempSetPointText
            // 
            crl_ColumnTempSetPointText.BackColor = Color.FromArgb(213, 223, 238);
            crl_ColumnTempSetPointText.BackStyle = BackgroundStyleType.Opaque;
            crl_ColumnTempSetPointText.Dock = DockStyle.Fill;
            crl_ColumnTempSetPointText.Font = new Font("Trebuchet MS", 10F, FontStyle.Underline);
            crl_ColumnTempSetPointText.FontStyle = FontStyleType.Writable;
            crl_ColumnTempSetPointText.ForeColor = Color.Blue;
            crl_ColumnTempSetPointText.Location = new Point(0, 0);
            crl_ColumnTempSetPointText.Name = "crl_ColumnTempSetPointText";
            crl_ColumnTempSetPointText.Size = new Size(35, 22);
            crl_ColumnTempSetPointText.Text = "0.0";
            crl_ColumnTempSetPointText.TextAlign = ContentAlignment.TopRight;
            crl_ColumnTempSetPointText.UpdateText = true;
            // 
            // crl_ColumnTempStatus
            // 
            crl_ColumnTempStatus.BackColor = Color.FromArgb(213, 223, 238);
            crl_ColumnTempStatus.BackStyle = BackgroundStyleType.Opaque;
            crl_ColumnTempStatus.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            crl_ColumnTempStatus.FontStyle = FontStyleType.Readback;
            crl_ColumnTempStatus.Location = new Point(173, 7);
            crl_ColumnTempStatus.Name = "crl_ColumnTempStatus";
            crl_ColumnTempStatus.Size = new Size(46, 18);
            crl_ColumnTempStatus.Text = "20.0";
            crl_ColumnTempStatus.UpdateText = true;
            // 
            // cl_ColumnTempUnits
            // 
            cl_ColumnTempUnits.BackColor = Color.FromArgb(213, 223, 238);
            cl_ColumnTempUnits.BackStyle = BackgroundStyleType.Opaque;
            cl_ColumnTempUnits.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            cl_ColumnTempUnits.FontStyle = FontStyleType.Units;
            cl_ColumnTempUnits.Location = new Point(264, 7);
            cl_ColumnTempUnits.Name = "cl_ColumnTempUnits";
            cl_ColumnTempUnits.Size = new Size(32, 22);
            cl_ColumnTempUnits.Text = "° C";
            // 
            // cl_ColumnTempName
            // 
            cl_ColumnTempName.BackColor = Color.FromArgb(213, 223, 238);
            cl_ColumnTempName.BackStyle = BackgroundStyleType.Opaque;
            cl_ColumnTempName.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            cl_ColumnTempName.FontStyle = FontStyleType.Label;
            cl_ColumnTempName.Location = new Point(3, 7);
            cl_ColumnTempName.Name = "cl_ColumnTempName";
            cl_ColumnTempName.Size = new Size(166, 22);
            cl_ColumnTempName.Text = "Column Temperature:";
            // 
            // CMSystemControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(cwl_ColumnTempSetPoint);
            Controls.Add(crl_ColumnTempStatus);
            Controls.Add(cl_ColumnTempUnits);
            Controls.Add(cl_ColumnTempName);
            Name = "CMSystemControl";
            Size = new Size(293, 30);
            cwl_ColumnTempSetPoint.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
