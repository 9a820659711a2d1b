/*
 * Exposes one RI server COM object as its diagnostics, instrument and detector interfaces;
 * ServerLibClass creates it on construction, and every property returns that same instance.
 */
using AcquityRIServerLib;
using INSTRUMENTIFCLib;
using IDiagnosticsInterface = AcquityRIServerLib.IRIDiagnostics;
using ElveZa.V140;

namespace ElveZa
{
  public interface IServerLib
  {
    AcquityRIServerLib.IRIDiagnostics IDiag { get; }
    AcquityRIServerLib.RIServerClass RIServerClass { get; }
    INSTRUMENTIFCLib.IInstrument IInstr { get; }
    INSTRUMENTIFCLib.IDetector IDetector { get; }
  }
  
  public class ServerLibClass : IServerLib
  {
    public const string GUID_CONTROL_PANEL = "F0BE918D-7417-4da9-91CB-C603CA53ABC9";

    /// <summary>
    /// Created once per ServerLibClass and shared by all four properties; it is protected, so
    /// derived classes can reach it.
    /// </summary>
    protected RIServerClass serverClass = new RIServerClass();
    
    public IDiagnosticsInterface IDiag
    {
      get
      {
        return this.serverClass;
      }
    }
    
    public RIServerClass RIServerClass
    {
      get
      {
        return this.serverClass;
      }
    }
    
    public INSTRUMENTIFCLib.IInstrument IInstr
    {
      get
      {
        // The as cast yields null rather than throwing if the object lacks this interface.
        return this.serverClass as INSTRUMENTIFCLib.IInstrument;
      }
    }

    public INSTRUMENTIFCLib.IDetector IDetector
    {
      get
      {
        return (this.serverClass as INSTRUMENTIFCLib.IDetector);
      }
    }
  }
}
