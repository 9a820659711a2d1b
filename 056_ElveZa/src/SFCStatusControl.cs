/*
 * Shows live SFC manager status: pressure reading and setpoint, CO2 state and inlet pressure, plus
 * offline and exclusive flags. The remote-backed constructor wires two RealtimeThread events. The
 * fetch handler asks the IRemoteSFC for its online flag and status XML, and the display handler
 * parses that XML string into the labels. The isOffline field is written by the fetch handler and
 * read by the display handler. Clicking the setpoint label opens a dialog that sends a new
 * pressure through the same remote interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	public class SFCStatusControl : StatusControl, IStatusControl, ISupportInitialize
	{
		// The designer code brackets its initialization with BeginInit/EndInit on this control; there is nothing to defer.
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		/// <summary>
		/// Only the IRemoteSFC constructor creates this; the parameterless designer constructor
		/// leaves it null.
		/// </summary>
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Set by the fetch handler from IsOnLine and consumed by the next display pass.
		/// </summary>
		private bool isOffline;
		private ConsoleLabel label29;
		private ConsoleLabel label34;
		/// <summary>
		/// Root of the most recently parsed status document.
		/// </summary>
		private XmlNode cmRoot = null;
		private IRemoteSFC iRemoteSFC;
		private ConsoleLabel pressureUnitsLabel;
		private ConsoleLabel pressureRead;
		private ConsoleLabel pressureSet;
		private ConsoleLabel co2Read;
		private ConsoleLabel co2Label;
		private ConsoleLabel inletUnitsLabel;
		private ConsoleLabel inletPressureRead;
		private ConsoleLabel consoleLabel3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SFCStatusControl()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public SFCStatusControl(IRemoteSFC iRemote, bool useLongName)
		{
            iRemoteSFC = iRemote;
			InitializeComponent();
			realtimeThread = new RealtimeThread(this);
			// Both handlers are attached here and detached in Dispose.
			realtimeThread.RealTimeThreadEvent	+= new ElveZa.RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			realtimeThread.DisplayStatusDataEvent+= new ElveZa.RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When the parameterless constructor was used, realtimeThread is null and the empty
			// catch absorbs the failure, so disposal still reaches the component cleanup.
			try
			{
				//Stop the real time thread when this control is disposed.
				//Assigning this property to false will cause the thread to stop.
				realtimeThread.EnableUpdates = false;	//This must be FALSE for the thread to stop!!!
				realtimeThread.RealTimeThreadEvent	-= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent-=new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception)
			{
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{	
			try
			{
				// The status object is cast to string, which is what the fetch handler sets; any
				// parse failure or missing element is logged and the labels keep their old text.
				string xmlString = (string) statusObject;
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(xmlString);
				cmRoot = xmlDocument.DocumentElement;
				bool isExclusive = (cmRoot["IsExclusive"].InnerText=="true");
				Offline = this.isOffline;
				// Exclusive is only updated while online, so an offline panel keeps its last
				// exclusive state.
				if (!this.isOffline)
				{
					Exclusive = isExclusive;
				}

				Globals.ResetPressureUnits();

				//Pressure
				pressureRead.Text = Globals.LocalizePressure(cmRoot["PressureMeasurement"].InnerText);
				// When control is off, the device reports the localized "False_0" text; the
				// setpoint label shows that word instead of a pressure.
				if (cmRoot["PressureControlActive"].InnerText == Resources.GetICSEnumeration("tPressureControlActive", "False_0") )
				{
					pressureSet.Text = Resources.GetICSEnumeration("tPressureControlActive", "False_0");
				}
				else
				{
					pressureSet.Text = Globals.LocalizePressure(cmRoot["PressureSetpoint"].InnerText);
				}
				pressureUnitsLabel.Text = Globals.PressureUnits;

				//CO2
				co2Read.Text = cmRoot["SFCManCO2State"].InnerText;

				//Inlet Pressure
				inletPressureRead.Text = Globals.LocalizePressure(cmRoot["InletPressurePSI"].InnerText);
				inletUnitsLabel.Text = Globals.PressureUnits;

				string functionName = cmRoot["FunctionTextID"].InnerText;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Starts as null so a failed remote call still leaves the out parameter assigned.
			statusObject = null;
			try
			{
				//Fetch the XML string to send back to the main thread.
				isOffline = !iRemoteSFC.IsOnLine;
				statusObject = iRemoteSFC.SFCManagerStatusXml;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		///<summary>
		///Set the SFC Manager pressure
		///</summary>
		public bool ShowSetPressure()
		{
			// Returns true once the device is online and no exception occurs, even if the dialog
			// is cancelled; returns false when offline or on error.
			bool ret = false;
			float modeIndex = 0;
			try
			{
				if (iRemoteSFC.IsOnLine)
				{
					IdentityInfo ii = Identity.Info();
					ParameterForm dlgModifyParms = new ParameterForm(ii, "");
					dlgModifyParms.Prompt = Resources.GetString("SFC_Pressure");
					dlgModifyParms.OffIsZero = true;
					dlgModifyParms.Units = Globals.PressureUnits;
					// Limits are 1500–6000 in base units scaled to display units; with a factor of
					// 1 the range stays 1500–6000.
					dlgModifyParms.Minimum = (float) (1500.0 * Globals.PressureConversionFactor);
					dlgModifyParms.Maximum = (float) (6000.0 * Globals.PressureConversionFactor);
					dlgModifyParms.Setting = pressureSet.Text;
					DialogResult r = dlgModifyParms.ShowDialog();
					if (r == DialogResult.OK)
					{
						float targetPressure = dlgModifyParms.SettingValue;
						// A positive entry means control on (mode 1), converted back to base
						// units, e.g. 3000 display units at factor 1 stays 3000. Zero means off
						// (mode 0), sent as 0.
						if (targetPressure > 0.0)
						{
							modeIndex = 1;
							targetPressure = targetPressure / (float) Globals.PressureConversionFactor;
						}
						else
						{
							modeIndex = 0;
						}
						iRemoteSFC.SetPressure(modeIndex, targetPressure);
					}
					ret = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				ret = false;
			}
			return ret;
		}




		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFCStatusControl));
			this.label29 = new ConsoleLabel();
			this.label34 = new ConsoleLabel();
			this.pressureUnitsLabel = new ConsoleLabel();
			this.pressureRead = new ConsoleLabel();
			this.pressureSet = new ConsoleLabel();
			this.co2Read = new ConsoleLabel();
			this.co2Label = new ConsoleLabel();
			this.inletUnitsLabel = new ConsoleLabel();
			this.inletPressureRead = new ConsoleLabel();
			this.consoleLabel3 = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.label29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.co2Read)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.co2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inletPressureRead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label29.ConsoleBackStyle = ElveZa.BackgroundStyleType.Label;
			this.label29.ConsoleFontStyle = ElveZa.FontStyleType.Instat;
			this.label29.DecimalPlaces = -1;
			this.label29.Exclusive = false;
			this.label29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label29.Name = "label29";
			this.label29.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.label29.Offline = false;
			this.label29.WordWrap = false;
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label34.ConsoleBackStyle = ElveZa.BackgroundStyleType.Label;
			this.label34.ConsoleFontStyle = ElveZa.FontStyleType.Subdued;
			this.label34.DecimalPlaces = -1;
			this.label34.Exclusive = false;
			this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label34.Name = "label34";
			this.label34.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.label34.Offline = false;
			this.label34.WordWrap = false;
			// 
			// pressureUnitsLabel
			// 
			this.pressureUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.pressureUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.pressureUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Axis;
			this.pressureUnitsLabel.DecimalPlaces = -1;
			this.pressureUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.pressureUnitsLabel, "pressureUnitsLabel");
			this.pressureUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.pressureUnitsLabel.Name = "pressureUnitsLabel";
			this.pressureUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.pressureUnitsLabel.Offline = false;
			this.pressureUnitsLabel.WordWrap = false;
			// 
			// pressureRead
			// 
			this.pressureRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.pressureRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.pressureRead.ConsoleFontStyle = ElveZa.FontStyleType.Readout;
			this.pressureRead.Cursor = System.Windows.Forms.Cursors.Default;
			this.pressureRead.DecimalPlaces = 0;
			this.pressureRead.Exclusive = false;
			resources.ApplyResources(this.pressureRead, "pressureRead");
			this.pressureRead.ForeColor = System.Drawing.Color.Navy;
			this.pressureRead.Name = "pressureRead";
			this.pressureRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSelect;
			this.pressureRead.Offline = false;
			this.pressureRead.WordWrap = false;
			// 
			// pressureSet
			// 
			this.pressureSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.pressureSet.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.pressureSet.ConsoleFontStyle = ElveZa.FontStyleType.Setpoint;
			this.pressureSet.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pressureSet.DecimalPlaces = 0;
			this.pressureSet.Exclusive = false;
			resources.ApplyResources(this.pressureSet, "pressureSet");
			this.pressureSet.ForeColor = System.Drawing.Color.Blue;
			this.pressureSet.Name = "pressureSet";
			this.pressureSet.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSelect;
			this.pressureSet.Offline = false;
			this.pressureSet.WordWrap = false;
			this.pressureSet.Click += new System.EventHandler(this.pressureSet_Click);
			// 
			// co2Read
			// 
			this.co2Read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.co2Read.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.co2Read.ConsoleFontStyle = ElveZa.FontStyleType.Readout;
			this.co2Read.Cursor = System.Windows.Forms.Cursors.Default;
			this.co2Read.DecimalPlaces = 1;
			this.co2Read.Exclusive = false;
			resources.ApplyResources(this.co2Read, "co2Read");
			this.co2Read.ForeColor = System.Drawing.Color.Navy;
			this.co2Read.Name = "co2Read";
			this.co2Read.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSelect;
			this.co2Read.Offline = false;
			this.co2Read.WordWrap = false;
			// 
			// co2Label
			// 
			this.co2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.co2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.co2Label.ConsoleFontStyle = ElveZa.FontStyleType.Subdued;
			this.co2Label.Cursor = System.Windows.Forms.Cursors.Default;
			this.co2Label.DecimalPlaces = -1;
			this.co2Label.Exclusive = false;
			resources.ApplyResources(this.co2Label, "co2Label");
			this.co2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.co2Label.Name = "co2Label";
			this.co2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.co2Label.Offline = false;
			this.co2Label.WordWrap = false;
			// 
			// inletUnitsLabel
			// 
			this.inletUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.inletUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.inletUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Axis;
			this.inletUnitsLabel.DecimalPlaces = -1;
			this.inletUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.inletUnitsLabel, "inletUnitsLabel");
			this.inletUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.inletUnitsLabel.Name = "inletUnitsLabel";
			this.inletUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.inletUnitsLabel.Offline = false;
			this.inletUnitsLabel.WordWrap = false;
			// 
			// inletPressureRead
			// 
			this.inletPressureRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.inletPressureRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.inletPressureRead.ConsoleFontStyle = ElveZa.FontStyleType.Readout;
			this.inletPressureRead.Cursor = System.Windows.Forms.Cursors.Default;
			this.inletPressureRead.DecimalPlaces = 1;
			this.inletPressureRead.Exclusive = false;
			resources.ApplyResources(this.inletPressureRead, "inletPressureRead");
			this.inletPressureRead.ForeColor = System.Drawing.Color.Navy;
			this.inletPressureRead.Name = "inletPressureRead";
			this.inletPressureRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSelect;
			this.inletPressureRead.Offline = false;
			this.inletPressureRead.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Subdued;
			this.consoleLabel3.Cursor = System.Windows.Forms.Cursors.Default;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// SFCStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.inletUnitsLabel);
			this.Controls.Add(this.inletPressureRead);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.co2Read);
			this.Controls.Add(this.co2Label);
			this.Controls.Add(this.pressureUnitsLabel);
			this.Controls.Add(this.pressureRead);
			this.Controls.Add(this.pressureSet);
			this.Controls.Add(this.label29);
			this.Controls.Add(this.label34);
			this.Name = "SFCStatusControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.SFCStatusControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.label29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.co2Read)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.co2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inletPressureRead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region IStatusControl Members

        public void UpdateControl()
		{
			this.realtimeThread.OneShotUpdate();
		}

		public string MaintenanceThresholdExceededText
		{
			get
			{
				return string.Empty;
			}
		}

		public int SystemRank
		{
			get { return 0; }
		}

		public void ShowInstDialog(string name, string inputXml, out string outputXml)
		{
			// Returns the input document reserialized; with null input the document stays empty
			// and no parsing happens.
			outputXml = null;
			XmlDocument values = new XmlDocument();
			if (inputXml != null)
			{
				values.LoadXml(inputXml);
			}
			XmlElement root = values.DocumentElement;

			outputXml = values.OuterXml;
		}
		#endregion

		private void SFCStatusControl_Load(object sender, System.EventArgs e)
		{
		
		}

		private void pressureSet_Click(object sender, System.EventArgs e)
		{
			this.ShowSetPressure();
		}

	}

    [InitializeResources]
    internal class Resources : AcquityResources
    {
        #region Initialize and GetString

        public Resources()
        {
        }

        public static void Initialize(System.Reflection.Assembly a)
        {
            // Runs only on the first call, while rm is still null; later calls keep the first
            // assembly.
            if (rm == null)
            {
                assy = a;
                System.Reflection.AssemblyName assyname = new System.Reflection.AssemblyName(a.FullName);
                name = assyname.Name;
                rm = Initialize(name, assy);
                // Adds the instrument-specific ICS resources, keyed by the identity read when the
                // type initialized.
                AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.Resources);
            }
        }

        public static string GetString(string resourceName)
        {
            return GetString(resourceName, name, assy, ref rm);
        }

        #endregion

        #region public methods

        public static string GetICSEnumeration(string typeName, string id)
        {
            // Looks the enumeration text up under this instrument's filename root, e.g.
            // "tPressureControlActive"/"False_0" in the display handler.
            return GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
        }
        #endregion

        #region member variables

        static System.Resources.ResourceManager rm = null;
        static System.Reflection.Assembly assy = null;
        /// <summary>
        /// Read once in the static initializer and shared by Initialize and GetICSEnumeration.
        /// </summary>
        static IdentityInfo identityInfo = Identity.Info();
        static string name = string.Empty;

        #endregion
    }
}
