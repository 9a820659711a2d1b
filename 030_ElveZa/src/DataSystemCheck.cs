/*
 * Decides once per process whether a certain product is installed and running. It reads an install
 * directory from a registry key under the local machine hive and, only if that value is non-empty,
 * scans running processes for three name fragments. The answer is kept in two static fields, so
 * every later call returns the first result without reading the registry or the process list
 * again.
 */
using System;
using Microsoft.Win32;

namespace ElveZa
{
  /// <summary>
  /// Summary description for DataSystemCheck.
  /// </summary>
  public class DataSystemCheck
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public DataSystemCheck()
    {
    }

    /// <summary>
    /// Stays true until a probe completes; an exception escaping the registry read leaves it true,
    /// so the next call probes again.
    /// </summary>
    private static bool isFirstTime = true;

    private static bool isEmpower = false;

    /// <summary>
    /// Returns true if Empower2/3 is registered and running
    /// </summary>
    /// <returns></returns>
    public static bool IsEmpower()
    {
      if (isFirstTime)
      {
        string binaryDirectory = null;

        using ( RegistryKey empowerRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Empower", false) )
        {
          if ( empowerRegKey == null )
          {
            isEmpower = false;
          }
          else
          {
            binaryDirectory = (string)empowerRegKey.GetValue("BinDirectory");
            if ( binaryDirectory == null )
              isEmpower = false;
          }
        }

        // A missing key or a null or empty BinDirectory skips the process scan, so the cached
        // result is false.
        if (binaryDirectory != null && binaryDirectory != string.Empty)
        {
          isEmpower = false;
          System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcesses();
          foreach (System.Diagnostics.Process p in myProcesses)
          {
            try
            {
              if ( p.Id > 4 )
              {
                string name = p.ProcessName.ToUpper();
                
                // The short process name is checked first; a match here ends the scan before
                // MainModule is read for this process.
                if ( name.Contains("INSTRUMENTSERVER") ||  name.Contains("QUICKSET") || name.Contains("QUICKSTART") )
                {
                  isEmpower = true;
                  break;
                }

                try
                {
                  // Reading MainModule can throw for processes this one cannot open; the inner
                  // catch skips only this second check, and the scan moves on to the next process.
                  name = p.MainModule.FileVersionInfo.OriginalFilename.ToUpper(); // Not available for empower processes
                  if ( name.Contains("INSTRUMENTSERVER") ||  name.Contains("QUICKSET") || name.Contains("QUICKSTART") )
                  {
                    isEmpower = true;
                    break;
                  }
                }
                catch {}
              }
            }
            catch( Exception )
            {}
          }
        }

        isFirstTime = false;
      }

      return isEmpower;
    }
  }
}
