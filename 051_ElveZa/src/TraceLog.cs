/*
 * Writes timestamped trace lines to one log file that several processes and threads may share.
 * Initialize must run first: it deletes the old log, reads the verbosity level from settings,
 * attaches a file listener and creates a named mutex. Write checks the level against the switch
 * and writes under that mutex, so calls made before a successful Initialize are ignored. The
 * WriteException overloads log a message, an exception's message, or a stack trace with one line
 * per frame.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Threading;

    /// <summary>
    /// Class for writing trace messages to console trace log.
    /// </summary>
    public class TraceLog
    {
        #region Singleton

        /// <summary>
        /// Protected constructor: everything is static and no instance is ever needed.
        /// </summary>
        protected TraceLog() { }

        #endregion Singleton

        #region Private Fields

        /// <summary>
        /// Set only after the switch and listener are in place. Write checks it before doing
        /// anything.
        /// </summary>
        private static bool isInitialized = false;
        /// <summary>
        /// Controls which levels reach the log. Its Level comes from the "Level Switch" setting,
        /// which defaults to 0 (Off).
        /// </summary>
        private static TraceSwitch levelSwitch;
        /// <summary>
        /// Default path. Initialize replaces it with the settings log directory plus the given log
        /// name.
        /// </summary>
        private static string filename = @"c:\Empower\Instruments\Log\ConsoleLog.txt";
        /// <summary>
        /// Named after the log, so every process that initializes with the same log name shares it.
        /// </summary>
        private static Mutex mutex;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Only the first call has any effect. A failure in the second block leaves the class
        /// uninitialized and all logging is silently dropped.
        /// </summary>
        public static void Initialize(string logName, bool isConsole)
        {
            if (isInitialized)
                return;

            try
            {
                filename = AcquitySettings.LogDirectory + @"\" + logName;
                // Each start begins with a fresh log. A failed delete is ignored and the new lines
                // are appended to the old file.
                File.Delete(filename);  //-- require new log on instrument restart
            }
            catch (Exception)
            {
                //-- can't delete, maybe not exist
            }

            try
            {
                AcquitySettings settings = new AcquitySettings(isConsole);
                int level = settings.GetConfig("Level Switch", 0);
                levelSwitch = new TraceSwitch("Level Switch", "SetTheOutputLevel");
                levelSwitch.Level = (TraceLevel)level;

                // Appending with ReadWrite sharing lets other processes hold the same file open
                // and write to it as well.
                FileStream fs = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                Trace.Listeners.Add(new TextWriterTraceListener(fs));

                isInitialized = true;

                // AutoFlush pushes each line to disk at once, so a crash does not lose buffered
                // log lines.
                Trace.AutoFlush = true;

                //-- multiple applications and threads need a central synchronization object
                mutex = new Mutex(false, logName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs the text at Error level under the category "Exception".
        /// </summary>
        public static void WriteException(string message)
        {
            Write(TraceLevel.Error, message, "Exception");
        }

        /// <summary>
        /// Logs the message, then the caller's current stack with file and line details.
        /// </summary>
        public static void WriteExceptionWithContext(string message)
        {
            WriteException(message);
            StackTrace trace = new StackTrace( true );
            WriteException( trace );
        }

        /// <summary>
        /// The header is written at Error level, but each frame is written at Info level, so frames
        /// appear only when the switch is at Info or Verbose. The indent is " ".PadLeft(i): frames
        /// 0 and 1 get one space, frame 3 gets three.
        /// </summary>
        private static void WriteException(StackTrace trace)
        {
            Write(TraceLevel.Error, "Stack Trace", "Exception");
            for (int i = 0; i < trace.FrameCount; i++)
            {
                StackFrame frame = trace.GetFrame(i);
                // Mono gives native wrapper frames no method.
                if (frame.GetMethod() == null)
                    continue;

                string category = " ".PadLeft(i) + frame.GetMethod().ReflectedType.FullName + "." +
                                  frame.GetMethod().Name + " (" +
                                  frame.GetFileName() + ", line " + frame.GetFileLineNumber() + ")";

                Write(TraceLevel.Info, category, "Trace " + i.ToString());
            }
        }

        /// <summary>
        /// Only the exception's stack frames are logged here, not its message or type.
        /// </summary>
        public static void WriteException(Exception ex)
        {
            StackTrace trace = new StackTrace(ex, true);
            WriteException(trace);
        }

        /// <summary>
        /// Logs only the exception's message, with the description as the category, and no stack
        /// trace.
        /// </summary>
        public static void WriteException(Exception ex, string exceptionDescription)
        {
            Write(TraceLevel.Error, ex.Message, exceptionDescription);
        }

        /// <summary>
        /// Returns without writing until Initialize has finished. A missing mutex, or waiting more
        /// than 1000 ms for it, also drops the message.
        /// </summary>
        public static void Write(TraceLevel level, string message, string category)
        {
            if (!isInitialized)
                return;

            if (mutex != null)
            {
                if (mutex.WaitOne(1000, false))
                {
                    try
                    {
                        bool traceMessage = false;

                        // Maps the requested level to the switch's flag. For example, with the
                        // switch at Warning, Error and Warning messages pass while Info and
                        // Verbose do not.
                        switch (level)
                        {
                            case TraceLevel.Error:
                                traceMessage = levelSwitch.TraceError;
                                break;
                            case TraceLevel.Info:
                                traceMessage = levelSwitch.TraceInfo;
                                break;
                            case TraceLevel.Verbose:
                                traceMessage = levelSwitch.TraceVerbose;
                                break;
                            case TraceLevel.Warning:
                                traceMessage = levelSwitch.TraceWarning;
                                break;
                            case TraceLevel.Off:
                                traceMessage = false;
                                break;
                        }
                        // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss timestamp ahead of
                        // the category, and the listener writes it as "category: message".
                        string c = DateTime.Now.ToString("s") + " " + category;
                        Trace.WriteLineIf(traceMessage, message, c);
                        Trace.Flush();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Runs only on the acquired branch, so the mutex is released exactly once
                        // for each successful wait.
                        mutex.ReleaseMutex();
                    }
                }
            }
        }
        #endregion Public Static Methods
    }
}
