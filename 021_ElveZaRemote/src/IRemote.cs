/*
 * Extends instrument and system interfaces from INSTRUMENTIFCLib. It adds role selection by number
 * or name, ICS status, per-instrument status detail, property XML and exclusivity checks, and
 * groups three instrument interfaces behind one object.
 */
using INSTRUMENTIFCLib;

namespace ElveZa.Remote
{
    public interface IInstrumentBase2 : IInstrumentBase
    {
        string RoleRoot { get; set; }
        string RoleID { get; set; }
        string RoleName { get; set; }
        int RoleIndex { get; set; }
        int RoleCount { get; set; }
        void ApplyRole(int roleNumber);
        void ApplyRole(string roleName);
    }

    public interface IInstrumentBase3 : IInstrumentBase2, IInstrumentBase
    {
        string IcsStatus { get; }
    }

    public interface IInstrumentInterfaces
    {
        IInstrument2 InstrumentInterface { get; }
        IDetector DetectorInterface { get; }
        IAutoSampler AutosamplerInterface { get; }
    }

    public interface IRemoteSystem2 : IRemoteSystem
    {
        string GetStatusDetail(string instrument);
        bool SetProperty(string instrument, string propertyXml);
        bool IsInstrumentExclusive(string instrument);
        bool IsAnyInstrumentExclusive { get; }
    }

    /// <summary>
    /// Values run from Idle (0) to TransientWindowsConnection (7), and None (3) is a distinct
    /// value, not an alias of Idle.
    /// </summary>
    public enum ExclusiveOperationState { Idle, Armed, Running, None, Pending, Executing, ExclusiveWindowsConnection, TransientWindowsConnection };
}
