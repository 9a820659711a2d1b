/*
 * Adapts a W2414ServerLib server object to ElveZa's remote interface: the constructor creates the
 * ServerLibClass and then runs the inherited Initialize. Reading RIStatusXml polls the instrument
 * for its status, parses the returned XML and refreshes the inherited state flags and the local
 * heater flag. ShowConsolePlot depends on that flag, so the external column temperature plot stays
 * hidden until a status read reports a heater. Exceptions from the server calls are logged, not
 * rethrown.
 */
using System;
using System.Windows.Forms;
using ElveZa;
using System.Xml;
using W2414ServerLib;
using System.Diagnostics;

using INSTRUMENTIFCLib;

namespace ElveZa
{
    public interface IServerLib
    {
        IRIDiagnostics IDiag { get;}
        RIServerClass RIServerClass { get;}

        IInstrument IInstr { get;}
        IInstrument3 IInstr3 { get;}
        IDetector IDetector { get; }
	}

    public class RemoteW2414 : RemoteCoreRI, ElveZa.Remote.IRemoteW2414
    {
        /// <summary>
        /// Set only by the RIStatusXml getter, and only when identity info is valid; it stays false
        /// until then.
        /// </summary>
        private bool hasExternalColumnHeater = false;    
		
        public RemoteW2414(object temp, string id)
        {
            serverLib = new ServerLibClass();
            Initialize(temp, id);
        }

        /// <summary>
        /// Role 1 or less maps to index 0 and ID "RI". Role 3 maps to index 2 and ID "RI-3".
        /// </summary>
        public override void ApplyRole(int roleNumber)
        {
            RoleRoot = "RI";
            if (roleNumber <= 1)
            {
                RoleIndex = 0;
                RoleID = RoleRoot;
            }
            else
            {
                RoleIndex = roleNumber - 1;
                RoleID = String.Format("{0}-{1}", RoleRoot, roleNumber);
            }
        }

        public bool HasExternalColumnHeater
        {
            get { return hasExternalColumnHeater; }
        }

        public void SetExtColumnTemp(bool on, float temp)
        {
            try
            {
                // Skipped silently when no diagnostics interface is available; Convert.ToSByte
                // turns the flag into 1 or 0.
                if (serverLib.IDiag != null)
                    serverLib.IDiag.SetExtColumnTemp(Convert.ToSByte(on), temp);
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteRI.SetExtColumnTemp");
            }
        }



        public override string RIStatusXml
        {
            get
            {
                try
                {
                    sbyte isConnected;
                   _InstrStatus icsInstrStatus = _InstrStatus.InstrStatus_NOTFOUND;
                   iRIInstr.GetStatusDetail(out icsInstrStatus,out isConnected, out riStatusXml);
                    
                    riIcsStatus= icsInstrStatus.ToString();
                    // Online status comes from the enum's name text, so any status other than
                    // NOTFOUND counts as online.
                    isOnLine = riIcsStatus != "InstrStatus_NOTFOUND";

                    // Extract all state information from the XML and add it to our status return
                    string statusXml = riStatusXml;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(statusXml);
                    XmlNode root = xmlDoc.DocumentElement;
                    // Each flag compares element text with the enumeration text looked up for
                    // icsName. If an element is missing, the exception is logged and the flags
                    // after it keep their earlier values.
                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        isIdle = (root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1"));
                        isInitializing = (root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0"));
                        isExclusive = (root["IsExclusive"].InnerText == "true");
                        // Running and purging both require the running state; the Function element
                        // tells them apart.
                        isInjectionRunning = (root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
                            root["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_RunningFunction_1005"));
                        isPurging = (root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
                            root["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Purge_1004"));
                        hasExternalColumnHeater = (root["HasExternalColumnHeater"].InnerText ==
                            AcquityResources.GetICSEnumeration(icsName, "tExtColumnHeaterState", "ExtColumnHeaterState_1"));
                    }                    
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteRI.RIStatusXml");
                }

                // The XML is returned even if parsing failed. If GetStatusDetail throws, the
                // previously stored XML is returned.
                return riStatusXml;
            }

            set
            {
                riStatusXml = value;
            }
        }

        /// <summary>
        /// Returns a fixed value whatever the index; the same applies to Config.
        /// </summary>
        public ElveZa.Remote.LeakDetectorState State(int index)
        {
            return ElveZa.Remote.LeakDetectorState.ShutDown;
        }
        public ElveZa.Remote.LeakDetectorConfig Config(int index)
        {
            return ElveZa.Remote.LeakDetectorConfig.Installed;
        }

        public bool ShowConsolePlot(string channelID)
        {
            bool showPlot = true;
            
            // Every channel shows except ExtColumnTemperatureCh, which follows the heater flag
            // from the last status read.
            if (channelID.CompareTo("ExtColumnTemperatureCh") == 0)
                showPlot = HasExternalColumnHeater;
            
            return showPlot;        
        }

        
    }
}
