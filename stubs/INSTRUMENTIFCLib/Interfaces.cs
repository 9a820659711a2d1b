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
        // PDA
        /// <summary>
        /// Arms the instrument for a run of the given length (minutes), waiting for an external trigger when asked.
        /// </summary>
        void EnableRun(sbyte waitForExternalTrigger, float runTime);
        void TriggerMethod();
        void GetStatus(out _InstrStatus status, out sbyte isExclusive);
    }

    public interface IInstrument2 : IInstrument
    {
        void SetSystemComponents(string systemName, string machineName, int count, string[] instruments);
        void AtMethodConditions(out sbyte atConditions);
        void GetErrorInfo(out int count, out System.IntPtr errorInfo);
        string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType);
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
        // PDA
        /// <summary>
        /// The number of data channels the method XML gives (null: the method set up last).
        /// </summary>
        void GetChannels(string methodXml, out int count, out System.IntPtr channels);
        /// <summary>
        /// Copies up to numberOfBytes bytes of the channel's data into data; numberOfBytes becomes the count copied.
        /// </summary>
        void GetData(uint channel, ref int numberOfBytes, byte[] data);
        void SpecifyChannels(int count, ref _InstrChannelEnableRange range);
    }

    public interface IAutoSampler
    {
        void GetBedLayout(out string bedLayoutXml);
        void SetBedLayout(string bedLayoutXml);
        void DrawSample(_InstrSampleInjection source, int flags, _InstrSampleInjection destination);
    }

    public interface IConsoleSupport
    {
        void GetConfigurationDetail(out string configurationXml);
    }
}
