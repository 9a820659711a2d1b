/*
 * Shows the instrument's operate time against its maintenance threshold. The status XML stores
 * both in seconds, while the counter and the threshold dialog work in hours. UpdateControl divides
 * by 3600 when reading, and the click handler multiplies by 3600 before writing the new threshold
 * to the target registry. The Load handler wires up the caption, units and click handler, and
 * exceptions from remote calls are only logged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;


namespace ElveZa
{
	/// <summary>
	/// Summary description for OperateTimeCounterControl.
	/// </summary>
	public class OperateTimeCounterControl : PMIUserControl
	{
		public OperateTimeCounterControl()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region PMIUserControl Methods

		public override void UpdateControl()
		{
			try
			{

				// Get the remote status.
				string statusString = MSGlobals.RemoteMS.MSStatusXml;

				// Filter values from the statusString.
				XmlDocument XMLDoc = new XmlDocument();
				// The status XML is parsed again on each call, so every update reflects the latest
				// status string.
				XMLDoc.LoadXml(statusString);
				XmlNode root = XMLDoc.DocumentElement;

				// Update the UI - convert seconds to hours
				counter.Value = Convert.ToDouble(root["OPERATE_TIME"].InnerText, NumberFormatInfo.InvariantInfo) / 3600.0;
				// A reading of 7200 seconds is shown as 2.0 hours, and 1800 seconds as 0.5 hours.
				counter.Threshold = Convert.ToDouble(root["OPERATE_TIME_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo) / 3600.0;

			}
			catch (Exception ex)
			{
				// If parsing fails, the displayed hours stay as they were and the exception is
				// only written to the trace log.
				TraceLog.WriteException(ex);
			}
		}
		#endregion

		private void operateTimeCounter_Click(object sender, EventArgs e)
		{
			try
			{
				// Open maintenance level setting dialog box
				SetMaintenanceLevelForm setMaintLevel = new SetMaintenanceLevelForm(Resources.GetString("OperateTimeCounterTitle_" + MSGlobals.RemoteMS.MSType), counter, MSGlobals.HelpFile(),
					"/Troubleshooting/Monitoring_counters_to_plan_MS_maintenance.htm");
				setMaintLevel.Title = Resources.GetString("OperateTimeCounterTitle_" + MSGlobals.RemoteMS.MSType);
				// The dialog accepts any non-negative number of hours up to float.MaxValue.
				setMaintLevel.Minimum = 0;
				// Allow any large number
				setMaintLevel.Maximum = float.MaxValue;
				if (setMaintLevel.ShowDialog() == DialogResult.OK)
				{
					// The value is converted back to seconds before storing, so 1.5 hours is
					// written as "5400". The invariant format keeps the decimal point independent
					// of the locale.
					MSGlobals.RemoteMS.TargetRegistryWrite("Maintenance Counters", "OPERATE_TIME_THRESHOLD", (setMaintLevel.Setting * 3600.0).ToString(NumberFormatInfo.InvariantInfo));
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#region Windows.Form designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperateTimeCounterControl));
			((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// Operate Time Counter
			// 
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Red;
			this.Name = "OperateTimeCounterControl";
			this.Load += new System.EventHandler(this.OperateTimeCounterControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void OperateTimeCounterControl_Load(object sender, EventArgs e)
		{
			// Skipping this in design mode keeps the designer from touching MSGlobals.RemoteMS.
			// The click handler is attached only here.
			if (this.DesignMode == false)
			{
				// Initialize UI
				this.caption.Text = Resources.GetString("OperateTimeCounterTitle_" + MSGlobals.RemoteMS.MSType);
				this.counter.Units = Resources.GetString("OperateTimeCounter_Units");
				this.counter.Click += new System.EventHandler(this.operateTimeCounter_Click);
			}
		}
	}
}
