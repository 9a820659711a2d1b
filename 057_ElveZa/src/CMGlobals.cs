/*
 * Keeps per-configuration column manager state and turns the instrument's reported status into
 * display values. Static accessors look up the CMGlobals instance registered for a configID
 * through GetInstance and read or write its active and viewed column, falling back to 0 when no
 * instance exists. GetModuleConfiguration reads the column count and auxiliary-module flags from
 * the form manager, loads the recolored module bitmaps into the instance on its first call, and
 * picks a layout. DrawInstrumentImage then shows that layout in the given picture boxes. The
 * temperature, holding temperature and preheater getters each parse a fresh copy of the status XML
 * and read one element, with zone and preheater indexes counted from 1. GetLocalValvePosition maps
 * a reported valve position to a localized string and records the matching active column as a side
 * effect.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Static helper methods
    /// </summary>
    public class CMGlobals : InstrumentGlobals<IRemoteCM>
    {
        /// <summary>
        /// The specific number for an eCord.
        /// </summary>
        public enum ECordNumber : int
        {
            /// <summary>
            /// Sentinel below the first eCord; ECORD1 through ECORD8 are zero-based, matching the
            /// index i that ECordName takes.
            /// </summary>
            INVALID_ECORD = -1,
            ECORD1 = 0,
            ECORD2 = 1,
            ECORD3 = 2,
            ECORD4 = 3,
            ECORD5 = 4,
            ECORD6 = 5,
            ECORD7 = 6,
            ECORD8 = 7,
            /// <summary>
            /// A count, one past ECORD8, rather than an eCord; ECordName's switch has no case for
            /// it, so in linked mode it yields an empty name.
            /// </summary>
            NUM_ECORDS = 8
        }

        /// <summary>
        /// Underlying values equal the column counts themselves, so a cast to int gives 2 or 4.
        /// </summary>
        public enum NumColumns : int
        {
            Two = 2,
            Four = 4
        }

        /// <summary>
        /// Layouts returned by GetModuleConfiguration; UNDEFINED covers both a non-CM column
        /// manager and any column count and auxiliary combination outside the five named ones.
        /// </summary>
        public enum ModuleConfiguration : int
        {
            UNDEFINED = 0,
            MAIN_2COL,
            MAIN_4COL,
            MAIN_2COL_TOP_AUX,
            MAIN_2COL_BOTH_AUX,
            MAIN_4COL_TOP_AUX
        }
        
        /// <summary>
        /// States of an ECord.
        /// </summary>
        public enum ECordStates : int
        {
            NotPresent = 0,
            Reading = 1,
            Idle = 2,
            Writing = 3
        }        

        /// <summary>
        /// Zero-based index of the column the valve feeds. GetLocalValvePosition sets it to 0
        /// through 7, or to -1 when the position is a reservoir slot, no valve or unrecognized, and
        /// SetActiveColumn can also write it.
        /// </summary>
        private int activeColumn;
        /// <summary>
        /// Changed only through SetViewedColumn, so it stays independent of the valve-driven
        /// activeColumn.
        /// </summary>
        private int viewedColumn;

        /// <summary>
        /// The four bitmaps below are filled together on the first GetModuleConfiguration call for
        /// this instance and stay null until then.
        /// </summary>
        private Bitmap main2ColBitmap;
        private Bitmap main4ColBitmap;
        private Bitmap topAuxBitmap;
        private Bitmap bottomAuxBitmap;
        private bool firstPass = true;// load the bitmaps only on the first pass

        public CMGlobals(Remote.IRemoteCM iremote)
            : base(iremote)
        {
        }

        /// <summary>
        /// Uses an 'as' cast, so the result is null when the configID's form manager does not
        /// implement ICMFormManagerCompatibility.
        /// </summary>
        public static ICMFormManagerCompatibility Compat(string configID)
        {
            return Globals.GetFormManager(configID) as ICMFormManagerCompatibility;
        }

        ////////////////////////////////////////////////////////////////////////////////
        public static void SetViewedColumn(string configID, int value)
        {
            // The 'as' cast plus null check makes the setter do nothing when the configID has no
            // CMGlobals instance.
            CMGlobals g = GetInstance(configID) as CMGlobals;
            if (g != null)
                g.viewedColumn = value;
        }

        public static int GetViewedColumn(string configID)
        {
            CMGlobals g = GetInstance(configID) as CMGlobals;
            if (g != null)
                return g.viewedColumn;
            // Default when no CMGlobals instance is registered for configID; it cannot be told
            // apart from a stored column 0.
            return 0;
        }

        ////////////////////////////////////////////////////////////////////////////////
        public static void SetActiveColumn(string configID, int value)
        {
            CMGlobals g = GetInstance(configID) as CMGlobals;
            if (g != null)
                g.activeColumn = value;
        }

        public static int GetActiveColumn(string configID)
        {
            CMGlobals g = GetInstance(configID) as CMGlobals;
            if (g != null)
                return g.activeColumn;
            // Same fallback as GetViewedColumn: 0 with no instance, which reads the same as column
            // 0 rather than the -1 that GetLocalValvePosition stores for no column.
            return 0;
        }

        ////////////////////////////////////////////////////////////////////////////////

        public static ModuleConfiguration GetModuleConfiguration(string configID)
        {
            // Non-CM column managers return before the instance is touched, so for them the
            // bitmaps are never loaded.
            if (Compat(configID).ColumnManagerType != ServerLibEnum.ColumnManagerTypes.columnManagerType_CM)
                return ModuleConfiguration.UNDEFINED;

            CMGlobals g = (CMGlobals)GetInstance(configID);

            // Loading happens once per CMGlobals instance. The six color swatches only serve to
            // recolor the module templates and are not kept. Both aux bitmaps come from the same
            // CMAux.gif and differ only in the orange versus purple swatches.
            if (g.firstPass)
            {
                Bitmap lightGreen = CMModuleConfiguration.LoadBitmap("LightGreen.jpg");
                Bitmap darkGreen = CMModuleConfiguration.LoadBitmap("DarkGreen.jpg");
                Bitmap lightPurple = CMModuleConfiguration.LoadBitmap("LightPurple.jpg");
                Bitmap darkPurple = CMModuleConfiguration.LoadBitmap("DarkPurple.jpg");
                Bitmap lightOrange = CMModuleConfiguration.LoadBitmap("LightOrange.jpg");
                Bitmap darkOrange = CMModuleConfiguration.LoadBitmap("DarkOrange.jpg");
                g.main2ColBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMMain2.gif", new Bitmap[] { darkGreen, lightGreen });
                g.main4ColBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMMain4.gif", new Bitmap[] { darkPurple, lightPurple, darkGreen, lightGreen });
                g.topAuxBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMAux.gif", new Bitmap[] { darkOrange, lightOrange });
                g.bottomAuxBitmap = CMModuleConfiguration.LoadBitmapAndReplaceColors("CMAux.gif", new Bitmap[] { darkPurple, lightPurple });
                // Cleared only after all four bitmaps are assigned, so if any load throws the flag
                // stays true and the next call loads the whole set again.
                g.firstPass = false;
            }

            ModuleConfiguration termMainModule = ModuleConfiguration.UNDEFINED;
            int numCols = 0;
            bool hasTopAux = false;
            bool hasBottomAux = false;
            bool topAuxEnabled = false;
            bool bottomAuxEnabled = false;

            // Any column count other than 2 or 4 leaves numCols at 0, which no branch below
            // accepts, so the result becomes UNDEFINED.
            if (Compat(configID).MainModuleNumColumns == 2)
                numCols = 2;
            else if (Compat(configID).MainModuleNumColumns == 4)
                numCols = 4;
            hasTopAux = Compat(configID).HasTopAux;
            hasBottomAux = Compat(configID).HasBottomAux;
            topAuxEnabled = Compat(configID).TopAuxEnabled;
            bottomAuxEnabled = Compat(configID).BottomAuxEnabled;

            // The Enabled flags, not the HasTopAux/HasBottomAux flags, choose the layout. For
            // example, 2 columns with both aux modules enabled gives MAIN_2COL_BOTH_AUX. Four
            // columns with bottom enabled, or any count with only bottom enabled, matches no
            // branch and gives UNDEFINED.
            if (numCols == 2 && !topAuxEnabled && !bottomAuxEnabled)
                termMainModule = ModuleConfiguration.MAIN_2COL;
            else if (numCols == 4 && !topAuxEnabled && !bottomAuxEnabled)
                termMainModule = ModuleConfiguration.MAIN_4COL;
            else if (numCols == 2 & topAuxEnabled && !bottomAuxEnabled)
                termMainModule = ModuleConfiguration.MAIN_2COL_TOP_AUX;
            else if (numCols == 2 & topAuxEnabled && bottomAuxEnabled)
                termMainModule = ModuleConfiguration.MAIN_2COL_BOTH_AUX;
            else if (numCols == 4 & topAuxEnabled && !bottomAuxEnabled)
                termMainModule = ModuleConfiguration.MAIN_4COL_TOP_AUX;
            else
                termMainModule = ModuleConfiguration.UNDEFINED;
            return termMainModule;
        }

        ////////////////////////////////////////////////////////////////////////////////

        public static void DrawInstrumentImage(string configID, PictureBox mainModule_pictureBox, PictureBox topAux, PictureBox bottomAux)
        {
            // Must run before g's bitmaps are read, because GetModuleConfiguration is what loads
            // them on first use.
            ModuleConfiguration termMainModule = GetModuleConfiguration(configID);
            CMGlobals g = (CMGlobals)GetInstance(configID);

            // Each branch only assigns images and sets Visible to true. Nothing is hidden, so
            // boxes shown by an earlier call stay visible, and an UNDEFINED layout leaves all
            // three boxes as they were.
            if (termMainModule == ModuleConfiguration.MAIN_2COL)
            {
                mainModule_pictureBox.Image = g.main2ColBitmap;
                mainModule_pictureBox.Visible = true;
            }
            else if (termMainModule == ModuleConfiguration.MAIN_4COL)
            {
                mainModule_pictureBox.Image = g.main4ColBitmap;
                mainModule_pictureBox.Visible = true;
            }
            else if (termMainModule == ModuleConfiguration.MAIN_2COL_TOP_AUX)
            {
                mainModule_pictureBox.Image = g.main2ColBitmap;
                topAux.Image = g.topAuxBitmap;
                mainModule_pictureBox.Visible = true;
                topAux.Visible = true;
            }
            else if (termMainModule == ModuleConfiguration.MAIN_2COL_BOTH_AUX)
            {
                mainModule_pictureBox.Image = g.main2ColBitmap;
                topAux.Image = g.topAuxBitmap;
                bottomAux.Image = g.bottomAuxBitmap;
                mainModule_pictureBox.Visible = true;
                topAux.Visible = true;
                bottomAux.Visible = true;
            }
            else if (termMainModule == ModuleConfiguration.MAIN_4COL_TOP_AUX)
            {
                mainModule_pictureBox.Image = g.main4ColBitmap;
                topAux.Image = g.topAuxBitmap;
                mainModule_pictureBox.Visible = true;
                topAux.Visible = true;
            }
        }

        /// <summary>
        /// Returns the current temperature value for the given configID.
        /// for PICO type instruments - n specifies the index of the column heater for which the current temperature needs to be retrieved.
        /// for CM type instruments  - n is not used
        /// </summary>
        public static string GetTemperature(string configID , int n)
        {
            // Empty is returned for a PICO-type instrument when n is 0 or less, and for a CM
            // instrument without a ColumnTemperature element.
            string temp = String.Empty;
            string xml = StatusXml(configID);
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // status text.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            XmlNode root = xmlDoc.DocumentElement;

            // PICO instruments
            if ( (CMGlobals.Compat(configID)).IsOriginalCM == false )
            {
                // n is 1-based: n = 1 reads the first TemperatureZones/Zone element, so n must not
                // exceed the number of zones returned.
                if (n > 0)
                {
                    XmlNodeList zoneNodeList = root.SelectNodes("TemperatureZones/Zone");
                    XmlNode zoneNode = zoneNodeList[n - 1];

                    temp = zoneNode["ZoneTemperature"].InnerText;
                }
            }
            // CM instrument
            else
            {
                XmlNode nodeCurrentTemperature = root.SelectSingleNode("ColumnTemperature");

                if (nodeCurrentTemperature != null)
                    temp = nodeCurrentTemperature.InnerText;
            }

            return temp;
        }

        /// <summary>
        /// Returns the temperature setpoint for the given configID.
        /// for PICO type instruments - n specifies the index of the column heater for which the current temperature needs to be retrieved.
        /// for CM type instruments  - n is not used
        /// </summary>
        public static string GetTemperatureSetPoint(string configID , int n)
        {
            string temp = String.Empty;            
            // Localized off text. When the instrument's state string equals it, that same text is
            // returned instead of a numeric setpoint.
            string off = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
            string xml = StatusXml(configID);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            XmlNode root = xmlDoc.DocumentElement;

            // PICO instrument
            if ( Compat(configID).IsOriginalCM == false )
            {
                if (n > 0)
                {
                    XmlNodeList zoneNodeList = root.SelectNodes("TemperatureZones/Zone");
                    XmlNode zoneNode = zoneNodeList[n - 1];

                    // The state is compared as text to the localized off string, so the status XML
                    // is expected to carry the same wording.
                    string strTempStatus = zoneNode["ZoneTemperatureState"].InnerText;

                    if (strTempStatus == off)
                        temp = off;
                    else
                        temp = zoneNode["ZoneTemperatureSetPoint"].InnerText;
                }
            }
            // CM instrument
            else
            {
                // Unlike GetTemperature, the CM branch reads these root children without a null
                // check, so both elements must be present.
                string strTempStatus = root["ColumnTemperatureState"].InnerText;

                if (strTempStatus == off)
                    temp = off;
                else
                    temp = root["ColumnTemperatureSetPoint"].InnerText;
            }

            return temp;
        }

        public static string GetHoldingTemprature(string configID, int n)
        {
            string temp = string.Empty;
            // No CM/PICO distinction here: the zone list is always used, and n is 1-based as in
            // GetTemperature.
            if (n > 0)
            {
                string strOff = AcquityResources.GetICSEnumeration("AcquityCM", "tHeaterOff", "HeaterOff_-1");
                string strNoChange = AcquityResources.GetICSEnumeration("AcquityCM", "tNoChange", "HeaterOff_-2");
                string xml = StatusXml(configID);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);
                XmlNode root = xmlDoc.DocumentElement;

                XmlNodeList zoneNodeList = root.SelectNodes("TemperatureZones/Zone");
                XmlNode zoneNode = zoneNodeList[n - 1];

                string holdingTempSetTemp = zoneNode["ZoneHoldingTempSetPoint"].InnerText;

                // Exact text comparison of the setpoint. "-1.0" and "0.0" both map to the
                // heater-off text and "-2.0" maps to the no-change text. Any other text, such as
                // "45.0", is returned as is, and a value written as "-1" would also pass through
                // unchanged.
                if (holdingTempSetTemp == "-1.0" || holdingTempSetTemp== "0.0")
                    temp = strOff;
                else if (holdingTempSetTemp == "-2.0")
                    temp = strNoChange;
                else
                    temp = holdingTempSetTemp;
            }
            return temp;
        }

        /// <summary>
        /// Returns the local policy enum representing the valve position as specified by the instrument.
        /// This also sets the active column global for the configID
        /// </summary>
        public static string GetLocalValvePosition(string configID, string instrValvePosition)
        {
            // Each string is the localized entry for one valve key, and the reported position must
            // equal one of them exactly to be recognized.
            string strValve1 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1");//1
            string strValve2 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2");//2
            string strValve3 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3");
            string strValve4 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_4");
            string strValve5 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_5");
            string strValve6 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_6");
            string strValve7 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_7");
            string strValve8 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_8");
            string strDefaultColumn = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_0");
            string strSlot2Reseverdior1 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
            string strSlot2Reseverdior2 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
            string strSlot2Reseverdior3 = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-3");
            string strNoValve = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5");

            // A direct cast, so unlike the column getters this needs a CMGlobals instance for
            // configID.
            CMGlobals instance = (CMGlobals)GetInstance(configID); 

            // Valve positions 1 to 8 map to activeColumn 0 to 7. For example, the ValvePosition_3
            // text sets activeColumn to 2 and returns that same text.
            if (instrValvePosition.Equals(strValve1))
            {
                instance.activeColumn = 0;
                return strValve1;
            }
            else if (instrValvePosition.Equals(strValve2))
            {
                instance.activeColumn = 1;
                return strValve2;
            }
            else if (instrValvePosition.Equals(strValve3))
            {
                instance.activeColumn = 2;
                return strValve3;
            }
            else if (instrValvePosition.Equals(strValve4))
            {
                instance.activeColumn = 3;
                return strValve4;
            }
            else if (instrValvePosition.Equals(strValve5))
            {
                instance.activeColumn = 4;
                return strValve5;
            }
            else if (instrValvePosition.Equals(strValve6))
            {
                instance.activeColumn = 5;
                return strValve6;
            }
            else if (instrValvePosition.Equals(strValve7))
            {
                instance.activeColumn = 6;
                return strValve7;
            }
            else if (instrValvePosition.Equals(strValve8))
            {
                instance.activeColumn = 7;
                return strValve8;
            }
            else if (instrValvePosition.Equals(strSlot2Reseverdior1))
            {
                // Reservoir slots, no valve and unmatched input all set activeColumn to -1; they
                // differ only in the string returned.
                instance.activeColumn = -1;
                return strSlot2Reseverdior1;
            }
            else if (instrValvePosition == strSlot2Reseverdior2)
            {
                instance.activeColumn = -1;
                return strSlot2Reseverdior2;
            }
            else if (instrValvePosition == strSlot2Reseverdior3)
            {
                instance.activeColumn = -1;
                return strSlot2Reseverdior3;
            }
            else if (instrValvePosition == strNoValve)
            {
                instance.activeColumn = -1;
                return strNoValve;
            }
            else
            {
                // Unrecognized input is not echoed back; the ValvePosition_0 text is returned
                // instead.
                instance.activeColumn = -1;
                return strDefaultColumn; // 0 
            }
        }
        
        public static string GetPreHeaterConfig(string configID, int n)
        {
            string prehetConfig = string.Empty;
            // n counts preheaters from 1 within PreHeaters/PH; n of 0 or less returns an empty
            // string without reading the status.
            if (n > 0)
            {
                string xml = InstrumentGlobals<Remote.IRemoteCM>.StatusXml(configID);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);
                XmlNode root = xmlDoc.DocumentElement;

                XmlNodeList zoneNodeList = root.SelectNodes("PreHeaters/PH");
                XmlNode zoneNode = zoneNodeList[n - 1];

                prehetConfig = zoneNode["PreHeaterConfig"].InnerText;

            }            
            return prehetConfig;
        }

        public static string IsPreHeaterPresent(string configID,int n)
        {
            // Returns the element's text unparsed, so callers get a string rather than a bool;
            // empty means n was 0 or less.
            string isPreheaterPresent = string.Empty;
            if (n > 0)
            {
                string xml = InstrumentGlobals<Remote.IRemoteCM>.StatusXml(configID);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);
                XmlNode root = xmlDoc.DocumentElement;

                XmlNodeList zoneNodeList = root.SelectNodes("PreHeaters/PH");
                XmlNode zoneNode = zoneNodeList[n - 1];

                isPreheaterPresent = zoneNode["IsPreHeaterPresent"].InnerText;
            }
            return isPreheaterPresent;
        }

        /// <summary>
        /// Returns the ecord name.
        /// </summary>
        /// <param name="configID">Config ID</param>
        /// <param name="i">eCord number for which to get the name</param>
        /// <returns>eCord name</returns>
        public static string ECordName(string configID, int i)
        {
            string ECordName = string.Empty;

            // In linked mode the eight eCords are labeled as two groups of four, 1a to 1d and 2a
            // to 2d. Indexes outside 0 to 7 match no case and leave the name empty.
            if ((CMGlobals.Compat(configID)).IsLinkedModeEnabled)
            {
                switch (i)
                {
                    case (int)ECordNumber.ECORD1:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "1a");
                        break;
                    case (int)ECordNumber.ECORD2:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "1b");
                        break;
                    case (int)ECordNumber.ECORD3:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "1c");
                        break;
                    case (int)ECordNumber.ECORD4:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "1d");
                        break;               
                    case (int)ECordNumber.ECORD5:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "2a");
                        break;
                    case (int)ECordNumber.ECORD6:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "2b");
                        break;
                    case (int)ECordNumber.ECORD7:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "2c");
                        break;
                    case (int)ECordNumber.ECORD8:
                        ECordName = string.Format((Resources.GetString("ECordName_LinkedMode")), "2d");
                        break;                               
                }
            }
            else
                ECordName = string.Format((Resources.GetString("ECordName")), (i + 1));

            return ECordName;
        }

        /// <summary>
        /// Counts the registered remote instruments whose InstrumentType contains "ACQ-CM"; for
        /// example, two such entries among five give 2.
        /// </summary>
        public static int NumColumnManagers
        {
            get
            {
                int i = 0;
                try
                {
                    Remote.IInstrumentBase[] blist = Globals.s_IRemote.RemoteInterfaces;
                    foreach (Remote.IInstrumentBase b in blist)
                    {
                        string s = b.InstrumentType;
                        if (s.Contains("ACQ-CM"))
                            i++;
                    }
                }
                catch (Exception)
                {
                    // Any exception while listing, including one from InstrumentType, resets the
                    // count to 0 rather than returning a partial total.
                    i = 0;
                }
                return i;
            }
        }


    }
}
