/*
 * Reads and writes string settings in an XML document at the path
 * section/System_<system>/form[/profile]/property. The system name is taken from
 * ElveZa.AcquitySettings.SystemName, and every name except the section is made XML-safe by
 * ElementName. LoadSetting only queries that path, while StoreSetting first creates any missing
 * elements below the Settings element. LoadWithPartialName separately locates an assembly by name.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Collections;
using Microsoft.Win32;

namespace MisaFen
{
	public class I145_AcquitySettings
	{
		/// <summary>
		/// Turns '#', '@' and spaces into '_' and encodes each '/'-separated segment on its own, so
		/// the slashes survive as path steps; for example "My Form/Pro#1" becomes "My_Form/Pro_1".
		/// Null or empty input is returned unchanged.
		/// </summary>
		public static string ElementName(string src)
		{
			if(String.IsNullOrEmpty(src))
				return src;

			string result = src;

			result = result.Replace("#","_");
			result = result.Replace("@","_");
			result = result.Replace(" ","_");

			string[] words = result.Split('/');
			for(int i = 0; i < words.Length; i++)
				words[i] = XmlConvert.EncodeLocalName(words[i]);
			 
			result = words[0];
			for(int i = 1; i < words.Length; i++)
				result += "/" + words[i];

			return result;
		}

		/// <summary>
		/// Returns the inner text of the first element at the path, or null when none exists. For
		/// section "User", system "A1", form "Main" and property "Width" the query is
		/// //User/System_A1/Main/Width, and an empty form drops that step.
		/// </summary>
		public static string LoadSetting(XmlDocument settingsDoc,
			string sectionName, string formName, string propertyName)
		{
			string systemName = ElveZa.AcquitySettings.SystemName;

			if(string.IsNullOrEmpty(systemName))
				systemName = "none";

			// Encode local name
			formName = ElementName(formName);
			systemName = ElementName(systemName);
			propertyName = ElementName(propertyName);

			systemName = "System_" + systemName;
			
			string xpath;
			
			if(string.IsNullOrEmpty(formName))
				xpath = string.Format("//{2}/{0}/{1}", 
					systemName, propertyName, sectionName);
			else
				xpath = string.Format("//{3}/{0}/{1}/{2}", 
					systemName, formName, propertyName, sectionName);
			
			XmlNode parentNode = settingsDoc.SelectSingleNode(xpath);

			if(parentNode != null)
				return parentNode.InnerText;

			return null;
		}




		/// <summary>
		/// Writes setting as the inner text of the element at the path LoadSetting reads, creating
		/// each missing element along the way. If the document has no Settings element anywhere,
		/// nothing is written.
		/// </summary>
		public static void StoreSetting(XmlDocument settingsDoc,
			string sectionName, string formName, 
			string propertyName, string setting)
		{
			string systemName = ElveZa.AcquitySettings.SystemName;

			if(string.IsNullOrEmpty(systemName))
				systemName = "none";

			// Encode local name
			formName = ElementName(formName);
			propertyName = ElementName(propertyName);
			systemName = ElementName(systemName);

			systemName = "System_" + systemName;

			XmlElement root = settingsDoc.DocumentElement;

			XmlElement settings = (XmlElement)settingsDoc.SelectSingleNode("//Settings");

			if(settings != null)
			{
				// The section name is not passed through ElementName, so it must already be a
				// valid element name.
				XmlElement userSettings = (XmlElement)settings.SelectSingleNode(sectionName);

				if(userSettings == null)
				{
					userSettings = settingsDoc.CreateElement(sectionName);
					settings.AppendChild(userSettings);
				}
			
				XmlElement systemElement = (XmlElement)userSettings.SelectSingleNode(systemName);

				if(systemElement == null)
				{
					systemElement = settingsDoc.CreateElement(systemName);
					userSettings.AppendChild(systemElement);
				}

			
				// Parse form name
				string profileName = null;
				XmlElement propertyElement;
			
				// A form such as "Main/Large" splits at its first '/' into form "Main" and profile
				// "Large"; a '/' at position 0 causes no split.
				if(!String.IsNullOrEmpty(formName))
				{
					int pos = formName.IndexOf('/');

					if(pos > 0)
					{
						profileName = formName.Substring(pos + 1);
						formName = formName.Substring(0, pos);
					}
				}
			
				// Plain form with no profile: the property may itself be a path such as
				// "Grid/Width", which CreatePath builds under the form.
				if(profileName == null && !string.IsNullOrEmpty(formName))
				{
					XmlElement formElement = (XmlElement)systemElement.SelectSingleNode(formName);
			
					if(formElement == null)
					{
						formElement = settingsDoc.CreateElement(formName);
						systemElement.AppendChild(formElement);
					}

					propertyElement = (XmlElement)formElement.SelectSingleNode(propertyName);
			
					if(propertyElement == null)
					{
						propertyElement = CreatePath(settingsDoc, formElement, propertyName);
					}
				}
				else
				{
					// Reached when there is a profile or no form at all; with no form, the
					// property goes directly under the system element.
					XmlElement formElement = null;
				
					if(!String.IsNullOrEmpty(formName))
					{
						formElement = (XmlElement)systemElement.SelectSingleNode(formName);
			
						if(formElement == null)
						{
							formElement = settingsDoc.CreateElement(formName);
							systemElement.AppendChild(formElement);
						}
					}
				
					XmlElement profileElement = null;
				
					if(!String.IsNullOrEmpty(profileName))
					{
						profileElement = (XmlElement)formElement.SelectSingleNode(profileName);
			
						if(profileElement == null)
						{
							profileElement = settingsDoc.CreateElement(profileName);
							formElement.AppendChild(profileElement);
						}

						propertyElement = (XmlElement)profileElement.SelectSingleNode(propertyName);
					}
					else				
						propertyElement = (XmlElement)systemElement.SelectSingleNode(propertyName);
			
					if(propertyElement == null)
					{
						XmlElement parentNode = (profileElement == null ? systemElement : profileElement);

						// Property names with a '/' after the first character go through
						// CreatePath to build nested elements; other names become a single child.
						if(propertyName.IndexOf('/') > 0)
						{
							propertyElement = CreatePath(settingsDoc, parentNode, propertyName);
						}
						else
						{
							propertyElement = settingsDoc.CreateElement(propertyName);
							parentNode.AppendChild(propertyElement);
						}
					}
				}
				
				propertyElement.InnerText = setting;
			}
		}
	 
		/// <summary>
		/// Finds or creates the element path "Group/Value" below parentNode, one element per
		/// segment, reusing elements that already exist.
		/// </summary>
		private static XmlElement CreatePath(XmlDocument settingsDoc, XmlElement parentNode, string propertyName)
		{
			string []path = propertyName.Split('/');

			foreach(string name in path)
			{
				XmlElement element = (XmlElement)parentNode.SelectSingleNode(name);

				if(element == null)
				{
					element = settingsDoc.CreateElement(name);
					parentNode.AppendChild(element);
				}

				// Each found or created element becomes the parent for the next segment, so the
				// deepest one is returned.
				parentNode = element;
			}

			return parentNode;
		}

		/// <summary>
		/// Tries loaded assemblies, then the exe and dll files in the bin directory, then the GAC
		/// folders, and returns the result of the first stage that finds a match, or null.
		/// </summary>
		public static Assembly LoadWithPartialName(string partialName)
		{
			Assembly []assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach(Assembly assembly in assemblies)
			{
				// This is a case-insensitive prefix test on the full name, so "Foo" also matches
				// "FooBar, Version=...".
				if(assembly.FullName.ToUpper().StartsWith(partialName.ToUpper()))
					return assembly;
			}

			// Here the file name without extension must equal partialName, ignoring case;
			// exceptions from listing or loading are not caught in this stage.
			string binDirectory = ElveZa.AcquitySettings.BinDirectory;

			ArrayList paths = new ArrayList(Directory.GetFiles(binDirectory, "*.exe"));
			paths.AddRange(Directory.GetFiles(binDirectory, "*.dll"));

			foreach(string path in paths)
			{
				string fileName = Path.GetFileNameWithoutExtension(path);

				if(fileName.ToUpper() == partialName.ToUpper())
				{
					Assembly assembly = Assembly.LoadFile(path);

					if(assembly != null)
						return assembly;
				}
			}

			Assembly latestAssembly = null;
			AssemblyName latestAssemblyName = null;

			string []gacRootDirectories = new string [] {
				"c:\\windows\\assembly\\gac", 
				"c:\\windows\\assembly\\gac_32",
				"c:\\windows\\assembly\\gac_msil" 
			};

			// Any exception, such as a missing GAC folder, ends the whole scan and returns the
			// best assembly found so far.
			try
			{
				foreach(string gacRootDirectory in gacRootDirectories)
				{
					string []assemblyNameDirectories = Directory.GetDirectories(gacRootDirectory);
			
					foreach(string assemblyNameDirectory in assemblyNameDirectories)
					{
						string []subDirectories = Directory.GetDirectories(assemblyNameDirectory);
			
						foreach(string subDirectory in subDirectories)
						{
							string []assemblyPaths = Directory.GetFiles(subDirectory, "*.dll");
			
							foreach(string assemblyPath in assemblyPaths)
							{
								string fileName = Path.GetFileNameWithoutExtension(assemblyPath);
			
								if(fileName.ToUpper() == partialName.ToUpper())
								{
									if(latestAssemblyName != null)
									{
										Assembly assembly = Assembly.LoadFile(assemblyPath);
										AssemblyName assemblyName = new AssemblyName(assembly.FullName);
										// Only a strictly higher Version replaces the current
										// pick, so among equal versions the first one found is
										// kept.
										if(assemblyName.Version.CompareTo(latestAssemblyName.Version) > 0)
										{
											latestAssembly = assembly;
											latestAssemblyName = assemblyName;
										}
									}
									else
									{
										latestAssembly = Assembly.LoadFile(assemblyPath);
										latestAssemblyName = new AssemblyName(latestAssembly.FullName);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}

			return latestAssembly;
		}
	}
}
