/*
 * Shows a column temperature set point on a wizard page and keeps it in step with a Temperature
 * element in the page's settings XML. The constructor fixes the node path before the designer
 * controls exist. Assigning SettingXml first tries to narrow the set point range from the
 * instrument's configuration, then loads the stored temperature into the writable label. Later
 * edits raise ValueChanged, which writes the value back to the same element; lookup and parse
 * failures are ignored.
 */
using System;
using ElveZa.CompactUtilities;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Startup page
    /// </summary>
    public class CMSysStartupEqu : WizardPageControl
    {
        private System.ComponentModel.IContainer components;
        private ControllerLabel cl_Title;
        private ControllerWritableLabel cwl_ColumnTempSetPoint;
        private ControllerReadbackLabel object_180b9ae8_f887_4960_9c42_5c88269f4ca0;
        private ControllerLabel cl_ColumnTempUnits;
        private ControllerLabel cl_ColumnTempName;

        private bool firstTimeActivated = true;
        /// <summary>
        /// Set only after the instrument limits parse successfully, so each SettingXml assignment
        /// retries until then.
        /// </summary>
        private bool formInitialized;
        private string startupNodePath = String.Empty;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMSysStartupEqu));
            this.cl_Title = new ControllerLabel(this.components);
            this.cwl_ColumnTempSetPoint = new ControllerWritableLabel();
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0 = new ControllerReadbackLabel(this.components);
            this.cl_ColumnTempUnits = new ControllerLabel(this.components);
            this.cl_ColumnTempName = new ControllerLabel(this.components);
            this.cwl_ColumnTempSetPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // cl_Title
            // 
            this.cl_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_Title.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_Title, "cl_Title");
            this.cl_Title.FontStyle = FontStyleType.Italic25;
            this.cl_Title.Name = "cl_Title";
            // 
            // cwl_ColumnTempSetPoint
            // 
            this.cwl_ColumnTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_ColumnTempSetPoint.BackStyle = BackgroundStyleType.Solid;
            this.cwl_ColumnTempSetPoint.Controls.Add(this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0);
            this.cwl_ColumnTempSetPoint.ControlTabIndex = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cwl_ColumnTempSetPoint, "cwl_ColumnTempSetPoint");
            this.cwl_ColumnTempSetPoint.FontStyle = FontStyleType.BoldMetric20;
            this.cwl_ColumnTempSetPoint.Maximum = 90;
            this.cwl_ColumnTempSetPoint.Minimum = 10;
            this.cwl_ColumnTempSetPoint.Name = "cwl_ColumnTempSetPoint";
            this.cwl_ColumnTempSetPoint.Precision = 1;
            this.cwl_ColumnTempSetPoint.RangeExceptionValue = 0;
            this.cwl_ColumnTempSetPoint.TabStop = false;
            this.cwl_ColumnTempSetPoint.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cwl_ColumnTempSetPoint.UpdateText = true;
            this.cwl_ColumnTempSetPoint.ZeroIsOff = true;
            this.cwl_ColumnTempSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_ColumnTempSetPoint_ValueChanged);
            // 
            // object_180b9ae8_f887_4960_9c42_5c88269f4ca0
            // 
            resources.ApplyResources(this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0, "object_180b9ae8_f887_4960_9c42_5c88269f4ca0");
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.BackStyle = BackgroundStyleType.Solid;
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.FontStyle = FontStyleType.BoldMetric20;
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.ForeColor = System.Drawing.Color.Blue;
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.Name = "object_180b9ae8_f887_4960_9c42_5c88269f4ca0";
            this.object_180b9ae8_f887_4960_9c42_5c88269f4ca0.UpdateText = true;
            // 
            // cl_ColumnTempUnits
            // 
            this.cl_ColumnTempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_ColumnTempUnits.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_ColumnTempUnits, "cl_ColumnTempUnits");
            this.cl_ColumnTempUnits.FontStyle = FontStyleType.BoldAC;
            this.cl_ColumnTempUnits.Name = "cl_ColumnTempUnits";
            // 
            // cl_ColumnTempName
            // 
            this.cl_ColumnTempName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_ColumnTempName.BackStyle = BackgroundStyleType.Solid;
            resources.ApplyResources(this.cl_ColumnTempName, "cl_ColumnTempName");
            this.cl_ColumnTempName.FontStyle = FontStyleType.BoldAC;
            this.cl_ColumnTempName.Name = "cl_ColumnTempName";
            // 
            // CMSysStartupEqu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cwl_ColumnTempSetPoint);
            this.Controls.Add(this.cl_ColumnTempUnits);
            this.Controls.Add(this.cl_ColumnTempName);
            this.Controls.Add(this.cl_Title);
            this.Name = "CMSysStartupEqu";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.cl_Title, 0);
            this.Controls.SetChildIndex(this.cl_ColumnTempName, 0);
            this.Controls.SetChildIndex(this.cl_ColumnTempUnits, 0);
            this.Controls.SetChildIndex(this.cwl_ColumnTempSetPoint, 0);
            this.cwl_ColumnTempSetPoint.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public CMSysStartupEqu()
        {
            // Built once from InstrumentType; for a type T the element read and written is
            // StartupSettings/T/Startup/Temperature.
            startupNodePath = String.Format("StartupSettings/{0}/Startup", InstrumentType);
            InitializeComponent();
            cl_Title.Text = String.Format("{0}", LCCDisplayShortName);
            Initialize();
        }

        protected override void OnPageActivated(EventArgs e)
        {
            if (firstTimeActivated)
            {
                firstTimeActivated = false;
            }

            base.OnPageActivated(e);
        }

        public override System.Xml.XmlNode SettingXml
        {
            set
            {
                base.SettingXml = value;

                // Limits are applied before the stored value is loaded, so that value meets the
                // instrument's range rather than the designer's 10 to 90.
                if (!formInitialized)
                    initializeFormControls();

                try
                {
                    // If the Startup node or its Temperature child is absent, the lookup yields
                    // null, the dereference throws, and the catch leaves the label's current value
                    // in place.
                    cwl_ColumnTempSetPoint.Value = SettingXml.SelectSingleNode(startupNodePath)["Temperature"].InnerText;
                }
                catch { }
            }
            get
            {
                return base.SettingXml;
            }
        }


        private void cwl_ColumnTempSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            try
            {
                // Stored as the label value's string form; with no settings XML or no matching
                // element, the change stays only in the label.
                SettingXml.SelectSingleNode(startupNodePath)["Temperature"].InnerText = cwl_ColumnTempSetPoint.Value.ToString();
            }
            catch { }
        }

        private void initializeFormControls()
        {
            // set up instrument level ranges
            if (CoreCMInterface.InstrumentControl != null)
            {
                try
                {
                    string instrumentConfig = CoreCMInterface.InstrumentControl.GetConfigXml(InstrumentPageInterface.TheSystemName);
                    if (!String.IsNullOrEmpty(instrumentConfig))
                    {
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(instrumentConfig);
                        // Minimum is assigned before Maximum is parsed, so a bad maximum leaves
                        // the new minimum paired with the designer maximum of 90, and
                        // formInitialized stays false.
                        cwl_ColumnTempSetPoint.Minimum = Double.Parse(xd.DocumentElement["minColumnTemperatureDegC"].InnerText);
                        cwl_ColumnTempSetPoint.Maximum = Double.Parse(xd.DocumentElement["maxColumnTemperatureDegC"].InnerText);
                        formInitialized = true;
                    }
                }
                catch
                {
                    // if this fails, use max values. The instrument level check will
                    // catch anything out of range, and the methods manager will catch it too.
                }
            }
        }
    }
}
