// Stand-in for the W2998 PDA detector's COM server library (W2998ServerLib), written from the calls the
// W2998 PDA driver (092) makes: the same photodiode-array detector as the AcquityPDAServerLib stand-in
// (state, status to the collator, configuration), with the W2998 server's shutter positions and
// calibration types. Shutter positions: the light path through the solvent (no filter), the source's
// own (erbium) filter, closed (unknown position: dark), or left to the detector's logic (unchanged).
using System;
using AcquityPDAServerLib;

namespace W2998ServerLib
{
    public enum _ShutterPosition
    {
        SHUTPOSITIONUNKNOWN,
        SHUTPOSITIONLOGIC,
        SHUTPOSITIONSOLVENT,
        SHUTPOSITIONSOURCE,
    }

    public enum _CalibrationType
    {
        CALEMPTY,
        CALINITIAL,
        CALUNKNOWN,
    }

    /// <summary>
    /// The W2998 detector's own commands.
    /// </summary>
    public interface IW2998Diagnostics
    {
        void SetLamp(sbyte on);
        void Autozero();
        void CancelAutoZero(int channel);
        void ChangeLamp(ref string serialNumber, float month, float day, float year);
        void GetCalibrationConstants(out float lambda1, out float lambda512, out _CalibrationType calType);
        void SetCalibrationConstants(float lambda1, float lambda512, _CalibrationType calType);
        void GetCalibrationResults(out string resultsXml);
        void GetVerifyCalibrationResults(out string resultsXml);
        string GetContext();
        void GetDiagnosticData(out string resultsXml);
        void GetFullWavelenList(out Array wavelengths);
        void GetLampHistory(out string lampState, out string goodIgnitions, out string totalIgnitions, out Array history);
        void GetSampleScanResults(out string resultsXml);
        void GetScanData(out Array wavelength, out Array absorbance);
        void MinimizeInitialization();
        void PerformCalibration();
        void PerformVerifyCalibration();
        void PerformNoiseAndDriftDiagnostic();
        void PerformSampleScan(float startWavelength, float endWavelength, float scanRate);
        void PerformZeroScan(float startWavelength, float endWavelength, float scanRate);
        void ReadEnergy(out Array energy, float exposureTime, _ShutterPosition position);
        void SetShutterPosition(_ShutterPosition position);
        void ResetInstrument();
        void ResetNVRam();
        void SetLampHoursThreshold(float threshold);
        void SetLeakDetectConfig(sbyte enable, int index);
        void SetSerialNumber(string serialNumber);
        void SetSwitchState(int sw, sbyte on);
        void VisualID(int seconds);
        void SetTemperatureControllerSetting(int setting);
        void GetTemperatureControllerSetting(out int setting);
        void SetLampMemDevRequired(sbyte required);
        void GetLampMemDevRequired(out sbyte required);
        void SetFlowCellMemDevRequired(sbyte required);
        void GetFlowCellMemDevRequired(out sbyte required);
    }

    /// <summary>
    /// The W2998 server object.
    /// </summary>
    public class W2998ServerClass : PDAServerClass, IW2998Diagnostics
    {
        // The PDA stand-in's filter positions (0 erbium, 1 shutter, 2 open) of each W2998 position; -1: unchanged.
        static readonly int[] positions = { 1, -1, 2, 0 };

        public void GetCalibrationConstants(out float lambda1, out float lambda512, out _CalibrationType calType)
        {
            int type;
            GetCalibrationConstants(out lambda1, out lambda512, out type);
            calType = (_CalibrationType)type;
        }

        public void SetCalibrationConstants(float lambda1, float lambda512, _CalibrationType calType)
        {
            SetCalibrationConstants(lambda1, lambda512, (int)calType);
        }

        public void ReadEnergy(out Array energy, float exposureTime, _ShutterPosition position)
        {
            int p = positions[(int)position];
            ReadEnergy(out energy, exposureTime, p < 0 ? FilterPosition : p);
        }

        public void SetShutterPosition(_ShutterPosition position)
        {
            int p = positions[(int)position];
            if (p >= 0)
                SetShutterPosition(p);
        }
    }
}
