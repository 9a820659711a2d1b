/*
 * Static helpers for the automation part of the settings: a license check against the components
 * file, and reads and writes of values under the Automation section of the settings file. Each
 * settings call holds an AcquitySettingsLock across its whole load, read or change, and save. It
 * loads a fresh XmlDocument each time, so nothing is cached between calls. Reads differ in failure
 * handling: LoadSystemSetting returns an empty string on any exception, while the other loaders
 * and both store methods let exceptions reach the caller.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Exposes Automation settings to the Console.
    /// </summary>
    public class AutomationSettings
    {
		#region Public functions

		// Key that a license must hold to have the functionality of an AMT
		public static string LicenseKey
		{
			get { return licenseKey; }
			set { licenseKey = value; }
		}
		public static bool IsAutomationLicensed()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(AcquitySettings.AcquityComponentsFile);
			// Looks for the AMT element under the CommonForms entry whose brand attribute equals
			// CompanyBrand.Brand; the first match in the file is used.
			XmlNode amtNode = doc.SelectSingleNode(String.Format("/AcquityComponents/CommonForms[@brand='{0}']/AMT", CompanyBrand.Brand));
			if (amtNode != null)
			{
					XmlNode licensenode = amtNode["License"];
					// Licensed only when a License child exists and its text equals LicenseKey
					// exactly, with no trimming or case folding. A missing AMT element or License
					// child gives false, while a missing or unreadable file throws.
					bool result = (licensenode != null && licensenode.InnerText == LicenseKey);

				return result;
			}
			else return false;
		}
        // Stores a stand-alone setting in Settings.xml
        public static void StoreSystemSetting(string groupName, string propertyName, string setting)
        {
            // The using block keeps the lock across the load, change and save, and disposes it
            // even if one of them throws.
            using (AcquitySettingsLock acquitySettingsLock = new AcquitySettingsLock())
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(AcquitySettings.SettingsFilePath);
                // StoreSetting changes the loaded document in memory; nothing reaches disk until
                // Save.
                AcquitySettings.StoreSetting(xmlDocument, "Automation", groupName, propertyName, setting);
                xmlDocument.Save(AcquitySettings.SettingsFilePath);
            }
        }


        // Stores a shared setting in Settings.xml
        public static void StoreSharedSetting(string groupName, string propertyName, string setting)
        {
            using (AcquitySettingsLock acquitySettingsLock = new AcquitySettingsLock())
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(AcquitySettings.SettingsFilePath);
                AcquitySettings.StoreSetting(xmlDocument, "Automation", groupName, propertyName, setting);
                xmlDocument.Save(AcquitySettings.SettingsFilePath);
            }
        }

        // Loads a stand-alone setting from Settings.xml
        public static string LoadSystemSetting(string groupName, string propertyName)
        {
            try
            {
                using (AcquitySettingsLock acquitySettingsLock = new AcquitySettingsLock())
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(AcquitySettings.SettingsFilePath);
                    // Returning inside the using still disposes the lock; any exception, including
                    // a missing file, is swallowed and ends in the empty string below.
                    return AcquitySettings.LoadSetting(xmlDocument, "Automation", groupName, propertyName);
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        // Loads a stand-alone solvent setting from Settings.xml
        public static string LoadSystemSolventSetting(string instType, string shortLabel)
        {
            using (AcquitySettingsLock acquitySettingsLock = new AcquitySettingsLock())
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(AcquitySettings.SettingsFilePath);
                // Unlike LoadSystemSetting, failures here reach the caller. A missing Solvents
                // element under System_ followed by the system's element name gives null.
                XmlNode node = xmlDocument.SelectSingleNode(string.Format("//Automation/System_{0}/Solvents", AcquitySettings.ElementName(AcquitySettings.SystemName)));
                if (node == null) return null;
                XmlNodeList list = node.ChildNodes;
                foreach (XmlNode n in list)
                {
                    string name = n.Name;
                    // Children are checked in document order and the first match wins. With
                    // instType "Pump" and shortLabel "A", a child named "PumpX_A" matches, while
                    // "PumpX_AB" does not because the name must end in "_A".
                    if (name.StartsWith(instType) && name.EndsWith("_" + shortLabel)) return n.InnerText;
                }
                return null;
            }
        }
        // Loads a shared setting from Settings.xml
        public static string LoadSharedSetting(string groupName, string propertyName)
        {
            using (AcquitySettingsLock acquitySettingsLock = new AcquitySettingsLock())
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(AcquitySettings.SettingsFilePath);
                return AcquitySettings.LoadSetting(xmlDocument, "Automation", groupName, propertyName);
            }
        }

		#endregion
		#region Private fields
		private static string licenseKey = "{00000000-0000-0000-0000-000000000000}";
		#endregion
    }
}
