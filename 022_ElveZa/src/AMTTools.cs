using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
    /// <summary>
	/// Summary description for AMTTools.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class AMTUtilities
	{
		#region Constants and Data Members
		/// <summary>
		/// String resourceManager
		/// </summary>
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;
		#endregion
		#region Methods
		
		internal AMTUtilities()
		{
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ElveZa.AMTUtilities", typeof(AMTUtilities).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Continue with the current procedure
		///without shutting down?.
		/// </summary>
		internal static string AbortShutdown_ShutdownCaption
		{
			get
			{
				return ResourceManager.GetString("AbortShutdown_ShutdownCaption", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to To abort the shutdown, close this window by{0}clicking the RUN button..
		/// </summary>
		internal static string AbortShutdown_ShutdownPrompt
		{
			get
			{
				return ResourceManager.GetString("AbortShutdown_ShutdownPrompt", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Continue with the current procedure
		///without starting-up?.
		/// </summary>
		internal static string AbortShutdown_StartupCaption
		{
			get
			{
				return ResourceManager.GetString("AbortShutdown_StartupCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to To abort the start-up, close this window by{0}clicking the ABORT button..
		/// </summary>
		internal static string AbortShutdown_StartupPrompt
		{
			get
			{
				return ResourceManager.GetString("AbortShutdown_StartupPrompt", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to CHANGE
		///BEH C18  -  1.7 µm.
		/// </summary>
		internal static string Col_BEH_C18_1p7
		{
			get
			{
				return ResourceManager.GetString("Col_BEH_C18_1p7", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to CHANGE
		///BEH Phenyl  -  1.7 µm.
		/// </summary>
		internal static string Col_BEH_Phenyl_1p7
		{
			get
			{
				return ResourceManager.GetString("Col_BEH_Phenyl_1p7", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to CHANGE
		///BEH RP18  -  1.7 µm.
		/// </summary>
		internal static string Col_BEH_RP18_1p7
		{
			get
			{
				return ResourceManager.GetString("Col_BEH_RP18_1p7", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to CHANGE HERE.
		/// </summary>
		internal static string Col_Default
		{
			get
			{
				return ResourceManager.GetString("Col_Default", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to HSS C18 SB  -  1.8 µm.
		/// </summary>
		internal static string Col_HSS_C18SB_1p7
		{
			get
			{
				return ResourceManager.GetString("Col_HSS_C18SB_1p7", resourceCulture);
			}
		}
	
		/// <summary>
		///   Looks up a localized string similar to Column .
		/// </summary>
		internal static string Column_Description
		{
			get
			{
				return ResourceManager.GetString("Column_Description", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Column .
		/// </summary>
		internal static string Column_Description2
		{
			get
			{
				return ResourceManager.GetString("Column_Description2", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Comment.
		/// </summary>
		internal static string ColumnHeader_Comment
		{
			get
			{
				return ResourceManager.GetString("ColumnHeader_Comment", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Diameter.
		/// </summary>
		internal static string ColumnHeader_Diameter
		{
			get
			{
				return ResourceManager.GetString("ColumnHeader_Diameter", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Length.
		/// </summary>
		internal static string ColumnHeader_Length
		{
			get
			{
				return ResourceManager.GetString("ColumnHeader_Length", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Name.
		/// </summary>
		internal static string ColumnHeader_Name
		{
			get
			{
				return ResourceManager.GetString("ColumnHeader_Name", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Particle.
		/// </summary>
		internal static string ColumnHeader_Particle
		{
			get
			{
				return ResourceManager.GetString("ColumnHeader_Particle", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to No Column Selected.
		/// </summary>
		internal static string ColumnPosition_NoColumn
		{
			get
			{
				return ResourceManager.GetString("ColumnPosition_NoColumn", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to -- ALL --.
		/// </summary>
		internal static string ColumnType_All
		{
			get
			{
				return ResourceManager.GetString("ColumnType_All", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to NEW.
		/// </summary>
		internal static string New
		{
			get
			{
				return ResourceManager.GetString("New", resourceCulture);
			}
		}
		#endregion
	}

    [InitializeResources]
    class Resources : DallenorResources
    {
        #region Data
        private const string name = "AMTUtilities";
        #endregion

        #region Methods

        public static void Initialize(Assembly a)
        {
            if (rm == null)
            {
                assy = a;
                rm = DallenorResources.Initialize(name, assy);
            }
        }

        public static string GetString(string resourceName)
        {
            return GetString(resourceName, name, assy, ref rm);
        }

        #endregion

        #region Fields
        static System.Resources.ResourceManager rm = null;
        static Assembly assy = null;
        #endregion
    }

	public class AutomationSettings
	{
        private static string licenseKey = "{00000000-0000-0000-0000-000000000000}";
        public static string LicenseKey {get {return licenseKey;}set {licenseKey=value;}}
		
        public static bool IsAutomationLicensed()
        {
            XmlDocument d = new XmlDocument();
            d.Load(DallenorSettings.DallenorComponentsFile);
            XmlNode amt = d.SelectSingleNode("/DallenorComponents/CommonForms/AMT");
            if (amt != null)
            {
                XmlNode license = amt["License"];
                bool isLicensed = (license != null) && (license.InnerText == LicenseKey);
                return isLicensed;
            }

            return false;
        }
		
        public static void StoreSystemSetting(string groupName, string propertyName, string setting)
        {
            using (new DallenorSettingsLock())
            {
                System.Xml.XmlDocument d = new System.Xml.XmlDocument();
                d.Load(DallenorSettings.SettingsFilePath);
                DallenorSettings.StoreSetting(d, "Automation", groupName, propertyName, setting);
                d.Save(DallenorSettings.SettingsFilePath);
            }
        }

        public static void StoreSharedSetting(string groupName, string propertyName, string setting)
        {
            using (new DallenorSettingsLock())
            {
                System.Xml.XmlDocument d = new System.Xml.XmlDocument();
                d.Load(DallenorSettings.SettingsFilePath);
                DallenorSettings.StoreSetting(d, "Automation", groupName, propertyName, setting);
                d.Save(DallenorSettings.SettingsFilePath);
            }
        }
		
        public static string LoadSystemSetting(string groupName, string propertyName)
        {
            using (new DallenorSettingsLock())
            {
                try
                {
                    System.Xml.XmlDocument d = new System.Xml.XmlDocument();
                    d.Load(DallenorSettings.SettingsFilePath);
                    return DallenorSettings.LoadSetting(d, "Automation", groupName, propertyName);
                }
                catch (Exception)
                {
                    return String.Empty;
                }
            }
        }

        public static string LoadSystemSolventSetting(String instType, String shortLabel)
        {
            using (new DallenorSettingsLock())
            {
                System.Xml.XmlDocument d = new System.Xml.XmlDocument();
                d.Load(DallenorSettings.SettingsFilePath);
                XmlNode solventParentNode = d.SelectSingleNode(String.Format("//Automation/System_{0}/Solvents", DallenorSettings.ElementName(DallenorSettings.SystemName)));
                if (solventParentNode == null)
                    return null;
                XmlNodeList solventList = solventParentNode.ChildNodes;
                foreach (XmlNode getNode in solventList)
                {
                    String name = getNode.Name;
                    if (name.StartsWith(instType) && name.EndsWith("_" + shortLabel))
                        return getNode.InnerText;
                }
                return null;
            }
        }
        public static string LoadSharedSetting(string groupName, string propertyName)
        {
            using (new DallenorSettingsLock())
            {
                System.Xml.XmlDocument d = new System.Xml.XmlDocument();
                d.Load(DallenorSettings.SettingsFilePath);
                return DallenorSettings.LoadSetting(d, "Automation", groupName, propertyName);
            }
        }
	}
}
