// Stand-in for the instrument-interface COM type library (INSTRUMENTIFCLib): the structures and
// enumerations the instrument system (044) reads back from the instruments, written from its calls.
using System.Runtime.InteropServices;

namespace INSTRUMENTIFCLib
{
    public enum _eInstrAlarmLevel
    {
        InstrAlarm_INFO,
        InstrAlarm_WARNING,
        InstrAlarm_ERROR,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _InstrErrorInfo
    {
        public _eInstrAlarmLevel level;
        [MarshalAs(UnmanagedType.BStr)] public string text;
    }

    /// <summary>The form of a channel's data (GetData): the service of the access object reads it by these names.</summary>
    public enum _eInstrDataType
    {
        InstrData_Undefined,
        InstrData_2D_Uniform,
        InstrData_2D_Sparse,
        InstrData_3D_Uniform,
        InstrData_3D_Sparse,
    }

    /// <summary>A data channel as an instrument describes it (GetChannels); its texts are wide-character strings
    /// (Mono marshals no BSTR fields).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _InstrChannel
    {
        public uint number;
        [MarshalAs(UnmanagedType.LPWStr)] public string displayName;
        [MarshalAs(UnmanagedType.LPWStr)] public string description;
        public _eInstrDataType dataType;
        public int bXIsRate;
        public float samplingIntervalX;
        public float samplingIntervalZ;
        public float integrationScale;
        public int bDiscrete;
        public float startZ;
        public float endZ;
        [MarshalAs(UnmanagedType.LPWStr)] public string unitsX;
        [MarshalAs(UnmanagedType.LPWStr)] public string unitsY;
        [MarshalAs(UnmanagedType.LPWStr)] public string unitsZ;
    }

    public enum _InstrPrintType
    {
        InstrPrint_text,
        InstrPrint_html,
        InstrPrint_xml,
    }

    /// <summary>A vial and the volume drawn from or into it (IAutoSampler.DrawSample).</summary>
    public struct _InstrSampleInjection
    {
        public float volume;
        [MarshalAs(UnmanagedType.BStr)] public string sampleLocation;
    }
}
