/*
 * Holds an array of MSSpectrum slots sized at construction, plus intensity, mass and time bounds.
 * The bound setters widen rather than overwrite: a bound that is NaN takes the first value set,
 * and after that only a smaller minimum or larger maximum replaces it. Callers can therefore feed
 * every spectrum's values in any order.
 */
using System;

namespace ElveZa.TalriLia
{
    public class MS3D
    {
        /// <summary>
        /// NaN marks a bound that has no value yet.
        /// </summary>
        protected float minIntensity = float.NaN;
        protected float maxIntensity = float.NaN;
        protected float minMass = float.NaN;
        protected float maxMass = float.NaN;
        protected float minTime = float.NaN;
        protected float maxTime = float.NaN;

        public MSSpectrum[] spectra;

        public MS3D(int numSpectra)
        {
            minIntensity = maxIntensity = minMass = maxMass = minTime = maxTime = float.NaN;
            // The slots start null, and the constructor does not fill them.
            spectra = new MSSpectrum[numSpectra];
        }
        public float MinIntensity
        {
            get { return minIntensity; }
            // Example: setting 5, then 3, then 8 leaves 3.
            set { minIntensity = float.IsNaN(minIntensity) ? value : Math.Min(minIntensity, value); }
        }
        public float MaxIntensity
        {
            get { return maxIntensity; }
            set { maxIntensity = float.IsNaN(maxIntensity) ? value : Math.Max(maxIntensity, value); }
        }
        public float MinMass
        {
            get { return minMass; }
            set { minMass = float.IsNaN(minMass) ? value : Math.Min(minMass, value); }
        }
        public float MaxMass
        {
            get { return maxMass; }
            set { maxMass = float.IsNaN(maxMass) ? value : Math.Max(maxMass, value); }
        }
        public float MinTime
        {
            get { return minTime; }
            set { minTime = float.IsNaN(minTime) ? value : Math.Min(minTime, value); }
        }
        public float MaxTime
        {
            get { return maxTime; }
            set { maxTime = float.IsNaN(maxTime) ? value : Math.Max(maxTime, value); }
        }
    } //Class
} //Namespace
