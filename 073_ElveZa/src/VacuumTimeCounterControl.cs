/*
 * Shows the instrument's vacuum time counter and its threshold in hours, reading both from the
 * status XML in seconds. Clicking the counter opens a dialog, and a new threshold entered there is
 * written back to the instrument registry in seconds. The caption, units and click handler are set
 * in Load, outside design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
	public class VacuumTimeCounterControl : ElveZa.PMIUserControl
	{
        public VacuumTimeCounterControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Example: a VACUUM_TIME of 7200 s shows as 2 hours. An empty status string leaves the
        /// previous values in place. A missing element or a bad number throws, and the exception is
        /// only logged.
        /// </summary>
        public override void UpdateControl()
		{
            try
            {
                // get current counter values from MSStatusXml
                string xml = MSGlobals.RemoteMS.MSStatusXml;
                if (xml.Length > 0)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    XmlNode msStatus = doc.DocumentElement;

                    counter.Value = Convert.ToDouble(msStatus["VACUUM_TIME"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) / 3600;
                    counter.Threshold = Convert.ToDouble(msStatus["VACUUM_TIME_THRESHOLD"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) / 3600;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
		}

        /// <summary>
        /// The dialog works in hours and accepts values from 0 up to float.MaxValue; only OK writes
        /// anything. For example, a setting of 500 h is stored as 1800000 s.
        /// </summary>
        private void vacuumTimeCounter_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The title resource key ends with the instrument type, so each MS type can have
                // its own caption.
                SetMaintenanceLevelForm form = new SetMaintenanceLevelForm(
                    Resources.GetString("VacuumTimeCounterTitle_" + MSGlobals.RemoteMS.MSType),
                    counter,
                    MSGlobals.HelpFile(),
                    @"/Troubleshooting/Monitoring_counters_to_plan_MS_maintenance.htm");
                form.Title = Resources.GetString("VacuumTimeCounterTitle_" + MSGlobals.RemoteMS.MSType);
                form.Minimum = 0;
                form.Maximum = float.MaxValue;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The value is written with the invariant culture, matching how
                    // UpdateControl reads it back.
                    MSGlobals.RemoteMS.TargetRegistryWrite("Maintenance Counters", "VACUUM_TIME_THRESHOLD", (form.Setting * 3600d).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VacuumTimeCounterControl));
			((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// VacuumTimeCounterControl
			// 
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Red;
			this.Name = "VacuumTimeCounterControl";
			this.Load += new System.EventHandler(this.VacuumTimeCounterControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

        private void VacuumTimeCounterControl_Load(object sender, System.EventArgs e)
        {
            // DesignMode keeps the designer from touching MSGlobals.RemoteMS. The click handler is
            // attached here instead of in InitializeComponent, so the dialog opens only at run
            // time.
            if (!DesignMode)
            {
                caption.Text = Resources.GetString("VacuumTimeCounterTitle_" + MSGlobals.RemoteMS.MSType);
                counter.Units = Resources.GetString("VacuumTimeCounter_Units");
                counter.Click += new EventHandler(this.vacuumTimeCounter_Click);
            }
        }
	}
}
