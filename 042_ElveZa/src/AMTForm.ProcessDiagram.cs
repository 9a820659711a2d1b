/*
 * Draws the instrument system and process diagrams in goView1 and keeps them in step with what the
 * instruments are doing. AddSystemLayer asks GetDiagramResourceXML for a layout resource, which it
 * derives from the column manager's configuration XML and the hasQSM/hasBSM flags unless a layout
 * is passed in. It then places each flow module from the parent's instrument form list, adds waste
 * and detection nodes, links them up, and restores labels before showing systemDoc.
 * AddProcessLayer loads the embedded process diagrams. SelectProcess switches between them at most
 * once every two seconds, and the SetProcessState overloads move the active node and run its
 * timers. Shared state includes theLayout, hasCM, systemLayer, lastProcessChange, and
 * pumpFlowModule and cmFlowModule, which the static ReleaseAndReset also reads.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using Northwoods.Go;
    using ElveZa.Remote;

    public partial class AMTForm : ConsoleForm
    {
        /// <summary>
        /// Scans the parent form's instrument list in index order and returns the first flow-module
        /// manager whose FlowModule.Name equals name, or null if none matches. As a side effect it
        /// points the matched flow module's host back at this form, so every lookup also attaches
        /// the module to this diagram.
        /// </summary>
        public IAMTFlowModule GetModule(string name)
        {
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager manager = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                if (manager is IAMTFlowModule)
                {
                    IAMTFlowModule module = (IAMTFlowModule)manager;
                    if (module.FlowModule != null && module.FlowModule.Name == name)
                    {
                        module.FlowModule.flowModuleHost = this;
                        return module;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing unless the remote system is in interactive mode. The interactive hold is
        /// released before the pump and column manager are reset, and only then is the user told
        /// that control has returned. Either module may be null and is then skipped.
        /// </summary>
        private static void ReleaseAndReset()
        {
            if (Globals.s_IRemote.RemoteSystem.IsInteractive)
            {
                Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
                if (pumpFlowModule != null)
                    pumpFlowModule.iRemote.ResetInstrument();
                if (cmFlowModule != null)
                    cmFlowModule.iRemote.ResetInstrument();
                AcquityMessageBox.Show(Resources.GetString("Message_ReturnControl"), Resources.GetString("AMTName"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
            }
        }

        /// <summary>
        /// Static menu handler that finds its form through the MenuCommand's Tag and writes the
        /// current ProcessDocument to Diagram.xml in the temp folder, replacing any earlier file.
        /// Every exception is caught and ignored, so a wrong sender, a missing Tag or a failed
        /// write leaves no trace for the user.
        /// </summary>
        private static void troubleshootSaveDiagram_Click(object sender, EventArgs e)
        {
            try
            {
                MenuCommand mc = sender as MenuCommand;
                AMTForm f = mc.Tag as AMTForm;
                ProcessDocument doc = f.goView1.Document as ProcessDocument;
                if (doc != null)
                {
                    string path = Path.Combine(Path.GetTempPath(), "Diagram.xml");
                    Stream s = File.Open(path, FileMode.Create);
                    if (s != null)
                        doc.Store(s);
                }
            }
            catch (Exception)
            {
            }
        }

        private void automationEnable_Click(object sender, EventArgs e)
        {
            IRemoteAutomation iAutomation = Globals.s_IRemote as IRemoteAutomation;
            // The forwarded command's caption names the action to take: the disable caption while
            // the automation server is enabled and the enable caption while it is not.
            string key = iAutomation.AutomationServer.Enabled ? "MenuDisableAMT" : "MenuEnableAMT";
            configureEnableAMT_Click(new MenuCommand(Resources.GetString(key)), e);
        }

        /// <summary>
        /// Chooses the system-diagram layout and returns the LayoutXml entry for it, which
        /// AddSystemLayer loads as a manifest resource name. It also reports whether a detection
        /// node is wanted. It resets and then sets the hasCM field and sets theLayout. It returns
        /// null, with wantsDetector false, when no layout is given and neither pump type is
        /// present.
        /// </summary>
        private string GetDiagramResourceXML(out bool wantsDetector, AMTLayout? layout)
        {
            hasCM = false;
            CMModuleConfiguration cmConfig = CMModuleConfiguration.UNDEFINED;
            bool hideThirdLineTransfer = false;

            // Only the first column manager among the remote interfaces is read; the break at the
            // end of this block stops the scan.
            foreach (IInstrumentBase instrumentBase in Globals.s_IRemote.RemoteInterfaces)
            {
                if (instrumentBase.InstrumentType == CompanyBrand.ColMgr)
                {
                    hasCM = true;
                    string cmXml = instrumentBase.ConfigurationXml;
                    // With no configuration XML the column manager is treated as two main columns
                    // plus the top auxiliary slot, and three-line transfer stays shown.
                    if (String.IsNullOrEmpty(cmXml))
                    {
                        hideThirdLineTransfer = false;
                        cmConfig = CMModuleConfiguration.MAIN_2COL_TOP_AUX;
                    }
                    else
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(cmXml);
                        XmlNode config = doc.DocumentElement;
                        string firmwareVersion = config["FirmwareVersion"].InnerText;
                        // The check relies on the version having the form "1.NN". For "1.40",
                        // Substring(2, 2) gives "40", so the transfer is hidden. "1.41" gives 41,
                        // so it stays shown. A version such as "2.05" fails the prefix test and
                        // leaves the flag false.
                        if (firmwareVersion.Substring(0, 2) == "1.")
                        {
                            int firmwareVersionNumber = Convert.ToInt32(firmwareVersion.Substring(2, 2));
                            hideThirdLineTransfer = (firmwareVersionNumber <= 40);     //We have to hide 3 line transfer for firmware version 1.40 and below
                        }

                        // When three-line transfer is hidden, cmConfig stays UNDEFINED. That does
                        // not matter, because the hidden flag alone then picks the plain QSMCM or
                        // BSMCM layout.
                        if (!hideThirdLineTransfer)
                        {
                            bool isAdvancedModeEnabled = Convert.ToBoolean(config["IsAdvancedModeEnabled"].InnerText);
                            int mainPathColumns = 2;
                            // Any column count other than the exact text "4" is treated as two
                            // main columns.
                            if (config["CM-ANumColumns"].InnerText == "4")
                                mainPathColumns = 4;
                            bool enabledCHC = Convert.ToBoolean(config["EnabledCHC-A1"].InnerText);
                            bool enabledCHC2 = Convert.ToBoolean(config["EnabledCHC-A2"].InnerText);
                            // A CHC slot counts only when it is both enabled and reported as
                            // installed. For example, EnabledCHC-A1 true with HasCHC-A1 false
                            // gives hasCHC false.
                            bool hasCHC = enabledCHC && Convert.ToBoolean(config["HasCHC-A1"].InnerText);
                            bool hasCHC2 = enabledCHC2 && Convert.ToBoolean(config["HasCHC-A2"].InnerText);

                            // With four main columns only the first CHC slot matters; hasCHC2 is
                            // not consulted on this branch.
                            if (mainPathColumns == 4)
                                cmConfig = hasCHC ? CMModuleConfiguration.MAIN_4COL_TOP_AUX : CMModuleConfiguration.MAIN_4COL;

                            else  // 2 column, CHC installed in upper or both aux slot(s)
                            {
                                // The second slot is tested first, so having CHC-A2 installed
                                // selects the both-aux layout whether or not CHC-A1 is present.
                                if (hasCHC2)
                                    cmConfig = CMModuleConfiguration.MAIN_2COL_BOTH_AUX;
                                else if (hasCHC)
                                    cmConfig = CMModuleConfiguration.MAIN_2COL_TOP_AUX;
                                else
                                    cmConfig = CMModuleConfiguration.MAIN_2COL;
                            }
                        }
                    }
                    break;
                }
            }

            // The detector defaults to wanted; only the pump-only layouts and the no-pump case
            // turn it off.
            wantsDetector = true;

            // With no layout given, the layout is inferred. QSM is checked before BSM, so a system
            // reporting both gets a QSM layout. A system without a column manager gets a pump-only
            // layout and no detector.
            if (!layout.HasValue)
            {
                if (hasQSM && hasCM)
                {
                    if (hideThirdLineTransfer)
                        theLayout = AMTLayout.QSMCM;
                    else
                    {
                        switch (cmConfig)
                        {
                            case CMModuleConfiguration.MAIN_2COL_BOTH_AUX:
                                theLayout = AMTLayout.QSMCM2AuxAux;
                                break;
                            case CMModuleConfiguration.MAIN_2COL_TOP_AUX:
                                theLayout = AMTLayout.QSMCM2Aux;
                                break;
                            case CMModuleConfiguration.MAIN_2COL:
                                theLayout = AMTLayout.QSMCM2;
                                break;
                            case CMModuleConfiguration.MAIN_4COL_TOP_AUX:
                                theLayout = AMTLayout.QSMCM4Aux;
                                break;
                            case CMModuleConfiguration.MAIN_4COL:
                                theLayout = AMTLayout.QSMCM4;
                                break;
                            default:
                                // The default case also covers UNDEFINED, which falls back to the
                                // basic QSM-and-column-manager layout.
                                theLayout = AMTLayout.QSMCM;
                                break;
                        }
                    }
                }
                else if (hasBSM && hasCM)
                {
                    if (hideThirdLineTransfer)
                        theLayout = AMTLayout.BSMCM;
                    else
                    {
                        switch (cmConfig)
                        {
                            case CMModuleConfiguration.MAIN_2COL_BOTH_AUX:
                                theLayout = AMTLayout.BSMCM2AuxAux;
                                break;
                            case CMModuleConfiguration.MAIN_2COL_TOP_AUX:
                                theLayout = AMTLayout.BSMCM2Aux;
                                break;
                            case CMModuleConfiguration.MAIN_2COL:
                                theLayout = AMTLayout.BSMCM2;
                                break;
                            case CMModuleConfiguration.MAIN_4COL_TOP_AUX:
                                theLayout = AMTLayout.BSMCM4Aux;
                                break;
                            case CMModuleConfiguration.MAIN_4COL:
                                theLayout = AMTLayout.BSMCM4;
                                break;
                            default:
                                theLayout = AMTLayout.BSMCM;
                                break;
                        }
                    }
                }
                else if (hasQSM)
                {
                    theLayout = AMTLayout.QSMOnly;
                    wantsDetector = false;
                }
                else if (hasBSM)
                {
                    theLayout = AMTLayout.BSMOnly;
                    wantsDetector = false;
                }
                else
                {
                    // No known pump means there is nothing to draw, and AddSystemLayer stops when
                    // it sees the null result.
                    wantsDetector = false;
                    return null;
                }
            }
            else
            {
                // A given layout is used as is, with no check against the detected hardware. It
                // only decides the detector: off for the pump-only layouts, on for each combined
                // layout, and left at the true default for any other value.
                switch (layout.Value)
                {
                    case AMTLayout.QSMOnly:
                    case AMTLayout.BSMOnly:
                        wantsDetector = false;
                        break;
                    case AMTLayout.QSMCM:
                    case AMTLayout.QSMCM2:
                    case AMTLayout.QSMCM2Aux:
                    case AMTLayout.QSMCM2AuxAux:
                    case AMTLayout.QSMCM4:
                    case AMTLayout.QSMCM4Aux:
                    case AMTLayout.BSMCM:
                    case AMTLayout.BSMCM2:
                    case AMTLayout.BSMCM2Aux:
                    case AMTLayout.BSMCM2AuxAux:
                    case AMTLayout.BSMCM4:
                    case AMTLayout.BSMCM4Aux:
                        wantsDetector = true;
                        break;
                    default:
                        break;
                }
                theLayout = layout;
            }
            return LayoutXml[theLayout] as string;
        }

        /// <summary>
        /// Makes sure a form manager exists for module ("BSM" or "QSM") when the layout calls for
        /// it. It returns false only when the layout name does not contain the module name. It
        /// returns true when a manager is already loaded or has just been created, and also when
        /// the named type is not found in the assembly.
        /// </summary>
        private bool LoadFormManager(string module, AMTLayout? layout)
        {
            // Layout names embed the pump name; for example, "QSMCM2Aux" contains "QSM" but not
            // "BSM", so asking for BSM with that layout returns false at once.
            string layoutName = Enum.GetName(typeof(AMTLayout), layout);

            // make sure 'module' is applicable to given layout
            if (layoutName.IndexOf(module) < 0)
                return false;

            // make sure the FormManager for 'module' isn't already loaded
            foreach (FormKey key in this.iParentForm.InstrumentFormList.Keys)
            {
                // A substring match on any existing key, such as "ACQ-QSM", counts as already
                // loaded, so no second instance is created.
                if (key.Key.IndexOf(module) >= 0)
                    return true;
            }

            XmlDocument doc = new XmlDocument();

            string acquityComponentsFile = AcquitySettings.AcquityComponentsFile;
            doc.Load(acquityComponentsFile);
            string basexPath = @"AcquityComponents/InstrumentConfig";
            // For module "QSM" this builds
            // "//AcquityComponents/InstrumentConfig/ACQ-QSM/Client/Module", and the other paths
            // differ only in the last step.
            string moduleXPath = string.Format(@"/{0}/ACQ-{1}/Client/Module", basexPath, module);
            string formMgrXPath = string.Format(@"/{0}/ACQ-{1}/Client/FormManager", basexPath, module);
            string treeOrderXPath = string.Format(@"/{0}/ACQ-{1}/Client/TreeOrder", basexPath, module);
            string versionIdXPath = string.Format(@"/{0}/ACQ-{1}/Client/Version", basexPath, module);
            string publicKeyTokenIdXPath = string.Format(@"/{0}/ACQ-{1}/Client/PublicKeyToken", basexPath, module);

            // All five elements must be present: SelectSingleNode returns null for a missing node,
            // and reading InnerText on it throws.
            string moduleName = doc.SelectSingleNode(moduleXPath).InnerText;
            // The AMT variant of the form manager is loaded, so the configured type name gets
            // "AMT" appended.
            string formManager = doc.SelectSingleNode(formMgrXPath).InnerText + "AMT";
            string treeOrder = doc.SelectSingleNode(treeOrderXPath).InnerText;
            string versionId = doc.SelectSingleNode(versionIdXPath).InnerText;
            string publicKeyTokenId = doc.SelectSingleNode(publicKeyTokenIdXPath).InnerText;

            // The assembly is loaded by full strong name built from the configured version and
            // public key token, so those values must match an installed assembly or Load throws.
            Assembly manager = Assembly.Load(moduleName + ", Version=" + versionId + ", Culture=neutral, PublicKeyToken=" + publicKeyTokenId);
            if (manager != null)
            {
                Type t = manager.GetType(formManager);
                if (t != null)
                {
                    object o = Activator.CreateInstance(t);
                    // TreeOrder must parse as an integer; it becomes the key's index together with
                    // the "ACQ-" module name used by the substring check above.
                    int Itemindex = Convert.ToInt32(treeOrder);
                    FormKey key = new FormKey(Itemindex, "ACQ-" + module);
                    Globals.instrumentFormList[key] = o;
                }
            }
            return true;
        }

        /// <summary>
        /// The StartupTime timer starts only on the transition into "Startup". Repeating the same
        /// state does not restart it. A null state clears the active node and places no comment.
        /// </summary>
        private void SetProcessState(string state)
        {
            GraphDoc doc = goView1.Document as GraphDoc;
            if (doc != null)
            {
                if (state != doc.ActiveNode)
                {
                    switch (state)
                    {
                        case "Startup":
                            doc.StartTimer("StartupTime");
                            break;
                        default:
                            break;
                    }
                }
                doc.ActiveNode = state;

                if (state != null)
                    doc.PlaceComment(String.Format("Now running:\n{0}", state));
            }
        }

        private void SetProcessState(AutomationFunction af)
        {
            GraphDoc doc = goView1.Document as GraphDoc;
            if (doc != null)
            {
                // State stays null for any function not listed, and for a flush whose pending
                // function is not Equilibrate, Wash or Store. That clears the active node below.
                string state = null;
                switch (af)
                {
                    case AutomationFunction.Flush:
                        {
                            // A flush is drawn as the flush step that comes before whatever
                            // function the automation server has pending, so the same Flush value
                            // can light up three different nodes.
                            AutomationFunction pendingAF = ((IAutomationServer2)this.iAutomation.AutomationServer).PendingFunction;

                            if (pendingAF == AutomationFunction.Equilibrate)
                                state = "Flush_SSV_Before_Equilibrate";

                            else if (pendingAF == AutomationFunction.Wash)
                                state = "Flush_SSV_Before_Wash";

                            else if (pendingAF == AutomationFunction.Store)
                                state = "Flush_SSV_Before_Store";
                            break;
                        }
                    case AutomationFunction.Store:
                        state = "Store_Column";
                        break;
                    case AutomationFunction.Wash:
                        state = "Wash_Column";
                        break;
                    case AutomationFunction.Equilibrate:
                        state = "Equilibrate";
                        break;
                    default:
                        break;
                }

                // Timers change only when the state changes. Each phase stops the timers of the
                // phases that come before it and starts its own. For example, going from
                // Store_Column to Wash_Column stops StartupTime and StoreTime and starts WashTime.
                // A flush step shares the timer of the phase it comes before.
                if (state != doc.ActiveNode)
                {
                    switch (state)
                    {
                        case "Flush_SSV_Before_Store":
                        case "Store_Column":
                            doc.StopTimer("StartupTime");
                            doc.StartTimer("StoreTime");
                            break;

                        case "Flush_SSV_Before_Wash":
                        case "Wash_Column":
                            doc.StopTimer("StartupTime");
                            doc.StopTimer("StoreTime");
                            doc.StartTimer("WashTime");
                            break;

                        case "Flush_SSV_Before_Equilibrate":
                        case "Equilibrate":
                            doc.StopTimer("StartupTime");
                            doc.StopTimer("StoreTime");
                            doc.StopTimer("WashTime");
                            doc.StartTimer("EquilTime");
                            break;

                        default:
                            break;
                    }
                }
                doc.ActiveNode = state;

                if (state != null)
                    doc.PlaceComment(String.Format("Now running:\n{0}", state));
            }
        }

        /// <summary>
        /// Switches goView1 to the process diagram named after view, unless the current document's
        /// Location already equals that name. Switches are rate-limited to one every two seconds.
        /// On each visit other than Idle, the running timers are refreshed.
        /// </summary>
        private void SelectProcess(ProcessView view)
        {
            GraphDoc doc = goView1.Document as GraphDoc;
            if (doc == null || doc.Location != view.ToString())
            {
                bool okToSwitch = true;
                // With no earlier change recorded the switch always goes ahead. Otherwise, a
                // change at 10.0 s blocks a request at 11.5 s, and the view stays on the old
                // document until a call at 12.0 s or later.
                if (lastProcessChange != null)
                {
                    TimeSpan span = DateTime.Now - lastProcessChange.Value;

                    // only switch views if it's been a certain amount of time since the last change
                    if (span.TotalSeconds < 2)
                        okToSwitch = false;
                }

                if (okToSwitch)
                {
                    // The lookup uses the same view-name string under which AddProcessLayer loaded
                    // each diagram.
                    GraphDoc newDoc = GraphDoc.FindDocument(view.ToString());
                    goView1.Document = newDoc;
                    doc = newDoc;

                    // setup
                    doc.PaperColor = Color.FromArgb(226, 234, 243);
                    // The process diagrams are shown only for display, so every editing and
                    // selection permission is switched off.
                    doc.AllowCopy = false;
                    doc.AllowDelete = false;
                    doc.AllowEdit = false;
                    doc.AllowInsert = false;
                    doc.AllowLink = false;
                    doc.AllowMove = false;
                    doc.AllowReshape = false;
                    doc.AllowResize = false;
                    doc.AllowSelect = false;
                    lastProcessChange = DateTime.Now;

                    // Each switch to a new diagram starts its timers from zero and starts only
                    // TotalTime; the phase timers are started later by SetProcessState.
                    doc.InitializeTimer("TotalTime");
                    doc.InitializeTimer("StartupTime");
                    doc.InitializeTimer("WashTime");
                    doc.InitializeTimer("StoreTime");
                    doc.InitializeTimer("EquilTime");

                    doc.ResetTimers();
                    doc.StartTimer("TotalTime");
                }
            }

            // If the switch was blocked and there was no current document, doc is still null here
            // and nothing is updated.
            if (doc != null && view != ProcessView.Idle)
            {
                // update timers
                doc.UpdateTime("TotalTime");
                doc.UpdateTime("StartupTime");
                doc.UpdateTime("ShutdownTime");
                doc.UpdateTime("WashTime");
                doc.UpdateTime("StoreTime");
                doc.UpdateTime("EquilTime");
            }
        }

        /// <summary>
        /// Loads seven embedded process diagrams into GraphDoc, each under its ProcessView name.
        /// That is how SelectProcess later finds them with GraphDoc.FindDocument. A Hashtable gives
        /// no set order, so the load order is not fixed.
        /// </summary>
        private void AddProcessLayer()
        {
            Hashtable diagrams = new Hashtable();
            Assembly assembly = this.GetType().Assembly;
            diagrams.Add(ProcessView.Idle.ToString(), assembly.GetManifestResourceStream("ElveZa.IdleDiagram.xml"));
            diagrams.Add(ProcessView.Startup.ToString(), assembly.GetManifestResourceStream("ElveZa.StartupDiagram.xml"));
            diagrams.Add(ProcessView.BatchStart.ToString(), assembly.GetManifestResourceStream("ElveZa.BatchStartDiagram.xml"));
            diagrams.Add(ProcessView.Setup.ToString(), assembly.GetManifestResourceStream("ElveZa.SetupDiagram.xml"));
            diagrams.Add(ProcessView.Acquisition.ToString(), assembly.GetManifestResourceStream("ElveZa.AcquisitionDiagram.xml"));
            diagrams.Add(ProcessView.BatchEnd.ToString(), assembly.GetManifestResourceStream("ElveZa.BatchEndDiagram.xml"));
            diagrams.Add(ProcessView.Shutdown.ToString(), assembly.GetManifestResourceStream("ElveZa.ShutdownDiagram.xml"));

            foreach (string name in diagrams.Keys)
                GraphDoc.Load((Stream)diagrams[name], name);
        }

        /// <summary>
        /// Builds the "System" layer in doc inside one transaction. It picks the layout, places
        /// each flow module, adds the waste and optional detection nodes, and links module waste
        /// and outlet ports to them. It then links the pump outlet to the column manager inlet,
        /// restores the label positions and shows the system document.
        /// </summary>
        private void AddSystemLayer(GoDocument doc, AMTLayout? layout)
        {
            doc.StartTransaction();
            bool wantsDetector = false;
            XmlDocument diagramXml = new XmlDocument();
            string resourceName = GetDiagramResourceXML(out wantsDetector, layout);
            // A null resource means no pump was found, so the method returns before anything is
            // added to the layer.
            if (resourceName == null)
                return;

            // When the caller passed no layout, the inferred theLayout is used, so LoadFormManager
            // and LayoutConfig below get a concrete layout name.
            if (!layout.HasValue)
                layout = theLayout;

            Stream diagramStream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
            diagramXml.Load(diagramStream);
            // These four lists hold the saved positions for modules, free nodes, links and labels;
            // the Transform objects below apply them to the matching diagram objects.
            XmlNodeList moduleNodes = diagramXml.DocumentElement.SelectNodes("//diagram/module");
            XmlNodeList nodeNodes = diagramXml.DocumentElement.SelectNodes("//diagram/node");
            XmlNodeList linkNodes = diagramXml.DocumentElement.SelectNodes("//diagram/link");
            XmlNodeList labelNodes = diagramXml.DocumentElement.SelectNodes("//diagram/label");

            TransformMultiPortNode nodeTransform = new TransformMultiPortNode();
            TransformLink linkTransform = new TransformLink();
            TransformModule moduleTransform = new TransformModule();
            TransformLabel labelTransform = new TransformLabel();

            systemLayer = doc.Layers.CreateNewLayerAfter(null);
            systemLayer.Identifier = "System";
            systemLayer.AllowView = true;

            bool loadedBSM = false;
            bool loadedQSM = false;
            // In development mode the BSM and QSM form managers are created on demand. Each of the
            // three loops below then skips a pump module whose type does not fit this layout.
            if (developmentMode)
            {
                loadedBSM = LoadFormManager("BSM", layout);
                loadedQSM = LoadFormManager("QSM", layout);
            }

            // place the flow modules
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager manager = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                if (manager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool isBSM = manager.InstrumentId.IndexOf("BSM") >= 0;
                        bool isQSM = manager.InstrumentId.IndexOf("QSM") >= 0;
                        if ((isBSM && !loadedBSM) || (isQSM && !loadedQSM))
                            continue;
                    }

                    IAMTFlowModule module = (IAMTFlowModule)manager;
                    // LayoutConfig receives the enum name, for example "QSMCM2Aux".
                    if (layout.HasValue)
                        module.LayoutConfig = layout.Value.ToString("g");
                    // FlowModule is cleared and then read back; a module whose read-back value is
                    // null is left out of the diagram.
                    module.FlowModule = null;
                    AMTFlowModule flowModule = module.FlowModule;
                    if (flowModule == null)
                        continue;

                    PointF position = moduleTransform.Position(flowModule, moduleNodes);
                    flowModule.MoveWithChildren(position);
                    systemLayer.Add(flowModule);
                }
            }

            // waste
            MultiPortNode waste = new MultiPortNode((IAMTInstrument)null, "waste");
            // The waste drum is a standalone node with no instrument. Its single port sits 4/10 of
            // the image width across and 5 units above; an image 50 wide puts the port 20 across.
            waste.Initialize(null, null, Resources.GetString("Label_Waste"));
            Stream imageStream = this.GetType().Assembly.GetManifestResourceStream("ElveZa.Images.WasteDrum.gif");
            waste.Icon = new GoImage();
            Image image = Image.FromStream(imageStream);
            ((GoImage)waste.Icon).Image = image;
            waste.Label.Movable = false;
            waste.SetWidth(75);
            waste.Label.SetSpotLocation(32, waste.Icon, 128);
            float width = waste.Image.Width;
            MultiPortNodePort wastePort = (MultiPortNodePort)waste.AddPort(0, new SizeF(4f * width / 10f, -5f), 32);
            wastePort.BrushColor = Color.Green;
            // The node's saved position from the diagram XML is restored before the node is added
            // to the layer.
            nodeTransform.Restore(waste, nodeNodes);
            systemLayer.Add(waste);

            // detection
            MultiPortNodePort detectorPort = null;
            // Without a detector, detectorPort stays null, and the outlet-link step below creates
            // no outlet links.
            if (wantsDetector)
            {
                MultiPortNode detection = new MultiPortNode((IAMTInstrument)null, "detection");
                detection.Initialize(null, null, Resources.GetString("Label_Detection"));
                imageStream = this.GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Detector.gif");
                detection.Icon = new GoImage();
                image = Image.FromStream(imageStream);
                ((GoImage)detection.Icon).Image = image;
                detection.Label.Movable = false;
                detection.SetWidth(75);
                detection.Label.SetSpotLocation(32, detection.Icon, 128);
                width = detection.Image.Width;
                detectorPort = (MultiPortNodePort)detection.AddPort(0, new SizeF(5f * width / 10f, -5f), 32);
                detectorPort.BrushColor = Color.Green;
                nodeTransform.Restore(detection, nodeNodes);
                systemLayer.Add(detection);
            }

            // inventory and links
            int wasteCount = 0;
            int outletCount = 0;
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager manager = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                if (manager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool isBSM = manager.InstrumentId.IndexOf("BSM") >= 0;
                        bool isQSM = manager.InstrumentId.IndexOf("QSM") >= 0;
                        if ((isBSM && !loadedBSM) || (isQSM && !loadedQSM))
                            continue;
                    }

                    IAMTFlowModule module = (IAMTFlowModule)manager;
                    IAMTInstrument instrument = manager as IAMTInstrument;

                    // Each bottle becomes a row in the "solvents" group with an empty second
                    // column, and clicking it in the diagram goes to OnBottleClicked.
                    if (module.Bottles != null)
                    {
                        ListViewGroup solvents = inventory.Groups["solvents"];
                        foreach (MultiPortNode bottle in module.Bottles)
                        {
                            inventory.Items.Add(new ListViewItem(new string[] { bottle.Text, "" }, solvents));
                            bottle.OnClicked += new MultiPortNode.NodeClickHandler(OnBottleClicked);
                        }
                    }

                    if (module.Columns != null)
                    {
                        ListViewGroup columns = inventory.Groups["columns"];
                        // columnFirstIndex records where this module's column rows begin; if more
                        // than one module has columns, the last one wins.
                        columnFirstIndex = inventory.Items.Count;
                        foreach (MultiPortNode column in module.Columns)
                        {
                            // Column text must be an integer, and it picks a 1-based image. For
                            // example, "3" uses image index 2, and non-numeric text throws.
                            int imageIndex = Convert.ToInt32(column.Text) - 1;
                            inventory.Items.Add(new ListViewItem(new string[] { column.Text, "" }, imageIndex, columns));
                            column.OnClicked += new MultiPortNode.NodeClickHandler(OnColumnClicked);
                        }
                    }

                    // Links need the manager to be an instrument, because each AMTLink is created
                    // for one.
                    if (instrument != null)
                    {
                        if (module.Waste != null)
                        {
                            // Counters rise only when a link is created, so names run waste0,
                            // waste1 and so on in list order. The second module that has a waste
                            // port gets "waste1".
                            string linkName = "waste" + wasteCount.ToString();
                            module.WasteLink = new AMTLink(instrument, linkName);
                            module.WasteLink.SetLinkStyle(AMTLink.LinkStyle.Normal);
                            module.WasteLink.FromPort = module.Waste;
                            module.WasteLink.ToPort = wastePort;
                            wastePort.FromSpot = wastePort.ToSpot = 32;
                            linkTransform.Restore(module.WasteLink, linkNodes);
                            systemLayer.Add(module.WasteLink);
                            wasteCount++;
                        }

                        // An outlet link needs an outlet port, a module that asks for the
                        // detector, and a detection node that was actually created.
                        if (module.Outlet != null && module.WantsDetector && detectorPort != null)
                        {
                            string linkName = "outlet" + outletCount.ToString();
                            module.OutletLink = new AMTLink(instrument, linkName);
                            module.OutletLink.SetLinkStyle(AMTLink.LinkStyle.Normal);
                            module.OutletLink.FromPort = module.Outlet;
                            module.OutletLink.ToPort = detectorPort;
                            linkTransform.Restore(module.OutletLink, linkNodes);
                            systemLayer.Add(module.OutletLink);
                            outletCount++;
                        }
                    }
                }
            }

            // solvent link from pump to column manager
            if (!developmentMode || loadedQSM)
                pumpFlowModule = GetModule("QSM");
            if (pumpFlowModule == null && (!developmentMode || loadedBSM))
                pumpFlowModule = GetModule("BSM");
            cmFlowModule = GetModule("CM");

            if (pumpFlowModule != null)
            {
                pumpFlowModule.OutletLink = new AMTLink(pumpFlowModule as IAMTInstrument, "solvent");
                pumpFlowModule.OutletLink.SetLinkStyle(AMTLink.LinkStyle.Normal);
                pumpFlowModule.OutletLink.FromPort = pumpFlowModule.Outlet;
                // Without a column manager the solvent link keeps no destination port but is still
                // restored and added to the layer.
                if (cmFlowModule != null)
                    pumpFlowModule.OutletLink.ToPort = cmFlowModule.Inlet;
                linkTransform.Restore(pumpFlowModule.OutletLink, linkNodes);
                systemLayer.Add(pumpFlowModule.OutletLink);
            }

            // labels
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager manager = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                if (manager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool isBSM = manager.InstrumentId.IndexOf("BSM") >= 0;
                        bool isQSM = manager.InstrumentId.IndexOf("QSM") >= 0;
                        if ((isBSM && !loadedBSM) || (isQSM && !loadedQSM))
                            continue;
                    }

                    IAMTFlowModule module = (IAMTFlowModule)manager;
                    AMTFlowModule flowModule = module.FlowModule;
                    if (flowModule == null)
                        continue;

                    AMTLabel[] labels = flowModule.Labels;
                    if (labels != null)
                    {
                        foreach (AMTLabel label in labels)
                        {
                            if (label != null)
                            {
                                // Null entries in a module's label array are skipped; each
                                // remaining label gets its saved position before it is added.
                                labelTransform.Restore(label, labelNodes);
                                systemLayer.Add(label);
                            }
                        }
                    }
                }
            }

            doc.FinishTransaction("Instruments created");
            ShowLayer("System");
        }

        /// <summary>
        /// Only "System" is handled: it swaps the view to systemDoc, and any other name returns
        /// with nothing changed. Because the loop breaks after one pass, only the first layer is
        /// made viewable.
        /// </summary>
        public void ShowLayer(string s)
        {
            if (s == "System")
                goView1.Document = systemDoc;
            else
                return;

            foreach (GoLayer layer in goView1.Document.Layers)
            {
                layer.AllowView = true;
                break;
            }
        }

        private void goView1_Resize(object sender, EventArgs e)
        {
            // The rounded corners are rebuilt for the new size. base.OnResize then raises the
            // form's own resize handling in response to the view's resize.
            ConsoleStyles.MakeRoundedCorners(goView1);
            base.OnResize(e);
        }

        private void consolePanel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void goView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Arrow keys nudge the single selected node or label by one unit. Nothing moves when no
        /// object is selected, when several are selected, or when the one selected object is of
        /// another type. After a move the document bounds are reset to the view's size, and the
        /// property form, if open, is pointed at the moved object.
        /// </summary>
        private void goView1_KeyUp(object sender, KeyEventArgs e)
        {
            GoObject selected = null;
            GoSelection selection = goView1.Selection;
            if (selection != null && selection.Count == 1)
            {
                selected = selection.First;
                if (!(selected is MultiPortNode) && !(selected is AMTLabel))
                    return;
            }

            if (selected != null)
            {
                if (e.KeyCode == Keys.Left)
                    selected.Position = new PointF(selected.Position.X - 1f, selected.Position.Y);
                else if (e.KeyCode == Keys.Right)
                    selected.Position = new PointF(selected.Position.X + 1f, selected.Position.Y);
                else if (e.KeyCode == Keys.Up)
                    selected.Position = new PointF(selected.Position.X, selected.Position.Y - 1f);
                else if (e.KeyCode == Keys.Down)
                    selected.Position = new PointF(selected.Position.X, selected.Position.Y + 1f);

                goView1.Document.Bounds = new RectangleF(0f, 0f, goView1.Width, goView1.Height);
                if (propsForm != null)
                    propsForm.Object = selected;
            }
        }

        private void goView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// StartAnimation does nothing while myTimer is set, so a restart only takes effect if
        /// StopAnimation clears myTimer.
        /// </summary>
        public void RestartAnimation()
        {
            StopAnimation();
            StartAnimation();
        }

        /// <summary>
        /// Creates a one-shot timer: it fires once after myTimerDelay because its period is
        /// Timeout.Infinite. The callback runs on a thread-pool thread. The null check keeps a
        /// second timer from being created while one exists.
        /// </summary>
        private void StartAnimation()
        {
            if (myTimer == null)
            {
                myTimer = new System.Threading.Timer(new TimerCallback(timer_Callback), null, myTimerDelay, Timeout.Infinite);
            }
        }
    }
}
