/*
 * User control that shows lamp hours against a threshold. UpdateControl reads both values from the
 * remote's status XML. Clicking the counter opens a dialog, and a confirmed value is sent to the
 * remote as the new threshold. RemoteELSD must be set before either path runs.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;

using ElveZa.Remote;
namespace ElveZa
{
	public class ELSDLampCounterControl : PMIUserControl
	{
		private IRemoteELSD					iRemoteELSD		= null;
		private IdentityInfo					identityInfo	= Identity.Info();

		public ELSDLampCounterControl()
		{
			caption.Text	=	Resources.GetString("ELSDLampCounter_Caption");
			counter.Units	=	Resources.GetString("ELSDLampCounter_Units");
			counter.Click += new EventHandler(lampCounter_Click);
		}
	
		public override void UpdateControl()
		{
			string		xmlStatus				= iRemoteELSD.ELSDStatusXml;

			XmlDocument	xdoc					= new XmlDocument();
			xdoc.LoadXml(xmlStatus);
			XmlNode		xmlStatusNode			= xdoc.DocumentElement;

			// Invariant culture parsing means "1234.5" reads the same whatever the user's locale
			// is.
			counter.Value		= Convert.ToDouble(xmlStatusNode["LampHours"].InnerText,          NumberFormatInfo.InvariantInfo);
			counter.Threshold	= Convert.ToDouble(xmlStatusNode["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
		}

		private void lampCounter_Click(object sender, EventArgs e)
		{
			try
			{
				SetMaintenanceLevelForm dlg	= new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"), counter, identityInfo, "Configuring_Lamp_Threshold");
				dlg.Title					= Resources.GetString("LampCounter_Caption");
				dlg.Minimum					= 0;
				// These bounds are given to the dialog, whose own code decides how they apply.
				dlg.Maximum					= 50000;
				
				// Cancelling the dialog sends nothing.
				if(dlg.ShowDialog() == DialogResult.OK)
					// (int) done to interpret PMI setting as an int.
					iRemoteELSD.SetLampHoursThreshold((int)dlg.Setting);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public IRemoteELSD RemoteELSD
		{
			set
			{
				iRemoteELSD = value;
			}

			get
			{
				return iRemoteELSD;
			}
		}
	}
}
