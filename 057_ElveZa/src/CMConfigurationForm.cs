/*
 * Presents and edits a column manager's configuration for one instrument: the operating mode
 * (select or advanced), the linked, bypass and waste options, and the positions and ports of two
 * internal and three external valves. On load, UpdateChoices reads capabilities and saved settings
 * from CMGlobals.Compat, UpdateInfoText builds the summary label, and GetStatusUpdate fills the
 * valve dropdowns from the status XML and records baseline values. Checkbox and dropdown handlers
 * keep the options consistent with each other and raise per-setting change flags. On OK, only
 * flagged settings are written back, the user is told to restart, and the application restarts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using ElveZa.Remote;
using ServerLibEnum = ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    public partial class CMConfigurationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the designer controls and keeps the remote interface that the handlers below rely
        /// on.
        /// </summary>
        public CMConfigurationForm(IRemoteCM iRemote)
        {
            // Any exception from setup is swallowed. If InitializeComponent throws, iRemoteCM is
            // never assigned.
            try
            {
                InitializeComponent();
                this.AutoScaleMode = AutoScaleMode.Font;
                iRemoteCM = iRemote;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is released only on an explicit
        /// dispose, then the base form cleans up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void CMConfigurationForm_Activated(object sender, System.EventArgs e)
        {
        }

        private void CMConfigurationForm_Deactivated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Applies the edited configuration. Each setting is written only when a handler raised its
        /// flag. Valve types are also compared against the baselines from GetStatusUpdate, so a
        /// valve whose dropdowns were moved and then moved back gets nothing written. When no flag
        /// is set, nothing is written, no restart happens, and the form just closes.
        /// </summary>
        private void okbutton_Click(object sender, System.EventArgs e)
        {
            if (valveSelectionChanged || modeChanged || linkedChanged || bypassChanged || wasteChanged)
            {
                if (modeChanged)
                    CMGlobals.Compat(InstrumentID).SetAdvancedMode(_consoleRadio_advanced.Checked);
                if(linkedChanged)
                    CMGlobals.Compat(InstrumentID).IsLinkedModeEnabled = _consoleCheckbox_linked.Checked;
                if(bypassChanged)
                    CMGlobals.Compat(InstrumentID).IsBypassEnabled = _consoleCheckbox_bypass.Checked;
                if(wasteChanged)
                    CMGlobals.Compat(InstrumentID).IsWasteEnabled = _consoleCheckbox_waste.Checked;
                // The *PosIndex fields hold position counts parsed from item text, while the
                // *PortsIndex fields hold list indices. Because the port lists run "0" to "10" in
                // order, index 6 also means 6 ports.
                if (valveSelectionChanged)
                {
                    int leftPos = Convert.ToInt32(leftPosDropdown.SelectedItem.ToString());
                    int rightPos = Convert.ToInt32(rightPosDropdown.SelectedItem.ToString());
                    int ext1 = Convert.ToInt32(ext1PosDropdown.SelectedItem.ToString());
                    int ext2 = Convert.ToInt32(ext2PosDropdown.SelectedItem.ToString());
                    int ext3 = Convert.ToInt32(ext3PosDropdown.SelectedItem.ToString());
                    if (leftPosIndex != leftPos || leftPortsIndex != leftPortsDropdown.SelectedIndex)
                        CMGlobals.Compat(InstrumentID).SetValveType(ServerLibEnum.ValveEnum.ValveLeft_1, leftPos,
                                                                    leftPortsDropdown.SelectedIndex);
                    if (rightPosIndex != rightPos || rightPortsIndex != rightPortsDropdown.SelectedIndex)
                        CMGlobals.Compat(InstrumentID).SetValveType(ServerLibEnum.ValveEnum.ValveRight_2, rightPos,
                                                                    rightPortsDropdown.SelectedIndex);
                    // External valves have no port setting here, so -1 is passed for ports. An
                    // external valve whose box was cleared was reset to "0" positions by
                    // externalValve_CheckedChanged, so it is written as 0.
                    if (ext1PosIndex != ext1)
                        CMGlobals.Compat(InstrumentID).SetValveType(ServerLibEnum.ValveEnum.ValveExternal_4, ext1, -1);
                    if (ext2PosIndex != ext2)
                        CMGlobals.Compat(InstrumentID).SetValveType(ServerLibEnum.ValveEnum.ValveExternal_5, ext2, -1);
                    if (ext3PosIndex != ext3)
                        CMGlobals.Compat(InstrumentID).SetValveType(ServerLibEnum.ValveEnum.ValveExternal_6, ext3, -1);
                }
                // The restart text depends on the manager type: LCBA and TwoPosition get the
                // console-only restart message, and every other type also asks for an instrument
                // restart.
                string msg;
                msg = string.Empty;
                if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.LCBA || CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.TwoPosition)
                    msg = Resources.GetString("TopForm_RestartConsoleMsg");
                else
                    msg = Resources.GetString("TopForm_RestartInstrumentAndConsoleMsg");
                string caption = Resources.GetString("TopForm_ConfigChanged_MsgBox_Caption");
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = AcquityMessageBox.Show(msg, caption, buttons, AcquityMessageBox.MessageType.Information);
                if (result == DialogResult.OK)
                {
                    // Runs only when the message box returns OK. The manager is reset, its cached
                    // status XML cleared and its configuration re-read before the whole
                    // application restarts.
                    iRemoteCM.ResetColumnManager();
                    iRemoteCM.ColumnManagerStatusXml = null;
                    CMGlobals.Compat(InstrumentID).RereadConfigParameters(true);
                    System.Windows.Forms.Application.Restart();
                }
            }
            // Reached whether or not anything changed.
            Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the current valve layout from the instrument status XML into the dropdowns. Each
        /// value is recorded as the baseline that valve_SelectedIndexChanged and okbutton_Click
        /// compare against.
        /// </summary>
        private void GetStatusUpdate()
        {
            try
            {
                // Setting dropdown Text below raises SelectedIndexChanged. While checkChanged is
                // false, valve_SelectedIndexChanged skips its comparison, so loading does not
                // count as a user edit.
                checkChanged = false;
                string xmlStr = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);
                if (!string.IsNullOrEmpty(xmlStr))
                {
                    XmlDocument m_xdoc = new XmlDocument();
                    m_xdoc.LoadXml(xmlStr);
                    XmlNode m_root = m_xdoc.DocumentElement;
                    // Valve IDs in the XML are matched against strings from
                    // Resources.GetICSEnumeration, so matching depends on both sides using the
                    // same text.
                    string leftValveS = Resources.GetICSEnumeration("tValve", "ValveLeft_1");
                    string rightValveS = Resources.GetICSEnumeration("tValve", "ValveRight_2");
                    string ext1ValveS = Resources.GetICSEnumeration("tValve", "ValveExternal_4");
                    string ext2ValveS = Resources.GetICSEnumeration("tValve", "ValveExternal_5");
                    string ext3ValveS = Resources.GetICSEnumeration("tValve", "ValveExternal_6");
                    // At most MAX_VALVES (5) Valve nodes are examined. Missing nodes are skipped,
                    // and nodes past the fifth are ignored.
                    for (int i = 0; i < MAX_VALVES; ++i)
                    {
                        XmlNodeList nodeList = m_root.SelectNodes("Valves2/Valve");
                        XmlNode m_node = nodeList[i];
                        if (m_node == null) continue;

                        string id = m_node["ID"].InnerText;
                        if (id == leftValveS)
                        {
                            // Assigning Text to a DropDownList selects the matching item. The
                            // selected index or item is then read back as the baseline.
                            leftPortsDropdown.Text = m_node["NumPorts"].InnerText;
                            leftPortsIndex = leftPortsDropdown.SelectedIndex;
                            leftPosDropdown.Text = m_node["NumPositions"].InnerText;
                            leftPosIndex = Convert.ToInt32(leftPosDropdown.SelectedItem.ToString());
                        }
                        else if (id == rightValveS)
                        {
                            rightPortsDropdown.Text = m_node["NumPorts"].InnerText;
                            rightPortsIndex = rightPortsDropdown.SelectedIndex;
                            rightPosDropdown.Text = m_node["NumPositions"].InnerText;
                            rightPosIndex = Convert.ToInt32(rightPosDropdown.SelectedItem.ToString());
                        }
                        else if (id == ext1ValveS)
                        {
                            // The external checkbox is set before its dropdown text. It is ticked
                            // when the status reports more than zero positions, which enables that
                            // dropdown through externalValve_CheckedChanged.
                            _consoleCheckbox_ext1PosDropdown.Checked = Convert.ToInt32(m_node["NumPositions"].InnerText) > 0;
                            ext1PosDropdown.Text = m_node["NumPositions"].InnerText;
                            ext1PosIndex = Convert.ToInt32(ext1PosDropdown.SelectedItem.ToString());
                        }
                        else if (id == ext2ValveS)
                        {
                            _consoleCheckbox_ext2PosDropdown.Checked = Convert.ToInt32(m_node["NumPositions"].InnerText) > 0;
                            ext2PosDropdown.Text = m_node["NumPositions"].InnerText;
                            ext2PosIndex = Convert.ToInt32(ext2PosDropdown.SelectedItem.ToString());
                        }
                        else if (id == ext3ValveS)
                        {
                            _consoleCheckbox_exte3PosDropdown.Checked = Convert.ToInt32(m_node["NumPositions"].InnerText) > 0;
                            ext3PosDropdown.Text = m_node["NumPositions"].InnerText;
                            ext3PosIndex = Convert.ToInt32(ext3PosDropdown.SelectedItem.ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            // Set to true even after an XML or parse failure. Such a failure ends the loop at the
            // failing node, and values read before it stay as baselines.
            checkChanged = true;
        }

        /// <summary>
        /// InstrumentID of the form
        /// </summary>
        public string InstrumentID
        {
            // Takes the instrument name from the remote interface the first time it is needed and
            // caches it. With no remote interface, or if reading the name throws, an empty string
            // is returned and the lookup is retried on the next call.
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
        /// Handles toggles of the select radio. The two radios share a group, so checking advanced
        /// also raises this handler. Mode options are then enabled only in select mode, and valve
        /// dropdowns only in advanced mode.
        /// </summary>
        private void radioBtSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // Set on every toggle, including the one raised when UpdateChoices loads the advanced
            // radio from the saved configuration.
            modeChanged = true;
            // Linked mode is offered only on an LCBA manager that has valves, and only when it is
            // supported and select mode is on.
            bool linkedEnabled = CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.LCBA && iRemoteCM.HasValves;
            _consoleCheckbox_linked.Enabled = isLinkedModeSupported && _consoleRadio_select.Checked && linkedEnabled;
            bool bypassEnabled = isBypassSupported && _consoleRadio_select.Checked && CMGlobals.Compat(InstrumentID).ColumnManagerType != ServerLibEnum.ColumnManagerTypes.TwoPosition;
            _consoleCheckbox_bypass.Enabled = bypassEnabled;
            // Waste additionally needs bypass unchecked. For example, with bypass ticked on an
            // LCBA manager, this line leaves waste disabled.
            bool wasteEnabled = isWasteSupported && _consoleRadio_select.Checked && !_consoleCheckbox_bypass.Checked && CMGlobals.Compat(InstrumentID).ColumnManagerType != ServerLibEnum.ColumnManagerTypes.TwoPosition;
            _consoleCheckbox_waste.Enabled = wasteEnabled;
            leftPortsDropdown.Enabled = _consoleRadio_advanced.Checked;
            rightPortsDropdown.Enabled = _consoleRadio_advanced.Checked;
            leftPosDropdown.Enabled = _consoleRadio_advanced.Checked;
            rightPosDropdown.Enabled = _consoleRadio_advanced.Checked;
            UpdateInfoText();
        }

        /// <summary>
        /// Both branches leave bypass ticked and locked and waste ticked; waste stays editable only
        /// when linked is cleared. Bypass is set before waste because setting bypass fires
        /// Bypass_CheckedChanged, which clears waste. Setting waste afterwards fires
        /// Waste_CheckedChanged, which locks bypass again.
        /// </summary>
        private void linked_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag is sticky. It records a difference from the saved value at any point and is
            // not cleared if the box is set back.
            if (_consoleCheckbox_linked.Checked != CMGlobals.Compat(InstrumentID).IsLinkedModeEnabled)
                linkedChanged = true;
            if (_consoleCheckbox_linked.Checked)
            {
                _consoleCheckbox_bypass.Enabled = false;
                _consoleCheckbox_bypass.Checked = true;
                _consoleCheckbox_waste.Enabled = false;
                _consoleCheckbox_waste.Checked = true;
            }
            else
            {
                _consoleCheckbox_bypass.Enabled = false;
                _consoleCheckbox_bypass.Checked = true;
                _consoleCheckbox_waste.Enabled = true;
                _consoleCheckbox_waste.Checked = true;
            }
            UpdateInfoText();
        }

        /// <summary>
        /// Ticking bypass unlocks waste and clears it, and clearing bypass locks waste and clears
        /// it. Clearing waste here can raise Waste_CheckedChanged, which re-ticks bypass, so a
        /// change to either handler affects the other.
        /// </summary>
        private void Bypass_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_consoleCheckbox_bypass.Checked != CMGlobals.Compat(InstrumentID).IsBypassEnabled)
                bypassChanged = true;
            if (_consoleCheckbox_bypass.Checked)
            {
                _consoleCheckbox_waste.Enabled = true;
                _consoleCheckbox_waste.Checked = false;
            }
            else if (!_consoleCheckbox_bypass.Checked)
            {
                _consoleCheckbox_waste.Enabled = false;
                _consoleCheckbox_waste.Checked = false;
            }
            UpdateInfoText();
        }

        /// <summary>
        /// Ticking waste forces bypass on and locks it. Clearing waste also forces bypass on but
        /// unlocks it, so bypass ends up ticked in both cases.
        /// </summary>
        private void Waste_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_consoleCheckbox_waste.Checked != CMGlobals.Compat(InstrumentID).IsWasteEnabled)
                wasteChanged = true;
            if (_consoleCheckbox_waste.Checked)
            {
                _consoleCheckbox_bypass.Checked = true;
                _consoleCheckbox_bypass.Enabled = false;
            }
            else if (!_consoleCheckbox_waste.Checked)
            {
                _consoleCheckbox_bypass.Checked = true;
                _consoleCheckbox_bypass.Enabled = true;
            }

            UpdateInfoText();
        }
        /// <summary>
        /// Shared by all seven valve dropdowns. Once GetStatusUpdate has finished, any selection
        /// that differs from its baseline sets valveSelectionChanged. The flag stays set even if
        /// the values are later put back. Convert.ToInt32 on a null SelectedItem yields 0.
        /// </summary>
        private void valve_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(checkChanged)
            {
                if (leftPosIndex != Convert.ToInt32(leftPosDropdown.SelectedItem) ||
                    rightPosIndex != Convert.ToInt32(rightPosDropdown.SelectedItem) ||
                    ext1PosIndex != Convert.ToInt32(ext1PosDropdown.SelectedItem) ||
                    ext2PosIndex != Convert.ToInt32(ext2PosDropdown.SelectedItem) ||
                    ext3PosIndex != Convert.ToInt32(ext3PosDropdown.SelectedItem) ||
                    leftPortsIndex != leftPortsDropdown.SelectedIndex ||
                    rightPortsIndex != rightPortsDropdown.SelectedIndex)
                    valveSelectionChanged = true;
            }
            UpdateInfoText();
        }

        /// <summary>
        /// Shared by the three external-valve checkboxes, and it re-applies the state of all three.
        /// Clearing a box resets its dropdown to index 0 ("0" positions). That raises
        /// valve_SelectedIndexChanged and can mark the valve selection as changed.
        /// </summary>
        private void externalValve_CheckedChanged(object sender, System.EventArgs e)
        {
            ext1PosDropdown.Enabled = _consoleCheckbox_ext1PosDropdown.Checked;
            if (!_consoleCheckbox_ext1PosDropdown.Checked)
                ext1PosDropdown.SelectedIndex = 0;
            ext2PosDropdown.Enabled = _consoleCheckbox_ext2PosDropdown.Checked;
            if (!_consoleCheckbox_ext2PosDropdown.Checked)
                ext2PosDropdown.SelectedIndex = 0;
            ext3PosDropdown.Enabled = _consoleCheckbox_exte3PosDropdown.Checked;
            if (!_consoleCheckbox_exte3PosDropdown.Checked)
                ext3PosDropdown.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the summary label from the manager type and the current checkbox states.
        /// Outside advanced mode, for any type other than FourPositionInA, LCBA and TwoPosition,
        /// the label is left as it was.
        /// </summary>
        private void UpdateInfoText()
        {
            if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.FourPositionInA ||
                _consoleRadio_advanced.Checked)
                _consoleLabel_info.Text = string.Empty;
            else if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.LCBA)
            {
                // Both suffixes start with ", " so they append to the formatted range. On LCBA
                // with linked cleared, bypass ticked and waste cleared select "1-7" and append
                // only the waste text. Bypass and waste both ticked give "1-6" plus both suffixes.
                string ambChan = ", " +
                                 Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
                string waste = ", " +
                               Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
                if (_consoleCheckbox_linked.Checked && !iRemoteCM.HasValves)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1-2");
                else if (_consoleCheckbox_linked.Checked && iRemoteCM.HasValves)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1-2") + waste + ambChan;
                else if (_consoleCheckbox_bypass.Checked && _consoleCheckbox_waste.Checked)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1-6") + waste + ambChan;
                else if (_consoleCheckbox_bypass.Checked && !_consoleCheckbox_waste.Checked)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1-7") + waste;
                else if (iRemoteCM.HasValves && !_consoleCheckbox_bypass.Checked && !_consoleCheckbox_waste.Checked)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1-8");
                else
                    _consoleLabel_info.Text = string.Empty;
            }
            else if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.TwoPosition)
            {               
                string waste = ", " +
                               Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
                string ambChan = ", " + Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");                
                // On TwoPosition the range is "1". The suffixes are added only when linked, bypass
                // and waste are all ticked.
                if (_consoleCheckbox_linked.Checked && _consoleCheckbox_bypass.Checked
                    && _consoleCheckbox_waste.Checked)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1") + waste + ambChan;
                else if (_consoleCheckbox_linked.Checked)
                    _consoleLabel_info.Text = string.Format(Resources.GetString("ConfigurationForm_InfoString"), "1");
                else
                    _consoleLabel_info.Text = string.Empty;
            }
        }

        /// <summary>
        /// Reads capabilities and saved settings from CMGlobals.Compat into the form. Supported
        /// options decide visibility, saved values decide the ticks, and the manager type adds
        /// overrides. Setting Checked here raises the checkbox and radio handlers, which can set
        /// change flags and adjust neighbouring boxes.
        /// </summary>
        void UpdateChoices()
        {
            bool noValves = !iRemoteCM.HasValves;
            bool linkedEnabled = CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.LCBA && iRemoteCM.HasValves;
            isLinkedModeSupported = CMGlobals.Compat(InstrumentID).IsLinkedColumnsSupported;
            isBypassSupported = CMGlobals.Compat(InstrumentID).IsBypassSupported;
            isWasteSupported = CMGlobals.Compat(InstrumentID).IsWasteSupported;
            _consoleCheckbox_linked.Visible = CMGlobals.Compat(InstrumentID).IsLinkedColumnsSupported;
            _consoleCheckbox_bypass.Visible = CMGlobals.Compat(InstrumentID).IsBypassSupported;
            _consoleCheckbox_waste.Visible = CMGlobals.Compat(InstrumentID).IsWasteSupported;
            _consoleCheckbox_linked.Enabled = isLinkedModeSupported && linkedEnabled;
            // Bypass is enabled whenever the manager has valves, and waste starts disabled. The
            // handlers raised by the Checked assignments below can change both.
            _consoleCheckbox_bypass.Enabled = iRemoteCM.HasValves;
            _consoleCheckbox_waste.Enabled = false;
            _consoleCheckbox_linked.Checked = CMGlobals.Compat(InstrumentID).IsLinkedModeEnabled;
            _consoleCheckbox_bypass.Checked = CMGlobals.Compat(InstrumentID).IsBypassEnabled;
            _consoleCheckbox_waste.Checked = CMGlobals.Compat(InstrumentID).IsWasteEnabled;
            _consoleRadio_advanced.Visible = CMGlobals.Compat(InstrumentID).IsAdvancedModeSupported;
            _consoleRadio_advanced.Checked = CMGlobals.Compat(InstrumentID).IsAdvancedModeEnabled;
            // Counts remote interfaces whose InstrumentType contains "ACQ-CM" into
            // howManyColumnManagers, starting again from zero on each call.
            IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;
            howManyColumnManagers = 0;
            foreach (IInstrumentBase remote in instruments)
            {
                string iType = remote.InstrumentType;
                if (iType.Contains("ACQ-CM"))
                    howManyColumnManagers++;
            }

            // FourPositionInA hides all three options. On TwoPosition or LCBA without valves,
            // linked is forced on. That raises linked_CheckedChanged, which sets linkedChanged if
            // the saved value was off.
            if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.FourPositionInA)
            {
                _consoleCheckbox_bypass.Visible = false;
                _consoleCheckbox_waste.Visible = false;
                _consoleCheckbox_linked.Visible = false;
            }
            else if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.TwoPosition)
            {
                if (!iRemoteCM.HasValves)
                    _consoleCheckbox_linked.Checked = true;
            }
            else if (CMGlobals.Compat(InstrumentID).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.LCBA)
            {
                if (!iRemoteCM.HasValves)
                    _consoleCheckbox_linked.Checked = true;
            }

            // Valve geometry is editable only in advanced mode, matching
            // radioBtSelect_CheckedChanged.
            leftPosDropdown.Enabled = !_consoleRadio_select.Checked;
            leftPortsDropdown.Enabled = !_consoleRadio_select.Checked;
            rightPosDropdown.Enabled = !_consoleRadio_select.Checked;
            rightPortsDropdown.Enabled = !_consoleRadio_select.Checked;
            // Passes filename and keyword by reference to F1HelpFilter.GetHelpID, then ties this
            // form to the operating-mode topic in the column manager help file.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, "acqcm.chm::", @"/Setting_up_the_column_manager/configuring_the_operating_mode.htm");
        }
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
        /// <summary>
        /// The order matters. UpdateChoices sets the checkboxes that UpdateInfoText reads, and
        /// GetStatusUpdate runs last so that checkChanged becomes true only after the baselines are
        /// recorded.
        /// </summary>
        private void CMConfigurationForm_Load(object sender, EventArgs e)
        {
            UpdateChoices();
            UpdateInfoText();
            GetStatusUpdate();
        }

    }
}
