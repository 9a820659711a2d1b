/*
 * Holds one server object and exposes it through several interfaces. Each property returns the
 * same instance. IInstr and IDetector return null if it does not implement that interface.
 */
using AcquityRIServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
  public class ServerLibClass : IServerLib
  {
    public const string GUID_CONTROL_PANEL = "F0BE918D-7417-4da9-91CB-C603CA53ABC9";

    public IRIDiagnostics IDiag
    {
      get
      {
        return serverClass;
      }
    }

    public RIServerClass RIServerClass
    {
      get
      {
        return serverClass;
      }
    }

    public IInstrument IInstr
    {
      get
      {
        return serverClass as IInstrument;
      }
    }

    public IDetector IDetector
    {
      get
      {
        return serverClass as IDetector;
      }
    }

    protected RIServerClass serverClass = new RIServerClass();
  }
}
