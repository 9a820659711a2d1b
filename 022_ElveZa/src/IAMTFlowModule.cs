/*
 * Declares the callback types and interfaces that tie the flow diagram together.
 * WorkerLoopDelegate is the per-pass work that AutomationWorkerThread runs. The interfaces
 * describe a column library keyed by name, id string and XML, and a flow module with its ports,
 * links, nodes and column actions. They also cover instrument node and connection lists, label
 * placement along a link, and a flow-control editor that raises ChangesMade.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Called once per loop pass by AutomationWorkerThread, before its sleep, when set through
    /// LoopWorker.
    /// </summary>
    public delegate void WorkerLoopDelegate();


    /// <summary>
    /// The Guid attribute fixes the interface's COM identity, so it must stay unchanged for COM
    /// callers to keep binding to it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("A22B2F17-D6DC-4ba5-AEEC-AAA38313482C")]
    public interface IColumnLibrary
    {
        string AddColumn(string ColumnName, string PartNumber, string ColumnType);
        string[] GetColumnNamesByType(string ColumnType);
        string GetColumnNameById(string guid);
        string GetColumnXMLByName(string ColumnName);
        string GetColumnXMLById(string guid);
        bool SetColumnXMLById(string guid, string ColumnXml);
        string GetColumnNameByXML(string xml);
    }


    public interface IAMTFlowModule
    {
        IInstrumentBase iRemote {get;}
        bool IsInitializing { get; }
        bool ReadOnly { get; set; }
        MultiPortNodePort Inlet { get; }
        MultiPortNodePort Outlet { get; }
        MultiPortNodePort Waste { get; }
        AMTFlowModule FlowModule { get; set; }
        int FlowPath { get; set; }
        AMTLink WasteLink { get; set; }
        AMTLink OutletLink { get; set; }
        AMTLink InletLink { get; set; }
        bool WantsDetector { get; set; }
        bool HasFlow { get; set; }
        AMTLabel[] Labels { get; }
        MultiPortNode InstrumentNode { get; }
        MultiPortNode[] Bottles { get; }
        MultiPortNode[] Columns { get; }
        ImageList ColumnImageList { get; }
        string AutomationStatusXml { get; set; }
        string LayoutConfig { get; set; }
        bool SweepSSV();
        bool ColumnStore();
        bool ColumnReactivate();
        bool ColumnEquil();

    }

    public interface IAMTFormManager
    {
        void RestartAnimation();
    }

    public interface IAMTInstrument
    {
        /// <summary>
        /// MultiPortNodeList and ConnectionList are plain List subclasses holding MultiPortNode and
        /// AMTLink items.
        /// </summary>
        MultiPortNodeList AMTNodes { get; }
        ConnectionList AMTConnections { get; }
    }


    public interface IGoLinkLabel
    {
        /// <summary>
        /// Offset, Segment and SegmentPercentage match the labeloffset, labelsegment and
        /// labelpercentage attributes that TransformFlowLink saves for a FlowLink's LinkLabel.
        /// </summary>
        PointF LinkLabelConnectionPoint { get; }
        SizeF Offset { get; set; }
        int Segment { get; set; }
        float SegmentPercentage { get; set;}
    
    }

    /// <summary>
    /// Signature of the ChangesMade event below.
    /// </summary>
    public delegate void FlowModifiedEventHandler(object sender, EventArgs e);
    public interface IFlowControlAMT
    {
        bool ReadOnly { get; set; }
        bool HasError { get; }
        void BeginEdit();
        void EndEdit();
        event FlowModifiedEventHandler ChangesMade;

        bool ColumnCatalogMode { get; set; }
        float FlowRate { get; set; }
        float[] Composition { get; set; }
        int[] SolventSelect { get; set; }
        float FlowRamp { get; set; }
        float MaxPressure { get; set; }
        float Duration { get; set; }
        FlowParameters.VolumeMode VolumeMode { get; set; }
    }
}
