// Stand-in for an instrument system's inject-start line (the contact closure the sample manager gives the
// system's instruments when it injects), with the arming of a run every device stand-in shares: armed for a run
// with run-time control (EnableRun(1, runTime)), an instrument reports InstrStatus_Injecting, the state the
// instrument system's Run waits for before it injects; at the inject start (the sample manager's DrawSample) or
// at its own TriggerMethod, it acquires (InstrStatus_Acquiring) for the run time, then reports its own state
// again. A run time of 0 is the RunTime of the instrument's set-up method (the instrument system copies the
// method's one run time into every instrument's section), else the longest run started with it.
// The device stand-ins all run in the instrument server process, so the line is one signal there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace INSTRUMENTIFCLib
{
    /// <summary>
    /// One instrument's end of the inject-start line.
    /// </summary>
    public class InjectStart
    {
        static readonly List<InjectStart> line = new List<InjectStart>();

        readonly object sync = new object();
        Action<float> start;
        bool armed;
        float runTime, methodRunTime;
        DateTime ends;

        /// <summary>The sample manager injects: every armed instrument starts its run.</summary>
        public static void Close()
        {
            InjectStart[] armedInstruments;
            lock (line)
                armedInstruments = line.ToArray();
            float longest = 0;
            foreach (InjectStart instrument in armedInstruments)
                longest = Math.Max(longest, instrument.runTime);
            foreach (InjectStart instrument in armedInstruments)
                instrument.Start(longest);
        }

        /// <summary>The method set up last: its RunTime (minutes), where it gives one.</summary>
        public void Method(string methodXml)
        {
            if (string.IsNullOrEmpty(methodXml))
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(methodXml);
            XmlNode node = doc.SelectSingleNode("//RunTime");
            float minutes;
            if (node != null && float.TryParse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
                lock (sync)
                    methodRunTime = minutes;
        }

        /// <summary>Arms a run of runTime minutes that starts at the inject start.</summary>
        /// <param name="start">What the instrument itself does when the run starts, given its minutes (null: nothing more).</param>
        public void Arm(float runTime, Action<float> start)
        {
            lock (sync)
            {
                this.runTime = runTime > 0 ? runTime : methodRunTime;
                this.start = start;
                armed = true;
            }
            lock (line)
                if (!line.Contains(this))
                    line.Add(this);
        }

        /// <summary>Starts the armed run; false when none is armed.</summary>
        public bool Start()
        {
            return Start(0);
        }

        /// <summary>A stop: nothing stays armed or acquiring.</summary>
        public void Disarm()
        {
            lock (sync)
            {
                armed = false;
                ends = DateTime.MinValue;
            }
            lock (line)
                line.Remove(this);
        }

        /// <summary>An error; else Injecting while armed, Acquiring during the run, else the instrument's own status.</summary>
        public _InstrStatus Status(_InstrStatus own)
        {
            lock (sync)
                return own == _InstrStatus.InstrStatus_Error ? own : armed ? _InstrStatus.InstrStatus_Injecting
                    : DateTime.Now < ends ? _InstrStatus.InstrStatus_Acquiring : own;
        }

        bool Start(float systemRunTime)
        {
            Action<float> started;
            float minutes;
            lock (sync)
            {
                if (!armed)
                    return false;
                armed = false;
                minutes = runTime > 0 ? runTime : systemRunTime;
                ends = DateTime.Now.AddMinutes(minutes);
                started = start;
            }
            lock (line)
                line.Remove(this);
            if (started != null)
                started(minutes);
            return true;
        }
    }
}
