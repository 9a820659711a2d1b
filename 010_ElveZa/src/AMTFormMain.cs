/*
 * Builds and drives the instrument diagram on this form. GetDiagramResourceXML reads the detected
 * modules and the CM configuration XML to choose a layout, and records it in theLayout and hasCM.
 * AddSystemLayer loads that layout's diagram resource inside a document transaction. It places
 * each flow module, adds the waste and detector nodes, links, inventory entries and labels, and
 * then shows the "System" layer. A separate set of process diagrams is loaded by AddProcessLayer
 * and switched by SelectProcess, with no more than one switch every two seconds. The
 * SetProcessState overloads mark the active node and start or stop the named stage timers. A
 * one-shot threading timer re-armed from each UI-thread tick pulses the link pen, and
 * StopAnimation ends it.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    using Northwoods.Go;

    using ElveZa.Remote;

    public partial class AMTForm
    {
        /// <summary>
        /// Acts only while the remote system holds interactive control. It releases that control
        /// first, then resets whichever pump and CM modules were found, then tells the user that
        /// control has returned. Because the method is static, it relies on pumpFlowModule and
        /// cmFlowModule being static state set by AddSystemLayer.
        /// </summary>
        private static void ReleaseAndReset()
        {
            if (Globals.Remote.RemoteSystem.IsInteractive)
            {
                Globals.Remote.RemoteSystem.ReleaseInteractive();
                if (pumpFlowModule != null) pumpFlowModule.iRemote.ResetInstrument();
                if (cmFlowModule != null) cmFlowModule.iRemote.ResetInstrument();
                AcquityMessageBox.Show(Resources.GetString("Message_ReturnControl"), Resources.GetString("AMTName"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Info);
            }
        }

        #region Private Methods
        /// <summary>
        /// Returns the diagram resource name for the layout, or null when neither a QSM nor a BSM
        /// is present. With a null layout, it derives theLayout from the hasQSM and hasBSM flags
        /// and from the first "ACQ-CM" interface's configuration. With an explicit layout, it only
        /// derives wantsDetector and stores the layout. As a side effect it always sets hasCM and
        /// theLayout, which AddSystemLayer relies on when its own layout argument is null.
        /// </summary>
        private string GetDiagramResourceXML(out bool wantsDetector, AMTLayout? layout)
        {
            hasCM = false;
            CMModuleConfiguration cmModuleConfig = CMModuleConfiguration.UNDEFINED; // when no CM then return still an appropriate layout for the rest of the modules
            // Set true only for CM firmware 1.x whose two-digit minor number is 40 or less. In
            // that case the generic QSMCM or BSMCM layout is used, whatever the column
            // configuration.
            bool situationCMGEQ1_42 = false;

            foreach (IInstrumentBase instrumentInfoInterface in Globals.Remote.RemoteInterfaces)
            {
                if (instrumentInfoInterface.InstrumentType == "ACQ-CM")
                {
                    hasCM = true;
                    string configXml = instrumentInfoInterface.ConfigurationXml;
                    if (string.IsNullOrEmpty(configXml)) // Not able to get Detailed Capabilities of CM from ConfigurationXml from SparkLib, select MAIN_2COL_TOP_AUX
                    {
                        // Without configuration XML the firmware can't be checked, so the flag
                        // stays false and the two-column, top-aux layout variant is chosen.
                        situationCMGEQ1_42 = false;
                        cmModuleConfig = CMModuleConfiguration.MAIN_2COL_TOP_AUX;
                    }
                    else
                    {
                        XmlDocument inputDoc = new XmlDocument();
                        inputDoc.LoadXml(configXml);
                        // Every element read below is dereferenced directly, so the configuration
                        // XML must contain each of them.
                        XmlNode node = inputDoc.DocumentElement;

                        // update version check for Gen 2 (1.10 or later) CM.
                        string firmwareVersion = node["FirmwareVersion"].InnerText;
                        // Only firmware strings starting with "1." are parsed. Any other major
                        // version keeps the flag false and goes on to the detailed column and
                        // heater read.
                        if (firmwareVersion.Substring(0, 2) == "1.")
                        {
                            // Substring(2, 2) takes exactly the two characters after "1.", so the
                            // string must be at least four characters long. For example, "1.42"
                            // gives 42 and the flag stays false, while "1.10" gives 10 and the
                            // flag becomes true.
                            int version = System.Convert.ToInt32(firmwareVersion.Substring(2, 2)); // 1.10 is 10, 1.21 is 21, etc.
                            situationCMGEQ1_42 = version <= 40;
                        }

                        // Only this branch reads the column count and the heater settings; older
                        // firmware skips them entirely.
                        if (situationCMGEQ1_42 == false)
                        {
                            bool isAdvancedModeEnabled = System.Convert.ToBoolean(node["IsAdvancedModeEnabled"].InnerText);
                            int cmNumCols = 2;
                            // Only the exact text "4" selects four columns; any other value leaves
                            // the default of two.
                            if (node["CM-ANumColumns"].InnerText == "4") cmNumCols = 4;

                            bool enableCHCA1 = System.Convert.ToBoolean(node["EnabledCHC-A1"].InnerText);
                            bool enableCHCA2 = System.Convert.ToBoolean(node["EnabledCHC-A2"].InnerText);
                            // A heater counts only when it is both enabled and present. Because of
                            // short-circuit evaluation, the "Has" element is not read when the
                            // heater is disabled.
                            bool hasCHCA1 = enableCHCA1 && System.Convert.ToBoolean(node["HasCHC-A1"].InnerText);
                            bool hasCHCA2 = enableCHCA2 && System.Convert.ToBoolean(node["HasCHC-A2"].InnerText);

                            // With four columns only heater A1 matters. For example, A1 present
                            // gives MAIN_4COL_TOP_AUX, and A1 absent gives MAIN_4COL even when A2
                            // is present.
                            if (cmNumCols == 4) cmModuleConfig = hasCHCA1 ? CMModuleConfiguration.MAIN_4COL_TOP_AUX : CMModuleConfiguration.MAIN_4COL;
                            else
                            {
                                // For two columns, heater A2 takes precedence. A2 gives BOTH_AUX,
                                // otherwise A1 gives TOP_AUX, otherwise the plain MAIN_2COL is
                                // used.
                                if (hasCHCA2) cmModuleConfig = CMModuleConfiguration.MAIN_2COL_BOTH_AUX;
                                else if (hasCHCA1) cmModuleConfig = CMModuleConfiguration.MAIN_2COL_TOP_AUX;
                                else cmModuleConfig = CMModuleConfiguration.MAIN_2COL;
                            }
                        }
                    }
                    // Only the first CM interface is examined; any later ones are ignored.
                    break;
                }
            }

            // Detector by default; the pump-only layouts below turn it off.
            wantsDetector = true;

            // A null layout means choose from the detected hardware. A caller-supplied layout is
            // used as given, without checking it against the modules.
            if (layout == null)
            {
                // QSM is tested before BSM, so a system that reports both gets a QSM layout.
                if (hasQSM && hasCM)
                {
                    if (situationCMGEQ1_42 == true) theLayout = AMTLayout.QSMCM;
                    else
                    {
                        switch (cmModuleConfig)
                        {
                            case CMModuleConfiguration.MAIN_2COL_BOTH_AUX: theLayout = AMTLayout.QSMCM2AuxAux; break;
                            case CMModuleConfiguration.MAIN_2COL_TOP_AUX: theLayout = AMTLayout.QSMCM2Aux; break;
                            case CMModuleConfiguration.MAIN_2COL: theLayout = AMTLayout.QSMCM2; break;
                            case CMModuleConfiguration.MAIN_4COL_TOP_AUX: theLayout = AMTLayout.QSMCM4Aux; break;
                            case CMModuleConfiguration.MAIN_4COL: theLayout = AMTLayout.QSMCM4; break;
                            // The default also catches UNDEFINED, which the CM configuration keeps
                            // when none of the branches above set it.
                            default: theLayout = AMTLayout.QSMCM; break;
                        }
                    }
                }
                else if (hasBSM && hasCM)
                {
                    if (situationCMGEQ1_42 == true) theLayout = AMTLayout.BSMCM;
                    else
                    {
                        switch (cmModuleConfig)
                        {
                            case CMModuleConfiguration.MAIN_2COL_BOTH_AUX: theLayout = AMTLayout.BSMCM2AuxAux; break;
                            case CMModuleConfiguration.MAIN_2COL_TOP_AUX: theLayout = AMTLayout.BSMCM2Aux; break;
                            case CMModuleConfiguration.MAIN_2COL: theLayout = AMTLayout.BSMCM2; break;
                            case CMModuleConfiguration.MAIN_4COL_TOP_AUX: theLayout = AMTLayout.BSMCM4Aux; break;
                            case CMModuleConfiguration.MAIN_4COL: theLayout = AMTLayout.BSMCM4; break;
                            default: theLayout = AMTLayout.BSMCM; break;
                        }
                    }
                }
                else if (hasQSM)
                {
                    // Without a CM, the pump-only layout is used and there is no detector node.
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
                    wantsDetector = false;
                    // theLayout is left unchanged on this path, and the caller is expected to stop
                    // when it gets null.
                    return null; // no modules, nothing to show
                }
            }
            else
            {
                // Any layout value not listed here leaves wantsDetector true.
                switch (layout)
                {
                    case AMTLayout.QSMOnly:
                    case AMTLayout.BSMOnly: wantsDetector = false; break;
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
                    case AMTLayout.BSMCM4Aux: wantsDetector = true; break;
                }
                // The explicit layout is stored in theLayout, so later lookups use the caller's
                // choice rather than the detected one.
                theLayout = layout;
            }

            // The "as string" cast yields null when the table has no string entry for theLayout.
            return LayoutXml[theLayout] as string;
        }

        /// <summary>
        /// Load Plugin DLL (FormManager)
        /// </summary>
        /// <param name="module">Module designation (e.g. "BSM" or "QSM")</param>
        /// <param name="layout">Layout to render</param>
        /// <returns>True if the module type is in the layout, False if not</returns>
        private bool LoadFormManager(string module, AMTLayout? layout)
        {
            // The module is wanted only if its name appears in the layout's enum name. For
            // example, "QSMCM2Aux" contains "QSM", so loading proceeds, while "BSMOnly" with "QSM"
            // returns false.
            string layoutstring = Enum.GetName(typeof(AMTLayout), layout);
            if (layoutstring.IndexOf(module) < 0) return false;

            #region Load configuration file
            // If any registered form key already contains the module name, the manager is treated
            // as loaded and the configuration file is not read.
            foreach (FormKey key in iParentForm.InstrumentFormList.Keys)
                if (key.Key.IndexOf(module) >= 0) return true;

            XmlDocument doc = new XmlDocument();
            string configPath = AcquitySettings.AcquityComponentsFile;
            doc.Load(configPath);
            #endregion

            #region Get plugin configurations
            string treeRoot = "AcquityComponents/InstrumentConfig";
            // With module "BSM", for example, this yields
            // "/AcquityComponents/InstrumentConfig/ACQ-BSM/Client/Module".
            string pathClientModule = String.Format("/{0}/ACQ-{1}/Client/Module", treeRoot, module);
            string pathClientFormManager = String.Format("/{0}/ACQ-{1}/Client/FormManager", treeRoot, module);
            string pathClientTreeOrder = String.Format("/{0}/ACQ-{1}/Client/TreeOrder", treeRoot, module);
            string pathClientVersion = String.Format("/{0}/ACQ-{1}/Client/Version", treeRoot, module);
            string pathClientPublicKeyToken = String.Format("/{0}/ACQ-{1}/Client/PublicKeyToken", treeRoot, module);

            // SelectSingleNode returns null for a missing path, so every one of these five nodes
            // must exist in the components file.
            string clientModule = doc.SelectSingleNode(pathClientModule).InnerText;
            // "AMT" is appended so that the AMT-specific form manager type is loaded instead of
            // the plain one.
            string clientFormManager = doc.SelectSingleNode(pathClientFormManager).InnerText + "AMT";
            string clientTreeOrder = doc.SelectSingleNode(pathClientTreeOrder).InnerText;
            string clientVersion = doc.SelectSingleNode(pathClientVersion).InnerText;
            string clientPublicKeyToken = doc.SelectSingleNode(pathClientPublicKeyToken).InnerText;
            #endregion

            // Loads by full strong name built from the configured version and public key token, so
            // all three values must match the deployed assembly.
            Assembly module_assembly = Assembly.Load(clientModule + ", Version=" + clientVersion + ", Culture=neutral, PublicKeyToken=" + clientPublicKeyToken);
            if (module_assembly != null)
            {
                Type type = module_assembly.GetType(clientFormManager);
                if (type != null)
                {
                    object module_object = Activator.CreateInstance(type);
                    // TreeOrder must be an integer string; it becomes the instance number of the
                    // new form key.
                    int instance = Convert.ToInt32(clientTreeOrder);
                    FormKey key = new FormKey(instance, "ACQ-" + module);
                    // The new manager is registered under "ACQ-" plus the module name, which is
                    // the name the key check above searches on later calls.
                    Globals.instrumentFormList[key] = module_object;
                }
            }
            // Returns true even when the type was not found, since true only means the layout
            // includes this module.
            return true;
        }

        /// <summary>
        /// Set the "active node" of the current ProcessDiagram
        /// </summary>
        /// <param name="state">Name of active node</param>
        private void SetProcessState(string state)
        {
            // Has no effect unless the view currently shows a GraphDoc.
            GraphDoc graphDoc = goView1.Document as GraphDoc;
            if (graphDoc != null)
            {
                // The startup timer is started only on a change into "Startup", so repeated
                // polling with the same state does not restart it.
                if (state != graphDoc.ActiveNode)
                {
                    switch (state)
                    {
                        case "Startup": graphDoc.StartTimer("StartupTime"); break;
                    }
                }
                // A null state clears the active node and places no comment.
                graphDoc.ActiveNode = state;
                if (state != null)
                    graphDoc.PlaceComment(string.Format("Now running:\n{0}", state));
            }
        }

        /// <summary>
        /// Set the "active node" of a Startup ProcessDiagram
        /// </summary>
        /// <param name="af">AutomationFunction currently running</param>
        private void SetProcessState(AutomationFunction af)
        {
            GraphDoc graphDoc = goView1.Document as GraphDoc;
            if (graphDoc != null)
            {
                // Functions not listed below leave this null, which clears the active node.
                string activeNodeNew = null;
                switch (af)
                {
                    case AutomationFunction.afFlushSSV:
                        // An SSV flush is labelled by the function that will run after it. If the
                        // pending function is none of the three checked here, the node stays null.
                        AutomationFunction pendingFunction = (iAutomation.AutomationServer as IAutomationServer2).PendingFunction;
                        if (pendingFunction == AutomationFunction.afEquilibrateColumn)
                            activeNodeNew = "Flush_SSV_Before_Equilibrate";
                        else if (pendingFunction == AutomationFunction.afWashColumn)
                            activeNodeNew = "Flush_SSV_Before_Wash";
                        else if (pendingFunction == AutomationFunction.afStoreColumn)
                            activeNodeNew = "Flush_SSV_Before_Store";
                        break;
                    case AutomationFunction.afStoreColumn:
                        activeNodeNew = "Store_Column";
                        break;
                    case AutomationFunction.afWashColumn:
                        activeNodeNew = "Wash_Column";
                        break;
                    case AutomationFunction.afEquilibrateColumn:
                        activeNodeNew = "Equilibrate";
                        break;
                }

                // Timers change only on a transition, and each stage stops the timers of the
                // stages before it in the order startup, store, wash, equilibrate. For example,
                // moving from "Store_Column" to "Wash_Column" stops StartupTime and StoreTime and
                // then starts WashTime.
                if (activeNodeNew != graphDoc.ActiveNode)
                {
                    switch (activeNodeNew)
                    {
                        case "Flush_SSV_Before_Store":
                        case "Store_Column":
                            graphDoc.StopTimer("StartupTime");
                            graphDoc.StartTimer("StoreTime");
                            break;
                        case "Flush_SSV_Before_Wash":
                        case "Wash_Column":
                            graphDoc.StopTimer("StartupTime");
                            graphDoc.StopTimer("StoreTime");
                            graphDoc.StartTimer("WashTime");
                            break;
                        case "Flush_SSV_Before_Equilibrate":
                        case "Equilibrate":
                            graphDoc.StopTimer("StartupTime");
                            graphDoc.StopTimer("StoreTime");
                            graphDoc.StopTimer("WashTime");
                            graphDoc.StartTimer("EquilTime");
                            break;
                    }
                }

                // The active node is always overwritten, even with null.
                graphDoc.ActiveNode = activeNodeNew;
                if (activeNodeNew != null)
                    graphDoc.PlaceComment(string.Format("Now running:\n{0}", activeNodeNew));
            }
        }

        /// <summary>
        /// Choose the state diagram to show
        /// </summary>
        /// <param name="view">The ProcessView to show</param>
        private void SelectProcess(ProcessView view)
        {
            GraphDoc graphDoc = goView1.Document as GraphDoc;
            // A new diagram is loaded only when none is shown or the shown one's Location differs
            // from the requested view's name.
            if (graphDoc == null || graphDoc.Location != view.ToString())
            {
                bool fineToChange = true;
                // Switches are throttled to one every two seconds. For example, a request 1.5 s
                // after the last switch is ignored and the current diagram stays; a later call
                // after 2 s makes the switch.
                if (lastProcessChange != null) // make sure we don't do this too often, or it'll look jittery
                {
                    if ((DateTime.Now - (DateTime)lastProcessChange).TotalSeconds < 2)
                        fineToChange = false;
                }
                if (fineToChange)
                {
                    // Looks up the document that AddProcessLayer registered under the view's name.
                    GraphDoc pd = GraphDoc.FindDocument(view.ToString());
                    goView1.Document = pd;
                    graphDoc = pd;

                    // Every edit, move and selection permission is turned off so the diagram is
                    // display only.
                    graphDoc.PaperColor = Color.FromArgb(226, 234, 243);
                    graphDoc.AllowCopy = false;
                    graphDoc.AllowDelete = false;
                    graphDoc.AllowEdit = false;
                    graphDoc.AllowInsert = false;
                    graphDoc.AllowLink = false;
                    graphDoc.AllowMove = false;
                    graphDoc.AllowReshape = false;
                    graphDoc.AllowResize = false;
                    graphDoc.AllowSelect = false;
                    // The timestamp is taken when the switch happens; it feeds the two-second
                    // throttle above.
                    lastProcessChange = DateTime.Now;
                    // Add and start process timer.
                    graphDoc.InitializeTimer("TotalTime");
                    graphDoc.InitializeTimer("StartupTime");
                    graphDoc.InitializeTimer("WashTime");
                    graphDoc.InitializeTimer("StoreTime");
                    graphDoc.InitializeTimer("EquilTime");
                    // Timers are reset on every switch, so all times count from the moment this
                    // diagram was shown, and only TotalTime runs at first.
                    graphDoc.ResetTimers();
                    graphDoc.StartTimer("TotalTime");
                }
            }

            // Time labels are refreshed on every call except for Idle, including calls where the
            // switch was throttled and the older diagram is still shown.
            if (graphDoc != null && view != ProcessView.Idle)
            {
                graphDoc.UpdateTime("TotalTime");
                graphDoc.UpdateTime("StartupTime");
                graphDoc.UpdateTime("ShutdownTime");
                graphDoc.UpdateTime("WashTime");
                graphDoc.UpdateTime("StoreTime");
                graphDoc.UpdateTime("EquilTime");
            }
        }

        /// <summary>
        /// Create an UML StateChart for each AMT function, and make it accessible to all instances
        /// </summary>
        private void AddProcessLayer()
        {
            // Each process diagram is an embedded XML resource keyed by its ProcessView name.
            // GraphDoc.Load registers it under that key so SelectProcess can later find it with
            // FindDocument.
            Hashtable layouts = new Hashtable();
            Assembly assembly = this.GetType().Assembly;
            layouts.Add(ProcessView.Idle.ToString(), assembly.GetManifestResourceStream("ElveZa.IdleDiagram.xml"));
            layouts.Add(ProcessView.Startup.ToString(), assembly.GetManifestResourceStream("ElveZa.StartupDiagram.xml"));
            layouts.Add(ProcessView.BatchStart.ToString(), assembly.GetManifestResourceStream("ElveZa.BatchStartDiagram.xml"));
            layouts.Add(ProcessView.Setup.ToString(), assembly.GetManifestResourceStream("ElveZa.SetupDiagram.xml"));
            layouts.Add(ProcessView.Acquisition.ToString(), assembly.GetManifestResourceStream("ElveZa.AcquisitionDiagram.xml"));
            layouts.Add(ProcessView.BatchEnd.ToString(), assembly.GetManifestResourceStream("ElveZa.BatchEndDiagram.xml"));
            layouts.Add(ProcessView.Shutdown.ToString(), assembly.GetManifestResourceStream("ElveZa.ShutdownDiagram.xml"));
            foreach (string key in layouts.Keys)
                GraphDoc.Load((Stream)layouts[key], key);
        }

        /// <summary>
        /// Insert graphical Node/Link objects to depict instruments
        /// </summary>
        /// <param name="doc">The GraphDoc for instruments</param>
        /// <param name="layout">Layout Config set from AMT client</param>
        private void AddSystemLayer(GoDocument doc, AMTLayout? layout)
        {
            // Runs in three passes over the form managers: placing the modules, then creating
            // links and inventory entries, then adding labels. All of this happens inside one
            // document transaction.
            bool wantsDetector = false;
            doc.StartTransaction();

            XmlDocument xdoc = new XmlDocument();

            string xmlstring = GetDiagramResourceXML(out wantsDetector, layout);
            // Returns when no pump module is present, so nothing is added.
            if (xmlstring == null) return;
            // With no explicit layout, the one chosen by GetDiagramResourceXML is used, which
            // gives the flow modules a concrete LayoutConfig.
            if (layout == null) layout = theLayout;
            // The string from GetDiagramResourceXML is used as a manifest resource name in this
            // assembly.
            Stream xrcSource = this.GetType().Assembly.GetManifestResourceStream(xmlstring);

            xdoc.Load(xrcSource);
            // These four node lists are the saved positions that the Transform helpers use to
            // restore modules, nodes, links and labels.
            XmlNodeList xconnlist = xdoc.DocumentElement.SelectNodes("//diagram/module");
            XmlNodeList xnodelist = xdoc.DocumentElement.SelectNodes("//diagram/node");
            XmlNodeList xlinklist = xdoc.DocumentElement.SelectNodes("//diagram/link");
            XmlNodeList xlabellist = xdoc.DocumentElement.SelectNodes("//diagram/label");

            TransformMultiPortNode tree = new TransformMultiPortNode();
            TransformLink link = new TransformLink();
            TransformModule cxn = new TransformModule();
            TransformLabel label = new TransformLabel();

            systemLayer = doc.Layers.CreateNewLayerAfter(null);
            systemLayer.Identifier = "System";
            systemLayer.AllowView = true;
            bool LoadBSM = false;
            bool LoadQSM = false;
            // In development mode, only pump managers whose module type appears in the layout are
            // loaded. The two flags then filter BSM and QSM managers in every pass below.
            if (developmentMode)
            {
                LoadBSM = LoadFormManager("BSM", layout);
                LoadQSM = LoadFormManager("QSM", layout);
            }
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager theFormManager = (IFormManager)(iParentForm.InstrumentFormList.GetByIndex(i));
                if (theFormManager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool IsBSM = theFormManager.InstrumentId.IndexOf("BSM") >= 0;
                        bool IsQSM = theFormManager.InstrumentId.IndexOf("QSM") >= 0;
                        if (IsBSM && !LoadBSM || IsQSM && !LoadQSM) continue;
                    }
                    IAMTFlowModule iAMTFlowModule = (IAMTFlowModule)theFormManager;
                    // The "g" format gives the enum member's name, for example "QSMCM2".
                    if (layout != null) iAMTFlowModule.LayoutConfig = layout.Value.ToString("g");
                    // FlowModule is assigned null and then read back. A null result skips the
                    // module, and any other value is placed.
                    iAMTFlowModule.FlowModule = null;

                    AMTFlowModule flowModule = iAMTFlowModule.FlowModule;
                    if (flowModule == null) continue;

                    // The position comes from the layout's module entries; MoveWithChildren moves
                    // the module together with its child objects.
                    System.Drawing.PointF posnew = cxn.Position(flowModule, xconnlist);
                    flowModule.MoveWithChildren(posnew);
                    systemLayer.Add(flowModule);
                }
            }

            // The waste node is always added. Its port sits 4/10 of the image width across and 5
            // units up; for example, a 50-wide image puts the port at x = 20.
            MultiPortNode wasteNode = new MultiPortNode(null, "waste");
            wasteNode.Initialize(null, null, Resources.GetString("Label_Waste"));
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("ElveZa.Images.WasteDrum.gif");
            wasteNode.Icon = new GoImage();
            Image img = Image.FromStream(stream);
            ((GoImage)wasteNode.Icon).Image = img;
            wasteNode.Label.Movable = false;
            wasteNode.SetWidth(75);
            wasteNode.Label.SetSpotLocation(GoObject.TopCenter, wasteNode.Icon, GoObject.BottomCenter);
            float w = wasteNode.Image.Width;
            float h = wasteNode.Image.Height;
            MultiPortNodePort wasteToPort = (MultiPortNodePort)wasteNode.AddPort(0, new SizeF(4f * w / 10f, -5f), GoObject.MiddleTop);
            wasteToPort.BrushColor = Color.Green;
            // Applies the saved node position from the layout's node list.
            tree.Restore(wasteNode, xnodelist);
            systemLayer.Add(wasteNode);

            // Stays null when there is no detector, which later stops every outlet link from being
            // created.
            MultiPortNodePort detectorToPort = null;
            if (wantsDetector)
            {
                MultiPortNode detectorNode = null;
                detectorNode = new MultiPortNode(null, "detection");
                detectorNode.Initialize(null, null, Resources.GetString("Label_Detection"));
                stream = this.GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Detector.gif");
                detectorNode.Icon = new GoImage();
                img = Image.FromStream(stream);
                ((GoImage)detectorNode.Icon).Image = img;
                detectorNode.Label.Movable = false;
                detectorNode.SetWidth(75);
                detectorNode.Label.SetSpotLocation(GoObject.TopCenter, detectorNode.Icon, GoObject.BottomCenter);
                w = detectorNode.Image.Width;
                h = detectorNode.Image.Height;
                // The detector port is centred, at 5/10 of the image width.
                detectorToPort = (MultiPortNodePort)detectorNode.AddPort(0, new SizeF(5f * w / 10f, -5f), GoObject.MiddleTop);
                detectorToPort.BrushColor = Color.Green;
                tree.Restore(detectorNode, xnodelist);
                systemLayer.Add(detectorNode);
            }

            // These counters give each link a unique key, such as "waste0" and "waste1", in the
            // order the managers appear.
            int wastelinks = 0;
            int outletlinks = 0;
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager theFormManager = (IFormManager)(iParentForm.InstrumentFormList.GetByIndex(i));
                if (theFormManager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool IsBSM = theFormManager.InstrumentId.IndexOf("BSM") >= 0;
                        bool IsQSM = theFormManager.InstrumentId.IndexOf("QSM") >= 0;
                        if (IsBSM && !LoadBSM || IsQSM && !LoadQSM) continue;
                    }
                    IAMTFlowModule iAMTFlowModule = (IAMTFlowModule)theFormManager;
                    IAMTInstrument instrument = theFormManager as IAMTInstrument;

                    if (iAMTFlowModule.Bottles != null)
                    {
                        // The "solvents" and "columns" groups must already exist in the inventory
                        // list.
                        ListViewGroup lvGroup = inventory.Groups["solvents"];
                        foreach (MultiPortNode bottle in iAMTFlowModule.Bottles)
                        {
                            inventory.Items.Add(new ListViewItem(new string[] { bottle.Text, "" }, lvGroup));
                            bottle.OnClicked += new MultiPortNode.NodeClickHandler(OnBottleClicked);
                        }
                    }

                    if (iAMTFlowModule.Columns != null)
                    {
                        ListViewGroup lvGroup = inventory.Groups["columns"];
                        // Records the inventory index of the first column item. A later module
                        // that has columns overwrites it.
                        columnFirstIndex = inventory.Items.Count;
                        foreach (MultiPortNode col in iAMTFlowModule.Columns)
                        {
                            // Column text must be numeric. It is one-based, so "1" maps to image
                            // index 0.
                            int imageIndex = Convert.ToInt32(col.Text) - 1;
                            inventory.Items.Add(new ListViewItem(new string[] { col.Text, "" }, imageIndex, lvGroup));
                            col.OnClicked += new MultiPortNode.NodeClickHandler(OnColumnClicked);
                        }
                    }

                    // Waste and outlet links are created only for managers that also implement
                    // IAMTInstrument.
                    if (instrument != null)
                    {
                        if (iAMTFlowModule.Waste != null)
                        {
                            string LinkKey = "waste" + wastelinks.ToString();
                            iAMTFlowModule.WasteLink = new AMTLink(instrument, LinkKey);
                            iAMTFlowModule.WasteLink.SetLinkStyle(AMTLink.LinkStyle.Plastic);
                            iAMTFlowModule.WasteLink.FromPort = iAMTFlowModule.Waste;
                            iAMTFlowModule.WasteLink.ToPort = wasteToPort;
                            // Both spots of the shared waste port are set to the top middle, so
                            // every waste link meets the drum from above.
                            wasteToPort.FromSpot = wasteToPort.ToSpot = GoObject.MiddleTop;
                            link.Restore(iAMTFlowModule.WasteLink, xlinklist);
                            systemLayer.Add(iAMTFlowModule.WasteLink);
                            wastelinks++;
                        }

                        // An outlet link needs an outlet port, a module that wants a detector, and
                        // a detector node in this layout.
                        if (iAMTFlowModule.Outlet != null && iAMTFlowModule.WantsDetector && detectorToPort != null)
                        {
                            string LinkKey = "outlet" + outletlinks.ToString();
                            iAMTFlowModule.OutletLink = new AMTLink(instrument, LinkKey);
                            iAMTFlowModule.OutletLink.SetLinkStyle(AMTLink.LinkStyle.Plastic);
                            iAMTFlowModule.OutletLink.FromPort = iAMTFlowModule.Outlet;
                            iAMTFlowModule.OutletLink.ToPort = detectorToPort;
                            link.Restore(iAMTFlowModule.OutletLink, xlinklist);
                            systemLayer.Add(iAMTFlowModule.OutletLink);
                            outletlinks++;
                        }
                    }
                }
            }

            // QSM is preferred as the pump, and BSM is used only if no QSM module is found. In
            // development mode a pump is looked up only if its manager was loaded.
            if (!developmentMode || LoadQSM) pumpFlowModule = GetModule("QSM");
            if (pumpFlowModule == null && (!developmentMode || LoadBSM)) pumpFlowModule = GetModule("BSM");
            cmFlowModule = GetModule("CM");

            if (pumpFlowModule != null)
            {
                // Links the pump outlet to the CM inlet under the key "solvent". Without a CM, the
                // link has no target port and is still restored and added.
                pumpFlowModule.OutletLink = new AMTLink(pumpFlowModule as IAMTInstrument, "solvent");
                pumpFlowModule.OutletLink.SetLinkStyle(AMTLink.LinkStyle.Plastic);
                pumpFlowModule.OutletLink.FromPort = pumpFlowModule.Outlet;
                if (cmFlowModule != null) pumpFlowModule.OutletLink.ToPort = cmFlowModule.Inlet;
                link.Restore(pumpFlowModule.OutletLink, xlinklist);
                systemLayer.Add(pumpFlowModule.OutletLink);
            }

            // Labels are added last, after all modules and links are on the layer.
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager theFormManager = (IFormManager)(iParentForm.InstrumentFormList.GetByIndex(i));
                if (theFormManager is IAMTFlowModule)
                {
                    if (developmentMode)
                    {
                        bool IsBSM = theFormManager.InstrumentId.IndexOf("BSM") >= 0;
                        bool IsQSM = theFormManager.InstrumentId.IndexOf("QSM") >= 0;
                        if (IsBSM && !LoadBSM || IsQSM && !LoadQSM) continue;
                    }
                    IAMTFlowModule iAMTFlowModule = (IAMTFlowModule)theFormManager;
                    AMTFlowModule flowModule = iAMTFlowModule.FlowModule;
                    if (flowModule == null) continue;

                    AMTLabel[] labels = flowModule.Labels;
                    if (labels != null)
                    {
                        foreach (AMTLabel lbl in labels)
                        {
                            if (lbl != null)
                            {
                                label.Restore(lbl, xlabellist);
                                systemLayer.Add(lbl);
                            }
                        }
                    }
                }
            }

            // Completes the transaction opened at the start and then switches the view to the
            // system document.
            doc.FinishTransaction("Instruments created");
            ShowLayer("System");
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Show the graphic layer for the given string.
        /// </summary>
        /// <param name="s">the AMT layer Key</param>
        public void ShowLayer(string s)
        {
            // Only "System" is recognised; any other key returns without changing the view.
            if (s == "System") goView1.Document = systemDoc;
            else return;
            // The loop breaks after its first pass, so only the first layer is made visible.
            foreach (GoLayer layer in goView1.Document.Layers)
            {
                layer.AllowView = true;
                break;
            }
        }

        /// <summary>
        /// Apply RoundedCorners Region to goView1
        /// </summary>
        private void goView1_Resize(object sender, System.EventArgs e)
        {
            // The rounded-corner region is recomputed on every resize to match the new size.
            ConsoleStyles.MakeRoundedCorners(goView1);
            base.OnResize(e);
        }

        private void consolePanel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void goView1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void goView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys nudge the single selected node or label by one unit. With zero or several
            // objects selected, go stays null and nothing happens.
            GoObject go = null;
            GoSelection selection = goView1.Selection;
            if (selection != null && selection.Count == 1)
            {
                go = selection.First;
                if (!(go is MultiPortNode || go is AMTLabel)) return;
            }
            if (go != null)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Left) go.Position = new PointF(go.Position.X - 1f, go.Position.Y);
                else if (e.KeyCode == System.Windows.Forms.Keys.Right) go.Position = new PointF(go.Position.X + 1f, go.Position.Y);
                else if (e.KeyCode == System.Windows.Forms.Keys.Up) go.Position = new PointF(go.Position.X, go.Position.Y - 1f);
                else if (e.KeyCode == System.Windows.Forms.Keys.Down) go.Position = new PointF(go.Position.X, go.Position.Y + 1f);
                RectangleF bounds = goView1.Document.ComputeBounds();
                // The document bounds are reset to the view's current size after every key release
                // on a valid selection.
                goView1.Document.Bounds = new RectangleF(0f, 0f, goView1.Width, goView1.Height);
                // Refreshes the property form so it shows the moved object's new position.
                if (propsForm != null) propsForm.Object = go;
            }
        }

        private void goView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Restart an animation for process diagram overlay
        /// </summary>
        public void RestartAnimation()
        {
            // Restart Timer
            StopAnimation();
            // Stop must come first, because StartAnimation does nothing while a timer already
            // exists.
            StartAnimation();
        }

        /// <summary>
        /// Initializes the timer (which will periodically invoke the timer event handler)
        /// </summary>
        private void StartAnimation()
        {
            // The timer is one-shot, with an infinite period. Each timer_Tick re-arms it for one
            // more delay, so ticks never overlap.
            if (myTimer == null)
            {
                // Create the timer object and make it call every myTimerDelay.
                myTimer = new System.Threading.Timer(new TimerCallback(timer_Callback),
                                     null, myTimerDelay, Timeout.Infinite); // first time after 'myTimerDelay', single event
            }
        }

        /// <summary>
        /// Stops the animation timer and restores the plain link pen
        /// </summary>
        private void StopAnimation()
        {
            if (myTimer != null)
            {
                // Resets the links to a plain 1-unit black pen before the timer is released.
                ProcessDocument procDoc = goView1.Document as ProcessDocument;
                if (procDoc != null)
                {
                    Pen pen = new Pen(Color.Black, 1f);
                    procDoc.SetLinkPen(pen, false);
                }
                // The timer is disarmed, disposed and set to null, so a later StartAnimation
                // creates a new one.
                myTimer.Change(Timeout.Infinite, Timeout.Infinite);
                myTimer.Dispose();
                myTimer = null;
            }
        }

        /// <summary>
        /// Handles the timer event and synchronizes with the gui thread by invoking another event on the form
        /// </summary>
        /// <param name="target"></param>
        private void timer_Callback(object target)
        {
            // Runs on a thread-pool thread, and Invoke runs the tick synchronously on the UI
            // thread. Any exception is swallowed. Because timer_Tick re-arms the timer, a tick
            // that fails before re-arming leaves the animation stopped.
            try
            {
                if (this.InvokeRequired)
                {
                    // Must marshal this event because we have the wrong thread.
                    this.Invoke(new EventHandler(timer_Tick));
                }
                else
                {
                    timer_Tick(null, EventArgs.Empty);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Pulse the dashed lines on the diagram (just a simple animation effect)
        /// </summary>
        private void timer_Tick(object sender, EventArgs evt)
        {
            // The dash offset decreases by one each tick and wraps back to myPenDashRepeat once it
            // drops below zero. For example, with a repeat of 3 the offsets used are 3, 2, 1, 0,
            // 3, and so on.
            ProcessDocument procDoc = goView1.Document as ProcessDocument;
            if (procDoc != null)
            {
                Pen pen = new Pen(Color.ForestGreen, 4f);
                pen.DashStyle = DashStyle.DashDotDot;
                pen.DashOffset = myPenDashOffset--;
                procDoc.SetLinkPen(pen, true);
                if (myPenDashOffset < 0f) myPenDashOffset = myPenDashRepeat;

                // The timer is re-armed only while a ProcessDocument is shown. Otherwise it stops
                // firing while myTimer stays non-null, and only RestartAnimation starts it again.
                myTimer.Change(myTimerDelay, Timeout.Infinite);
            }
        }

        private void currentMethod_Click(object sender, System.EventArgs e)
        {
        }

        private void goView1_Click(object sender, System.EventArgs e)
        {
        }

        private void goView1_ObjectEnterLeave(object sender, GoObjectEnterLeaveEventArgs e)
        {
        }

        private void goView1_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
        }

        private void goView1_ObjectGotSelection(object sender, GoSelectionEventArgs e)
        {
            // The property form, when it is open, follows the current selection.
            if (propsForm != null)
                propsForm.Object = e.GoObject;
        }

        private void goView1_SelectionFinished(object sender, System.EventArgs e)
        {
        }

        private void equilRadioButton_Click(object sender, System.EventArgs e)
        {
        }

        private void flushRadioButton_Click(object sender, System.EventArgs e)
        {
        }

        private void columnRadioButton_Click(object sender, System.EventArgs e)
        {
        }

        private void bufferRadioButton_Click(object sender, System.EventArgs e)
        {
        }

        private void stateText_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Diagram Selection Context Menu
        /// <summary>
        /// Handles the click gesture on a bottle
        /// </summary>
        /// <param name="sender">The bottle node that was clicked</param>
        private void OnBottleClicked(MultiPortNode sender)
        {
            // Bottle clicks open solvent configuration only for an admin login.
            if (adminLogin) configureSolventsMenu_Click(null, null);
        }

        /// <summary>
        /// Handles the click gesture on a column
        /// </summary>
        /// <param name="sender">The column node that was clicked</param>
        private void OnColumnClicked(MultiPortNode sender)
        {
            // Column clicks open column configuration, except when the flow modules are in
            // development mode.
            if (!AMTFlowModule.AMTDevelopmentMode) configureColumnsMenu_Click(null, null);
        }
        #endregion
    }
}
