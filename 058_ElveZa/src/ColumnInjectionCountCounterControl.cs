/*
 * Shows one eCord's column injection count against its threshold and lets the user change the
 * threshold through a dialog that sends the new value to the remote instrument. The owner assigns
 * RemoteCM and ECordNumber; UpdateControl then reads the instrument's status XML, sets the caption
 * once and copies count and threshold into the counter. Exceptions during an update or an eCord
 * change are swallowed, leaving the display as it was.
 */
namespace ElveZa {
    using System;
    using System.Xml;
    using System.Windows.Forms;
    using ElveZa.Remote;

	public class ColumnInjectionCountCounterControl : PMIUserControl {

		private ElveZa.Remote.IRemoteCM iRemoteCM=null;
		/// <summary>
		/// Zero-based, while status XML elements count from one, so 0 reads
		/// eCord1/ColumnInjectionCount.
		/// </summary>
		private int eCordNumber=-1; 
		private string instrumentID="";

		public ColumnInjectionCountCounterControl() {
			DallenorResources.SetCulture();
			counter.Units=Resources.GetString("InjectionsCounter_Units");
			counter.Click += new System.EventHandler(this.injectionCount_Click);
			caption.Text = string.Empty;
		}

        private void injectionCount_Click( object sender, System.EventArgs e )
        {
			IdentityInfo identityInfo = Identity.Info();

		    SetMaintenanceLevelForm mlForm = new SetMaintenanceLevelForm( Resources.GetString("CountersForm_ColumnTotalInjections"), counter, "", "planning_system_maintenance/monitoring_counters_to_plan_system_maintenance.htm");
			mlForm.Title = Resources.GetString("CountersForm_ColumnTotalInjectionsTitle");
			mlForm.Minimum = 0;
			// The dialog limits the new threshold to 0 through 1,000,000; the setting is then cast
			// to int and sent for this eCord.
			mlForm.Maximum = 1000000;

			if( mlForm.ShowDialog() == DialogResult.OK )
			{
				int val = (int) mlForm.Setting;

				ElveZa.Remote.IRemoteCMEcord ecord = this.RemoteCM;
				ecord.SetSmartColumnInjectionCountThreshold( eCordNumber, val );
			}
		}

		public void UpdateControl( string statusXml ) {
			try{
				// The caption is built only while empty; a non-empty RoleID is prefixed to the
				// formatted eCord name. A null RemoteCM throws here and the catch skips the whole
				// update.
				if( string.IsNullOrEmpty(this.caption.Text) && string.IsNullOrEmpty(this.iRemoteCM.RoleID))
					this.caption.Text=string.Format(Resources.GetString("InjectionsCounter_Caption"),CMGlobals.ECordName(this.InstrumentID,eCordNumber));
				else if(string.IsNullOrEmpty(this.caption.Text))
					this.caption.Text=this.iRemoteCM.RoleID+string.Format(Resources.GetString("InjectionsCounter_Caption"),CMGlobals.ECordName(this.InstrumentID,eCordNumber));
				
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(statusXml);

				XmlNode statusNode = xmlDoc.DocumentElement;
				XmlNode countNode = statusNode.SelectSingleNode(string.Format("eCord{0}/ColumnInjectionCount",eCordNumber+1));
				XmlNode thresholdNode = statusNode.SelectSingleNode(string.Format("eCord{0}/ColumnInjectionCountThreshold",eCordNumber+1));

				// Both nodes must exist, or value and threshold fall to zero. Parsing uses the
				// invariant culture, so "1500.5" reads the same under any locale.
				if (countNode != null && thresholdNode!=null) {
 					counter.Value = Convert.ToDouble( countNode.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo );
 					counter.Threshold = Convert.ToDouble( thresholdNode.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo );
				} else {
					counter.Value = 0.0;
					counter.Threshold = 0.0;
				}
			}catch(Exception){}
		}
		public override void UpdateControl () {
			UpdateControl( I150_InstrumentGlobals<IRemoteCM>.StatusXml( InstrumentID ));
		}
		public string InstrumentID {
			get { 
				try{
					// Cached after the first non-empty Name, so later reads don't go back to the
					// remote object.
					if(string.IsNullOrEmpty(this.instrumentID)){
						if( (iRemoteCM!=null) )
							this.instrumentID=iRemoteCM.Name;
					}
				}catch{
					//absorb the exception as 'RemoteCM.Name' will though exception in reboot mode
				}
				return this.instrumentID;
			}
		}
		public IRemoteCM RemoteCM {   
			get { return this.iRemoteCM;  }
			set { this.iRemoteCM = value; }
		}
		
		public int ECordNumber {
			get { return this.eCordNumber; }
			set { 
				try{
					// Status is reread only when the number changes; the counter is enabled when
					// the new eCord's state is non-zero and is never disabled here.
					if(this.eCordNumber!=value){
						this.eCordNumber = value; 
						string statusXML=I150_InstrumentGlobals<IRemoteCM>.StatusXml( InstrumentID );
						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.LoadXml(statusXML);
						XmlNode statusNode = xmlDoc.DocumentElement;
						XmlNode stateNode = statusNode.SelectSingleNode( string.Format("eCord{0}/eCordState",eCordNumber+1) );
						if(Convert.ToInt32(stateNode.InnerText)!=0){//eCordState!=0,0 means [ Off][ Removed ...]
							this.counter.Enabled=true;
						}
					}
				}catch(Exception){}
			}
		}
	}
}
