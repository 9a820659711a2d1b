using Microsoft.Win32;
using System.Diagnostics;

namespace ElveZa
{
    /// <summary>
    /// The result is worked out once per process and cached in static fields.
    /// </summary>
    public class DataSystemCheck
    {
        private static bool isFirstTime = true;
        private static bool isEmpower = false;

    
        public DataSystemCheck()
        {
        }


        /// <summary>
        ///Check to see whether to run in Empower mode.
        ///returns true - when it is in Empower mode; false - in ACQUITY mode.
        /// Empower mode is detected when an Empower process such as "QuickSet.exe" is running
        /// the first time this is checked.
        /// </summary>
        public static bool IsEmpower()
        {
            // Detection runs only on the first call; later calls return the cached value even if
            // processes start or stop.
            if (isFirstTime)
            {
                string uniqueKey = null;

                using (RegistryKey epKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Empower", false))
                {
                    if (epKey == null)
                        isEmpower = false;
                    else
                    {
                        uniqueKey = (string)epKey.GetValue("BinDirectory");
                        if (uniqueKey == null) isEmpower = false;
                    }
                }

                // Without a non-empty BinDirectory value the process scan is skipped and the
                // result is false.
                if (uniqueKey != null && uniqueKey != string.Empty) //Check whether data system is Empower;
                {
                    isEmpower = false;
                    ///check if this module is a Empower client
                    Process[] MyProcs = Process.GetProcesses();
                    foreach (Process MyProc in MyProcs)
                        try
                        {
                            // Ids 0 and 4 are the idle and System processes on Windows, which have
                            // no module to inspect.
                            if (MyProc.Id > 4)
                            {
                                // Upper-cased substring match, so any process name containing one
                                // of these words counts.
                                string name = MyProc.ProcessName.ToUpper();
                                if (name.Contains("INSTRUMENTSERVER") || name.Contains("QUICKSET") ||name.Contains("QUICKSTART") )
                                {
                                    isEmpower = true;
                                    break;
                                }
                                else
                                {
                                    try
                                    {
                                        // Falls back to the original file name from the
                                        // executable's version info, which still matches a renamed
                                        // executable; MainModule throws for processes that cannot
                                        // be inspected, hence the empty catch.
                                        name = MyProc.MainModule.FileVersionInfo.OriginalFilename.ToUpper();
                                        if (name.Contains("INSTRUMENTSERVER") || name.Contains("QUICKSET") || name.Contains("QUICKSTART"))
                                        {
                                            isEmpower = true;
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                }

                // Set whatever the scan found, so a false result is also cached.
                isFirstTime = false;
            }
            return isEmpower;
        }

    }
}
