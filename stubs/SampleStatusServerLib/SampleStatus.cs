// Stand-in for the acquisition program's sample-status COM library (SampleStatusServerLib): the objects its
// access object passes with the sample-queue events (status change, start time, inserted batch, queue snapshot).
using System.Collections;
using System.Collections.Generic;

namespace SampleStatusServerLib
{
    public enum SAMPLE_STATUS
    {
        SAMPLE_WAITING,
        SAMPLE_ACQUIRING,
        SAMPLE_COMPLETED_WITH_DATA,
        SAMPLE_COMPLETED_WITHOUT_DATA,
        SAMPLE_FAILED,
    }

    public class ChangeStatus
    {
        public ChangeStatus(int sampleID, SAMPLE_STATUS status) { SampleID = sampleID; SampleStatus = status; }
        public int SampleID { get; private set; }
        public SAMPLE_STATUS SampleStatus { get; private set; }
    }

    public class SampleStartTime
    {
        public SampleStartTime(int sampleID) { SampleID = sampleID; StartTime = System.DateTime.Now; }
        public int SampleID { get; private set; }
        public System.DateTime StartTime { get; private set; }
    }

    public class SampleInfo
    {
        public SampleInfo(int uniqueSampleID) { UniqueSampleID = uniqueSampleID; }
        public int UniqueSampleID { get; private set; }
    }

    /// <summary>The samples of one batch and the user who submitted it.</summary>
    public class BatchInfo : IEnumerable
    {
        readonly List<SampleInfo> samples = new List<SampleInfo>();
        public BatchInfo(string ownerName, IEnumerable<int> sampleIDs)
        {
            OwnerName = ownerName;
            foreach (int id in sampleIDs)
                samples.Add(new SampleInfo(id));
        }
        public string OwnerName { get; private set; }
        public IEnumerator GetEnumerator() { return samples.GetEnumerator(); }
    }

    /// <summary>The batches waiting in the acquisition queue.</summary>
    public class QueueSnapshot : IEnumerable
    {
        readonly List<BatchInfo> batches = new List<BatchInfo>();
        public QueueSnapshot(IEnumerable<BatchInfo> batches) { this.batches.AddRange(batches); }
        public IEnumerator GetEnumerator() { return batches.GetEnumerator(); }
    }
}
