/*
 * Defines the remoting contract a client uses to drive the remote instrument: it reads status
 * properties, sets flow and valves, primes, runs leak tests and diagnostics, and reads or writes
 * configuration. Methods marked one-way return to the caller at once without waiting for the
 * server, so their failures never reach the caller. The bool-returning methods and those with out
 * parameters are full round trips whose results the caller waits for. IRemoteISM2 repeats four
 * members as a separate, unrelated interface.
 */
using System.Runtime.Remoting.Lifetime;

using ElveZa.Remote;

namespace MisaFen
{
    public interface IRemoteISM : IInstrumentBase2
    {

        bool HasIntelligentIntakeValve { get; }
        bool HasDegasser { get; }
        string PumpName { get; }
        string PumpConfig { get; }
        string PumpStatusXml { get; }
        bool IsPumpPriming { get; }
        bool IsSealWashPumpPriming { get; }
        bool IsInterruptableFunction { get; }
        string PumpIcsStatus { get; }

        /// <summary>
        /// One-way: the call returns before the flow is applied and no error comes back, while the
        /// seven-argument overload below waits for the server.
        /// </summary>
        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD);
        bool StopPump();

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES position);

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void PrimePump(float duration, bool[] solventA, bool primeSealWash);
        
        bool SupportsSystemLeakTest();

        bool PerformLeakTest(float accTargetPressure, ServerLibEnum.ISM_SOLVENTS solvent, ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition, float primeMinutes, ServerLibEnum.ISM_LEAK_TEST_END_POINTS endPoint, int testRetriesMax);
	
        /// <summary>
        /// The bool is the call's outcome and the XML arrives in resultsXml; because of the out
        /// parameter this must run as a full round trip, never one-way.
        /// </summary>
        bool GetLeakTestResults(out string resultsXml);

        bool TellSMToExitDiagnosticMode();

        bool RunWashPlungersDiagnostic();

        bool GetNoFlowShutdownConfiguration(out int timeLimit);
        bool SetNoFlowShutdownConfiguration(int timeLimit);

        bool GetAutomaticPrimeConfiguration(out float flowRate, out float timePerSolvent);
        bool SetAutomaticPrimeConfiguration(float flowRate, float timePerSolvent);

        bool SetGPV(ServerLibEnum.ISM_SOLVENTS valveToOpen);
        bool SetClockTime(uint time);

        bool SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS valve, int position);

        bool PerformSystemLeakTest(float setPressure, bool pumpChecked);
        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void MovePlunger(ServerLibEnum.ISM_PLUNGERS plunger, ServerLibEnum.ISM_PLUNGER_DIRECTIONS plungerDirection);

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void EnableLeakDetector(bool enable);

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void ResetPump();

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void AbortPump();

        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void SetLitersPumpedThreshold(float threshold);
        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void SetLitersPumped(float liters);
        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void SetSealWash(bool bOn);
        bool GetDiagnosticData(out string resultsXml);
        bool SetSerialNumber(string serialNumber);
        [System.Runtime.Remoting.Messaging.OneWayAttribute()]
        void ResetNVRam();
        string WPCRoleName(int roleNumber);
        void SetWPCRoleName(int roleNumber, string roleName);
        string DefaultRoleName
        {
            get;
        }
        bool IsError
        {
            get;
        }

        bool IsInitializing
        {
            get;
        }

        bool SetRole(ServerLibEnum.ISM_ROLES role);

        bool SetFlowRampRate(float flowRampRate);

        bool SetHighPressureLimit(float highPressureLimit);

        /// <summary>
        /// Unlike the five-argument overload, this one is not one-way, so the caller blocks until
        /// the server returns and sees any exception.
        /// </summary>
        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure);

        /// <summary>
        /// These setters report nothing back, whereas SetHighPressureLimit and SetFlowRampRate
        /// above return a bool.
        /// </summary>
        float HighPressureLimit { get; set; }
        float FlowRampRate { get; set; }

    }

    /// <summary>
    /// Not derived from IRemoteISM; because its members have the same signatures, one class
    /// implementing both satisfies them with single members.
    /// </summary>
    public interface IRemoteISM2
    {

        bool IsInitializing
        {
            get;
        }

        bool SetRole(ServerLibEnum.ISM_ROLES role);

        bool SetFlowRampRate(float flowRampRate);

        bool SetHighPressureLimit(float highPressureLimit);
    }
}
