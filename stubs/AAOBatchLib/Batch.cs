// Stand-in for the acquisition program's batch COM library (AAOBatchLib): one batch object that serves
// the three batch interfaces the AAO service (001) reads through, holding the samples it was built with.
using System.Collections.Generic;

namespace AAOBatchLib
{
    public interface IAAO_BatchObj
    {
        string BatchName { get; }
        int TotalNumSamples { get; }
    }

    /// <summary>Samples are addressed by set and sample, both one-based.</summary>
    public interface IAAO_BatchSampleObj
    {
        string get_SamplePosition(int set, int sample);
        float get_InjectionVolume(int set, int sample);
        string get_PlateCode(int set, int sample);
        string get_PlatePosition(int set, int sample);
    }

    public interface IAAO_BatchSetObj
    {
    }

    public class AAO_BatchObjClass : IAAO_BatchObj, IAAO_BatchSampleObj, IAAO_BatchSetObj
    {
        /// <summary>One sample of the batch's single set.</summary>
        public class Sample
        {
            public string Position;
            public float Volume;
            public string PlateCode;
            public string PlatePosition;
        }

        readonly string name;
        readonly List<Sample> samples = new List<Sample>();

        public AAO_BatchObjClass(string name, IEnumerable<Sample> samples)
        {
            this.name = name;
            this.samples.AddRange(samples);
        }

        public string BatchName { get { return name; } }
        public int TotalNumSamples { get { return samples.Count; } }

        public string get_SamplePosition(int set, int sample) { return Get(set, sample).Position; }
        public float get_InjectionVolume(int set, int sample) { return Get(set, sample).Volume; }
        public string get_PlateCode(int set, int sample) { return Get(set, sample).PlateCode; }
        public string get_PlatePosition(int set, int sample) { return Get(set, sample).PlatePosition; }

        Sample Get(int set, int sample)
        {
            // One set only; an index outside the batch throws, as a COM call with a bad index fails.
            if (set != 1)
                throw new System.ArgumentOutOfRangeException("set");
            return samples[sample - 1];
        }
    }
}
