using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Talrelor;

namespace ElveZa
{
    /// <summary>
    /// The firmware updater tool: its settings (AutoLoader.xml in its folder), the firmware loader of each
    /// instrument found, keyed by IP address, and its start.
    /// </summary>
    public static class AutoLoader
    {
        public static Hashtable FirmwareLoaders = new Hashtable();
        public static XmlDocument AutoLoaderConfig;
        /// <summary>The tool's folder, ending in a separator; firmware files lie under its Firmware folder.</summary>
        public static string InstallDirectory = AppDomain.CurrentDomain.BaseDirectory;

        [STAThread]
        public static void Main(string[] args)
        {
            AutoLoaderConfig = new XmlDocument();
            AutoLoaderConfig.Load(InstallDirectory + "AutoLoader.xml");
            Application.EnableVisualStyles();
            Application.Run(new AutoLoaderForm());
        }

        /// <summary>
        /// Looks for each instrument of the configured list with each loader in turn; the first that finds it
        /// online becomes its loader. Every instrument goes into the returned list.
        /// </summary>
        public static InstrumentList Scan()
        {
            FirmwareLoaders.Clear();
            InstrumentList.HeaderInfo = new XMLHeaderInfo();
            InstrumentList list = new InstrumentList();
            XmlElement instruments = AutoLoaderConfig.DocumentElement["InstrumentList"];
            foreach (XmlNode xn in instruments.ChildNodes)
            {
                if (!(xn is XmlElement)) continue;
                string ipaddress = xn["Address"].InnerText;
                foreach (ILoaderBase loader in new ILoaderBase[] { new ElleRel(), new AllianceLoader() })
                {
                    loader.IPAddress = ipaddress;
                    if (loader.Online)
                    {
                        FirmwareLoaders[ipaddress] = loader;
                        break;
                    }
                }
                list.AddInstrument(ipaddress, instruments.OuterXml);
            }
            return list;
        }
    }
}
