namespace ElveZa 
{
    using System;
    using System.Windows.Forms;
    using ElveZa.Utilities;
    using ElveZa.Applications.Automation.Remoting;

    ///<summary>
    /// Args of Shutdown/Standby/Log Timer events 
    ///</summary>
    public class IdleTimerEventArgs : EventArgs
    {
        /// <summary>
        /// Whole seconds before trigger
        /// </summary>
        public UInt32 countdownSecs = 0;

        ///<summary>
        /// A timer event
        ///</summary>
        ///<param name="countdown">seconds before the trigger: 0==event triggered</param>
        public IdleTimerEventArgs(UInt32 countdown)
        {
            // A countdown of 0 means the event has triggered. Higher values are whole seconds
            // still to go.
            countdownSecs = countdown;
        }
    }

    ///<summary>
    /// Args containing time a scheduled event is due
    ///</summary>
    public class ScheduleEventArgs : IdleTimerEventArgs
    {
        ///<summary>
        /// Time a scheduled event is due
        ///</summary>
        public DateTime trigger;

        ///<summary>
        /// Standard Idle Event Args plus the time
        ///</summary>
        ///<param name="countdown">seconds before the trigger: 0==event triggered this 2nd</param>
        ///<param name="dt">time of our next scheduled trigger</param>
        public ScheduleEventArgs(UInt32 countdown, DateTime dt) : base(countdown)
        {
            // The due time travels with the countdown, so one event carries both.
            trigger = dt;
        }
    }


}
