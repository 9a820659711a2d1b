/*
 * Exposes role settings and role-application commands of a remote instrument on top of the cached
 * remote adapter. Role properties read through GetValue and write through TriggerPropertySet.
 * OnInitialize keeps the remote as IInstrumentBase2, and both ApplyRole overloads queue their call
 * through QueueBackgroundTask. The failure delegate of each queued call logs the exception with
 * the role that was requested.
 */
using System;

namespace ElveZa
{
    /// <summary>
    /// CachedRemoteAdapter2 adds the IInstrumentBase2 interface to the CachedRemoteAdapter.
    /// </summary>
    public class CachedRemoteAdapter2 : CachedRemoteAdapter, Remote.IInstrumentBase2
    {

        /// <summary>
        /// Null until OnInitialize runs, and stays null when the remote passed in does not
        /// implement IInstrumentBase2, because the as-cast yields null instead of throwing.
        /// </summary>
        private Remote.IInstrumentBase2 iRemote2 = null;

        protected override void OnInitialize(Remote.IInstrumentBase iRemote)
        {
            iRemote2 = iRemote as Remote.IInstrumentBase2;
        }

        /// <summary>
        /// Gets/Sets the Roles Configuration file
        /// </summary>
        [RegularUpdate]
        public string RoleRoot
        {
            get
            {
                return GetValue<string>("RoleRoot");
            }
            set
            {
                TriggerPropertySet(value);
            }
        }

        /// <summary>
        /// Gets/Sets the current Role
        /// </summary>
        [RegularUpdate]
        public string RoleID
        {
            get
            {
                // Unlike the other role properties, this getter uses the GetValue overload that
                // takes no key string.
                return GetValue<string>();
            }

            set
            {
                TriggerPropertySet(value);
            }
        }

        /// <summary>
        /// Gets the current RoleName
        /// </summary>
        [RegularUpdate]
        public string RoleName
        {
            get
            {
                return GetValue<string>("RoleName");
            }

            set
            {
                TriggerPropertySet(value);
            }
        }

        /// <summary>
        /// Gets the current RoleIndex
        /// </summary>
        [RegularUpdate]
        public int RoleIndex
        {
            get
            {
                return GetValue<int>("RoleIndex");
            }
            set
            {
                TriggerPropertySet(value);
            }
        }

        /// <summary>
        /// Gets the current RoleCount
        /// </summary>
        [RegularUpdate]
        public int RoleCount
        {
            get
            {
                return GetValue<int>("RoleCount");
            }
            set
            {
                TriggerPropertySet(value);
            }
        }

        /// <summary>
        /// Applies a role.
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            // The role number is boxed as the task state and unboxed with (int)state in both
            // delegates, so the state must stay an int. The failure delegate gets the same value,
            // so the logged message names the role that could not be applied.
            QueueBackgroundTask(delegate(object state)
            {
                iRemote2.ApplyRole((int)state);
            },
            roleNumber,
            delegate(object state, Exception ex)
            {
                TraceLog.WriteException(ex, string.Format("Could not ApplyRole: {0} on the server.", (int)state));
            },
            roleNumber);

        }

        /// <summary>
        /// Applies a role set.
        /// </summary>
        public void ApplyRole(string roleName)
        {
            // Same pattern as the numeric overload, with the role name carried as string state and
            // cast back with (string)state.
            QueueBackgroundTask(delegate(object state)
            {
                iRemote2.ApplyRole((string)state);
            },
            roleName,
            delegate(object state, Exception ex)
            {
                TraceLog.WriteException(ex, string.Format("Could not ApplyRole: {0} on the server.", (string)state));
            },
            roleName);
        }


    }
}
