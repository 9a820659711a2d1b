/*
 * Holds a column's flow settings as plain fields behind the remote flow-parameter and mobile-phase
 * interfaces, with one SolventParameters object per solvent created up front. Most properties read
 * and write one field directly; MaxPressure is a second name for PressureLimit, and
 * TemperatureSetting folds the SetTemperature flag and Temperature into one value where 0 means
 * off. Defaults are a 15000 pressure limit, 23.0 temperature, column position 1, and 1.0 for
 * amount and flow ramp.
 */
using System;

namespace ElveZa
{

    public class FlowParameters : ElveZa.Remote.IFlowParameters2, ElveZa.Remote.IMobilePhase2
    {
        private String columnName = "";
        private SolventParameters[] solventParameters = null;
        private Single flowRate = 0;
        private Int32 mode = 0;
        private Single amount = 1.0F;
        private Single columnVolume = 0;
        private Single flowRamp = 1.0F;
        private Boolean pressureAlarm = false;
        private Int32 pressureLimit = 15000;
        private Boolean setTemperature = false;
        private Single temperature = 23.0F;
        private Int32 columnPosition = 1;

        #region IFlowParameters2 Members
        /// <summary>
        /// A count of zero or less leaves solventParameters null, so Solvent then returns null
        /// rather than an empty array; 4 gives four solvents, each with Percent 0 and Position 0.
        /// </summary>
        public FlowParameters(Int32 solventCount)
        {
            if (solventCount > 0)
            {
                solventParameters = new SolventParameters[solventCount];
                for (int i = 0; i < solventCount; i++)
                {
                    solventParameters[i] = new SolventParameters();
                }
            }
        }
        /// <summary>
        /// Backed by the flowRate field; no separate running rate is kept.
        /// </summary>
        public Single InitialFlowRate
        {
            get { return this.flowRate; }
            set { this.flowRate = value; }
        }

        public Int32 Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        public Single Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        public String ColumnName
        {
            get { return this.columnName; }
            set { this.columnName = value; }
        }

        public Single ColumnVolume
        {
            get { return this.columnVolume; }
            set { this.columnVolume = value; }
        }

        /// <summary>
        /// Returns the internal array itself; because it is really a SolventParameters array,
        /// storing an element of another ISolventParameters type into it throws
        /// ArrayTypeMismatchException.
        /// </summary>
        public ElveZa.Remote.ISolventParameters[] Solvent
        {
            get { return this.solventParameters; }
        }

        public Single FlowRamp
        {
            get { return this.flowRamp; }
            set { this.flowRamp = value; }
        }

        public Boolean PressureAlarm
        {
            get { return this.pressureAlarm; }
            set { this.pressureAlarm = value; }
        }

        public Int32 PressureLimit
        {
            get { return this.pressureLimit; }
            set { this.pressureLimit = value; }
        }
        public Int32 MaxPressure
        {
            get { return this.PressureLimit; }
            set { this.PressureLimit = value; }
        }

        public Boolean SetTemperature
        {
            get { return this.setTemperature; }
            set { this.setTemperature = value; }
        }

        public Single Temperature
        {
            get { return this.temperature; }
            set { this.temperature = value; }
        }
        /// <summary>
        /// Example: with SetTemperature off, reading gives 0 even if Temperature is 30; writing 0
        /// turns it off and leaves Temperature alone, while writing 40 sets Temperature but does
        /// not turn SetTemperature on.
        /// </summary>
        public Single TemperatureSetting
        {
            get { if (setTemperature == false) return 0; else return temperature; }
            set { if (value == 0) setTemperature = false; else temperature = value; }
        }

        public Int32 ColumnPosition
        {
            get { return this.columnPosition; }
            set { this.columnPosition = value; }
        }

        /// <summary>
        /// Runs from 0 to 2; Mode is a plain int and nothing here ties it to this enum.
        /// </summary>
        public enum VolumeMode
        {
            ByColumnVolumes = 0,
            ByVolume,
            ByTime
        }


        #endregion
    }
}
