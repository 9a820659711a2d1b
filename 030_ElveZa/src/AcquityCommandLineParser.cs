/*
 * Turns the argument array into an AcquityCommandLineParameters value. Defaults are written first,
 * then each token is matched case-insensitively against Key= prefixes, a STANDALONE flag or a
 * number=name instrument entry. Any other token is appended after a space to the last keyed value,
 * which rejoins values that arrived split at spaces. Instrument names are buffered in a local and
 * added to the collection only when the next instrument starts or the loop ends.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Share Utility classes.
    /// </summary>
    public class AcquityCommandLineParser
    {
        private AcquityCommandLineParser() { }


        #region ParseCommandLine

        /// <summary>
        /// Records which keyed value the latest token set, so following bare tokens know where to
        /// go; UnInitialized means no key has been seen yet.
        /// </summary>
        private enum ArgumentType
        {
            System, Machine, Instrument, InitialForm, ServicePassword, Facade, Language, UnInitialized
        }; // Argument type we are processing

        /// <summary>
        /// Resets each field it uses before parsing. Example: {"Machine=lab", "pc", "1=Pump", "A",
        /// "2=Detector"} gives Machine "lab pc" and Instruments ["Pump A", "Detector"].
        /// </summary>
        static public void ParseCommandLine(string[] arguments, ref AcquityCommandLineParameters parameters)
        {
            ArgumentType argumentType = ArgumentType.UnInitialized;
            string instrument = string.Empty;

             // I arm defaulting the machine to localhost.  Running with out a connection file now makes the assumption
            // that we are attempting to connect to the localhost.
            
            parameters.System = "";
            parameters.Machine = "localhost";
            parameters.InitialForm = string.Empty;
            parameters.ServicePassword = string.Empty;
            parameters.Facade = System.Enum.GetName(typeof(ConsoleFacadeType), ConsoleFacadeType.UPLC);
            parameters.Instruments = new StringCollection();
            parameters.StandAlone = false;
            parameters.Language = "";

            foreach (string token in arguments)
            {
                // Skipping an empty token leaves argumentType as it is, so it does not break a run
                // of continuation tokens.
                if (token == string.Empty)
                {
                    continue; // ignore empty parameter
                }

                // With ignoreCase true, any casing such as "system=" matches, and each Substring
                // offset equals its prefix length (7 for "System=").
                if (token.StartsWith("System=", true, CultureInfo.InvariantCulture))
                {
                    parameters.System = token.Substring(7);
                    argumentType = ArgumentType.System;
                }
                else if (token.StartsWith("Machine=", true, CultureInfo.InvariantCulture))
                {
                    parameters.Machine = token.Substring(8);
                    argumentType = ArgumentType.Machine;
                }
                else if (token.StartsWith("InitialForm=", true, CultureInfo.InvariantCulture))
                {
                    parameters.InitialForm = token.Substring(12);
                    argumentType = ArgumentType.InitialForm;
                }
                else if (token.StartsWith("Service=", true, CultureInfo.InvariantCulture))
                {
                    parameters.ServicePassword = token.Substring(8);
                    argumentType = ArgumentType.ServicePassword;
                }
                else if (token.StartsWith("Language=", true, CultureInfo.InvariantCulture))
                {
                    parameters.Language = token.Substring(9);
                    argumentType = ArgumentType.Language;

                }
                else if (token.StartsWith("UI=", true, CultureInfo.InvariantCulture))
                {
                    // parameters.Facade keeps the raw text even when it names no
                    // ConsoleFacadeType; only a case-insensitive match also sets the static
                    // ConsoleFontDef.Facade.
                    parameters.Facade = token.Substring(3);
                    argumentType = ArgumentType.Facade;
               
                    // Check to ensure that we got a valid facade and set it up.
                    // If not just let the facade referene stay to UPLC.
                    foreach(string name in Enum.GetNames(typeof(ConsoleFacadeType)))
                    {

                        if(parameters.Facade.ToUpper() == name.ToUpper())
                            ConsoleFontDef.Facade = 
                                 (ConsoleFacadeType)(Enum.Parse(typeof(ConsoleFacadeType), name, true));
                    }
                }
                else if (token.StartsWith("STANDALONE", true, CultureInfo.InvariantCulture))
                {
                    parameters.StandAlone = true;
                }
                else
                {
                    double dummy;
                    bool isDigit;
                    // A token is an instrument when the text before its first '=' parses with
                    // NumberStyles.Integer, as in "3=Column Heater"; the number is discarded and
                    // only the text after '=' is kept.
                    int index = token.IndexOf('=');
                    if (index < 0)
                        isDigit = false;
                    else
                        isDigit = double.TryParse(token.Substring(0, index), System.Globalization.NumberStyles.Integer, null, out dummy);

                    if (isDigit)
                    {
                        // Flushes the previous instrument before starting a new one.
                        if (parameters.Instruments != null && instrument != string.Empty)
                        {
                            parameters.Instruments.Add(instrument);
                            instrument = string.Empty;
                        }

                        instrument = token.Substring(index + 1);
                        argumentType = ArgumentType.Instrument;
                    }
                    else
                    {
                        // Language and Facade have no case here, so bare tokens after Language= or
                        // UI= are dropped, as are bare tokens that come before any key.
                        switch (argumentType)
                        {
                            case ArgumentType.System:
                                parameters.System = parameters.System + " " + token;
                                break;

                            case ArgumentType.Machine:
                                parameters.Machine = parameters.Machine + " " + token;
                                break;

                            case ArgumentType.InitialForm:
                                parameters.InitialForm = parameters.InitialForm + " " + token;
                                break;

                            case ArgumentType.ServicePassword:
                                parameters.ServicePassword = parameters.ServicePassword + " " + token;
                                break;

                            case ArgumentType.Instrument:
                                instrument = instrument + " " + token;
                                break;
                        }
                    }
                }
            }

            // Adds the last buffered instrument, which no later instrument token was left to
            // flush.
            if (instrument != string.Empty)
                parameters.Instruments.Add(instrument);
        }

        #endregion ParseCommandLine
    }
}
