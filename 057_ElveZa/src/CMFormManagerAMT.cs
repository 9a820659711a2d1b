/*
 * Builds and drives the flow diagram for a column-manager instrument. The FlowModule getter loads
 * an embedded XML diagram, chosen from the module configuration or a layout override. It then
 * creates the instrument node, one column node per column with in and out links, and bypass and
 * waste links, and groups them into numbered flow paths. Status XML written to AutomationStatusXml
 * updates the valve label, the temperature labels and the column icons, and ShowCurrentFlow maps
 * the valve text to a CMFlowPath. Setting FlowPath clears flow animation on every path and then
 * turns it on for the chosen path, gated by HasFlow and by whether the column is present. Clicking
 * a valve or temperature label opens a dialog that writes to the remote instrument.
 */
using System;

using System.Drawing;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Xml;
using System.Linq;

using System.Windows.Forms;

using Northwoods.Go;

using ElveZa.Remote;

namespace ElveZa {
    public class CMFormManagerAMT : CMFormManager, IAMTInstrument, IAMTFlowModule {
        /// <summary>
        /// Localized valve-position texts for columns 1 to 6, filled once in the constructor.
        /// CurrentColumnIndex compares the reported valve text against them by exact string
        /// equality to find the column.
        /// </summary>
        private String strColumn1;
        private String strColumn2;
        private String strColumn3;
        private String strColumn4;
        private String strColumn5;
        private String strColumn6;

        /// <summary>
        /// Valve texts for the bypass and waste positions, matched in ShowCurrentFlow to pick the
        /// Bypass or Waste flow path.
        /// </summary>
        private String strBypass;
        private String strWaste;

        /// <summary>
        /// Clickable label showing the current valve position. It is created in FlowModule, updated
        /// from the status XML, and opens the valve position dialog when clicked.
        /// </summary>
        private AMTLabel columnSelection;

        /// <summary>
        /// When non-null, a layout name that overrides the instrument's reported module
        /// configuration for the diagram, column count, heater count and graphic. It is tested by
        /// substring, such as CM2Aux. FlowModule resets it to null once the diagram is built.
        /// </summary>
        private string layoutConfig = null;

        private IdentityInfo identityInfo = Identity.Info();
        private AMTFlowModule flowModule = null;
        private bool hasFlow = false;
        /// <summary>
        /// Node and link elements of the loaded diagram XML. tNode.Restore and tLink.Restore are
        /// handed these lists, so they must be loaded before MakeInstrumentNode and the column loop
        /// run.
        /// </summary>
        private XmlNodeList nodes = null;
        private XmlNodeList links = null;
        private TransformMultiPortNode tNode = new TransformMultiPortNode();
        private TransformLink tLink = new TransformLink();
        /// <summary>
        /// Six slots each for set-point and current temperature labels. Only the first HeaterCount
        /// entries are created; the rest are set to null, and ShowTemperature skips nulls.
        /// </summary>
        private AMTLabel[] temperatureSet = new AMTLabel[6];
        private AMTLabel[] temperatureCurrent = new AMTLabel[6];
        private MultiPortNode instrumentNode = null;
        /// <summary>
        /// Column nodes stored at the slot ColumnNumber returns for each logical index, so a node's
        /// position in this array can differ from its creation order.
        /// </summary>
        private MultiPortNode[] columns = null;
        /// <summary>
        /// Six pen and port colors that ColumnColor picks from according to the module
        /// configuration. For example, with MAIN_4COL, index 0 gets columnColor[4] and index 2 gets
        /// columnColor[2].
        /// </summary>
        private Color[] columnColor = new Color[] {
            Color.FromArgb(214, 101, 8),
            Color.FromArgb(247, 121, 16),
            Color.FromArgb(0, 138, 66),
            Color.FromArgb(0, 178, 66),
            Color.FromArgb(90, 40, 132),
            Color.FromArgb(123, 44, 140)
        };

        /// <summary>
        /// Flow path codes. A path's slot in FlowPaths is its code minus one: Column1..Column6 use
        /// slots 0..5, Bypass slot 6 and Waste slot 7, and Off has no slot. LastFlowPath is the
        /// exclusive upper bound checked in the FlowPath setter.
        /// </summary>
        public enum CMFlowPath {
            Off = 0,
            Column1,
            Column2,
            Column3,
            Column4,
            Column5,
            Column6,
            Bypass,
            Waste,
            LastFlowPath
        };

        /// <summary>
        /// Looks up the displayed text of each valve position once. The column strings come from
        /// positions 1 to 6; bypass and waste come from the two negative position keys.
        /// </summary>
        public CMFormManagerAMT() {
            strColumn1 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1");
            strColumn2 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2");
            strColumn3 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3");
            strColumn4 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_4");
            strColumn5 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_5");
            strColumn6 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_6");
            strBypass = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
            strWaste = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
        }

        //
        // A snapshot of the command's status sent by the CM
        //
        public string AutomationStatusXml {
            // Returns null before the flow module exists rather than building it.
            get {
                if (flowModule != null)
                    return flowModule.automationStatusXml;
                else
                    return null;
            }
            // Stores the status XML on the flow module, going through FlowModule so the module is
            // built on first use, then parses it. LoadXml throws if the text is not well-formed
            // XML.
            set {
                FlowModule.automationStatusXml = value;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(FlowModule.automationStatusXml);
                XmlNode node = doc.DocumentElement;

                // Slots default to empty. Zones that are not read, which is every slot but 0 on
                // the original CM, therefore show a blank set point and a current label holding
                // only the unit.
                string[] setValue = new string[] { "", "", "", "", "", "" };
                string[] currentValue = new string[] { "", "", "", "", "", "" };

                // The original CM has a single heater, read at position 1 into slot 0; other
                // models fill all six slots.
                if (CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM) {
                    currentValue[0] = CMGlobals.GetTemperature(InstrumentID, 1);
                    setValue[0]   = CMGlobals.GetTemperatureSetPoint(InstrumentID, 1);
                } else {
                    // pos lists the logical zone positions of the six label pairs, and GetMapValue
                    // turns each one into the position passed to the temperature reads. For
                    // example, i = 3 looks up pos[3] = 4.
                    int[] pos = { 0, 1, 2, 4, 6, 7 };
                    for (int i = 0; i < 6; i++) {
                        int j = CMGlobals.Compat(iRemoteCM.Name).GetMapValue(pos[i]);
                        currentValue[i] = CMGlobals.GetTemperature(InstrumentID, j);
                        setValue[i]   = CMGlobals.GetTemperatureSetPoint(InstrumentID, j);
                    }
                }

                //
                // Update Column Selection Valve
                //
                XmlNode valveNode = node["ValveCurrentPosition"];
                // Cleared first, so a status without ValveCurrentPosition leaves no column marked
                // active in the icon loop below.
                currentValvePosition = null;
                if (valveNode != null) {
                    currentValvePosition = valveNode.InnerText;
                    columnSelection.Text = currentValvePosition;
                    // Re-evaluates the flow path from the new valve text, which restarts animation
                    // if the path changed.
                    ShowCurrentFlow();
                }

                ShowTemperature(setValue, currentValue);

                //
                // Update Column Present/Stored
                //
                IAutomationBase ab = iRemoteCM as IAutomationBase;
                // Column icons are updated only when the remote instrument exposes automation
                // column data through IAutomationBase.
                if (ab != null) {
                    Image img = null;
                    AutomationColumn[] columns = ab.Columns;
                    // Icon priority per column: a missing column gets the ghost image, then a
                    // stored column gets the stored image, then the column the valve is on gets
                    // the active image, and any other column is idle. img is reassigned on every
                    // pass.
                    for (int i = 0; i < CMGlobals.Compat(iRemoteCM.Name).NumColumns; i++) {
                        if (!columns[i].Present)
                            img = ghostColumnImg;
                        else if (columns[i].Stored)
                            img = storedColumnImg;
                        else if (i == CurrentColumnIndex)
                            img = activeColumnImg;
                        else
                            img = idleColumnImg;

                        // Skips columns beyond the nodes built for this diagram.
                        if (i < this.columns.Length) {
                            // The image is null when the column images have not been loaded yet,
                            // since they load with the first column node; the icon is then hidden.
                            if (img == null) {
                                ((GoImage)this.columns[i].Icon).Visible = false;
                            } else {
                                ((GoImage)this.columns[i].Icon).Visible = true;
                                // Location and size are captured and reapplied around the image
                                // swap so the icon keeps its place and dimensions.
                                PointF loc = ((GoImage)this.columns[i].Icon).Location;
                                SizeF size = ((GoImage)this.columns[i].Icon).Size;
                                ((GoImage)this.columns[i].Icon).Image = img;
                                ((GoImage)this.columns[i].Icon).Size = size;
                                ((GoImage)this.columns[i].Icon).Location = loc;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the flow module field directly, so FlowModule must have been built before this is
        /// used.
        /// </summary>
        public MultiPortNodeList AMTNodes {
            get {
                return flowModule.Nodes;
            }
        }

        /// <summary>
        /// Current CMFlowPath code, starting at Off.
        /// </summary>
        int flowPath = (int)CMFlowPath.Off;
        public int FlowPath {
            get {
                return flowPath;
            }
            // Out-of-range values fall back to Off. For a column path, animation of the column's
            // outlet-side links also depends on whether that column is present.
            set {
                int colIndex = -1;
                bool colPresent = true;
                bool colFlow    = true;
                int oldValue = flowPath;

                // Reset to Off first, so any value outside Off..Waste leaves the path off.
                flowPath = (int)CMFlowPath.Off;
                if (value >= (int)CMFlowPath.Off && value < (int)CMFlowPath.LastFlowPath) {
                    flowPath = value;
                    if (flowPath >= (int)CMFlowPath.Column1 && flowPath <= (int)CMFlowPath.Column6) {
                        // Column1 has code 1, so Column3 gives colIndex 2.
                        colIndex = flowPath - 1;
                        IAutomationBase ab = iRemoteCM as IAutomationBase;
                        // Choosing a column path requires the remote instrument to implement
                        // IAutomationBase, since ab is dereferenced here.
                        colPresent = ab.Columns[colIndex].Present;
                        // Outlet-side flow is shown only when flow is on and the column is
                        // present.
                        colFlow = (HasFlow && colPresent);
                    }
                }
                //
                // Turn off animation for all flow paths
                //
                for (int i = 0; i < flowModule.FlowPaths.Length; i++) {
                    AMTFlowPath fp = flowModule.FlowPaths[i];
                    if (fp != null) {
                        foreach (AMTLink link in fp) {
                            link.Flowing = false;
                            //
                            // Also turn off the AMTNodePort.Flowing.  Otherwise the logic in Validate will
                            // keep the node flowing.
                            //
                            if (link.FromPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.FromPort).Flowing = false;
                            if (link.ToPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.ToPort).Flowing = false;
                        }
                    }
                }

                //
                // Turn on animation for the Current FlowPath
                //
                if (flowPath != (int)CMFlowPath.Off) {
                    //
                    // Turn on animation for the current FlowPath
                    //
                    foreach (AMTLink link in flowModule.FlowPaths[flowPath - 1]) {
                        //
                        // For Column Store(3rd column) and Equilibration (from Column 2,3,4 => Column 1), do not show flow from light blue color to green color 
                        //
                        if ((colIndex >= 0) && (link.Name.EndsWith("out") || link.Name.StartsWith("outlet"))) {
                            link.Flowing = colFlow;
                            if (link.FromPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.FromPort).Flowing = colFlow;
                            if (link.ToPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.ToPort).Flowing = colFlow;
                        } else {
                            // Bypass and Waste links, and column in-links, animate whenever
                            // HasFlow is set.
                            link.Flowing = HasFlow;
                            //
                            // Also turn on the AMTNodePort.Flowing.  Otherwise the logic in Validate will
                            // keep the node flowing.
                            //
                            if (link.FromPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.FromPort).Flowing = HasFlow;
                            if (link.ToPort is MultiPortNodePort)
                                ((MultiPortNodePort)link.ToPort).Flowing = HasFlow;
                        }
                    }
                }
                // Only a change of path restarts animation; setting the same path again just
                // refreshes the link flags.
                if (oldValue != flowPath)
                    RestartAnimation();
            }
        }


        /// <summary>
        /// Asks the first top-level form that implements IAMTFormManager to restart animation. The
        /// loop stops after the first match, and nothing happens if no such form is open.
        /// </summary>
        private void RestartAnimation() {
            foreach (Object obj in Globals.TopFormList.Values) {
                if (obj is IAMTFormManager) {
                    ((IAMTFormManager)obj).RestartAnimation();
                    break;
                }
            }
        }


        /// <summary>
        /// Like AMTNodes, this reads the flow module field directly, so the module must already be
        /// built.
        /// </summary>
        public ConnectionList AMTConnections {
            get {
                return flowModule.Connections;
            }
        }

        /// <summary>
        /// Maps an index to a column slot. With no layout override, it is a reverse lookup: the
        /// position of physicalIndex within the instrument's LogicalToPhysicalMap. With an
        /// override, it returns the index unchanged if it lies within ColumnCount. It returns -1
        /// when nothing matches; for example, with a map {1, 0}, physicalIndex 0 yields 1.
        /// </summary>
        public int ColumnNumber(int physicalIndex) {
            if (layoutConfig == null) {
                int[] m2l = CMGlobals.Compat(iRemoteCM.Name).LogicalToPhysicalMap;
                for (int i = 0; i < m2l.Length; i++) {
                    if (physicalIndex == m2l[i])
                        return i;
                }
            } else {
                if (physicalIndex >= 0 && physicalIndex < ColumnCount)
                    return physicalIndex;
            }
            return -1;
        }

        /// <summary>
        /// Converts a logical index to a physical one through the map, then colors it with
        /// ColumnColor. A missing map or an index outside it gives black.
        /// </summary>
        private System.Drawing.Color LogicalColumnColor(int logicalIndex) {
            int[] m2l = CMGlobals.Compat(iRemoteCM.Name).LogicalToPhysicalMap;
            if (m2l != null && logicalIndex >= 0 && logicalIndex < m2l.Length) {
                int physicalIndex = m2l[logicalIndex];
                return ColumnColor(physicalIndex);
            } else
                return Color.Black;
        }

        /// <summary>
        /// Picks one of the six column colors by module configuration and index; unknown
        /// configurations give black. For example, with MAIN_4COL_TOP_AUX, index 4 gets
        /// columnColor[2] and index 2 gets columnColor[4].
        /// </summary>
        private System.Drawing.Color ColumnColor(int index) {
            switch (CMGlobals.GetModuleConfiguration(InstrumentID)) {
                case CMGlobals.ModuleConfiguration.MAIN_2COL: 
                    if (index == 0 || index == 1)         return columnColor[2 + index];
                    break;
                case CMGlobals.ModuleConfiguration.MAIN_4COL:
                    if (index == 0 || index == 1)         return columnColor[4 + index];
                    if (index == 2 || index == 3)         return columnColor[0 + index];
                    break;
                case CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX:
                    if (index >= 0 || index <= 3)         return columnColor[0 + index];
                    break;
                case CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX:
                    if (index == 0 || index == 1)         return columnColor[0 + index];
                    if (index == 2 || index == 3)         return columnColor[2 + index];
                    if (index == 4 || index == 5)         return columnColor[0 + index - 2];
                    break;
                case CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX:
                    if (index >= 0 && index <= 5)         return columnColor[0 + index];
                    break;
            }
            return Color.Black;
        }

        public MultiPortNode InstrumentNode {
            get {
                return instrumentNode;
            }
        }



        /// <summary>
        /// Builds the main instrument node with three ports: inlet on the left, outlet on the right
        /// and waste below. It stores these ports on the flow module so links can attach to them.
        /// It returns null when no diagram name resolves. The module configuration chooses the
        /// background image and the port heights.
        /// </summary>
        private MultiPortNode MakeInstrumentNode() {
            MultiPortNode node = null;
            int defaultWidth = 204;
            int nodeWidth = 204;
            if (DiagramName != null) {
                node = new MultiPortNode(this, "instrument");
                string imageName = "ElveZa.Images.CM.gif";
                int width = nodeWidth;
                CMGlobals.ModuleConfiguration mc = CMGlobals.ModuleConfiguration.UNDEFINED;
                // Without an override, the configuration comes from the instrument, except on the
                // original CM, which stays UNDEFINED and keeps the default CM image.
                if (layoutConfig == null) {
                    if (!CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM) {
                        // cm is the graphic
                        width = defaultWidth;
                        mc = CMGlobals.GetModuleConfiguration(InstrumentID);
                    }
                } else {
                    width = defaultWidth;
                    // Order matters: CM2AuxAux is tested before CM2Aux and CM2, and CM4Aux before
                    // CM4, because Contains would also match the shorter name.
                    if (layoutConfig.Contains("CM2AuxAux"))            mc = CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX;
                    else if (layoutConfig.Contains("CM2Aux"))          mc = CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX;
                    else if (layoutConfig.Contains("CM2"))             mc = CMGlobals.ModuleConfiguration.MAIN_2COL;
                    else if (layoutConfig.Contains("CM4Aux"))          mc = CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX;
                    else if (layoutConfig.Contains("CM4"))             mc = CMGlobals.ModuleConfiguration.MAIN_4COL;
                    else width = nodeWidth; // cm is the original graphic
                }
                if (mc == CMGlobals.ModuleConfiguration.MAIN_2COL ||
                    mc == CMGlobals.ModuleConfiguration.MAIN_4COL)       imageName = "ElveZa.Images.ACQ_Hclass_CMA.jpg";
                else if (mc == CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX ||
                         mc == CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX)
                                                                       imageName = "ElveZa.Images.ACQ_HcLass_CMATopAux.jpg";
                else if (mc == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                                                                       imageName = "ElveZa.Images.ACQ_Hclass_CMATopAuxBottomAux.jpg";


                // The image comes from an embedded manifest resource, so imageName must match a
                // resource in this assembly; it is passed through SetOpacity with 30 before
                // display.
                node.Initialize((ResourceManager)null, (string)null, identityInfo.Family);
                Stream str = this.GetType().Assembly.GetManifestResourceStream(imageName);
                node.Icon = new GoImage();
                Image image = System.Drawing.Image.FromStream(str);
                ((GoImage)node.Icon).Image = node.SetOpacity(image, 30);
                ((GoObject)node.Label).Movable = false;

                node.SetWidth(width);
                node.Label.SetSpotLocation(GoObject.TopRight, node.Icon, GoObject.BottomRight);
                node.Label.Visible = false;

                int index = 0;
                MultiPortNodePort port;
                float instWidth = node.Image.Width;
                float instHeight = node.Image.Height;
                int instPortSize = 8;
                float portY;
                // The inlet sits at mid-height for the undefined and both-aux layouts and at a
                // quarter height otherwise. The outlet sits at three quarters, or at mid-height
                // for both-aux. On a node 200 high in a 2-column layout, the inlet is at 50 and
                // the outlet at 150.
                if (mc == CMGlobals.ModuleConfiguration.UNDEFINED)
                    portY = instHeight / 2;
                else if (mc == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                    portY = instHeight / 2;
                else
                    portY = instHeight / 4;
                // Port order is relied on by the link setup in FlowModule: port 0 is the inlet, 1
                // the outlet and 2 the waste, reached there through ElementAt.
                port = (MultiPortNodePort)node.AddPort(index++, new System.Drawing.SizeF(-instPortSize, portY),
                    (int)MagnetFlags.Right, (int)MagnetFlags.Left);
                this.flowModule.inlet = port;
                port.BrushColor = System.Drawing.Color.Blue;
                if (mc == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                    portY = instHeight / 2;
                else
                    portY = 3 * instHeight / 4;
                port = (MultiPortNodePort)node.AddPort(index++, new System.Drawing.SizeF(instWidth + instPortSize, portY),
                    (int)MagnetFlags.Right, (int)MagnetFlags.Left);
                this.flowModule.outlet = port;
                port.BrushColor = System.Drawing.Color.Blue;
                // The waste port is centered below the node, pointing down.
                port = (MultiPortNodePort)node.AddPort(index++, new System.Drawing.SizeF(instWidth / 2, instHeight + instPortSize),
                    (int)MagnetFlags.Bottom, (int)MagnetFlags.Top);
                this.flowModule.waste = port;
                port.BrushColor = System.Drawing.Color.Blue;
                // The current position is stored as offset; Restore is then given the diagram's
                // node elements, so nodes must already be loaded.
                node.offset = node.Position;
                tNode.Restore(node, nodes);
            }

            return node;
        }

        /// <summary>
        /// Builds a fresh outlet node on each access, with a green left port and a blue right port,
        /// handed to Restore with the diagram node elements.
        /// </summary>
        private MultiPortNode OutletNode {
            get {
                MultiPortNode node = new MultiPortNode(this, "outlet");
                node.Initialize((ResourceManager)null, (string)null, identityInfo.Family);
                Stream str = this.GetType().Assembly.GetManifestResourceStream(
                    "ElveZa.Images.Outlet.gif");
                node.Icon = new GoImage();
                ((GoImage)node.Icon).Image = System.Drawing.Image.FromStream(str);
                ((GoObject)node.Label).SetSpotLocation(GoObject.BottomRight, 
                    node.Icon, GoObject.TopLeft);
                ((GoObject)node.Label).Movable = false;
                ((GoObject)node.Label).Visible = false;
                node.SetHeight(25);
                int index = 0;
                MultiPortNodePort port;
                float instWidth = node.Image.Width;
                float instHeight = node.Image.Height;
                int instPortSize = 4;
                port = (MultiPortNodePort)node.AddPort(index++, 
                    new System.Drawing.SizeF(-instPortSize, instHeight / 2), (int)MagnetFlags.Left);
                port.BrushColor = System.Drawing.Color.Green;
                port = (MultiPortNodePort)node.AddPort(index++, 
                    new System.Drawing.SizeF(instWidth + instPortSize, instHeight / 2),
                    (int)MagnetFlags.Right);
                port.BrushColor = System.Drawing.Color.Blue;
                tNode.Restore(node, nodes);
                return node;
            }
        }

        /// <summary>
        /// Column icon images, loaded together on the first ColumnNode call and shared by every
        /// column node; the status update switches icons among them.
        /// </summary>
        Image idleColumnImg = null;
        Image activeColumnImg = null;
        Image storedColumnImg = null;
        Image ghostColumnImg = null;

        /// <summary>
        /// Cached instrument name, empty until InstrumentID first reads it from the remote
        /// instrument.
        /// </summary>
        string instrumentID = "";

        /// <summary>
        /// Creates the node for a logical column index. Its internal name is index+1, while its
        /// visible label is ColumnNumber(index)+1, so on a remapped instrument the two differ; for
        /// example, index 0 with ColumnNumber 1 is labeled 2. Both ports get the column color.
        /// </summary>
        private MultiPortNode ColumnNode(int index) {
            string logicalName = (index + 1).ToString();
            string physicalName = (ColumnNumber(index) + 1).ToString();

            MultiPortNode node = new ColumnMultiPortNode(this, logicalName, index, CMGlobals.Compat(iRemoteCM.Name).NumColumns);
            node.NeedsHandCursor = true;

            node.Initialize((ResourceManager)null, (string)null, logicalName);
            node.Label.Text = physicalName;

            // activeColumnImg serves as the loaded flag for all four images.
            if (activeColumnImg == null) {
                Stream actstr = this.GetType().Assembly.GetManifestResourceStream(
                   "ElveZa.Images.activecolumn.gif");
                Stream idlestr = this.GetType().Assembly.GetManifestResourceStream(
                   "ElveZa.Images.uplccolumn.gif");
                Stream finstr = this.GetType().Assembly.GetManifestResourceStream(
                   "ElveZa.Images.storedcolumn.gif");
                Stream ghostcolumnstr = this.GetType().Assembly.GetManifestResourceStream(
                   "ElveZa.Images.ghostcolumn.gif");
                activeColumnImg = System.Drawing.Image.FromStream(actstr);
                idleColumnImg = System.Drawing.Image.FromStream(idlestr);
                storedColumnImg = System.Drawing.Image.FromStream(finstr);
                ghostColumnImg = System.Drawing.Image.FromStream(ghostcolumnstr);
            }
            node.Icon = new GoImage();
            ((GoImage)node.Icon).Image = idleColumnImg;

            ((GoObject)node.Label).Movable = false;

            // The node gets a fixed height of 30, and AutoRescales is turned off on its icon.
            node.SetHeight(30);
            node.Icon.AutoRescales = false;
            ((GoObject)node.Label).SetSpotLocation(GoObject.Middle, 
                node.Icon, GoObject.Middle);
            int index2 = 0;
            MultiPortNodePort port;
            float instWidth = node.Image.Width;
            float instHeight = node.Image.Height;
            int instPortSize = 6;
            // The left port is the column inlet and the right port the outlet; FlowModule attaches
            // links to Ports.First and Ports.Last, so this order must hold.
            Color c = ColumnColor(index);
            port = (MultiPortNodePort)node.AddPort(index2++, 
                new System.Drawing.SizeF(-instPortSize, instHeight / 2), (int)MagnetFlags.Left);
            port.BrushColor = c;
            port = (MultiPortNodePort)node.AddPort(index2++,
                new System.Drawing.SizeF(instWidth + instPortSize, instHeight / 2
), (int)MagnetFlags.Right);
            port.BrushColor = c;
            tNode.Restore(node, nodes);
            return node;
        }

        /// <summary>
        /// Formats a temperature with the TemperatureStatus resource pattern. Zero or below gives
        /// the console off text.
        /// </summary>
        private String SetTempText(float temp) {
            if (temp <= 0.0) {
                return ConsoleTextBox.OffText;
            } else {
                String label = Resources.GetString("TemperatureStatus");
                return String.Format(label, temp);
            }
        }

        /// <summary>
        /// Writes each of the six set-point labels as given and each current label with the degree
        /// unit appended; labels not created for this layout are null and skipped. Any exception,
        /// for instance from arrays shorter than six, is swallowed, so a status update never fails
        /// here.
        /// </summary>
        private void ShowTemperature(string[] temperatureSetValue,
            string[] temperatureCurrentValue) {
            try {
                string celsius = Resources.GetString("CM_DegreeC");
                for (int i = 0; i < 6; i++) {
                    if (temperatureSet[i] != null)
                        temperatureSet[i].Text = temperatureSetValue[i];
                    if (temperatureCurrent[i] != null)
                        temperatureCurrent[i].Text = temperatureCurrentValue[i] + " " + celsius;
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Setting this re-runs ShowCurrentFlow, which assigns FlowPath, so turning flow off
        /// switches the path to Off.
        /// </summary>
        public bool HasFlow {
            get {
                return hasFlow;
            }
            set {
                hasFlow = value;
                ShowCurrentFlow();
            }
        }

        private String currentValvePosition = null;

        /// <summary>
        /// Opens the valve position dialog modally for the remote instrument; sender is not read.
        /// </summary>
        private void SetValvePosition(AMTLabel sender) {
            CMValvePositionForm form = new CMValvePositionForm(iRemoteCM, null);
            form.ShowDialog();
        }

        /// <summary>
        /// Opens a modal parameter dialog for the clicked set-point label, starting from the
        /// label's text and limited to 10 to 90. On OK, the original CM receives a single
        /// temperature setting. Other models receive the zone found from the label's slot: for the
        /// fourth label, pos[3] = 4 is mapped through GetMapValue before SetTempZone.
        /// </summary>
        private void SetTemperature(AMTLabel sender) {
            int colIndex = 0;
            IdentityInfo identity = Identity.Info();
            ParameterForm form = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
            form.OffIsZero = true;
            form.Units = Resources.GetString("CM_DegreeC");
            if (CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM) {
                form.Prompt = Resources.GetString("CM_ColumnTemperature");
            } else {
                form.Prompt = string.Format(Resources.GetString("TopForm_ZoneName"), colIndex + 1);

                int[] pos = { 0, 1, 2, 4, 6, 7 };  // position string name in graphics relative to logical position
                for (int i = 0; i < 6; i++) {
                    if (sender.Equals(temperatureSet[i])) {
                        colIndex = pos[i]; // position in CM based on Oven Zone 
                        break;
                    }
                }
            }
            // TryParse leaves val at 0 when the label text is not a number, such as an empty
            // label.
            float val = 0;
            float.TryParse(sender.Text, System.Globalization.NumberStyles.Float,
                System.Globalization.NumberFormatInfo.CurrentInfo, out val);
            form.SettingValue = val;
            form.Minimum = 10;
            form.Maximum = 90;
            if (form.ShowDialog() == DialogResult.OK) {
                if (CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM)
                    iRemoteCM.SetTemperature(form.Setting);
                else {
                    // The logical zone position is converted here to the physical index that
                    // SetTempZone receives.
                    int physicalIndex = CMGlobals.Compat(iRemoteCM.Name).GetMapValue(colIndex);
                    // note that the compat object has the proper settings per instrument
                    // all methods should be accessed from that level
                    CMGlobals.Compat(iRemoteCM.Name).SetTempZone(physicalIndex, form.SettingValue); 
                                                                // form.Setting is a string
                }
            }
        }

        /// <summary>
        /// Caches the remote instrument's name on first use. It stays empty while no remote is
        /// attached, and any exception while reading the name is ignored, so the getter always
        /// returns a string.
        /// </summary>
        public string InstrumentID {
            get {
                try {
                    if (String.IsNullOrEmpty(instrumentID)) {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                } catch { }

                return instrumentID;
            }
        }

        /// <summary>
        /// Without an override, derives the layout name from the instrument's module configuration;
        /// the original CM and unknown configurations give CM. These are the same names
        /// DiagramName, ColumnCount and HeaterCount recognize when set as an override. With an
        /// override, returns it unchanged.
        /// </summary>
        public String LayoutConfig {
            get {
                if (layoutConfig == null) {
                    CMGlobals.ModuleConfiguration mc = CMGlobals.ModuleConfiguration.UNDEFINED;
                    if (!CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM)
                        mc = CMGlobals.GetModuleConfiguration(InstrumentID);
                    switch (mc) {
                        case CMGlobals.ModuleConfiguration.MAIN_2COL:
                            return "CM2";
                        case CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX:
                            return "CM2Aux";
                        case CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX:
                            return "CM2AuxAux";
                        case CMGlobals.ModuleConfiguration.MAIN_4COL:
                            return "CM4";
                        case CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX:
                            return "CM4Aux";
                        default:
                            return "CM";
                    }
                }
                return layoutConfig;
            }
            set {
                layoutConfig = value;
            }
        }

        public IInstrumentBase iRemote {
            get {
                return iRemoteCM;
            }
        }

        /// <summary>
        /// Always reports that it is not initializing.
        /// </summary>
        public bool IsInitializing {
            get {
                return false;
            }
        }


        /// <summary>
        /// Maps to the flow module's Exclusive flag, building the module if needed.
        /// </summary>
        public bool ReadOnly {
            get {
                return FlowModule.Exclusive;
            }
            set {
                FlowModule.Exclusive = value;
            }
        }

        /// <summary>
        /// Returns the 0-based column named by the valve text, found by exact match against the
        /// localized column texts. It returns -1 for bypass, waste, a null position or any other
        /// text.
        /// </summary>
        private int CurrentColumnIndex {
            get {
                int i = -1;
                if (currentValvePosition == strColumn1)
                    i = 0;
                else if (currentValvePosition == strColumn2)
                    i = 1;
                else if (currentValvePosition == strColumn3)
                    i = 2;
                else if (currentValvePosition == strColumn4)
                    i = 3;
                else if (currentValvePosition == strColumn5)
                    i = 4;
                else if (currentValvePosition == strColumn6)
                    i = 5;
                return i;
            }
        }

        /// <summary>
        /// Turns the valve text into a flow path. A column index is mapped to physical through
        /// LogicalToPhysicalMap and offset by Column1, so index 0 mapped to 1 selects Column2.
        /// Bypass and waste texts select their own paths, and anything else, or having no flow,
        /// gives Off.
        /// </summary>
        private void ShowCurrentFlow() {
            if (HasFlow) {
                int colIndex = CurrentColumnIndex;
                if (colIndex >= 0)
                    FlowPath = CMGlobals.Compat(iRemoteCM.Name).LogicalToPhysicalMap[colIndex] + (int)CMFlowPath.Column1;
                else if (currentValvePosition == strBypass)
                    FlowPath = (int)CMFlowPath.Bypass;
                else if (currentValvePosition == strWaste)
                    FlowPath = (int)CMFlowPath.Waste;
                else
                    FlowPath = (int)CMFlowPath.Off;
            } else
                FlowPath = (int)CMFlowPath.Off;
        }

        /// <summary>
        /// This module has no bottle nodes.
        /// </summary>
        public MultiPortNode[] Bottles {
            get {
                return null;
            }
        }

        public MultiPortNode[] Columns {
            get {
                return columns;
            }
        }

        /// <summary>
        /// Builds an image list from the valve dialog's column images, reordered so that entry i is
        /// the image of physical column map[i]. Returns null for the original CM or if any step
        /// throws.
        /// </summary>
        public ImageList ColumnImageList {
            get {
                ImageList imageList = null;
                try {
                    if (CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM)
                        return null;
                    // The dialog is created only to read its image list and is never shown.
                    CMValvePositionForm form = new CMValvePositionForm(iRemoteCM, null);
                    imageList = new ImageList();
                    int[] m2l = CMGlobals.Compat(iRemoteCM.Name).LogicalToPhysicalMap;
                    for (int i = 0; i < m2l.Length; i++) {
                        int j = m2l[i];
                        imageList.Images.Add(form.ColumnImageList.Images[j]);
                    }
                } catch (Exception) {
                    imageList = null;
                }
                return imageList;
            }
        }

        public MultiPortNodePort Inlet {
            get {
                return flowModule.inlet;
            }
        }

        public MultiPortNodePort Outlet {
            get {
                return flowModule.outlet;
            }
        }

        /// <summary>
        /// Null when no diagram applies, in line with MakeInstrumentNode building no node then.
        /// </summary>
        public MultiPortNodePort Waste {
            get {
                if (DiagramName == null)
                    return null;
                else
                    return flowModule.waste;
            }
        }

        /// <summary>
        /// Appends the link to the Waste path only while that path holds just its own waste link,
        /// so setting it again does not add it twice. Errors, such as the path not existing before
        /// the module is built, are swallowed.
        /// </summary>
        public AMTLink WasteLink {
            get {
                return flowModule.wasteLink;
            }
            set {
                try {
                    flowModule.wasteLink = value;
                    int index = (int)CMFlowPath.Waste - 1;
                    if (flowModule.FlowPaths[index].Count == 1)
                        flowModule.FlowPaths[index].Add(value);
                } catch (Exception) { }
            }
        }

        /// <summary>
        /// Appends the outlet link to each column path that still holds only its in and out links,
        /// and to the Bypass path while it holds only its bypass link, so each path ends at the
        /// outlet and repeated sets add it once. Column paths built later get it from FlowModule
        /// instead.
        /// </summary>
        public AMTLink OutletLink {
            get {
                return flowModule.outletLink;
            }
            set {
                try {
                    flowModule.outletLink = value;
                    for (int i = 0; i < CMGlobals.Compat(iRemoteCM.Name).NumColumns; i++) {
                        if (flowModule.FlowPaths[i] != null && flowModule.FlowPaths[i].Count == 2)
                            flowModule.FlowPaths[i].Add(value);
                    }
                    int index = (int)CMFlowPath.Bypass - 1;
                    if (flowModule.FlowPaths[index].Count == 1)
                        flowModule.FlowPaths[index].Add(value);
                } catch (Exception) { }
            }
        }

        /// <summary>
        /// The inlet link is only stored; no flow path includes it.
        /// </summary>
        public AMTLink InletLink {
            get {
                return flowModule.inletLink;
            }
            set {
                flowModule.inletLink = value;
            }
        }
        /// <summary>
        /// Always asks for a detector, and the setter ignores its value.
        /// </summary>
        public bool WantsDetector {
            get { return true; }
            set {  }
        }
        /// <summary>
        /// Sets the flowing flag on the outlet link and on both of its ports; does nothing until an
        /// outlet link has been set.
        /// </summary>
        private void SetOutletFlow(bool onoff) {
            if (flowModule.outletLink != null) {
                flowModule.outletLink.Flowing = onoff;
                if (flowModule.outletLink.FromPort is MultiPortNodePort)
                    ((MultiPortNodePort)flowModule.outletLink.FromPort).Flowing = onoff;
                if (flowModule.outletLink.ToPort is MultiPortNodePort)
                    ((MultiPortNodePort)flowModule.outletLink.ToPort).Flowing = onoff;
            }
        }

        /// <summary>
        /// Each automation step picks a fixed path and sets the outlet flow directly. SweepSSV
        /// stops all flow and returns false; the others show flow through a column and return true.
        /// </summary>
        public bool SweepSSV() {
            FlowPath = (int)CMFlowPath.Off;
            SetOutletFlow(false);
            return false;
        }

        /// <summary>
        /// Column store shows flow through Column3.
        /// </summary>
        public bool ColumnStore() {
            FlowPath = (int)CMFlowPath.Column3;
            SetOutletFlow(true);
            return true;
        }

        /// <summary>
        /// Reactivation, like equilibration, shows flow through Column1.
        /// </summary>
        public bool ColumnReactivate() {
            FlowPath = (int)CMFlowPath.Column1;
            SetOutletFlow(true);
            return true;
        }

        public bool ColumnEquil() {
            FlowPath = (int)CMFlowPath.Column1;
            SetOutletFlow(true);
            return true;
        }

        //
        // Must return a graphic model (.xml) with a unique set of ports.
        //
        private String DiagramName {
            // Picks the embedded diagram resource from the instrument's module configuration, or
            // from the layout override, testing longer names first. An override that matches no
            // known name gives null, which stops FlowModule and MakeInstrumentNode from building
            // anything.
            get {
                String result = null;
                if (layoutConfig == null) {
                    CMGlobals.ModuleConfiguration mc = CMGlobals.ModuleConfiguration.UNDEFINED;
                    if (!CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM)
                        mc = CMGlobals.GetModuleConfiguration(InstrumentID);
                    switch (mc) {
                        case CMGlobals.ModuleConfiguration.MAIN_2COL:
                            result = "ElveZa.Core.CM2Diagram.xml";
                            break;
                        case CMGlobals.ModuleConfiguration.MAIN_4COL:
                            result = "ElveZa.Core.CM4Diagram.xml";
                            break;
                        case CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX:
                            result = "ElveZa.Core.CM2AuxDiagram.xml";
                            break;
                        case CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX:
                            result = "ElveZa.Core.CM4AuxDiagram.xml";
                            break;
                        case CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX:
                            result = "ElveZa.Core.CMAuxAuxDiagram.xml";
                            break;
                        default:
                            result = "ElveZa.Core.AMTDiagram.xml";
                            break;
                    }
                } else {
                    if (layoutConfig.Contains("CM2AuxAux"))
                        result = "ElveZa.Core.CMAuxAuxDiagram.xml";
                    else if (layoutConfig.Contains("CM2Aux"))
                        result = "ElveZa.Core.CM2AuxDiagram.xml";
                    else if (layoutConfig.Contains("CM2"))
                        result = "ElveZa.Core.CM2Diagram.xml";
                    else if (layoutConfig.Contains("CM4Aux"))
                        result = "ElveZa.Core.CM4AuxDiagram.xml";
                    else if (layoutConfig.Contains("CM4"))
                        result = "ElveZa.Core.CM4Diagram.xml";
                    else if (layoutConfig.Contains("CM"))
                        result = "ElveZa.Core.AMTDiagram.xml";
                }
                return result;
            }
        }

        //
        // Returns how many columns hookup to the module
        //
        private int ColumnCount {
            // Override counts are CM2AuxAux 6, CM2Aux 4, CM2 2, CM4Aux 6, CM4 4 and plain CM 4;
            // any other override gives 0, and FlowModule then builds no column nodes.
            get {
                int result = 0;
                if (layoutConfig == null)
                    result = CMGlobals.Compat(iRemoteCM.Name).NumColumns;
                else {
                    if (layoutConfig.Contains("CM2AuxAux"))
                        result = 6;
                    else if (layoutConfig.Contains("CM2Aux"))
                        result = 4;
                    else if (layoutConfig.Contains("CM2"))
                        result = 2;
                    else if (layoutConfig.Contains("CM4Aux"))
                        result = 6;
                    else if (layoutConfig.Contains("CM4"))
                        result = 4;
                    else if (layoutConfig.Contains("CM"))
                        result = 4;
                }
                return result;
            }
        }

        //
        // Returns how many temperature heaters hookup to the module
        //
        private int HeaterCount {
            // Sets how many temperature label pairs FlowModule creates and Labels returns, and it
            // must not exceed the six-slot label arrays. Without an override: 1 for the original
            // CM, else the instrument's column count. Override values: CM2AuxAux 6, CM2Aux 4, CM2
            // 2, CM4Aux 4, CM4 2, otherwise 1.
            get {
                if (layoutConfig == null)
                    return CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM ? 1 : CMGlobals.Compat(iRemoteCM.Name).NumColumns;
                else if (layoutConfig.Contains("CM2AuxAux"))
                    return 6;
                else if (layoutConfig.Contains("CM2Aux"))
                    return 4;
                else if (layoutConfig.Contains("CM2"))
                    return 2;
                else if (layoutConfig.Contains("CM4Aux"))
                    return 4;
                else if (layoutConfig.Contains("CM4"))
                    return 2;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Builds the whole diagram on first access and caches it, returning null when no diagram
        /// name resolves. Order matters: labels are created before Labels is read into the module,
        /// the diagram XML is loaded before any node or link is restored from it, and the
        /// instrument node exists before column links attach to its ports.
        /// </summary>
        public AMTFlowModule FlowModule {
            get {
                bool b = true;
                if (flowModule == null) {
                    String dgmName = DiagramName;
                    if (dgmName == null)
                        return null;

                    flowModule = new AMTFlowModule(this, identityInfo.Family);
                    columnSelection = new AMTLabel("columnSelection", flowModule, 80, GoObject.Middle);
                    int tempCount = HeaterCount;
                    int i;
                    // Only the first HeaterCount label pairs are created, with set-point labels
                    // clickable; the remaining slots are nulled so ShowTemperature skips them.
                    for (i = 0; i < tempCount; i++) {
                        temperatureSet[i] = new AMTLabel("temperatureSet" + (i + 1).ToString(), flowModule, 60, GoObject.MiddleLeft);
                        temperatureCurrent[i] = new AMTLabel("temperatureCurrent" + (i + 1).ToString(), flowModule, 60, GoObject.MiddleLeft);
                        temperatureSet[i].Writable = true;
                        temperatureCurrent[i].Writable = false;
                        temperatureSet[i].OnClicked = new AMTLabel.LabelClickHandler(SetTemperature);
                    }
                    for (; i < temperatureSet.Length; i++) {
                        temperatureSet[i] = null;
                        temperatureCurrent[i] = null;
                    }
                    //
                    // Don't forget to set the Labels property!!!
                    //
                    flowModule.Labels = Labels;
                    columnSelection.Writable = true;
                    columnSelection.OnClicked = new AMTLabel.LabelClickHandler(SetValvePosition);

                    Stream str = this.GetType().Assembly.GetManifestResourceStream(
                        dgmName);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(str);
                    // Selects every node and link element under a diagram element; Restore
                    // receives these lists when placing each new object.
                    nodes = doc.DocumentElement.SelectNodes("//diagram/node");
                    links = doc.DocumentElement.SelectNodes("//diagram/link");
                    instrumentNode = MakeInstrumentNode();
                    ((GoGroup)flowModule).Add(instrumentNode);
                    int i2 = 0;
                    int colCount = ColumnCount;
                    // For each column, the node is stored at its ColumnNumber slot. An in-link
                    // runs from the instrument inlet port to the column's first port, and an
                    // out-link from its last port to the instrument outlet port, both in the
                    // column color. The pair becomes flow path slot i2, with the outlet link
                    // appended if already known.
                    if (colCount > 0) {
                        columns = new MultiPortNode[colCount];
                        for (i2 = 0; i2 < columns.Length; i2++) {
                            MultiPortNode colNode = this.ColumnNode(i2);
                            columns[ColumnNumber(i2)] = colNode;
                            ((GoGroup)flowModule).Add(colNode);
                            Color c = ColumnColor(i2);
                            // The out-link's name ending in out is what the FlowPath setter uses
                            // to gate its animation by column presence.
                            AMTLink inLink = new AMTLink(this, String.Format("link{0}in", i2));
                            inLink.PenColor = c;
                            inLink.FromPort = instrumentNode.Ports.ElementAt(0);
                            inLink.ToPort = colNode.Ports.First;
                            tLink.Restore(inLink, links);
                            ((GoGroup)flowModule).Add(inLink);
                            AMTLink outLink = new AMTLink(this, String.Format("link{0}out", i2));
                            outLink.PenColor = c;
                            outLink.FromPort = colNode.Ports.Last;
                            outLink.ToPort = instrumentNode.Ports.ElementAt(1);
                            tLink.Restore(outLink, links);
                            ((GoGroup)flowModule).Add(outLink);
                            flowModule.FlowPaths[i2] =
                                new AMTFlowPath(String.Format("Column{0}", i2 + 1));
                            flowModule.FlowPaths[i2].Add(inLink);
                            flowModule.FlowPaths[i2].Add(outLink);
                            if (OutletLink != null)
                                flowModule.FlowPaths[i2].Add(OutletLink);
                        }
                    }


                    // Bypass runs from the inlet port straight to the outlet port and fills slot
                    // 6; waste runs from the inlet port to the waste port and fills slot 7,
                    // matching the CMFlowPath code minus one.
                    AMTLink link = new AMTLink(this, "bypass");
                    link.FromPort = instrumentNode.Ports.ElementAt(0);
                    link.ToPort = instrumentNode.Ports.ElementAt(1);
                    tLink.Restore(link, links);
                    ((GoGroup)flowModule).Add(link);
                    int i3 = (int)CMFlowPath.Bypass - 1;
                    flowModule.FlowPaths[i3] = new AMTFlowPath("Bypass");
                    flowModule.FlowPaths[i3].Add(link);
                    link = new AMTLink(this, "waste");
                    link.FromPort = instrumentNode.Ports.ElementAt(0);
                    link.ToPort = instrumentNode.Ports.ElementAt(2);
                    tLink.Restore(link, links);
                    ((GoGroup)flowModule).Add(link);
                    i3++;
                    flowModule.FlowPaths[i3] = new AMTFlowPath("Waste");
                    flowModule.FlowPaths[i3].Add(link);

                    // b is always true here, so every object in the group becomes selectable,
                    // resizable, movable and deletable with DragsNode off, while nodes are never
                    // reshapable.
                    foreach (GoObject obj in (GoGroup)flowModule) {
                        obj.Selectable = b;
                        obj.Resizable = b;
                        if (obj is MultiPortNode)
                            obj.Reshapable = false;
                        else
                            obj.Reshapable = b;
                        obj.Movable = b;
                        obj.Deletable = b;
                        obj.DragsNode = !b;
                    }

                    //
                    // LayoutConfig is only used for demo mode.
                    //
                    layoutConfig = null;

                    // Marks the module as built. layoutConfig was cleared just above, so from here
                    // on DiagramName, ColumnCount, HeaterCount and ColumnNumber use the
                    // instrument's own configuration.
                    flowModule.initialized = true;
                }
                return flowModule;
            }
            // Any assignment discards the cached module and ignores the value, so the next read
            // rebuilds the diagram.
            set {
                flowModule = null;
            }
        }
        //
        //  Provide this function so that ConsoleTextBox.LabeledText.ShowValue()
        //  will be called every time.
        //
        public AMTLabel[] Labels {
            // Returns the valve label followed by a set/current pair per heater, 2 * HeaterCount +
            // 1 entries in total. With HeaterCount 2, the order is valve, set1, current1, set2,
            // current2.
            get {
                int tempCount = HeaterCount;
                AMTLabel[] labels = new AMTLabel[2 * tempCount + 1];
                int i = 0;
                labels[i++] = columnSelection;
                if (tempCount != 0) {
                    for (int i2 = 0; i2 < tempCount; i2++) {
                        labels[i++] = temperatureSet[i2];
                        labels[i++] = temperatureCurrent[i2];
                    }
                }
                return labels;
            }
        }
    }
}
