// Stand-in for the interfaces of the instrument-interface COM type library (INSTRUMENTIFCLib),
// written from the calls the drivers, the server and ElveZa.Remote make. The instrument servers
// (the *ServerLib stand-ins) implement them.
namespace INSTRUMENTIFCLib
{
    public interface IInstrument
    {
        /// <summary>
        /// Connects the server object to the instrument with the given id.
        /// </summary>
        void Identify(string instrumentId, int timeout);
        void RequestExclusive(string client, out sbyte granted);
        void ReleaseExclusive();
        /// <summary>
        /// The configuration XML, packed two ASCII bytes per UTF-16 character.
        /// </summary>
        void GetConfiguration(out string configuration);
        void GetStatusDetail(out _InstrStatus status, out sbyte activity, out string statusXml);
        void Stop(_InstrStopType stopType);
        void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml);
        void RetrieveMethod(out string methodXml);
        void RunFunctions(string functionsXml);
    }

    public interface IInstrument2 : IInstrument
    {
    }

    public interface IInstrument3 : IInstrument2
    {
        /// <summary>
        /// Sets instrument properties given as &lt;SetProperty&gt;&lt;Property name=".."&gt;value&lt;/Property&gt;&lt;/SetProperty&gt;.
        /// </summary>
        void SetProperty(string propertyXml);
    }

    public interface IDetector
    {
        void SetLamp(bool on);
    }

    public interface IAutoSampler
    {
        void GetBedLayout(out string bedLayoutXml);
        void SetBedLayout(string bedLayoutXml);
    }

    public interface IConsoleSupport
    {
        void GetConfigurationDetail(out string configurationXml);
    }
}
