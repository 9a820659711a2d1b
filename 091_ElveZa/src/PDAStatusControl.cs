/*
 * A status panel for one PDA instrument that refreshes through a RealtimeThread. The IRemotePDA
 * constructors create that thread and attach two handlers. The fetch handler reads the online flag
 * and the status XML by instrument ID, and the display handler parses that XML, updates Offline,
 * Exclusive and the shutter label, and keeps the parsed root in pdaRoot. isOffline carries the
 * online result from a fetch to the display that follows it. MaintenanceThresholdExceededText
 * later reads lamp hours from the kept pdaRoot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
	/// <summary>
	/// Summary description for PDAStatusControl.
	/// </summary>
	public class PDAStatusControl : StatusControl, IStatusControl
	{
		// The text the status XML gives a set flag (IsExclusive).
		const string TrueStr = "true";
		/// <summary>
		/// Created only by the IRemotePDA constructors and stays null for a control built by the
		/// parameterless one.
		/// </summary>
		private	RealtimeThread						realtimeThread;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel shutterPosition;

		/// <summary>
		/// Root of the last status XML that parsed, null until the first display succeeds.
		/// </summary>
		private XmlNode								pdaRoot;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Written by the fetch handler and read by the next display.
		/// </summary>
		private bool isOffline = false;
		private IRemotePDA iRemotePDA = null;
		/// <summary>
		/// Filled lazily from iRemotePDA.Name the first time InstrumentID finds it empty.
		/// </summary>
		private string instrumentID = "";


		public PDAStatusControl()
		{
			try
			{
				InitializeComponent();

				consoleLabel1.Text = Resources.GetString("PDAName");
		
			}
			catch (Exception ex)
			{
                TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Creates the status control for the given PDA instrument.
		/// </summary>
		/// <param name="iRemote"></param>
		public PDAStatusControl(IRemotePDA iRemote) 
		{
			setupStatusControl(iRemote, false);
		}

		/// <summary>
		/// Creates the status control for the given PDA instrument.
		/// </summary>
		/// <param name="iRemote"></param>
		/// <param name="useLongName"></param>
		public PDAStatusControl(IRemotePDA iRemote, bool useLongName) 
		{
			setupStatusControl(iRemote, useLongName);
		}

		public string InstrumentID
		{
			get
			{
				try
				{
                    // The remote Name is queried only while the cache is empty. If it throws, the
                    // empty string is returned and the next read tries again.
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (null != iRemotePDA)
                            instrumentID = iRemotePDA.Name;
                    }
				}
				catch
				{
				}

				return instrumentID;
			}
		}

		private void setupStatusControl(IRemotePDA iRemote, bool useLongName)
		{
            try
            {
                iRemotePDA = iRemote;
                InitializeComponent();

                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

                IPDAFormManagerCompatibility Instrument = PDAGlobals.Compat(iRemotePDA.Name);

                consoleLabel1.Text = Instrument.ProductName;

                // Handlers are attached after InitializeComponent, because the display handler
                // writes to shutterPosition.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            {
            }
		}

		protected override void Dispose( bool disposing )
		{
            try
            {
                // For a control built without a remote, realtimeThread is null here, and the catch
                // lets Dispose still reach base.Dispose.
                realtimeThread.EnableUpdates = false;
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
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

		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Stays null when there is no remote or a query throws. The display handler's parse
			// then fails and is logged, and the labels keep their previous values.
			statusObject = null;

			try
			{
                if (null != iRemotePDA)
                {
                    // Both queries use InstrumentID, so they share the cached name.
                    isOffline = !InstrumentGlobals<IRemotePDA>.IsOnline(this.InstrumentID);
                    statusObject = InstrumentGlobals<IRemotePDA>.StatusXml(this.InstrumentID);
                }//end if iRemotePDA is not null
                else
                {
                    isOffline = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
		}//End routine

		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			try
			{
				string initializingText = Resources.GetString("State_Initializing");
				string idleText			= Resources.GetString("State_Idle");
				string runningText		= Resources.GetString("State_Running");
				string errorText		= Resources.GetString("State_Error");

				string pdaErrorText		= Resources.GetString("Error_PDAError");
				string functionText		= Resources.GetString("Function_LCDataAcquisition");
				string stateDelim		= Resources.GetString("State_Delimiter");

				string status = (string) statusObject;

				// Determine the condition of the instrument.
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(status);
				pdaRoot	= doc.DocumentElement;
				 
				// Only the exact text "true" counts as exclusive, and any other text, such as
				// "True", gives false.
				bool exclusive = pdaRoot["IsExclusive"].InnerText == TrueStr;

                // Offline is always updated. Exclusive changes only while online, so an offline
                // instrument keeps its last exclusive value.
                this.Offline = isOffline;
				if (!isOffline)
					this.Exclusive =exclusive;

				shutterPosition.Text = pdaRoot["FilterPosition"].InnerText;

				string state			= pdaRoot["State"].InnerText;

				string function			= pdaRoot["Function"].InnerText;

				string functionTextID	= pdaRoot["FunctionTextID"].InnerText;
			}
			catch (Exception ex)
			{
                TraceLog.WriteException(ex); 
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAStatusControl));
			this.consoleLabel1 = new ConsoleLabel();
			this.consoleLabel2 = new ConsoleLabel();
			this.shutterPosition = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlItem;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TitleText;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.RightJustified;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlItem;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SetDataText;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.RightJustified;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// shutterPosition
			// 
			this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlItem;
			this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.ValueText;
			this.shutterPosition.DecimalPlaces = -1;
			this.shutterPosition.Exclusive = false;
			resources.ApplyResources(this.shutterPosition, "shutterPosition");
			this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
			this.shutterPosition.Name = "shutterPosition";
			this.shutterPosition.NumericFormat = ConsoleLabel.NumericFormatEnum.RightJustified;
			this.shutterPosition.Offline = false;
			this.shutterPosition.WordWrap = false;
			// 
			// PDAStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.shutterPosition);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel1);
			this.Name = "PDAStatusControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs realtimeThread, which exists only when the control was built with an IRemotePDA.
		/// </summary>
		public void UpdateControl()
		{
			realtimeThread.OneShotUpdate();
		}


		public string  MaintenanceThresholdExceededText
		{
			get
			{
				string thresholdExceeded =	String.Empty;

                // Empty until one status has been displayed.
                if (null != pdaRoot)
                {
                    // UV lamp hours warning
                    double hours = Convert.ToDouble(pdaRoot["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
                    double thr = Convert.ToDouble(pdaRoot["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);

                    // A zero or negative threshold turns the warning off. For example, 2100 hours
                    // against a threshold of 2000 adds the warning, and any hours against 0 adds
                    // nothing. Invariant parsing reads "1500.5" the same way in every locale.
                    if (hours > thr && thr > 0)
                    {
                        thresholdExceeded += Resources.GetString("PDALampHoursWarning") + "\n";
                    }
                }//end if 

				return (thresholdExceeded);
			}
		}

		/// <summary>Includes ranking of this status item for the system rollup display.</summary>
		public int SystemRank { get { return (21); } }

		/// <summary>
		/// No instrument dialog is shown; the output is always null.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="inputXml"></param>
		/// <param name="outputXml"></param>
		public void ShowInstDialog(string name, string inputXml, out string outputXml)//IStatusControl
		{
			outputXml = null;
		}

		/// <summary>
		/// Get the specific serial number with the specific instrument's serial number after '#'
		/// </summary>
		/// <param name="inID">the specific instrument serial number </param>
		/// <returns>the specific serial number</returns>
		private string getSerialNumberFromID(string inID)
		{
			// Returns the text after the first '#'. For example, "PDA#123" gives "123" and "A#B#C"
			// gives "B#C", while no '#' or a trailing '#' gives an empty string.
			int i = inID.IndexOf(@"#");
			if (i>=0)
			{
				return inID.Substring(i+1);
			}
			return string.Empty;
		}//End function
	}//End Class
}//End Namespace
