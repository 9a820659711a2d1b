/*
 * A WinForms status panel for one RI device shows the RI signal, polarity, purge and recycle valve
 * states, and online and exclusive status. The remote-object constructors attach the panel to a
 * RealtimeThread through two handlers. realtimeThread_RealTimeThreadEvent reads status XML and the
 * online and exclusive flags from iRemoteRI. realtimeThread_DisplayStatusDataEvent parses that XML
 * and updates the labels, using the flags the first handler last stored in isOffline and
 * isExclusive. Clicking polarityBox re-reads the status and passes its polarity to
 * RIGlobals.SetPolarity.
 */
using System;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using instrumentifci = INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa
{
	public class RIStatusControl : StatusControl, IStatusControl
	{
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Set by realtimeThread_RealTimeThreadEvent and read by
		/// realtimeThread_DisplayStatusDataEvent; both start false.
		/// </summary>
		private bool isOffline = false;
		private bool isExclusive = false;
		private ConsoleLabel label2;
		private ConsoleLabel refractiveIndex;
		private ConsoleLabel labelRIUnits;
		/// <summary>
		/// Root of the status XML most recently parsed for display; SetPolarity uses its own local
		/// root instead.
		/// </summary>
		private System.Xml.XmlNode riRoot = null;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonPolarity;
		private ConsoleLabel recycleValveBox;
		private ConsoleLabel purgeValveBox;
		private ConsoleLabel recycleValveLabel;
		private ConsoleLabel purgeValveLabel;
		private ConsoleLabel polarityBox;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle recycleButton;
		/// <summary>
		/// When null, the status handler reports the panel as offline and hands on no XML.
		/// </summary>
		private Remote.IRemoteRI iRemoteRI = null;
		private IdentityInfo identityInfo = Identity.Info();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RIStatusControl()
		{
			try
			{
				InitializeComponent();
				// Clears any image that InitializeComponent assigned to buttonPolarity.
				buttonPolarity.Image = null;
				AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				// This constructor creates no RealtimeThread, so the panel gets no periodic
				// updates and label2 shows the resource name rather than a product name.
				label2.Text = Resources.GetString("RIName");
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		public RIStatusControl(Remote.IRemoteRI iRemote)
		{
			setupStatusControl(iRemote, false);
		}

		public RIStatusControl(Remote.IRemoteRI iRemote, bool longname)
		{
			setupStatusControl(iRemote, longname);
		}

		private void setupStatusControl(Remote.IRemoteRI iRemote, bool longname)
		{
			try
			{
				iRemoteRI = iRemote;
				InitializeComponent();
				AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				if (iRemoteRI != null)
					label2.Text = iRemoteRI.ProductName;  
				// The thread receives this control, and both handlers are attached before
				// construction finishes.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// Stops updates and detaches both handlers before base.Dispose disposes the child
				// labels. With the parameterless constructor realtimeThread is null, and the empty
				// catch absorbs the resulting exception so the disposal below still runs.
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception)
			{ }
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// This method extracts the available data from the status event and passes that
		// string to the RealTime thread for display.
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Stays null when there is no remote object or a read fails, so the display handler
			// only refreshes the offline state.
			statusObject = null;

			try
			{
				if (iRemoteRI != null)
				{
					isOffline = !iRemoteRI.IsOnLine;
					isExclusive = iRemoteRI.IsExclusive;
					statusObject = iRemoteRI.RIStatusXml;
				}
				else
				{
					isOffline = true;
					isExclusive = false;
				}
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		// This method displays data on the status screen. The data is in XML format.
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			try
			{
				// A non-string object throws here, and the catch below logs it.
				string statusXml = (string)statusObject;
				Offline = isOffline;
				if (statusXml == null) return;
				// Load into a document and get a root node.
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(statusXml);
				riRoot = doc.DocumentElement;

			
				///----  Main control update code ----///

				Offline = isOffline;

                // While offline, Exclusive keeps its previous value.
                if (!isOffline)
                    Exclusive = isExclusive;
				

				// A missing element makes the indexer return null, and the exception skips all
				// remaining label updates.
				bool recycleEnable = (riRoot["RecycleValveState"].InnerText == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_1"));
				recycleButton.Visible = recycleEnable;

				// Any State text other than the initializing value counts as initialized,
				// including unexpected text.
				bool initialized = (riRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState","SystemStateInitializing_0") ? false : true);  

				// While initializing, the RI value and its units are hidden.
				SetChannelAVisibility(initialized);
				   
				refractiveIndex.ConsoleFontStyle = FontStyleType.ProgramData;
				refractiveIndex.Text = riRoot["RIUSignal"].InnerText;
				polarityBox.Text = riRoot["Polarity"].InnerText;
				purgeValveBox.Text = riRoot["PurgeValveState"].InnerText;
				recycleValveBox.Text = riRoot["RecycleValveState"].InnerText;
 
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}

		}

		// This method turns the Refractive Index Units label on and off
		// according to whether the Refractive Index is available.
		private void SetChannelAVisibility(bool show)
		{
			refractiveIndex.Visible = show;
			labelRIUnits.Visible = show;
		}

		// This method returns the serial number from the input string retrieved from the iRemoteDev object.
		private string getSerialNumberFromID(string inID)
		{
			// For example "ABC#123" gives "123", a trailing "#" gives an empty string, and no "#"
			// at all also gives an empty string.
			int pounds = inID.IndexOf("#");
			if (pounds>=0)
			{
				return inID.Substring(pounds+1);
			}
			else
				return string.Empty;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RIStatusControl));
			this.label2 = new ConsoleLabel();
			this.refractiveIndex = new ConsoleLabel();
			this.labelRIUnits = new ConsoleLabel();
			this.buttonPolarity = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.recycleValveBox = new ConsoleLabel();
			this.purgeValveBox = new ConsoleLabel();
			this.recycleValveLabel = new ConsoleLabel();
			this.purgeValveLabel = new ConsoleLabel();
			this.polarityBox = new ConsoleLabel();
			this.recycleButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.label2.Offline = false;
			this.label2.WordWrap = false;
			// 
			// refractiveIndex
			// 
			this.refractiveIndex.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.refractiveIndex.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.refractiveIndex.ConsoleFontStyle = ElveZa.FontStyleType.ProgramData;
			this.refractiveIndex.DecimalPlaces = 3;
			this.refractiveIndex.Exclusive = false;
			this.refractiveIndex.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.refractiveIndex, "refractiveIndex");
			this.refractiveIndex.Name = "refractiveIndex";
			this.refractiveIndex.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.refractiveIndex.Offline = true;
			this.refractiveIndex.Tag = "RI";
			this.refractiveIndex.WordWrap = false;
			// 
			// labelRIUnits
			// 
			this.labelRIUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.labelRIUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.labelRIUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.labelRIUnits.Cursor = System.Windows.Forms.Cursors.Default;
			this.labelRIUnits.DecimalPlaces = -1;
			this.labelRIUnits.Exclusive = false;
			this.labelRIUnits.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.labelRIUnits, "labelRIUnits");
			this.labelRIUnits.Name = "labelRIUnits";
			this.labelRIUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.labelRIUnits.Offline = false;
			this.labelRIUnits.WordWrap = false;
			// 
			// buttonPolarity
			// 
			resources.ApplyResources(this.buttonPolarity, "buttonPolarity");
			this.buttonPolarity.Name = "buttonPolarity";
			this.buttonPolarity.TabStop = false;
			// 
			// recycleValveBox
			// 
			this.recycleValveBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.recycleValveBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.recycleValveBox.ConsoleFontStyle = ElveZa.FontStyleType.SmallRegular;
			this.recycleValveBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.recycleValveBox.DecimalPlaces = -1;
			this.recycleValveBox.Exclusive = false;
			this.recycleValveBox.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.recycleValveBox, "recycleValveBox");
			this.recycleValveBox.Name = "recycleValveBox";
			this.recycleValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.recycleValveBox.Offline = true;
			this.recycleValveBox.WordWrap = false;
			// 
			// purgeValveBox
			// 
			this.purgeValveBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.purgeValveBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.purgeValveBox.ConsoleFontStyle = ElveZa.FontStyleType.SmallRegular;
			this.purgeValveBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.purgeValveBox.DecimalPlaces = -1;
			this.purgeValveBox.Exclusive = false;
			this.purgeValveBox.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.purgeValveBox, "purgeValveBox");
			this.purgeValveBox.Name = "purgeValveBox";
			this.purgeValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.purgeValveBox.Offline = true;
			this.purgeValveBox.WordWrap = false;
			// 
			// recycleValveLabel
			// 
			this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.recycleValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.recycleValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPromptBold;
			this.recycleValveLabel.DecimalPlaces = -1;
			this.recycleValveLabel.Exclusive = false;
			this.recycleValveLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
			this.recycleValveLabel.Name = "recycleValveLabel";
			this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.recycleValveLabel.Offline = false;
			this.recycleValveLabel.WordWrap = false;
			// 
			// purgeValveLabel
			// 
			this.purgeValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.purgeValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.purgeValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPromptBold;
			this.purgeValveLabel.DecimalPlaces = -1;
			this.purgeValveLabel.Exclusive = false;
			this.purgeValveLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.purgeValveLabel, "purgeValveLabel");
			this.purgeValveLabel.Name = "purgeValveLabel";
			this.purgeValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.purgeValveLabel.Offline = false;
			this.purgeValveLabel.WordWrap = false;
			// 
			// polarityBox
			// 
			this.polarityBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.polarityBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.polarityBox.ConsoleFontStyle = ElveZa.FontStyleType.GraphAxisLabel;
			this.polarityBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.polarityBox.DecimalPlaces = -1;
			this.polarityBox.Exclusive = false;
			this.polarityBox.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.polarityBox, "polarityBox");
			this.polarityBox.Name = "polarityBox";
			this.polarityBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatText;
			this.polarityBox.Offline = true;
			this.polarityBox.WordWrap = false;
			polarityBox.Click += new EventHandler(OnPolarity_Click);
			// 
			// recycleButton
			// 
			this.recycleButton.Image = ((System.Drawing.Image)(resources.GetObject("recycleButton.Image")));
			resources.ApplyResources(this.recycleButton, "recycleButton");
			this.recycleButton.Name = "recycleButton";
			// 
			// RIStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.recycleButton);
			this.Controls.Add(this.recycleValveBox);
			this.Controls.Add(this.purgeValveBox);
			this.Controls.Add(this.recycleValveLabel);
			this.Controls.Add(this.purgeValveLabel);
			this.Controls.Add(this.polarityBox);
			this.Controls.Add(this.buttonPolarity);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.refractiveIndex);
			this.Controls.Add(this.labelRIUnits);
			this.Name = "RIStatusControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Asks realtimeThread for a single immediate update outside the regular cycle.
		/// </summary>
		public void UpdateControl()
		{
			realtimeThread.OneShotUpdate();
		}

		public string MaintenanceThresholdExceededText 
		{ 
			get 
			{
				// Always empty.
				return string.Empty;
			}
		}

		public int SystemRank
		{
			get
			{
				//RI DETECTOR  
				return 20;  
			}
		}

		public void ShowInstDialog(string name, string inputXml, out string outputXml)
		{
			// Both inputs are ignored.
			outputXml = null;			// we leave no output parameters
		}

		protected void SetPolarity()
		{
			try
			{
				if (iRemoteRI != null)
				{
					// Fetches fresh status XML instead of reusing the riRoot field, so the
					// polarity is the value the device reports now.
					string statusXml = iRemoteRI.RIStatusXml;
					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					doc.LoadXml(statusXml);
					System.Xml.XmlNode riRoot = doc.DocumentElement;

					// True unless the current Polarity text equals the localized negative-polarity
					// value.
					bool igPositive = (riRoot["Polarity"].InnerText == Resources.GetICSEnumeration("tPolarity", "NegativePolarity_0") ? false : true);
					RIGlobals.SetPolarity(iRemoteRI, igPositive);
				}
			}
			catch(System.Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// InitializeComponent wires this handler to polarityBox.Click, not to buttonPolarity.
		/// </summary>
		private void OnPolarity_Click(System.Object sender, System.EventArgs e)
		{
			SetPolarity();
		}
	}
}
