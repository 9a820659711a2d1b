/*
 * Connects one TUV detector to the console's navigation tree, MDI forms, system toolbar, status
 * and control panels and startup sequence. Initialize resolves the remote instrument from the
 * console arguments and instrument id. The forms, panels and controls that come later all wrap
 * that same IRemoteTUV. UpdateSystemGui reads the instrument's status XML, caches the lamp and
 * wavelength-mode states, and refreshes the toolbar buttons and LED image. The toolbar handlers
 * then act on those cached states. Commands and capability queries are gated on the server's
 * IcsVersion from the configuration XML, which is parsed on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
	/// <summary>
	/// Plain data holder describing a flow cell: part number, cell type, type name, path length and
	/// volume; it has no behaviour beyond copying its constructor arguments.
	/// </summary>
	public class FlowCellPart
	{
		public string partNumberFCP;
		public TUVFlowCellType typeFCP;
		public string typeNameFCP;
		public float pathLengthFCP, volumeFCP;
		/// <summary>
		/// Stores the five arguments in the matching fields, in order, without validation.
		/// </summary>
		public FlowCellPart(string pn, TUVFlowCellType t, string tname, float path, float vol)
		{
			partNumberFCP = pn; typeFCP = t; typeNameFCP = tname; pathLengthFCP = path; volumeFCP = vol;
		}
	}
	/// <summary>
	/// Implements the console's form-manager, startup, leak-detector and compatibility interfaces
	/// for a single TUV instrument. Most members either lazily build a UI object around iRemoteTUV
	/// or forward a call to it after a server-version check. Initialize must run before anything
	/// that touches iRemoteTUV or instrumentId.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Multi", Justification = "Type name matches product naming")]
	public class TUVFormManager : IStartupFormManager, IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, ITUVFormManagerCompatibility
    {
        /// <summary>
        /// Lazily created by LoadForms and reused; the schematic form is given a reference to this
        /// form.
        /// </summary>
        private TUVDetectorTopForm tuvDetectorTopForm = null;
        private TUVSchematicForm tuvSchematicForm = null;
        /// <summary>
        /// Remote instrument proxy set in Initialize; shared by every form, panel and control this
        /// class creates.
        /// </summary>
        private IRemoteTUV iRemoteTUV = null;
        /// <summary>
        /// Text after the first '#' in the instrument id; only shown in TopFormNodeName when
        /// useLongName is true.
        /// </summary>
        private string serialNumber = string.Empty;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        /// <summary>
        /// Lock object that makes the null checks and form creation in LoadForms happen together,
        /// so each form is built only once.
        /// </summary>
        private object syncObject = new object();

        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        /// <summary>
        /// Lamp and dual-wavelength state cached by UpdateSystemGui; the toolbar handlers pass
        /// these last-seen values to TUVGlobals rather than querying the instrument.
        /// </summary>
        private bool isLampOn = false;
        private bool isDualMode = false;
        private string lampStateText = string.Empty;
		private InstrumentImage instrumentImage = null;
        private string instrumentId = string.Empty;
        private string consoleArgs = string.Empty;

        /// <summary>
        /// Built on first access to CounterControls and reused afterwards.
        /// </summary>
        private ICounterControl[] counterControls;
		private LeakDetectorUserControl[] leakDetControls;
		/// <summary>
		/// Number of leak detector controls built by LeakDetControls; with 1, a single control with
		/// Index 0 is created.
		/// </summary>
		private const int leakDetCount = 1;

        private MessageLog log = null;

		private TUVEquilControl tuvEquilControl = null;
		private TUVStartupSettings tuvStartupSettings = null;
        /// <summary>
        /// Saved by SetSystemToolBar so UpdateSystemGui can refresh the same buttons; until then
        /// UpdateSystemGui skips the toolbar update.
        /// </summary>
        private ConsoleToolBar systemToolBar;
        private StState startupState;
		/// <summary>
		/// Captured once when the manager is constructed; XmlToText, LeakDetControls and
		/// OnWavelengthMode check or pass it.
		/// </summary>
		private IdentityInfo identityInfo = Identity.Info();

#region Constructor

        public TUVFormManager()
        {
        }

#endregion


#region IFormManager Members

        /// <summary>
        /// Stores the parent form, handlers and id, then obtains the cached remote adapter for this
        /// instrument id. The serial number is taken from the id after the first '#': "TUV#A123"
        /// gives "A123". A '#' at index 0, or no '#', leaves serialNumber unchanged.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;

            // The 'as' cast yields null if the returned object is not an IRemoteTUV, and the next
            // statement dereferences it.
            iRemoteTUV = Globals.GetRemoteInstrument<CachedRemoteTUVAdapter>(consoleArgs, instrumentId) as IRemoteTUV;

			// Product name was set at detector start time, which was registry name.  Set product name back to what it 
			// should be which was the CIM type
			iRemoteTUV.ProductName = TopFormNodeName;

            int indexOf = instrumentId.IndexOf("#");

            if (indexOf > 0)
                serialNumber = instrumentId.Remove(0, indexOf + 1);
        }

        /// <summary>
        /// Registers the top node and its Interactive sub-node with the tree. The sub-node key is
        /// built as "&lt;top name&gt;|&lt;display name&gt;", and both names are resolved under the
        /// English resource context so the keys match the configuration XML.
        /// </summary>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(this.TopFormNodeName,
                    new ConsoleTreeView.TreeViewDelegate(this.ShowTUVDetectorTopForm));
                // the sub-node key must be the name used in the configuration xml, which is ENGLISH
                navigatorTree.SetCallback(this.TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
                     new ConsoleTreeView.TreeViewDelegate(this.ShowTUVSchematicForm));
            }
        }

        /// <summary>
        /// Builds a two-level node, top name over the Interactive display name. The node Text keeps
        /// the localized names for display. The Name properties are set again under the English
        /// context, because RegisterCallbacks and the configuration look nodes up by their English
        /// names.
        /// </summary>
        public System.Windows.Forms.TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // the display name must be the name used in the configuration xml, which is ENGLISH
            string displayName = Resources.GetString("InteractiveDisplayName");

			TreeNode subNode = new TreeNode(displayName);
            subNode.Name = displayName;
            TreeNode[] subNodes = new TreeNode[] { subNode };
            TreeNode topNode = new TreeNode(this.TopFormNodeName, subNodes);
            // The tag wraps the remote instrument; the cast to IInstrumentBase2 throws if
            // iRemoteTUV does not implement it.
            topNode.Tag = new NavigatorTag((IInstrumentBase2)this.Instrument, true);

            using (new EnglishResourceContext()) // tags the node's Name for non-English resource name reference
            {
                subNode.Name = Resources.GetString("InteractiveDisplayName");
                topNode.Name = this.TopFormNodeName;
            }

            return topNode;
        }

        public void LoadForms()
        {
            // The parent form passed to Initialize must implement IParentForm, or this cast throws
            // InvalidCastException.
            iParentForm = (IParentForm)parentForm;

            lock (syncObject)
            {
                // The top form is created first because the schematic form constructor receives
                // it.
                if (null == tuvDetectorTopForm)
                {
                    tuvDetectorTopForm = new TUVDetectorTopForm(iRemoteTUV);
                    tuvDetectorTopForm.MdiParent = parentForm;
                    tuvDetectorTopForm.Dock = DockStyle.Fill;
                    // Toolbar clicks on either form are routed to the showSystem handler supplied
                    // in Initialize.
                    tuvDetectorTopForm.toolbar.ToolButtonClick += new EventHandler(showSystem);
                }
                if (null == tuvSchematicForm)
                {
                    tuvSchematicForm = new TUVSchematicForm(iRemoteTUV, this.tuvDetectorTopForm);
                    tuvSchematicForm.MdiParent = parentForm;
                    tuvSchematicForm.Dock = DockStyle.Fill;
                    tuvSchematicForm.toolbar.ToolButtonClick += new EventHandler(showSystem);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Copied from another IRemoteDetector wrapper.")]
        public string TopFormNodeName
        {
            get
            {
                // With useLongName false this is just the TUVName resource. Otherwise the
                // TUVSerialNumber format string is filled with serialNumber and appended.
                string name = Resources.GetString("TUVName");
                if (useLongName)
                    name += string.Format(Resources.GetString("TUVSerialNumber"), serialNumber);
                return name;
            }
        }

        // for slc this should always be false - sets for full systems
        public bool UseLongName
        {
            set { useLongName = value; }
        }

        /// <summary>
        /// Compares formName with the current TopFormNodeName and the localized Interactive name;
        /// any other name does nothing.
        /// </summary>
        public void ShowForm(string formName)
        {
            if (formName == this.TopFormNodeName)
                ShowTUVDetectorTopForm();
            else if (formName == Resources.GetString("InteractiveDisplayName"))
                ShowTUVSchematicForm();
        }

        public string[] AdditionalForms
        {
            get { return null; }
        }

        /// <summary>
        /// Adds three toolbar buttons: lamp toggle, autozero and wavelength mode. Each is tagged
        /// "&lt;instrument name&gt;&lt;COLUMN&gt;&lt;label&gt;" and bound to its handler with the
        /// instrument name. The toolbar is then kept for later state updates by UpdateSystemGui.
        /// </summary>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            string name = iRemoteTUV.Name; // we need the sys:// name
            // add the lamp (on-off) toolbar button
            string tag = name + Resources.GetString("COLUMN") +
                Resources.GetString("TUVSystemLampButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.ToggleSelect, tag, "TUV_SetLamp");
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ToggleSelect,
                new ConsoleToolBar.ToolButtonDelegate(OnSetLamp), name);

            // add the autozero toolbar button
            tag = name + Resources.GetString("COLUMN") +
                Resources.GetString("TUVSystemAutozeroButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.ToggleDown, tag, "TUV_AutoZero");
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ToggleDown,
                new ConsoleToolBar.ToolButtonDelegate(OnAutoZero), name);

            // add the wavelength mode (single/dual) toolbar button
            tag = name + Resources.GetString("COLUMN") +
                Resources.GetString("TUVSystemChangeWavelengthButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.ToggleUp, tag, "TUV_ChangeWavelength");
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ToggleUp,
                new ConsoleToolBar.ToolButtonDelegate(OnWavelengthMode), name);

			systemToolBar = toolBar;
        }

        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        /// <summary>
        /// Refreshes cached state and visuals from the status XML. A null or empty XML string skips
        /// everything. Any exception, such as a missing Lamp, DataMode or LedState element, is
        /// logged and leaves the earlier cached values in place.
        /// </summary>
        public void UpdateSystemGui()
        {
            try
            {
                string xml = InstrumentGlobals<IRemoteTUV>.StatusXml(InstrumentId);

                if (null != xml && 0 < xml.Length)
                {
                    string iId = this.InstrumentId;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    XmlNode docElement = doc.DocumentElement;
                    bool isOffLine = !InstrumentGlobals<IRemoteTUV>.IsOnline(this.InstrumentId);

                    lampStateText = docElement["Lamp"].InnerText;
                    // Lamp and mode are compared with the ICS enumeration text, so the flags are
                    // true only on an exact string match.
                    isLampOn = (lampStateText == Resources.GetICSEnumeration("tLampState", "LampOn_3"));
                    isDualMode = (docElement["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4"));
                    if (null != systemToolBar)
                    {
                        TUVGlobals.SetLampControl(systemToolBar, isOffLine, docElement, iId);
                        TUVGlobals.SetWavelengthModeButton(systemToolBar, isOffLine, docElement, iId);
                        TUVGlobals.SetAutozeroButton(systemToolBar, isOffLine, docElement, iId);
                    }

                    // The image exists only after the Image property has been read. Its first LED
                    // shows connection state ("Green" when online, "Off" otherwise), and its
                    // second shows the instrument's LedState text.
                    if (null != instrumentImage)
                    {
                        string ledColor = "Off";
                        if (!isOffLine)
                            ledColor = "Green";

                        instrumentImage.UpdateLedStates(new string[] { ledColor, docElement["LedState"].InnerText });
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Converts a stored result XML into report text by picking a converter from the root
        /// element name. It checks Calibration first, then NoiseDriftTest, then SampleScanResults,
        /// and the first root whose name contains the identity's element name wins. It returns
        /// false for malformed XML, an invalid identity or an unmatched root.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
			bool ret = false;
			textOut = string.Empty;

            // Don't throw exception of any kind - if it doesn't work return false
            ret = false;

            try
            {
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlIn);
			XmlNode docElement = doc.DocumentElement;
			if (null != identityInfo && identityInfo.IsValid)
			{
				if (docElement.Name.Contains(identityInfo.RootElement("Calibration")))
				{
					textOut = TUVCalibrateWavelength.XmlToText(xmlIn);
					ret = true;
				}
				else if (docElement.Name.Contains(identityInfo.RootElement("NoiseDriftTest")))
				{
					textOut = TUVAnalogNoiseAndDrift.XmlToText(xmlIn);
					ret = true;
				}
				else if (docElement.Name.Contains(identityInfo.RootElement("SampleScanResults")))
				{
					textOut = TUVNewScan.XmlToText(xmlIn);
					ret = true;
				}
			}
            }
            catch
            {
            }
			return ret;
        }

        /// <summary>
        /// Each read builds a new, connected TUVControlPanel; callers get a fresh instance every
        /// time.
        /// </summary>
        public UserControl ControlPanel
        {
            get
            {
                TUVControlPanel ctrl = new TUVControlPanel();
                ctrl.UseLongName = this.useLongName;
                ctrl.RoundedCorners = true;
                ctrl.ConnectToServer(ConsoleArguments);
                ctrl.SetConfig(InstrumentId);
                return ctrl;
            }
        }

        public UserControl StatusControl
        {
            // A new status control is created on every access, using the current useLongName
            // setting.
            get { return new TUVStatusControl(this.iRemoteTUV, useLongName); }
        }

        /// <summary>
        /// Exposes a single lamp counter control bound to iRemoteTUV.
        /// </summary>
        public ICounterControl[] CounterControls
        {
            get
            {
                if (counterControls == null)
                {
                    TUVLampCounterControl cc = new TUVLampCounterControl();
                    cc.RemoteTUV = iRemoteTUV;
                    counterControls = new ICounterControl[] { cc };
                }
                return counterControls;
            }
        }

        /// <summary>
        /// Returns null when the identity is missing, invalid or reports no leak detector.
        /// Otherwise the status XML is parsed before the controls are built on first access. If
        /// anything throws, the exception is logged and the array is returned as it stands, which
        /// is null if it was never built.
        /// </summary>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
				if (null == identityInfo || !identityInfo.IsValid || !identityInfo.HasLeakDetector)
					return null;
				try
				{
					string xml = iRemoteTUV.StatusXml;

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				XmlNode docElement = doc.DocumentElement;

					if (this.leakDetControls == null)
					{
						this.leakDetControls = new LeakDetectorUserControl[leakDetCount];
						for (int leakCount = 0; leakCount < leakDetCount; leakCount++)
						{
							this.leakDetControls[leakCount] = new LeakDetectorUserControl();
							leakDetControls[leakCount].Index = leakCount;
							leakDetControls[leakCount].InstrumentId = this.InstrumentId;
							leakDetControls[leakCount].Name = iRemoteTUV.ProductName;
							// The 'as' cast leaves LeakDetector null when the remote object does
							// not implement ILeakDetector.
							leakDetControls[leakCount].LeakDetector = iRemoteTUV as ILeakDetector;
						}
					}
				}
				catch (Exception exception)
				{
					TraceLog.WriteException(exception, "TUVFormManager");
				}
				return leakDetControls;
			}
		}
		
		public IInstrumentBase Instrument
        {
            get { return iRemoteTUV; }
        }

        public InstrumentImage Image
        {
            get
            {
                if (instrumentImage == null)
                {
					// Built once from the remote name; UpdateSystemGui updates its LEDs only after
					// this has run.
					instrumentImage = new TuvInstrumentImage(iRemoteTUV.Name);
                }
                return instrumentImage;
            }
        }

        public string InstrumentId
        {
            get { return instrumentId; }
        }

        /// <summary>
        /// Ensures the forms exist, with a wait cursor during creation. Painting is then frozen
        /// while the form is shown and raised, so the MDI parent redraws once, and the caption is
        /// set to the node name.
        /// </summary>
        private void ShowTUVDetectorTopForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.LoadForms();
            Cursor.Current = Cursors.Default;

            if (null != tuvDetectorTopForm)
            {
                iParentForm.FreezePainting = true;
                tuvDetectorTopForm.Show();
                tuvDetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(this.TopFormNodeName);
            }
        }

        /// <summary>
        /// Same sequence as the top form, with the caption "&lt;top name&gt; &lt;Interactive
        /// name&gt;" and a final call asking the parent to size itself for the schematic.
        /// </summary>
        private void ShowTUVSchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.LoadForms();
            Cursor.Current = Cursors.Default;

            if (null != tuvSchematicForm)
            {
                iParentForm.FreezePainting = true;
                tuvSchematicForm.Show();
                tuvSchematicForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(this.TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                iParentForm.SetSchematicSize();
            }
        }

        private void OnWavelengthMode(object sender, System.EventArgs e)
        {
            // Passes the mode cached by the last UpdateSystemGui, so the action is based on the
            // last status read rather than a fresh query.
            TUVGlobals.WavelengthMode(iRemoteTUV, isDualMode, identityInfo);
        } // end OnWavelengthMode()

        private void OnAutoZero(object sender, System.EventArgs e)
        {
            TUVGlobals.AutoZero(iRemoteTUV);
        } // end OnAutoZero()

        private void OnSetLamp(object sender, System.EventArgs e)
        {
            // Passes the lamp state cached by UpdateSystemGui; before any status update this is
            // false.
            TUVGlobals.SetLamp(iRemoteTUV, isLampOn);
        } // end OnSetLamp()

        /// <summary>
        /// Wraps a new control panel in a panel of the requested size. The control is shifted 3
        /// pixels left and 2 up, so its left and top edges fall outside the panel's visible area.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel panel = new Panel();
            panel.Height = height;
            panel.Width = width;

            UserControl ctrl = this.ControlPanel;
            ctrl.Left = -3;
            ctrl.Top = -2;
            panel.Controls.Add(ctrl);

            return panel;
        }

        public IParameterControl FlowControl
        {
            get { return null; }
        }

        public string ConsoleArguments
        {
            get { return consoleArgs; }

            set { consoleArgs = value; }
        }

        /// <summary>
        /// Reads IcsVersion from the configuration XML and splits it on '.'. Returns the raw
        /// string, or null if there is no config, no element or an exception. Example: "1.50.2"
        /// gives major 1 and minor 50. A part that fails to parse leaves 0, and a single part such
        /// as "2" gives major 2 and minor 0.
        /// </summary>
        private string IcsVersion(out int major, out int minor)
        {
            string version = null;
            minor = major = 0;
            try
            {
                string config = iRemoteTUV.ConfigurationXml;
                if (!string.IsNullOrEmpty(config))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(config);
                    XmlNode TUVNode = doc.DocumentElement;
                    XmlNode detector = TUVNode["IcsVersion"];
                    if (null != detector)
                    {
                        version = detector.InnerText;
                        if (!string.IsNullOrEmpty(version))
                        {
                            string[] verNums = version.Split(new char[] { '.' });
                            int.TryParse(verNums[0], out major);
                            if (verNums.Length > 1)
                                int.TryParse(verNums[1], out minor);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                version = null;
                minor = major = 0;
            }
            return version;
        }

        private bool? _IsServer131 = null;
        /// <summary>
        /// True only for version 1.31. The result is computed on the first read and cached, so
        /// later configuration changes are not seen.
        /// </summary>
        public bool IsServer131
        {
            get
            {
                if (!_IsServer131.HasValue) {
                    int maj, min;
                    string ver = IcsVersion(out maj, out min);
                    _IsServer131 = ((null != ver && maj == 1 && min == 31) ? new bool?(true) : new bool?(false));
                }
                return _IsServer131.HasValue && _IsServer131.Value;
            }
        }

        private bool? _IsServer140 = null;
        private bool? _IsServer140OrLater = null;
        /// <summary>
        /// Each flag is cached separately on its first request. orLater is true for 1.40 and above,
        /// including any major above 1. The exact check needs major 1 and minor 40 to 49. Example:
        /// "1.45" is true for both, "2.0" is true only for orLater, and a null version is false for
        /// both.
        /// </summary>
        public bool IsServer140(bool orLater)
        {
            if (orLater ? !_IsServer140OrLater.HasValue : !_IsServer140.HasValue)
            {
                int maj, min;
                string ver = IcsVersion(out maj, out min);
                if (orLater)
                    _IsServer140OrLater = ((null != ver && (maj > 1 || (maj == 1 && (min >= 40)))) ? new bool?(true) : new bool?(false));
                else
                    _IsServer140 = ((null != ver && (maj == 1) && (min >= 40 && min < 50)) ? new bool?(true) : new bool?(false));
            }
            bool? result = orLater ? _IsServer140OrLater : _IsServer140;
            return result.HasValue && result.Value;
        }

        private bool? _IsServer150 = null;
        private bool? _IsServer150OrLater = null;
        /// <summary>
        /// Same scheme as IsServer140 with the thresholds 50 and 60. "1.55" is true for both
        /// checks, while "1.62" is true only for orLater.
        /// </summary>
        public bool IsServer150(bool orLater)
        {
            if (orLater ? !_IsServer150OrLater.HasValue : !_IsServer150.HasValue)
            {
                int maj, min;
                string ver = IcsVersion(out maj, out min);
                if (orLater)
                    _IsServer150OrLater = ((null != ver && (maj > 1 || (maj == 1 && (min >= 50)))) ? new bool?(true) : new bool?(false));
                else
                    _IsServer150 = ((null != ver && (maj == 1) && (min >= 50 && min < 60)) ? new bool?(true) : new bool?(false));
            }
            bool? result = orLater ? _IsServer150OrLater : _IsServer150;
            return result.HasValue && result.Value;
        }

        private bool? _IsServer160 = null;
        private bool? _IsServer160OrLater = null;
        /// <summary>
        /// Same scheme with the thresholds 60 and 70, so "1.60" through "1.69" match exactly and
        /// any major above 1 matches orLater.
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            if (orLater ? !_IsServer160OrLater.HasValue : !_IsServer160.HasValue)
            {
                int maj, min;
                string ver = IcsVersion(out maj, out min);
                if (orLater)
                    _IsServer160OrLater = ((null != ver && (maj > 1 || (maj == 1 && (min >= 60)))) ? new bool?(true) : new bool?(false));
                else
                    _IsServer160 = ((null != ver && (maj == 1) && (min >= 60 && min < 70)) ? new bool?(true) : new bool?(false));
            }
            bool? result = orLater ? _IsServer160OrLater : _IsServer160;
            return result.HasValue && result.Value;
        }

        private string _ServerVersion = null;
        /// <summary>
        /// Re-queries whenever the cached value is null or empty, so a failed read is retried on
        /// the next access.
        /// </summary>
        public string ServerVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_ServerVersion))
                {
                    int maj, min;
                    _ServerVersion = IcsVersion(out maj, out min);
                }
                return _ServerVersion;
            }
        }

        private string _ClientVersion = null;
        /// <summary>
        /// Reads the file version of "&lt;bin dir&gt;\&lt;product root&gt;Server.exe" on this
        /// machine. A failure stores null, and an empty version stores "". Both count as unset, so
        /// the file is read again on the next access.
        /// </summary>
        public string ClientVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_ClientVersion))
                {
                    _ClientVersion = "";
                    try
                    {
                        string path = string.Format(@"{0}\{1}Server.exe", AcquitySettings.BinDirectory, ElveZa.Identity.Info().ProductRoot);
                        System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                        _ClientVersion = ver.FileVersion;
                    }
                    catch (System.Exception)
                    {
                        _ClientVersion = null;
                    }
                }
                return _ClientVersion;
            }
        }

        private bool? _ShutterIdleEnabled = null;
        /// <summary>
        /// False on servers below 1.40. From 1.40 the remote value is read once and cached, even if
        /// it changes later on the instrument.
        /// </summary>
        public bool ShutterIdleEnabled
        {
            get
            {
                if (IsServer140(true))
                {
                    if (!_ShutterIdleEnabled.HasValue)
                        _ShutterIdleEnabled = iRemoteTUV.ShutterIdleEnabled;
                }
                return _ShutterIdleEnabled.HasValue && _ShutterIdleEnabled.Value;
            }
        }

        public TUVFilterPosition FilterPosition
        {
            // Defaults to Filter1. A 1.4x server returns the default, and only 1.50 or later reads
            // the real position. For example, a 1.31 server also gets Filter1.
            get
            {
                TUVFilterPosition pos = TUVFilterPosition.Filter1;
                if (IsServer140(false))
                {
                    // don't have a filter wheel
                }
                else if (IsServer150(true))
                {
                    pos = iRemoteTUV.FilterPosition;
                }
                return pos;
            }
            set { SetFilterPosition(value); }
        }

        /// <summary>
        /// Empty string below 1.40; otherwise the remote text is returned without caching.
        /// </summary>
        public string FilterPositionText
        {
            get
            {
                string filter = "";
                if (IsServer140(true))
                {
                    filter = iRemoteTUV.FilterPositionText;
                }
                return filter;
            }
        }

        /// <summary>
        /// A no-op on 1.31 and 1.4x servers, and on any version that is neither of those nor 1.50
        /// or later, such as 1.20 or an unreadable version. Only 1.50 and later forward the call.
        /// </summary>
        public void SetWavelength(TUVChannel ch, float wavelength)
        {
            if (IsServer131 || IsServer140(false))
            {
                // don't support this command
            }
            else if (IsServer150(true))
            {
                iRemoteTUV.SetWavelength(ch, wavelength);
            }
        }

        /// <summary>
        /// Same gating as SetWavelength: the call is forwarded only on a 1.50 or later server.
        /// </summary>
        public void SetMode(TUVWavelengthMode mode)
        {
            if (IsServer131 || IsServer140(false))
            {
                // don't support this command
            }
            else if (IsServer150(true))
            {
                iRemoteTUV.SetMode(mode);
            }
        }

        /// <summary>
        /// Forwarded only on 1.50 or later; other versions silently ignore the request.
        /// </summary>
        public void CancelAutoZero(TUVChannel ch)
        {
            if (IsServer131 || IsServer140(false))
            {
                // don't support this command
            }
            else if (IsServer150(true))
            {
                iRemoteTUV.CancelAutoZero(ch);
            }
        }

        /// <summary>
        /// Forwarded only on 1.50 or later, with the same silent no-op elsewhere.
        /// </summary>
        public void SetSwitchState(TUVSwitches sw, bool bOn)
        {
            if (IsServer131 || IsServer140(false))
            {
                // don't support this command
            }
            else if (IsServer150(true))
            {
                iRemoteTUV.SetSwitchState(sw, bOn);
            }
        }

        /// <summary>
        /// Unlike the filter position, this is sent to any 1.40 or later server.
        /// </summary>
        public void SetFilterConfig(bool shutterIdleEnabled)
        {
            if (IsServer140(true))
            {
                iRemoteTUV.SetFilterConfig(shutterIdleEnabled);
            }
        }

        /// <summary>
        /// Ignored on 1.4x, forwarded on 1.50 or later, and otherwise dropped without error.
        /// </summary>
        public void SetFilterPosition(TUVFilterPosition pos)
        {
            if (IsServer140(false))
            {
                // don't support this command
            }
            else if (IsServer150(true))
            {
                iRemoteTUV.SetFilterPosition(pos);
            }
        }

        private bool? _SupportsReducedIO = null;
        /// <summary>
        /// The capability flags from here down follow one pattern: false below 1.50, otherwise read
        /// once from the instrument and cached for the life of the manager.
        /// </summary>
        public bool SupportsReducedIO
        {
            get
            {
                if (IsServer150(true))
                {
                    if (!_SupportsReducedIO.HasValue)
                        _SupportsReducedIO = iRemoteTUV.SupportsReducedIO;
                }
                return _SupportsReducedIO.HasValue && _SupportsReducedIO.Value;
            }
        }

        private bool? _SupportsTempControl = null;
        public bool SupportsTempControl
        {
            get
            {
                if (IsServer150(true))
                {
                    if (!_SupportsTempControl.HasValue)
                        _SupportsTempControl = iRemoteTUV.SupportsTempControl;
                }
                return _SupportsTempControl.HasValue && _SupportsTempControl.Value;
            }
        }

        private bool? _SupportsLampMemDevice = null;
        public bool SupportsLampMemDevice
        {
            get
            {
                if (IsServer150(true))
                {
                    if (!_SupportsLampMemDevice.HasValue)
                        _SupportsLampMemDevice = iRemoteTUV.SupportsLampMemDevice;
                }
                return _SupportsLampMemDevice.HasValue && _SupportsLampMemDevice.Value;
            }
        }

        private bool? _SupportsFlowCellMemDevice = null;
        public bool SupportsFlowCellMemDevice
        {
            get
            {
                if (IsServer150(true))
                {
                    if (!_SupportsFlowCellMemDevice.HasValue)
                        _SupportsFlowCellMemDevice = iRemoteTUV.SupportsFlowCellMemDevice;
                }
                return _SupportsFlowCellMemDevice.HasValue && _SupportsFlowCellMemDevice.Value;
            }
        }


		private bool? _SupportCoolerHardware = null;
		public bool SupportCoolerHardware
		{
			get
			{
				if (IsServer150(true))
				{
					if (!_SupportCoolerHardware.HasValue)
						_SupportCoolerHardware = iRemoteTUV.SupportCoolerHardware;
				}
				return _SupportCoolerHardware.HasValue && _SupportCoolerHardware.Value;
			}
		}

        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            if (IsServer150(true))
            {
                iRemoteTUV.SetTemperatureControllerSetting(tempControllerSetting);
            }
        }

        /// <summary>
        /// Returns false with 0 below 1.50; otherwise both the result and the out value come from
        /// the instrument.
        /// </summary>
        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            tempControllerSetting = 0;
            if (IsServer150(true))
            {
                return iRemoteTUV.GetTemperatureControllerSetting(out tempControllerSetting);
            }
            return false;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            if (IsServer150(true))
            {
                iRemoteTUV.SetLampMemDevRequired(lampMemDevReq);
            }
        }

        /// <summary>
        /// Returns false with the out value false below 1.50; otherwise the remote call supplies
        /// both.
        /// </summary>
        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            lampMemDevReq = false;
            if (IsServer150(true))
            {
                return iRemoteTUV.GetLampMemDevRequired(out lampMemDevReq);
            }
            return false;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            if (IsServer150(true))
            {
                iRemoteTUV.SetFlowCellMemDevRequired(flowCellMemDevReq);
            }
        }

        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            flowCellMemDevReq = false;
            if (IsServer150(true))
            {
                return iRemoteTUV.GetFlowCellMemDevRequired(out flowCellMemDevReq);
            }
            return false;
        }

        /// <summary>
        /// Forwards the time value only on 1.50 or later, otherwise returns false.
        /// </summary>
        public bool SetClockTime(uint time)
        {
            if (IsServer150(true))
            {
                return iRemoteTUV.SetClockTime(time);
            }
            return false;
        }

        /// <summary>
        /// Sent only to 1.50 or later servers; older servers drop the data with no indication.
        /// </summary>
        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber,
            float pathLength, float volume)
        {
            if (IsServer150(true))
            {
                iRemoteTUV.SetFlowCellData(type, description, partNumber, serialNumber, pathLength, volume);
            }
        }

		public UserControl CharacterizeControl
		{
			get { return null; }
		}

		/// <summary>
		/// Created on first access and reused; the settings methods cast this property back to
		/// TUVEquilControl to apply or read parameters.
		/// </summary>
		public UserControl EquilControl
		{
			get 
			{
				if (tuvEquilControl == null)
					tuvEquilControl = new TUVEquilControl();
				return tuvEquilControl;
			}
		}
        public void LoadSettings()
        {
        }

		public string Get(string parameter)
		{
			return null;
		}

		public UserControl PrimeControl
		{	
			get { return null; }
		}

		public MessageLog Log
		{
			get { return log; }
			set { log = value; }
		}

		public void Set(string parameter, string value)
		{
		}

		public void UpdateData(bool readFromForms)
		{
		}

		/// <summary>
		/// Always succeeds with an empty message.
		/// </summary>
		public bool Validate(out string msg)
		{
			msg = "";
			return true;
		}

		public XmlDocument doc
		{
			get { return new XmlDocument(); }
		}

		public bool AdvanceStartup()
		{
		    return true;
		}

		/// <summary>
		/// tuvStartupSettings is created only in RestoreSettings, and log only through the Log
		/// setter, so both must have run before this. The defaults are pushed into the
		/// equilibration control after they are set.
		/// </summary>
		public void DefaultNanoSettings()
		{
			log.Post(this, "Setting nano defaults");
			tuvStartupSettings.SetNanoDefaults();
		    ((TUVEquilControl)EquilControl).Apply(tuvStartupSettings.parameters);
		}

		public void DefaultSettings()
		{
			log.Post(this, "Setting defaults");
			tuvStartupSettings.SetDefaults();
		    ((TUVEquilControl)EquilControl).Apply(tuvStartupSettings.parameters);
		}

		public void InterruptStartup()
		{
		}

		public bool LogResult(string functionName, string instrumentName, string context)
		{
			return true;
		}

		/// <summary>
		/// Creates the settings object for this instrument on first call, restores it, and copies
		/// its parameters into the equilibration control. The other settings and startup methods
		/// depend on this having run.
		/// </summary>
		public void RestoreSettings()
		{					
			if (tuvStartupSettings == null)
				tuvStartupSettings = new TUVStartupSettings(instrumentId);
		    tuvStartupSettings.Restore();
		    ((TUVEquilControl)EquilControl).Apply(tuvStartupSettings.parameters);
		}

        private enum Stage
        {
            Null,
            SettingMethod
        }

		Stage startupStage = Stage.Null;

		/// <summary>
		/// Only switches the lamp to the restored lampOn parameter. It needs Log and
		/// RestoreSettings beforehand and reports success without checking the result.
		/// </summary>
		public bool RunStartup()
		{
			log.Post(this, "RunStartup() begins");
			// response to methodSetRequest not used, methodSet not monitored by startup.
			
			if (iRemoteTUV != null)
			{
				iRemoteTUV.SetLamp(tuvStartupSettings.parameters.lampOn);
			}

			return true;
		}

		public string Settings
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// The stage is stored as an int cast of the private Stage enum. Writes are accepted only
		/// while StartupState equals StState.Null and are ignored otherwise.
		/// </summary>
		public int StartupStage
		{
			get { return (int)startupStage; }
			set { 
                if (this.StartupState == StState.Null)
                    startupStage = (Stage)value; 
            }
		}

		public StState StartupState
		{
			get { return startupState; }
		}

		/// <summary>
		/// Values are pulled from the equilibration control into the parameters before saving, so
		/// the stored settings reflect the current UI.
		/// </summary>
		public void StoreSettings()
		{
		    ((TUVEquilControl)EquilControl).Retrieve(tuvStartupSettings.parameters);
		    tuvStartupSettings.Store();
		}

#endregion
    }
}
