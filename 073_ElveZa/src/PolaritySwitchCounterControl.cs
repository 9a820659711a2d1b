/*
 * Shows the instrument's polarity switch count against its maintenance threshold, both read from
 * the remote status XML. UpdateControl refreshes the values. A click, wired up on Load outside
 * design mode, opens a dialog for a new threshold, which is written back to the target registry.
 * Values are counts, so no unit conversion is applied.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace ElveZa
{
	public class PolaritySwitchCounterControl : PMIUserControl
	{
		public PolaritySwitchCounterControl()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region PMIUserControl Methods

		public override void UpdateControl()
		{
			try
			{

				// Get the remote status, an internal xml string.
				string statusString = MSGlobals.RemoteMS.MSStatusXml;

				// Filter values from the statusString.
				XmlDocument XMLDoc = new XmlDocument();
				// The status string is parsed fresh on each update. Bad XML lands in the catch
				// below and leaves the counter unchanged.
				XMLDoc.LoadXml(statusString);
				XmlNode root = XMLDoc.DocumentElement;

				// Update the UI
				counter.Value = Convert.ToDouble(root["POLARITY_SWITCHES"].InnerText, NumberFormatInfo.InvariantInfo);
				// The threshold uses the same invariant parsing as the count, so both can be
				// compared on the same scale.
				counter.Threshold = Convert.ToDouble(root["POLARITY_SWITCHES_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo);

			}
			catch (Exception ex)
			{
				// Errors are logged rather than rethrown, so a single failed refresh does not
				// break the panel that hosts this control.
				TraceLog.WriteException(ex);
			}
		}
		#endregion

		private void polaritySwitchCounter_Click(object sender, EventArgs e)
		{
			try
			{
				// Open maintenance level setting dialog box
				SetMaintenanceLevelForm setMaintLevel = new SetMaintenanceLevelForm(Resources.GetString("PolaritySwitchCounterTitle_" + MSGlobals.RemoteMS.MSType), counter, MSGlobals.HelpFile(),
					"/Troubleshooting/Monitoring_counters_to_plan_MS_maintenance.htm");
				setMaintLevel.Title = Resources.GetString("PolaritySwitchCounterTitle_" + MSGlobals.RemoteMS.MSType);
				// The limits allow any non-negative threshold up to float.MaxValue.
				setMaintLevel.Minimum = 0;
				// Allow any large number
				setMaintLevel.Maximum = float.MaxValue;
				if (setMaintLevel.ShowDialog() == DialogResult.OK)
				{
					// The new threshold is written only when the dialog returns OK, and cancelling
					// leaves the stored value untouched.
					MSGlobals.RemoteMS.TargetRegistryWrite("Maintenance Counters", "POLARITY_SWITCHES_THRESHOLD", setMaintLevel.Setting.ToString(NumberFormatInfo.InvariantInfo));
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
			// Polarity Switch Counter
			// 
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Red;
			this.Name = "PolaritySwitchCounterControl";
			this.Load += new System.EventHandler(this.polaritySwitchCounter_Load);
			((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		private void polaritySwitchCounter_Load(object sender, EventArgs e)
		{
			// Resource lookup and the remote MS type are used only at run time. The click handler
			// is attached here, after loading.
			if (this.DesignMode == false)
			{
				// Initialize UI
				this.caption.Text = Resources.GetString("PolaritySwitchCounterTitle_" + MSGlobals.RemoteMS.MSType);
				this.counter.Units = Resources.GetString("PolaritySwitchCounter_Units");
				this.counter.Click += new System.EventHandler(this.polaritySwitchCounter_Click);
			}
		}
	}
}
