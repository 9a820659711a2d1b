/*
 * Holds one solvent's percent and position as plain read/write values behind the remote
 * ISolventParameters interface, both starting at 0.
 */
using System;

namespace ElveZa
{
    public class SolventParameters : ElveZa.Remote.ISolventParameters
    {
        private Single percent = 0;
        private Int32 position = 0;

        #region ISolventParameters Members public Single Percent

        public SolventParameters()
        {
        }

        public Single Percent
        {
            get { return this.percent; }
            set { this.percent = value; }
        }
        public Int32 Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        #endregion
    }
}
