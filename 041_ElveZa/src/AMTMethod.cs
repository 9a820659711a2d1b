/*
 * Collects one set of method parameters per instrument and reports when the setup is complete. The
 * constructor takes a table of players keyed by instrument id and seeds a null entry for each key
 * through Clear. Add stores parameters under an id and then checks IsFull. If every
 * automation-enabled instrument has parameters, the state becomes Ready and SetupReady fires;
 * otherwise the state becomes Collating. A single lock object guards both the state and the table,
 * and SetupReady is raised while that lock is held, so handlers run inside it.
 */
using System;
using System.Collections;
using ElveZa.Remote;

namespace ElveZa
{
    public class AMTMethod
    {
        #region States

        /// <summary>
        /// Of these values, Clear and the constructor set only Initial, and Add sets only Collating
        /// and Ready; any other value comes in through the State setter.
        /// </summary>
        public enum MethodState
        {
            Initial,
            Collating,
            Ready,
            Transitioning,
            Running,
            Function,
            Busy,
            Waiting,
            Error,
            Idle,
            Start,
            Work,
            Reset
        };

        #endregion

        #region Members

        /// <summary>
        /// Raised from Add on the adding thread while the lock is held; another thread that reads
        /// State from a handler blocks until the handler returns.
        /// </summary>
        public event SetupReadyEventHandler SetupReady;
        /// <summary>
        /// Players keyed by instrument id; a player counts as enabled only when it is an IRemoteAMT
        /// that reports automation enabled.
        /// </summary>
        private Hashtable instrumentList = null;
        /// <summary>
        /// Method parameters keyed by instrument id; a null value means no parameters have been
        /// given yet.
        /// </summary>
        private Hashtable methodList = null;
        private object lockObject = new Object();
        private MethodState state = MethodState.Initial;

        #endregion

        #region Constructors

        public AMTMethod(Hashtable players)
        {
            instrumentList = players;
            // The capacity matches the player count; Clear then adds a null entry for every
            // player, so IsFull sees each instrument from the start instead of an empty table that
            // would count as full.
            methodList = new Hashtable(players.Keys.Count);
            Clear();
        }

        #endregion

        #region Events

        private void OnSetupReady(object sender, EventArgs e)
        {
            if (SetupReady != null)
            {
                SetupReady(this, e);
            }
        }

        #endregion

        #region Properties

        public Hashtable Instruments
        {
            get { return instrumentList; }
        }

        public MethodState State
        {
            get
            {
                lock (lockObject)
                {
                    return state;
                }
            }
            set
            {
                lock (lockObject)
                {
                    state = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets the state to Initial and nulls each player's entry; ids added through Add that
        /// are not players keep their values.
        /// </summary>
        public void Clear()
        {
            lock (lockObject)
            {
                state = MethodState.Initial;

                foreach(String instrument in instrumentList.Keys)
                {
                    // Initially all instruments have empty methods
                    methodList[instrument] = null;
                }
            }
        }

        /// <summary>
        /// Always returns true. Unknown ids are stored too, but IsFull ignores them because
        /// IsAutomationEnabled returns false for them.
        /// </summary>
        public bool Add(String instrumentId, SetupMethodParameters methodParams)
        {
            lock (lockObject)
            {
                methodList[instrumentId] = methodParams;

                // The lock is reentrant on the same thread, so IsFull can take it again inside
                // Add.
                if (IsFull)
                {
                    state = MethodState.Ready;
                    OnSetupReady(this, new EventArgs());
                }
                else
                    state = MethodState.Collating;

                return true;
            }
        }

        /// <summary>
        /// Replaces an entry without changing the state or raising SetupReady; both flags are false
        /// and the extra parameters are null.
        /// </summary>
        public void SetMethodParams(String instrumentId, IAutomationBase ab, String xml)
        {
            lock (lockObject)
            {
                methodList[instrumentId] = new SetupMethodParameters(ab, xml, false, false, null);
            }
        }

        /// <summary>
        /// Returns null for an id that has no parameters yet or is not in the table.
        /// </summary>
        public SetupMethodParameters MethodParams(String instrumentId)
        {
            lock (lockObject)
            {
                return (SetupMethodParameters)methodList[instrumentId];
            }
        }

        /// <summary>
        /// Only enabled instruments are checked. For example, with A enabled and B disabled,
        /// setting A alone makes the table full. If no instrument is enabled, the result is true.
        /// </summary>
        public bool IsFull
        {
            get
            {
                lock (lockObject)
                {       
                    // State is full when all enabled instruments have method filenames
                    foreach(String instrument in methodList.Keys)
                        if(IsAutomationEnabled(instrument))
                        {
                            if (methodList[instrument] == null)
                                return false;
                        }

                    return true;
                }
            }
        }

        /// <summary>
        /// True when the table is null or when every value is null, whether or not the instrument
        /// is enabled.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                lock (lockObject)
                {       
                    // State is empty when all instruments do not have any method filename
                    if (methodList != null)
                        foreach (SetupMethodParameters method in methodList.Values)
                            if (method != null)
                                return false;

                    return true;
                }
            }
        }

        /// <summary>
        /// Scans the player keys for an exact string match. It returns false when the id is absent
        /// or when its player is not an IRemoteAMT.
        /// </summary>
        private bool IsAutomationEnabled(String id)
        {
            lock (lockObject)
            {
                foreach (String instrument in instrumentList.Keys)
                {
                    if(instrument == id)
                    {
                        IRemoteAMT ir = instrumentList[instrument] as IRemoteAMT;

                        if (ir != null)
                            return ir.IsAutomationEnabled();
                    }
                }

                return false;
            }
        }

        #endregion

        #region Delegates

        public delegate void SetupReadyEventHandler(object sender, EventArgs e);

        #endregion
    }
}
