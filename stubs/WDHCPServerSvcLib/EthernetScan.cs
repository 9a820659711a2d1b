// Stand-in for the network-scan COM service library (WDHCPServerSvcLib): the DHCP service that hands
// addresses to the instruments on the instrument network and lists them. Here the instruments it knows
// are kept in its own list file, WDHCPServerSvc.xml beside this assembly (an <InstrumentList> of
// <Instrument> entries with ID "<type>#<serial>", Name, ShortName, SerialNumber, Address and MAC).
using System;
using System.IO;
using System.Xml;

namespace WDHCPServerSvcLib
{
    public interface IEthernetScan
    {
        /// <summary>The instruments that have identified themselves (entries with an ID).</summary>
        string GetInstrumentList();
        /// <summary>Every entry the service holds, identified or not.</summary>
        string GetFullInstrumentList();
    }

    public class EthernetScanClass : IEthernetScan
    {
        public string GetInstrumentList()
        {
            XmlDocument doc = ServiceList.Load();
            foreach (XmlNode node in ServiceList.Entries(doc))
            {
                if (node["ID"] == null || node["ID"].InnerText.Length == 0)
                    doc.DocumentElement.RemoveChild(node);
            }
            return doc.OuterXml;
        }

        public string GetFullInstrumentList()
        {
            return ServiceList.Load().OuterXml;
        }
    }

    public interface WDHCPServerSvcObj
    {
        /// <summary>Drops the entry that holds this address and MAC address.</summary>
        void Remove(string address, string mac);
    }

    public class WDHCPServerSvcObjClass : WDHCPServerSvcObj
    {
        public void Remove(string address, string mac)
        {
            lock (ServiceList.SyncRoot)
            {
                XmlDocument doc = ServiceList.Load();
                foreach (XmlNode node in ServiceList.Entries(doc))
                {
                    if (node["Address"] != null && node["MAC"] != null &&
                        string.Equals(node["Address"].InnerText, address, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(node["MAC"].InnerText, mac, StringComparison.OrdinalIgnoreCase))
                        doc.DocumentElement.RemoveChild(node);
                }
                doc.Save(ServiceList.FilePath);
            }
        }
    }

    /// <summary>
    /// The service's list file. A missing file is an empty list.
    /// </summary>
    static class ServiceList
    {
        public static readonly object SyncRoot = new object();

        public static string FilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ServiceList).Assembly.Location), "WDHCPServerSvc.xml"); }
        }

        /// <summary>The entries, copied out so that callers may remove them while going through.</summary>
        public static XmlNode[] Entries(XmlDocument doc)
        {
            XmlNodeList nodes = doc.DocumentElement.SelectNodes("Instrument");
            XmlNode[] entries = new XmlNode[nodes.Count];
            for (int i = 0; i < entries.Length; i++)
                entries[i] = nodes[i];
            return entries;
        }

        public static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            lock (SyncRoot)
            {
                if (File.Exists(FilePath))
                    doc.Load(FilePath);
                else
                    doc.LoadXml("<InstrumentList/>");
            }
            return doc;
        }
    }
}
