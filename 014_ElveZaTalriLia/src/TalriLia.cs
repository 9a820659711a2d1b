/*
 * Declares the data shapes and contracts that a 2D plot control shares with its host. It holds two
 * byte-packed point structs whose field order fixes their memory layout, and a dispatch-only COM
 * event interface through which the control reports property clicks, view changes and zoom
 * changes. It also holds an interface of properties and methods the host calls to set session and
 * plot ids, XML draw definitions, zoom stack, grob visibility and isolated storage settings.
 */
using System;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;


using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;

namespace ElveZa.TalriLia
{
    /// <summary>
    /// Pack = 1 removes padding, so flags sits at offset 0, X at offset 1 and Y at offset 5, giving
    /// a 9-byte struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FlaggedPoint
    {
        public byte flags;
        public float X; // coordinates on plot axes
        public float Y;
    }

    /// <summary>
    /// Packed with no padding: four floats fill offsets 0 to 15 and spectrumOffset starts at 16,
    /// giving 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TICPoint
    {
        public float time;
        public float ticValue;
        public float basePeakMass;
        public float basePeakIntensity;

        // long rather than int, so that offsets in long collected raw files do not overflow
        public long spectrumOffset;
    }

   

    /// <summary>
    /// Dispatch-only, so clients reach these events by dispatch id; the Guid and DispId values
    /// identify the members to such clients.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8DF19C1B-BDF0-4ff7-A1F6-515366ABFF66")]
    public interface IPlot2DControlCOMEvents
    {
        [DispId(1610743808)]
        void OnPropertiesClick(string xmlPlotProperties);
        [DispId(1610743810)]
        void OnViewUpdate(float top, float left, float bottom, float right);
        [DispId(1610743811)]
        void OnZoomChanged(Grobs grobs);
    }

    public interface IPlotControlCOMIncoming
    {
        string SessionId {
            get; 
            set; 
        }

        string PlotId {
            get; 
            set; 
        }

        string XMLDrawDef2D {
            get; 
            set;
        }

        string XMLDrawDef2DSchema {
            get;
            set;
        }

        string PropPage {
            get; 
            set; 
        }

        string InitialXml {
            get;
            set;
        }

        bool StoreDrawDefInIso {
            get; 
            set; 
        }

        string SelectedGrobId {
            get; 
            set; 
        }

        string GetZoomStackXml();
        void SetZoomStackXml(string xmlZoomStack);

        void StorePlotSettingsInIsoStorage();
        void FetchPlotSettingsFromIsoStorage();

        string VisibleChromatogramsXml {
            get; 
            set;
        }
        
        // These deal with the visible state of grobs.....
        void HideAll();
        void ShowGrob(string injId, string cName);
        void ShowGrobBasedOnId(string id);
        void ShowOnlyInjectionsGrobs(string injId);
        void ShowOnlyChannelsGrobs(string channelId);

        /// <summary>
        /// The four FullAxis values are read-only and give the full extent of the plot axes.
        /// </summary>
        float FullAxisLeft {
            get;
        }

        float FullAxisRight {
            get;
        }

        float FullAxisTop {
            get;
        }

        float FullAxisBottom {
            get;
        }

        void InvalidatePlot(string interval);
    }

}
