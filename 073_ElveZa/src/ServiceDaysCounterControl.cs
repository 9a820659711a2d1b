using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace ElveZa
{
	/// <summary>
	/// Counter control showing the days since the last service.
	/// </summary>
	public class ServiceDaysCounterControl : ElveZa.PMIUserControl
	{	
		/// <summary>
		/// The default constructor. Sets up the caption and counter controls.
		/// </summary>
		public ServiceDaysCounterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called by DALLENOR's service monitoring UI software thread to update the counter control.
		/// It should be safe to perform remote method invocation calls here. Not from constructor though.
		/// </summary>
		public override void UpdateControl()
		{
			try
			{
				// The control gets updated. Get the status from the remote MS.
				string statusXml = MSGlobals.RemoteMS.MSStatusXml;

				XmlDocument xmlStatus = new XmlDocument();
				xmlStatus.LoadXml(statusXml);

				// Now get the specific document elements for the status we want.
				XmlNode mKeyValue = xmlStatus.DocumentElement;

				// The status XML has to contain both elements, written with invariant number
				// formatting. A missing element throws a NullReferenceException, which the catch
				// below logs.
				this.counter.Value = System.Convert.ToDouble(mKeyValue["DAYS_SINCE_LAST_SERVICE"].InnerText,
					NumberFormatInfo.InvariantInfo);
				this.counter.Threshold = System.Convert.ToDouble(mKeyValue["DAYS_SINCE_LAST_SERVICE_THRESHOLD"].InnerText,
					NumberFormatInfo.InvariantInfo);
			}
			catch (Exception exception)
			{
				// Log a message to any registered listeners.
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// This event handler is called when the service day counter is clicked. It launches
		/// the SetMaintenanceLevelForm so the user can enter a new value for the service days.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void serviceDaysCounter_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Get the form ready for a Mass Analyser Service days set.
				SetMaintenanceLevelForm form = 
					new SetMaintenanceLevelForm(Resources.GetString("ServiceDaysCounterTitle_" + MSGlobals.RemoteMS.MSType), 
					counter, MSGlobals.HelpFile(), "/Troubleshooting/Monitoring_counters_to_plan_MS_maintenance.htm");
				// The title is also passed to the constructor above, and this sets it again after
				// construction.
				form.Title = Resources.GetString("ServiceDaysCounterTitle_" + MSGlobals.RemoteMS.MSType);
				form.Minimum = 0;

				// Allow the value to go as high as possible.
				form.Maximum = float.MaxValue;

				// If the user selected okay on the editing form. Then update the active setting so
				// the system can reload new values.
				if (form.ShowDialog() == DialogResult.OK)
				{
					// The threshold is written on the remote MS under the Maintenance Counters
					// key, formatted with the invariant culture that UpdateControl reads it back
					// with.
					MSGlobals.RemoteMS.TargetRegistryWrite("Maintenance Counters", "DAYS_SINCE_LAST_SERVICE_THRESHOLD",
						form.Setting.ToString(NumberFormatInfo.InvariantInfo));
				}
			}
			catch (Exception ex)
			{
				// Log a message to any registered listeners.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceDaysCounterControl));
			((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// caption
			// 
			resources.ApplyResources(this.caption, "caption");
			this.caption.WordWrap = true;
			// 
			// counter
			// 
			resources.ApplyResources(this.counter, "counter");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Red;
			this.Name = "ServiceDaysCounterControl";
			this.Load += new System.EventHandler(this.ServiceDaysCounterControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ServiceDaysCounterControl_Load(object sender, System.EventArgs e)
		{
			// Don't call RMI methods in the constructor or the code will freeze when
			// Visual Studio tries to open the designer.
			if (!DesignMode)
			{
				// Each service counter control has a caption field. Use the filled in resource string to
				// provide the details for the caption.
				this.caption.Text = Resources.GetString("ServiceDaysCounterTitle_" + MSGlobals.RemoteMS.MSType);

				// Each service counter control has a units field. Use the filled in resource string to
				// provide the details for the units.
				this.counter.Units = Resources.GetString("ServiceDaysCounter_Units");

				// Hook into the click event so that the user must explicitly provide
				// a new threshold setting.
				this.counter.Click += new System.EventHandler(this.serviceDaysCounter_Click);
			}
		}
	}
}
