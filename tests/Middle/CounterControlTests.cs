using ElveZa;
using NUnit.Framework;

namespace Tests.Middle
{
    /// <summary>
    /// The maintenance counters of the console (lamp hours, injections, ...): a usage bar that tells
    /// once when its value passes the threshold.
    /// </summary>
    [TestFixture]
    public class CounterControlTests
    {
        [Test]
        public void ThresholdCrossingIsRaisedOnceAndZeroDisablesIt()
        {
            MaintenanceCounterControl counter = new MaintenanceCounterControl();
            int crossed = 0;
            counter.CrossedAboveThreshold += delegate { crossed++; };

            counter.Threshold = 100;
            counter.Value = 80;
            Assert.IsTrue(counter.HasThreshold);
            Assert.AreEqual(0, crossed);

            counter.Value = 120;
            counter.Value = 130;
            Assert.AreEqual(1, crossed);

            counter.Threshold = 0;
            Assert.IsFalse(counter.HasThreshold);
            Assert.AreEqual(0, counter.Threshold);
        }
    }
}
