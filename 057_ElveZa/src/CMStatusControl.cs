/*
 * Shows a column manager's live status: caption, column temperature and setpoint, and valve
 * position. It also opens dialogs to change the temperature setpoint or the valve. A
 * RealtimeThread created in the Load handler drives two steps. The fetch handler reads online
 * state, advanced mode and manager type into fields and outputs the status XML. The display
 * handler parses a status XML string, keeps its root in cmRoot, and uses those fields to decide
 * which labels show. MaintenanceThresholdExceededText and the dialogs read the same cached status
 * and the remote interface, so they only reflect data after at least one display pass.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;


namespace ElveZa
{
    public class CMStatusControl : StatusControl, IStatusControl
    {
        #region Variables
        /// <summary>
        /// Created and subscribed only in CMStatusControl_Load, so it is null until the control has
        /// loaded.
        /// </summary>
        private RealtimeThread realtimeThread;

        private ConsoleLabel label16;
        private ConsoleLabel label30;
        private ConsoleLabel caption;
        private ConsoleLabel columnBox;
        private ConsoleLabel columnTempBox;
        private ConsoleLabel label34;
        /// <summary>
        /// Root of the most recent status document, replaced on each display pass; stays null until
        /// the first successful parse, which MaintenanceThresholdExceededText relies on.
        /// </summary>
        private XmlNode cmRoot = null;
        /// <summary>
        /// Written by the fetch handler and read on the next display pass.
        /// </summary>
        private bool isOffline = false;
        private ConsoleLabel valvePosition;
        /// <summary>
        /// Read once from the remote interface at construction and not refreshed afterwards.
        /// </summary>
        private bool hasValves;

        IRemoteCM iRemoteCM = null;
        private System.ComponentModel.Container components = null;
        private string instrumentID = "";
        private Remote.ServerLibEnum.ColumnManagerTypes _ColumnManagerType;
        private bool _IsAdvancedModeEnabled = false;
        #endregion

        #region Constructors
        public CMStatusControl()
        {
            try
            {
                InitializeComponent();
                AutoScaleMode = AutoScaleMode.Font;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
 
        /// <summary>
        /// When the instrument has no role name, assigns one: the localized column manager name,
        /// with the serial number in brackets appended if RoleCount is above 1. The caption is set
        /// here only when a role name already existed; otherwise the display handler fills it on
        /// its first pass.
        /// </summary>
        public CMStatusControl(IRemoteCM iRemote, bool useLongName)
        {
            iRemoteCM = iRemote;
            hasValves = iRemoteCM.HasValves;
                        
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Font;


            IInstrumentBase2 iInstrument = iRemoteCM;
            if ((iInstrument == null) || string.IsNullOrEmpty(iInstrument.RoleName))
            {
                string roleName = Resources.GetString("ColumnManagerName");
                if (iInstrument.RoleCount > 1)
                    iInstrument.RoleName = String.Format("{0} [{1}]", roleName, iRemoteCM.SerialNumber);
                else
                    iInstrument.RoleName = roleName;
            }
            else
                caption.TruncatedText = iInstrument.RoleName;
            
            
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Stops updates and unsubscribes both handlers before the base dispose; the empty catch
        /// absorbs the failure when realtimeThread was never created because Load did not run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            {
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lazily caches iRemoteCM.Name on first successful read. While the cache is empty, for
        /// example with the parameterless constructor where iRemoteCM is null, every get retries
        /// and returns an empty string.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch
                {
                }
                return instrumentID;
            }
        }

        /// <summary>
        /// Any parse or conversion error, such as a missing element or a non-numeric setpoint, is
        /// logged and leaves the labels as they were, though cmRoot may already hold the new
        /// document.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            try
            {
                string xmlStatus = (string)statusObject;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlStatus);
                cmRoot = doc.DocumentElement;

                // Get enumeration states
                string strTemperatureOff = Resources.GetICSEnumeration("tPIDTempControlState", "PIDTempControlState_1");
                // Exact, case-sensitive comparison: only the text "true" counts as exclusive.
                bool pumpIsExclusive = cmRoot["IsExclusive"].InnerText == "true";

                base.Offline = isOffline;

                if (string.IsNullOrEmpty(iRemoteCM.RoleName))
                    caption.TruncatedText = Resources.GetString("ColumnManagerName");
                else
                    caption.TruncatedText = iRemoteCM.RoleName;

                // While offline the Exclusive state keeps its last online value.
                if (!isOffline)
                    base.Exclusive = pumpIsExclusive;

                // Hide the valve control in advanced mode, or for this column manager type when it has no valves
                bool valveVisible = _IsAdvancedModeEnabled || (_ColumnManagerType == ColumnManagerTypes.eConnectCM && !hasValves);
                label34.Visible = !valveVisible;
                valvePosition.Visible = !valveVisible;

                bool columnTempVisible = false;

                // Just use the local languge string to see if it matches valvePosition_0 or posA. Otherwise we can have a mismatch between local and server resource strings
                valvePosition.Text = CMGlobals.GetLocalValvePosition(InstrumentID, cmRoot["ValveCurrentPosition"].InnerText);
                // For a vertical column manager, the temperature labels are hidden in advanced
                // mode, or when the displayed valve text equals any of the four valve position
                // enumeration strings checked below; every other manager type always shows them.
                if (_ColumnManagerType == ColumnManagerTypes.eVerticalColumnManager)
                {
                    if ((_IsAdvancedModeEnabled || (valvePosition.Text == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_0")
                                                            || valvePosition.Text == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1")
                                                            || valvePosition.Text == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2")
                                                            ))
                        || valvePosition.Text == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-3"))
                        columnTempVisible = true;
                }

                columnTempBox.Visible = !columnTempVisible;
                columnBox.Visible = !columnTempVisible;
                label16.Visible = !columnTempVisible;
                label30.Visible = !columnTempVisible;

                columnTempBox.Text = cmRoot["ColumnTemperature"].InnerText;
                // Parsed with the current culture; a setpoint of zero, for example "0" or "0.0",
                // is shown as the Off text instead of a number.
                if (Convert.ToDouble(cmRoot["ColumnTemperatureSetPoint"].InnerText) == 0)
                    columnBox.Text = ConsoleTextBox.OffText;
                else
                    columnBox.Text = cmRoot["ColumnTemperatureSetPoint"].InnerText;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Runs before the display step and fills the fields it reads. On failure statusObject
        /// stays null and the error is only logged.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            try
            {
                isOffline = !InstrumentGlobals<IRemoteCM>.IsOnline(InstrumentID);

                statusObject = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);
                // Get the AdvancedMode
                if (iRemoteCM != null)
                {
                    // Advanced mode is looked up by iRemoteCM.Name and the manager type by
                    // InstrumentID; these normally match because InstrumentID caches that same
                    // name.
                    _IsAdvancedModeEnabled = CMGlobals.Compat(iRemoteCM.Name).IsAdvancedModeEnabled;
                    _ColumnManagerType = CMGlobals.Compat(InstrumentID).ColumnManagerType;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Wired in InitializeComponent to clicks on columnBox, the setpoint label, not to
        /// columnTempBox.
        /// </summary>
        private void columnTempBox_Click(object sender, EventArgs e)
        {
            ShowSetColumnTemp();
        }

        /// <summary>
        /// Does nothing while the instrument is offline. The dialog opens pre-filled with the
        /// current setpoint text, or with the Off enumeration when the label equals the CM_0point0
        /// resource string. On OK, a zero value is sent as the Off text and any other value as the
        /// entered setting string. Exceptions are logged and not rethrown.
        /// </summary>
        public bool ShowSetColumnTemp()
        {
            bool ret = false;
            try
            {
                if (iRemoteCM.IsOnLine)
                {
                    IdentityInfo ii = Identity.Info();
                    ParameterForm pf = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
                    pf.Prompt = Resources.GetString("CM_ColumnTemperature");
                    pf.OffIsZero = true;
                    pf.Units = Resources.GetString("CM_DegreeC");
                    pf.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
                    pf.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;

                    string tcOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                    if (columnBox.Text == Resources.GetString("CM_0point0"))
                        pf.Setting = tcOff;
                    else
                        pf.Setting = columnBox.Text;

                    if (pf.ShowDialog() == DialogResult.OK)
                    {
                        // If off, use "off"
                        if (pf.SettingValue == 0)
                            pf.Setting = ConsoleTextBox.OffText;

                        iRemoteCM.SetTemperature(pf.Setting);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Besides layout, this wires the columnBox and valvePosition click handlers and the Load
        /// handler that starts real-time updates.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMStatusControl));
            this.label16 = new ElveZa.ConsoleLabel();
            this.label30 = new ElveZa.ConsoleLabel();
            this.caption = new ElveZa.ConsoleLabel();
            this.columnBox = new ElveZa.ConsoleLabel();
            this.columnTempBox = new ElveZa.ConsoleLabel();
            this.label34 = new ElveZa.ConsoleLabel();
            this.valvePosition = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label16.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.label16.ConsoleFontStyle = ElveZa.FontStyleType.LabelFont;
            this.label16.DecimalPlaces = -1;
            this.label16.Exclusive = false;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label16.Name = "label16";
            this.label16.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.label16.Offline = false;
            this.label16.WordWrap = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label30.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.label30.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleInfoFont;
            this.label30.DecimalPlaces = -1;
            this.label30.Exclusive = false;
            this.label30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label30.Name = "label30";
            this.label30.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.label30.Offline = false;
            this.label30.WordWrap = false;
            // 
            // caption
            // 
            resources.ApplyResources(this.caption, "caption");
            this.caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.caption.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.caption.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedLabelFont;
            this.caption.DecimalPlaces = -1;
            this.caption.Exclusive = false;
            this.caption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.caption.Name = "caption";
            this.caption.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.caption.Offline = false;
            this.caption.WordWrap = false;
            // 
            // columnBox
            // 
            resources.ApplyResources(this.columnBox, "columnBox");
            this.columnBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.columnBox.ConsoleFontStyle = ElveZa.FontStyleType.HeavyBoldFont;
            this.columnBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.columnBox.DecimalPlaces = -1;
            this.columnBox.Exclusive = false;
            this.columnBox.ForeColor = System.Drawing.Color.Silver;
            this.columnBox.Name = "columnBox";
            this.columnBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.columnBox.Offline = true;
            this.columnBox.Tag = "Autosampler";
            this.columnBox.WordWrap = false;
            this.columnBox.Click += new System.EventHandler(this.columnTempBox_Click);
            // 
            // columnTempBox
            // 
            resources.ApplyResources(this.columnTempBox, "columnTempBox");
            this.columnTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.columnTempBox.ConsoleFontStyle = ElveZa.FontStyleType.PrimaryFont;
            this.columnTempBox.DecimalPlaces = 1;
            this.columnTempBox.Exclusive = false;
            this.columnTempBox.ForeColor = System.Drawing.Color.Silver;
            this.columnTempBox.Name = "columnTempBox";
            this.columnTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.columnTempBox.Offline = true;
            this.columnTempBox.Tag = "Autosampler";
            this.columnTempBox.WordWrap = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label34.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.label34.ConsoleFontStyle = ElveZa.FontStyleType.LabelFont;
            this.label34.DecimalPlaces = -1;
            this.label34.Exclusive = false;
            this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label34.Name = "label34";
            this.label34.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.label34.Offline = false;
            this.label34.WordWrap = false;
            // 
            // valvePosition
            // 
            resources.ApplyResources(this.valvePosition, "valvePosition");
            this.valvePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.valvePosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.FillAllArea;
            this.valvePosition.ConsoleFontStyle = ElveZa.FontStyleType.HeavyBoldFont;
            this.valvePosition.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.valvePosition.DecimalPlaces = -1;
            this.valvePosition.Exclusive = false;
            this.valvePosition.ForeColor = System.Drawing.Color.Silver;
            this.valvePosition.Name = "valvePosition";
            this.valvePosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedFormatNumeric;
            this.valvePosition.Offline = true;
            this.valvePosition.Tag = "Autosampler";
            this.valvePosition.WordWrap = false;
            this.valvePosition.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // CMStatusControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.valvePosition);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.caption);
            this.Controls.Add(this.columnBox);
            this.Controls.Add(this.columnTempBox);
            this.Controls.Add(this.label34);
            this.Name = "CMStatusControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CMStatusControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.label16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IStatusControl Members
        /// <summary>
        /// Requests one immediate refresh; requires the Load handler to have run, since
        /// realtimeThread is null before that.
        /// </summary>
        public void UpdateControl()
        {
            realtimeThread.OneShotUpdate();
        }

        /// <summary>
        /// Builds one warning line per column whose injection count exceeds its threshold, reading
        /// eCord1 to eCordN, where N is NumColumns. It then adds one line if valve cycles exceed
        /// their threshold. A threshold of 0 or less disables its check; for example a count of
        /// 1200 against 1000 warns, against 0 does not. Columns missing either node are skipped.
        /// Counts parse with the invariant culture. The result is empty before the first status
        /// update.
        /// </summary>
        public string MaintenanceThresholdExceededText
        {
            get
            {
                string ret = string.Empty;
                if (cmRoot != null)
                {
                    int numCords = CMGlobals.Compat(iRemoteCM.Name).NumColumns;
                    for (int i = 0; i < numCords; i++)
                    {
                        XmlNode injectCount = cmRoot.SelectSingleNode(String.Format("eCord{0}/ColumnInjectionCount", (i + 1)));
                        XmlNode injectCountThreshold = cmRoot.SelectSingleNode(String.Format("eCord{0}/ColumnInjectionCountThreshold", (i + 1)));

                        if (injectCount != null && injectCountThreshold != null)
                        {
                            double cnt = Convert.ToDouble(injectCount.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            double thCnt = Convert.ToDouble(injectCountThreshold.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            if (cnt > thCnt && thCnt>0)
                            {
                                ret += Resources.GetString("CMInjectCountWarning") + "\n";
                            }
                        }
                    }

                    double cyCnt = Convert.ToDouble(cmRoot["ValveCyclesCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                    double thCyCnt = Convert.ToDouble(cmRoot["ValveCyclesThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                    if (cyCnt > thCyCnt && thCyCnt>0)
                    {
                        ret += Resources.GetString("CMValveCyclesCountWarning") + "\n";
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Constant rank of 0 for this control.
        /// </summary>
        public int SystemRank { get { return 0; } }

        /// <summary>
        /// This method handles "CMColumnTemperature" dialog.
        /// </summary>
        public void ShowInstDialog(string name, string inputXml, out string outputXml)
        {
            // Stays null for any name other than "CMColumnTemperature" and when the dialog is
            // cancelled.
            outputXml = null;

            XmlDocument doc = new XmlDocument();
            if(inputXml != null) //<xml>  <equi0> <offset .../> </equi0>  </xml>";
                doc.LoadXml(inputXml);
            
            XmlElement xmlRoot = doc.DocumentElement;
            string temperatureOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
            double argh;
            string tempstr;

            switch (name)
            {
                case "CMColumnTemperature":
                    ParameterForm pf = GetColumnTemperatureForm();
                    try
                    {
                        XmlDocument configDoc = new XmlDocument();
                        configDoc.LoadXml(iRemoteCM.ConfigurationXml);
                        XmlElement configRoot = configDoc.DocumentElement;
                        
                        // These configuration limits replace the Compat defaults set by
                        // GetColumnTemperatureForm. If the configuration is unreadable or a value
                        // does not convert, the defaults remain.
                        pf.Minimum = Convert.ToSingle(configRoot["minColumnManagerTempDegC"].InnerText);
                        pf.Maximum = Convert.ToSingle(configRoot["maxColumnManagerTempDegC"].InnerText);
                    }
                    catch (Exception ex)
                    {
                        // Override backup parameterform config value if server config or conversions fail
                        TraceLog.WriteException(ex, "Could not set new Column temperatures.");
                    }
                    
                    tempstr = xmlRoot["ColumnTemperature"].InnerText;
                    // Parsed with the current culture: "0" and unparsable text both start the
                    // dialog at the Off value, while "30.5" is shown unchanged.
                    if (double.TryParse(tempstr, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.CurrentInfo, out argh))
                        pf.Setting = (argh == 0) ? temperatureOff : tempstr;
                    else
                        pf.Setting = temperatureOff;

                    if (pf.ShowDialog() == DialogResult.OK)
                    {
                        float setting = pf.SettingValue;
                        // Writes the result back into the same input document, Off for zero and
                        // otherwise the number in the current culture, so outputXml is the input
                        // XML with only this element changed.
                        xmlRoot["ColumnTemperature"].InnerText = (setting == 0) ? temperatureOff : Convert.ToString(setting, System.Globalization.NumberFormatInfo.CurrentInfo);
                        outputXml = doc.OuterXml;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the temperature dialog with the help topic, prompt, units, Off-as-zero behaviour,
        /// and range limits from the Compat settings for this instrument.
        /// </summary>
        internal ParameterForm GetColumnTemperatureForm()
        {
            IdentityInfo ii = Identity.Info();
            ParameterForm pf = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
            pf.Prompt = Resources.GetString("CM_ColumnTemperature");
            pf.OffIsZero = true;
            pf.Units = Resources.GetString("CM_DegreeC");
            pf.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
            pf.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;

            return pf;
        }


        #endregion
        /// <summary>
        /// Opened by clicks on the valvePosition label; the dialog result is not examined here.
        /// </summary>
        private void SetValvePosition(object sender, EventArgs e)
        {
            CMValvePositionForm cmValveForm = new CMValvePositionForm(iRemoteCM, null);
            cmValveForm.ShowDialog();
        }

        /// <summary>
        /// Real-time updates begin only once the control loads, so no status is fetched or
        /// displayed before then.
        /// </summary>
        private void CMStatusControl_Load(object sender, EventArgs e)
        {
            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
        }
    }
}
