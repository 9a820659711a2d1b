/*
 * Holds the system type and display name used for branding, and maps a type name to a SystemTypes
 * value. SetType loads the system-type settings XML, recreating it from an embedded resource when
 * loading fails. It then applies the default type and, if overrides are allowed, the first
 * priority group whose module rules match the configuration XML it is given. SetTypeByString
 * writes through Globals.systemStyle rather than the current instance and stores the result in
 * SystemParameters and AcquitySettings. Application and node text live in Brand, and the caption
 * suffix is a static field shared by every instance.
 */
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;

namespace ElveZa
{
	#region SystemStyle class
	public class SystemStyle
	{
		private SystemTypes type;
		private string name;
		/// <summary>
		/// Shared by all instances. Caption reads its Length, so it must be set before Caption is
		/// read.
		/// </summary>
		private static string systemCaption;

		//Constructor
		public SystemStyle()
		{
			type = SystemTypes.Acquity;
			name = Resources.GetString("Globals_DefaultSystemName");// no system specific name will be used
		}

        /// <summary>
        /// Every assignment also resets Brand.Application to the app-name resource, whatever type
        /// is assigned.
        /// </summary>
        [System.Obsolete("SystemType is deprecated in favor of the extensible Brand property, as long as UI assy is present")]
        public SystemTypes Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                Brand.Application = Resources.GetString("AppName_ACQUITY");
            }
        }

        public string SystemNodeText
        {
            get
            {
                return Brand.SystemNodeText;
            }
            set
            {
                Brand.SystemNodeText = value;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        
        public string AppName
        {
            get
            {
                return Brand.Application;
            }
            set
            {
                Brand.Application = value;
            }
        }

        public string SystemCaption
        {
            get
            {
                return systemCaption;
            }
            set
            {
                systemCaption = value;
            }
        }

        /// <summary>
        /// Brand.Application followed directly by the caption when it is non-empty. For example
        /// "App" and " - Lab 2" give "App - Lab 2".
        /// </summary>
        public string Caption
        {
            get
            {
                string s = Brand.Application;
                if(systemCaption.Length>0)s+=systemCaption;
                return s;
            }
        }

		/// <summary>
		/// The match ignores case because of ToUpper, and an unrecognised name falls back to the
		/// default type. HCLASS sets the field directly, so Brand.Application is not reset for it.
		/// HPLC maps to Other, switches the console font facade and reapplies the color style of
		/// any open parent or system form. A null typeName throws.
		/// </summary>
		public void SetTypeByString(string typeName)
		{
			string upperName = typeName.ToUpper();
            switch (upperName)
            {
                case "NANOACQUITY":
                    Globals.systemStyle.Type = SystemTypes.NanoAcquity;
                    break;
                case "BIOACQUITY":
                    Globals.systemStyle.Type=SystemTypes.BioAcquity;
                    break;
                case "HCLASS": 
                    Globals.systemStyle.type = SystemTypes.HClass;
                    break;
                case "HPLC":
                    Globals.systemStyle.Type=SystemTypes.Other;
                    ConsoleFontDef.Facade = ConsoleFacadeType.TwoPointSeven;
                    if(Globals.theParentForm!=null)Globals.theParentForm.ApplyColorStyle(true);
                    if(Globals.theSystemForm!=null) Globals.theSystemForm.ApplyColorStyle(true);
                    break;
                case "TRIZAIC":
                    Globals.systemStyle.Type=SystemTypes.Trizaic;
                    break;
                case "ACQUITY": 
                default:
                    Globals.systemStyle.Type=SystemTypes.Acquity;
                    break;
            }
            // Because "HPLC" maps to Other, this flag is true after an HPLC name and false for the
            // other names.
            SystemParameters.SetValue("IsTalrelorConsole", Globals.systemStyle.Type==SystemTypes.Other||Globals.systemStyle.Type==SystemTypes.HPLC);
			AcquitySettings.SystemType = Globals.systemStyle.Type;
		}

		public  void SetType( string systemConfigXml)
        {
			// Locks a static object, so concurrent calls on any instances run one at a time.
			lock(sync)
			{
				try
				{
					//If a user setting file is not found use the one embedded in the DLL.
					XmlDocument doc=new XmlDocument();
					try
					{
						doc.Load(AcquitySettings.SystemTypeFilePath);
					}
					catch(System.Exception)
					{
						//user settings file is not found
						//Create a settings file (from embedded resource)
						FileStream fs=File.Create(AcquitySettings.SystemTypeFilePath);

						//get the embedded file
						Assembly assembly1 = Assembly.GetExecutingAssembly();
                        // Resource names carry the namespace prefix, so the name is "ElveZa." plus
                        // the settings file name.
                        Stream stream1 = assembly1.GetManifestResourceStream("ElveZa." + AcquitySettings.SystemTypeFileName);
						doc.Load(stream1);
						// doc.Load has already read the stream to its end, so it is rewound before
						// its bytes are copied into the new file in 4000-byte chunks.
						stream1.Seek(0,SeekOrigin.Begin);
						byte[] buffer1=new byte[4000];
						int bytesRead=0;
						//copy the embedded file content to the SystemType.Settings
						try{
							while ((bytesRead = stream1.Read(buffer1, 0, buffer1.Length)) > 0)
								fs.Write(buffer1, 0, bytesRead);
						}finally{
							fs.Close();
						}
					}
					XmlNode messageNode;
					XmlNode typeUsageNode;
					messageNode= doc.SelectSingleNode("/Settings/SystemType/DefaultType");
					if(messageNode!=null)
						SetTypeByString(messageNode.InnerText);
					typeUsageNode= doc.SelectSingleNode("/Settings/SystemType/Override/Allow");
					if(typeUsageNode!=null&&typeUsageNode.InnerText=="true")
					{
						// Groups are tried in document order and the first match wins. A group
						// matches only when it has a Type child and at least one Modules child.
						// Every Module text must then occur in systemConfigXml and no NotModule
						// text may occur. The test is a case-sensitive substring search, so a
						// Module "PUMP" matches any configuration text containing "PUMP".
						XmlNodeList priorityGroups=doc.SelectNodes("/Settings/SystemType/Override/PriorityGroups/PriorityGroup");
						foreach(XmlNode group in priorityGroups)
						{
							bool modulesadded=false;
							bool match=true;
							string type=null;
							XmlNodeList items=group.ChildNodes;
							foreach(XmlNode item in items)
							{
								//used to store the type to be set if confused is matching
								if(item.Name=="Type")type=item.InnerText;
								//modules shows list of module that must be installed to set the type
								if(item.Name=="Modules")
								{
									modulesadded=true;
								foreach(XmlNode module in item.ChildNodes)
									{
										if(module.Name=="Module")
										{
											if(!systemConfigXml.Contains(module.InnerText))
											{
												match=false;
												break;
											}
										}
										if(module.Name=="NotModule")
										{
											if(systemConfigXml.Contains(module.InnerText))
											{
												match=false;
												break;
											}
										}
									}
								}//end of modules
							}
							if(type!=null&&modulesadded!=false&&match)
							{
								SetTypeByString(type);
								break; // finish the search once we found a match
							}
						}//end of foreach
					}

				}
				catch(System.Exception)
				{
				}
			}
		}
		private static object sync = new object();
	}
	#endregion //System style class

	/// <summary>
	/// This event arg passes the field/Id and role/semantic id
	/// </summary>
	public class SetFlowEventArgs : System.EventArgs
	{
		public int fieldID=0;
		public string roleID =null;
		public SetFlowEventArgs(System.EventArgs e,int field, string role)
		{
			fieldID=field;
			roleID=role;
		}
	}
}
