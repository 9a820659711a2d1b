/*
 * Defines a remoting contract for sending flow settings and for reading or setting pressure limit
 * and ramp rate.
 */
namespace MisaFen
{
    public interface IRemoteISM3
    {
        /// <summary>
        /// OneWay makes the call return at once, so the caller receives no result or server-side
        /// exception.
        /// </summary>
        [System.Runtime.Remoting.Messaging.OneWay()] void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure);
        float HighPressureLimit { get; set; }
        float FlowRampRate { get; set; }
    }
}
