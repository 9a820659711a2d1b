/*
 * Holds per-configuration display state for a column manager instrument and turns its remote
 * status into values for the user interface. The static accessors use GetInstance to find the
 * instance registered for a configuration ID, then read or write its active and viewed column
 * numbers; they return 0 when no CMGlobals is registered. GetModuleConfiguration works out a
 * layout from the remote interface's column count and auxiliary enable flags. On its first run for
 * each instance it also loads and colours the module bitmaps, which DrawInstrumentImage then
 * places in picture boxes. The temperature, set point and pre-heater helpers each parse a fresh
 * copy of the status XML, and GetLocalValvePosition also records the active column as a side
 * effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    // This class contains all the globals for the CM150 Command Processor
    public class CMGlobals : I150_InstrumentGlobals<IRemoteCM>
    {
        /// <summary>
        /// Column index. GetLocalValvePosition sets it from the valve position (0 to 7, or -1 when
        /// the position maps to no column), and SetActiveColumn can set it directly.
        /// </summary>
        private int activeColumn;
        /// <summary>
        /// Column the user is viewing. Only SetViewedColumn changes it, and only GetViewedColumn
        /// reads it.
        /// </summary>
        private int viewedColumn;

        /// <summary>
        /// Coloured module images. They are built on the first GetModuleConfiguration call for a CM
        /// III manager and stay null until then; DrawInstrumentImage hands them out.
        /// </summary>
        private Bitmap main2ColBitmap;
        private Bitmap main4ColBitmap;
        private Bitmap topAuxBitmap;
        private Bitmap bottomAuxBitmap;
        /// <summary>
        /// Guards the one-time bitmap load. It is cleared only after all four images are built, so
        /// later calls reuse the same Bitmap objects.
        /// </summary>
        private bool firstPass = true;

        /// <summary>
        /// Each member's value equals its column count, so casting to int gives 2 or 4 directly.
        /// </summary>
        public enum NumColumns
        {
            Two = 2,
            Four = 4
        }

        /// <summary>
        /// Layouts that GetModuleConfiguration can report. UNDEFINED covers managers that are not
        /// CM III and any combination not listed, such as a 4-column main module with both
        /// auxiliary modules enabled.
        /// </summary>
        public enum ModuleConfiguration
        {
            UNDEFINED = 0,
            MAIN_2COL,
            MAIN_4COL,
            MAIN_2COL_TOP_AUX,
            MAIN_2COL_BOTH_AUX,
            MAIN_4COL_TOP_AUX,
        }

        /// <summary>
        /// The eight members run from 0 to 7, so NUM_ECORDS equals 8 and can size per-cord arrays.
        /// INVALID_ECORD is -1, outside that range.
        /// </summary>
        public enum ECordNumber
        {
            INVALID_ECORD = -1,
            ECORD1 = 0,
            ECORD2,
            ECORD3,
            ECORD4,
            ECORD5,
            ECORD6,
            ECORD7,
            ECORD8,
            NUM_ECORDS,
        }

        public enum ECordStates
        {
            /// <summary>
            /// Members take their values in declaration order, so a raw state from 0 to 3 casts
            /// straight to a member.
            /// </summary>
            NotPresent,       // 0x0
            Reading,          // 0x1
            Idle,             // 0x2
            Writing,          // 0x3
        }

        public CMGlobals(IRemoteCM iremote) : base(iremote) { }

        /// <summary>
        /// Fetches the remote interface registered for the configuration and casts it to IRemoteCM.
        /// The cast throws InvalidCastException if that interface is of another type.
        /// </summary>
        public static IRemoteCM Compat(string configID)
        {
            return (IRemoteCM)Globals.s_IRemote.GetRemoteInterface(configID);
        }

        public static void SetViewedColumn(string configID, int value)
        {
            // The 'as' cast yields null when no instance exists or the instance is another globals
            // type, and the value is then silently dropped.
            CMGlobals globals = GetInstance(configID) as CMGlobals;
            if (globals != null) globals.viewedColumn = value;
        }

        public static int GetViewedColumn(string configID)
        {
            CMGlobals globals = GetInstance(configID) as CMGlobals;
            if (globals != null) return globals.viewedColumn;
            // This fallback of 0 cannot be told apart from a real column 0.
            return 0;
        }

        public static void SetActiveColumn(string configID, int value)
        {
            CMGlobals globals = GetInstance(configID) as CMGlobals;
            if (globals != null) globals.activeColumn = value;
        }

        public static int GetActiveColumn(string configID)
        {
            CMGlobals globals = GetInstance(configID) as CMGlobals;
            if (globals != null) return globals.activeColumn;
            return 0;
        }

        /// <summary>
        /// Maps the remote module state to a ModuleConfiguration. As a side effect it prepares the
        /// bitmaps that DrawInstrumentImage relies on.
        /// </summary>
        public static ModuleConfiguration GetModuleConfiguration(string configID)
        {
           IRemoteCM remote = Compat(configID);

            // Other manager types return here before any bitmaps are loaded, so their image fields
            // stay null.
            if ( remote.ColumnManagerType != Remote.ServerLibEnum.ColumnManagerTypes.ctCMIII )
                return ModuleConfiguration.UNDEFINED;

           // Unlike the accessors above, this is a direct cast. A non-CMGlobals instance throws
           // InvalidCastException, and a null instance fails on the firstPass read.
           CMGlobals globals = (CMGlobals)GetInstance(configID);

            if (globals.firstPass)
            {
                // The six swatch images are loaded only for the first pass and serve as colour
                // sources for the replacements below.
                Bitmap lightGreen = CMModuleConfiguration.LoadBitmap("LightGreen.jpg");
                Bitmap darkGreen  = CMModuleConfiguration.LoadBitmap("DarkGreen.jpg");
                Bitmap LightPurple = CMModuleConfiguration.LoadBitmap("LightPurple.jpg");
                Bitmap DarkPurple  = CMModuleConfiguration.LoadBitmap("DarkPurple.jpg");
                Bitmap lightOrange = CMModuleConfiguration.LoadBitmap("LightOrange.jpg");
                Bitmap darkOrange  = CMModuleConfiguration.LoadBitmap("DarkOrange.jpg");

                // Load And colorize all the bitmaps
                globals.main2ColBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMMain2.gif", new Bitmap[] { darkGreen, lightGreen });
                // The 4-column image takes the purple pair and then the green pair, while the
                // 2-column image gets only green. CMAux.gif is loaded twice so the top image can
                // carry orange and the bottom image purple.
                globals.main4ColBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMMain4.gif", new Bitmap[] { DarkPurple, LightPurple, darkGreen, lightGreen });
                globals.topAuxBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMAux.gif", new Bitmap[] { darkOrange, lightOrange });
                globals.bottomAuxBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMAux.gif", new Bitmap[] { DarkPurple, LightPurple });
                globals.firstPass = false;
            }

            ModuleConfiguration modConfig = ModuleConfiguration.UNDEFINED;
            int numCols = 0;
            bool hasTopAux = false;
            bool hasBottomAux = false;
            bool topAuxEnabled = false;
            bool bottomAuxEnabled = false;

            // Any column count other than 2 or 4 leaves numCols at 0, so the chain below ends in
            // UNDEFINED.
            if (remote.MainModuleNumColumns == 2)
            {
                numCols = 2;
            }
            else if (remote.MainModuleNumColumns == 4)
            {
                numCols = 4;
            }

            hasTopAux = remote.HasTopAux;
            hasBottomAux = remote.HasBottomAux;
            topAuxEnabled = remote.TopAuxEnabled;
            bottomAuxEnabled = remote.BottomAuxEnabled;
        
            // identify which configuration we have
            if (numCols == 2 && !topAuxEnabled && !bottomAuxEnabled)
                modConfig = ModuleConfiguration.MAIN_2COL;

            else if (numCols == 4 && !topAuxEnabled && !bottomAuxEnabled)
                modConfig = ModuleConfiguration.MAIN_4COL;

            else if (numCols == 2 && topAuxEnabled && !bottomAuxEnabled)
                modConfig = ModuleConfiguration.MAIN_2COL_TOP_AUX;

            else if (numCols == 2 && topAuxEnabled && bottomAuxEnabled)
                modConfig = ModuleConfiguration.MAIN_2COL_BOTH_AUX;

            else if (numCols == 4 && topAuxEnabled && !bottomAuxEnabled)
                modConfig = ModuleConfiguration.MAIN_4COL_TOP_AUX;

            else
                modConfig = ModuleConfiguration.UNDEFINED;

            return modConfig;
        }

        /// <summary>
        /// Assigns the bitmaps for the current layout and makes the boxes it uses visible. Boxes
        /// outside that layout, and every box when the layout is UNDEFINED, are left as they are.
        /// </summary>
        public static void DrawInstrumentImage(string configID, PictureBox mainModule_pictureBox, PictureBox topAux, PictureBox bottomAux)
        {
          ModuleConfiguration modConfig = GetModuleConfiguration(configID);

          // GetModuleConfiguration has already run, so for a CM III manager the bitmap fields are
          // loaded by this point.
          CMGlobals globals = (CMGlobals)GetInstance(configID);

          if (modConfig == ModuleConfiguration.MAIN_2COL)
          {
              mainModule_pictureBox.Image = globals.main2ColBitmap;
              mainModule_pictureBox.Visible = true;
          }
          else if (modConfig == ModuleConfiguration.MAIN_4COL)
          {
              mainModule_pictureBox.Image = globals.main4ColBitmap;
              mainModule_pictureBox.Visible = true;
          }
          else if (modConfig == ModuleConfiguration.MAIN_2COL_TOP_AUX)
          {
              mainModule_pictureBox.Image = globals.main2ColBitmap;
              topAux.Image = globals.topAuxBitmap;
              mainModule_pictureBox.Visible = true;
              topAux.Visible = true;
          }
          else if (modConfig == ModuleConfiguration.MAIN_2COL_BOTH_AUX)
          {
              mainModule_pictureBox.Image = globals.main2ColBitmap;
              topAux.Image = globals.topAuxBitmap; 
              bottomAux.Image = globals.bottomAuxBitmap;
              mainModule_pictureBox.Visible = true;
              topAux.Visible = true;
              bottomAux.Visible = true;
          }
          else if (modConfig == ModuleConfiguration.MAIN_4COL_TOP_AUX)
          {
              mainModule_pictureBox.Image = globals.main4ColBitmap;
              topAux.Image = globals.topAuxBitmap;
              mainModule_pictureBox.Visible = true;
              topAux.Visible = true;
          }
        }

        // Returns the column/zone temp
        public static string GetTemperature(string configID, int n)
        {
            string temp = string.Empty;

            // Get current status
            string xmlst = StatusXml(configID);

            // Get the column temps
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xmlst);

            XmlNode nd = doc.DocumentElement;
            
            // For an original CM the single ColumnTemperature element is read and n is ignored.
            // Otherwise n is a 1-based zone number, and any n of 0 or less returns an empty
            // string.
            if (Compat(configID).IsOriginalCM)
            {
                XmlNode nn = nd.SelectSingleNode("ColumnTemperature");
                if (nn != null) temp = nn.InnerText;
            }
            else if (n > 0)
            {
                XmlNodeList nnl = nd.SelectNodes("TemperatureZones/Zone");
                // With a 1-based n, n = 1 selects the first Zone element. The XmlNodeList indexer
                // returns null past the end, so the next line then throws NullReferenceException.
                XmlNode zone = nnl[n - 1];
                temp = zone["ZoneTemperature"].InnerText;
            }
                        
            return temp;
        }

        // Returns the column/zone SetPoint
        public static string GetTemperatureSetPoint(string configID, int n)
        {
            string sp = string.Empty;

            // Disabled string
            string strTempDisabled = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

            // Get current status
            string xmlst = StatusXml(configID);

            // Get the temp setpoint
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlst);
            XmlNode nd = doc.DocumentElement;
            if (Compat(configID).IsOriginalCM)
            {
                // The XmlNode string indexer returns null for a missing child, so an absent
                // ColumnTemperatureState element throws here. GetTemperature, by contrast, checks
                // for null.
                string st = nd["ColumnTemperatureState"].InnerText;
                if (st == strTempDisabled)
                    sp = strTempDisabled;
                else
                    sp = nd["ColumnTemperatureSetPoint"].InnerText;
            }
            else if (n > 0)
            {
                XmlNodeList nnl = nd.SelectNodes("TemperatureZones/Zone");
                XmlNode zone = nnl[n - 1];

                // A zone whose state equals the off text reports that text, and its numeric set
                // point is not read.
                string st = zone["ZoneTemperatureState"].InnerText;
                if (st == strTempDisabled)
                    sp = strTempDisabled;
                else
                    sp = zone["ZoneTemperatureSetPoint"].InnerText;
            }

            return sp;
        }

        /// <summary>
        /// Turns a zone's holding set point into display text. There is no original-CM branch, so
        /// zones are always read, and n of 0 or less returns an empty string.
        /// </summary>
        public static string GetHoldingTemprature(string configID, int n)
        {
            string holdTempString = string.Empty;

            if (n > 0)
            {
                // Load strings for display to user
                string strTempOff = AcquityResources.GetICSEnumeration("AcquityCM", "tHeaterOff", "HeaterOff_-1");
                string strTempNoChange = AcquityResources.GetICSEnumeration("AcquityCM", "tNoChange", "HeaterOff_-2");

                // Get current status
                string xmlst = StatusXml(configID);

                // Get the column temps
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlst);
                XmlNode nd = doc.DocumentElement;
                
                XmlNodeList nnl = nd.SelectNodes("TemperatureZones/Zone");
                XmlNode zone = nnl[n - 1];
                string temp = zone["ZoneHoldingTempSetPoint"].InnerText;
                
                // These are exact string comparisons on the raw text. "-1.0" and "0.0" both
                // display as heater off, and "-2.0" displays as no change. Any other text,
                // including "-1" or "0", passes through unchanged.
                if ((temp == "-1.0") ||
                    (temp == "0.0" )) 
                    holdTempString = strTempOff;
                else if (temp == "-2.0")
                    holdTempString = strTempNoChange;
                else
                    holdTempString = temp;
            }

            return holdTempString;
        }

        // Valve Position assigned to our own local value to manage what we expose to the user interface
        // Get the local value stored in CM.ddp based on the valve position reported by CM ICS.
        public static string GetLocalValvePosition(string configID, string instrValvePosition)
        {
            // Load control methods string
            string valvePositionUp = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1");
            // All thirteen resource lookups run on every call, before any comparison is made.
            string valvePositionDown = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2");
            string valvePositionLeft = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3");
            string valvePositionRight = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_4");
            string valvePositionBack = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_5");
            string valvePositionFront = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_6");
            string valvePositionMiddle = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_7");
            string valvePositionTood = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_8");
            string valvePositionOff = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_0");
            string valvePositionUnknown = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
            string valvePositionSleep = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
            string valvePositionStandby = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-3");
            string valvePositionFlush = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5");

            // Convert for user interface
            // this also saves the active column
            CMGlobals globals = (CMGlobals)GetInstance(configID);
            // Positions are matched in order, and a null instrValvePosition throws here.
            // ValvePosition_1 to ValvePosition_8 set activeColumn to 0 to 7; for example, the
            // ValvePosition_3 text gives column 2. The unknown, sleep, standby and flush positions
            // set -1 and are returned as they are.
            if (instrValvePosition.Equals(valvePositionUp))
            {
                globals.activeColumn = 0;
                return valvePositionUp;
            }
            else if (instrValvePosition.Equals(valvePositionDown))
            {
                globals.activeColumn = 1;
                return valvePositionDown;
            }
            else if (instrValvePosition.Equals(valvePositionLeft))
            {
                globals.activeColumn = 2;
                return valvePositionLeft;
            }
            else if (instrValvePosition.Equals(valvePositionRight))
            {
                globals.activeColumn = 3;
                return valvePositionRight;
            }
            else if (instrValvePosition.Equals(valvePositionBack))
            {
                globals.activeColumn = 4;
                return valvePositionBack;
            }
            else if (instrValvePosition.Equals(valvePositionFront))
            {
                globals.activeColumn = 5;
                return valvePositionFront;
            }
            else if (instrValvePosition.Equals(valvePositionMiddle))
            {
                globals.activeColumn = 6;
                return valvePositionMiddle;
            }
            else if (instrValvePosition.Equals(valvePositionTood))
            {
                globals.activeColumn = 7;
                return valvePositionTood;
            }
            else if (instrValvePosition.Equals(valvePositionUnknown))
            {
                globals.activeColumn = -1;
                return valvePositionUnknown;
            }
            else if (instrValvePosition == valvePositionSleep)
            {
                globals.activeColumn = -1;
                return valvePositionSleep;
            }
            else if (instrValvePosition == valvePositionStandby)
            {
                globals.activeColumn = -1;
                return valvePositionStandby;
            }
            else if (instrValvePosition == valvePositionFlush)
            {
                globals.activeColumn = -1;
                return valvePositionFlush;
            }

            // Anything unmatched, including the off text itself, is reported as the off position
            // with activeColumn -1.
            globals.activeColumn = -1;
            return valvePositionOff;
        }

        // Returns the Pre-Heater Configuration
        public static string GetPreHeaterConfig(string configID, int n)
        {
            string phconfigid = string.Empty;

            if (n > 0)
            {
                // Get current status
                string xmlst = StatusXml(configID);

                // Get the pre-heaters
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlst);
                XmlNode nd = doc.DocumentElement;
                
                XmlNodeList nnl = nd.SelectNodes("PreHeaters/PH");
                // A missing PH element gives null here, so the indexer on the next line throws.
                XmlNode preHeater = nnl[n - 1];
                phconfigid = preHeater["PreHeaterConfig"].InnerText;
            }

            return phconfigid;
        }

        // Returns whether the Pre-Heater is present
        public static string IsPreHeaterPresent(string configID, int n)
        {
            string isPreheaterPresent = string.Empty;

            if (n > 0)
            {
                // Get current status
                string xmlst = StatusXml(configID);

                // Get the pre-heaters
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlst);
                XmlNode nd = doc.DocumentElement;
                
                XmlNodeList nnl = nd.SelectNodes("PreHeaters/PH");
                XmlNode preHeater = nnl[n - 1];
                isPreheaterPresent = preHeater["IsPreHeaterPresent"].InnerText;
            }

            return isPreheaterPresent;
        }

        /// <summary>
        /// In linked mode, i from 0 to 3 is labelled 1a to 1d and i from 4 to 7 is labelled 2a to
        /// 2d, and any other i returns an empty string. Otherwise the name is numbered from 1, so i
        /// = 2 fills the ECordName format with 3.
        /// </summary>
        public static string ECordName(string configID, int i)
        {
            string name = string.Empty;
            if (Compat(configID).IsLinkedModeEnabled)
            {
                switch (i)
                {
                    case 0: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "1a"); break;
                    case 1: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "1b"); break;
                    case 2: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "1c"); break;
                    case 3: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "1d"); break;

                    case 4: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "2a"); break;
                    case 5: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "2b"); break;
                    case 6: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "2c"); break;
                    case 7: name = String.Format(Resources.GetString("ECordName_LinkedMode"), "2d"); break;
                }
            }
            else
                name = String.Format(Resources.GetString("ECordName"), i + 1);

            return name;
        }

        // Counts the column managers present, used when switching between
        // linked and non-linked mode.
        public static int NumColumnManagers
        {
            get 
            {
                int count = 0;

                try
                {
                    IInstrumentBase[] remoteInterfaces = Globals.s_IRemote.RemoteInterfaces;

                    foreach (IInstrumentBase remote in remoteInterfaces)
                    {
                        string instrumentType = remote.InstrumentType;
                        if (instrumentType.Contains("ACQ-CM"))
                            count++;
                    }
                }
                catch (Exception)
                {
                    // Any exception during enumeration makes the property report 0 instead of a
                    // partial count.
                    count = 0;
                }


                return count; 
            }
        }


    }
}
