/*
 * Polls one registry key on a background thread and raises RegChanged whenever a text snapshot of
 * it differs from the previous snapshot. The constructor splits the path into a hive and a subkey.
 * Start creates the thread, which takes a snapshot, then waits PollInterval milliseconds and takes
 * another, repeating until stopEvent is set. Stop and Dispose set stopEvent and join the thread.
 * Handlers run on the monitor thread, and a change that is undone within one interval raises
 * nothing.
 */
using System;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace RegistryUtils
{
    /// <summary>
    /// Watches one registry key ("HKEY_CURRENT_USER\Software\...") and raises RegChanged when what
    /// RegChangeNotifyFilter names changes: its subkeys (Key) or its values (Value). The key is read
    /// again every PollInterval milliseconds on a thread of its own.
    /// </summary>
    public class RegistryMonitor : IDisposable
    {
        public event EventHandler RegChanged;

        private readonly RegistryKey hive;
        private readonly string subKey;
        /// <summary>
        /// Only the Key and Value bits change what Snapshot reads; Attribute and Security have no
        /// effect on it.
        /// </summary>
        private RegChangeNotifyFilter filter = RegChangeNotifyFilter.Key | RegChangeNotifyFilter.Attribute |
                                               RegChangeNotifyFilter.Value | RegChangeNotifyFilter.Security;
        private Thread thread;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// Read again before every wait, so a new value takes effect once the current wait ends.
        /// </summary>
        public int PollInterval = 500;

        public RegistryMonitor(string name)
        {
            // Example: "HKEY_CURRENT_USER\Software\X" gives the hive name "HKEY_CURRENT_USER" and
            // the subKey "Software\X". A name with no backslash gives an empty subKey. name must
            // not be null.
            int slash = name.IndexOf('\\');
            string hiveName = slash < 0 ? name : name.Substring(0, slash);
            subKey = slash < 0 ? string.Empty : name.Substring(slash + 1);
            switch (hiveName.ToUpperInvariant())
            {
                case "HKEY_CURRENT_USER": hive = Registry.CurrentUser; break;
                case "HKEY_LOCAL_MACHINE": hive = Registry.LocalMachine; break;
                case "HKEY_CLASSES_ROOT": hive = Registry.ClassesRoot; break;
                case "HKEY_USERS": hive = Registry.Users; break;
                case "HKEY_CURRENT_CONFIG": hive = Registry.CurrentConfig; break;
                default: throw new ArgumentException("Unknown registry hive: " + hiveName, "name");
            }
        }

        public RegChangeNotifyFilter RegChangeNotifyFilter
        {
            get { return filter; }
            set { filter = value; }
        }

        public bool IsMonitoring
        {
            get { return thread != null; }
        }

        public void Start()
        {
            lock (this)
            {
                if (thread != null)
                    return;
                // Clears a stop signal left by an earlier Stop; without this the new thread would
                // find the event set and quit at once.
                stopEvent.Reset();
                thread = new Thread(Monitor);
                thread.IsBackground = true;
                thread.Name = "RegistryMonitor " + subKey;
                thread.Start();
            }
        }

        public void Stop()
        {
            lock (this)
            {
                if (thread == null)
                    return;
                stopEvent.Set();
                // Waits for the current poll and any running RegChanged handler to finish.
                // Clearing thread afterwards lets Start run again.
                thread.Join();
                thread = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Monitor()
        {
            // This first snapshot is the baseline, so the key's state at start raises no event.
            string last = Snapshot();
            // WaitOne returns true as soon as stopEvent is set, which ends the loop; a timeout
            // returns false and another poll follows.
            while (!stopEvent.WaitOne(PollInterval))
            {
                string now = Snapshot();
                if (now != last)
                {
                    last = now;
                    // Copying the handler to a local means a handler removed on another thread
                    // between the check and the call cannot leave it null.
                    EventHandler handler = RegChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The parts of the key the filter names, as text; an absent key reads as empty.</summary>
        private string Snapshot()
        {
            StringBuilder text = new StringBuilder();
            using (RegistryKey key = hive.OpenSubKey(subKey))
            {
                if (key == null)
                    return string.Empty;
                if ((filter & RegChangeNotifyFilter.Key) != 0)
                    foreach (string name in key.GetSubKeyNames())
                        text.Append("K:").Append(name).Append('\n');
                if ((filter & RegChangeNotifyFilter.Value) != 0)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        object value = key.GetValue(name);
                        string[] list = value as string[];
                        // Multi-strings are joined with NUL and byte arrays are written as Base64,
                        // so their contents rather than a type name enter the comparison. For
                        // example, {"a","b"} under name x gives "V:x=a\0b".
                        text.Append("V:").Append(name).Append('=')
                            .Append(list != null ? string.Join("\0", list) : value is byte[] ? Convert.ToBase64String((byte[])value) : Convert.ToString(value))
                            .Append('\n');
                    }
                }
            }
            return text.ToString();
        }
    }
}
