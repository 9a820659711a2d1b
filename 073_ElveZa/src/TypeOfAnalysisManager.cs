using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The TypeOfAnalysisManager is a singleton class used to manage instances of TypeOfAnalysis object.
    /// A singleton class is one that is only instantiated once in an application.
    /// This instance can be retrieved through the Instance property.
    /// </summary>
    public class TypeOfAnalysisManager : IEnumerable<TypeOfAnalysis>
    {
        #region Private Members

        /// <summary>
        /// The root directory is joined without a separator, so it has to end with one.
        /// </summary>
        private string configurationDirectory = MSGlobals.GetRootDirectory() + 
            "IntelliStart\\Configuration\\AnalysisTypes";

        private Dictionary<string, TypeOfAnalysis> typeOfAnalysisMap = new Dictionary<string, TypeOfAnalysis>();

        #region Private Methods
        /// <summary>
        /// Loads the specified Directory.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="dir">The dir.</param>
        private void LoadDir(string group, DirectoryInfo dir)
        {
            FileInfo[] fileNames = dir.GetFiles("*.xml");

            foreach (FileInfo fileInfo in fileNames)
            {
                LoadFile(group, fileInfo.FullName);
            }
        }

        /// <summary>
        /// Loads  TypeOfAnalysis from the specified file.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="filename">The filename.</param>
        private void LoadFile(string group, string filename)
        {
            try
            {
                TypeOfAnalysis typeOfAnalysis = TypeOfAnalysis.Load(filename);

                typeOfAnalysis.Group = group;

                // Files that load but are not valid are skipped.
                bool valid = typeOfAnalysis.IsValid;

                // Check there isn't already an object with the same name 
                if (valid && !typeOfAnalysisMap.ContainsKey(typeOfAnalysis.Name))
                {
                    typeOfAnalysisMap[typeOfAnalysis.Name] = typeOfAnalysis;
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the number of TypeOfAnalysisInformation object contained in the manager.
        /// </summary>
        /// <returns>number of TypeOfAnalysis file contained in the manager</returns>
        public int Count
        {
            get { return typeOfAnalysisMap.Count; }
        }

        /// <summary>
        /// Changing this does not reload; entries already loaded keep their paths.
        /// </summary>
        public string ConfigurationDirectory
        {
            get { return configurationDirectory; }
            set { configurationDirectory = value; }
        }
        #endregion

        #region Indexers
        /// <summary>
        /// Gets or sets the TypeOfAnalysis with the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// A TypeOfAnalysisInformation which is the specified name
        /// </returns>
        public TypeOfAnalysis this[string name]
        {
            // The getter throws KeyNotFoundException for an unknown name. The setter changes
            // memory only, not disk.
            get { return typeOfAnalysisMap[name]; }
            set { typeOfAnalysisMap[name] = value; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Indicates if the instance contains a TypeOfAnalysisInformation object with the  specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>true if a TypeOfAnalysisInformation object with the specified name is contained in the manager, false otherwise</returns>
        public bool Contains(string name)
        {
            return typeOfAnalysisMap.ContainsKey(name);
        }

        /// <summary>
        /// Load all the TypeOfAnalysisInformation object at the configuration directory 
        /// (and all subdirectories only one level down).
        /// </summary>
        public void Load()
        {
            DirectoryInfo dir = new DirectoryInfo(configurationDirectory);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("The type of analysis directory does not exist");
            }
            
            // Load from directories
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                LoadDir(subDir.Name, subDir);
            }

            // Load from base directory
            LoadDir(string.Empty, dir);
        }

        /// <summary>
        /// Save the specified type of analysis object to the the configuration directory or sub directories.
        /// If a new directory is required (for the group)the directory is created.
        /// </summary>
        /// <param name="typeOfAnalysis">The type of analysis.</param>
        public void Save(TypeOfAnalysis typeOfAnalysis)
        {
            if (typeOfAnalysis == null)
            {
                throw new ArgumentNullException("typeOfAnalysis",
                    "TypeOfAnalysisManager.Save: null type of analysis");
            }

            if (!typeOfAnalysis.IsValid)
            {
                throw new ArgumentException("TypeOfAnalysisManager.Save: invalid type of analysis",
                    "typeOfAnalysis");
            }

            if (Contains(typeOfAnalysis.Name))
            {
                throw new ArgumentException("TypeOfAnalysisManager.Save: type of analysis already exists",
                    "typeOfAnalysis");
            }

            if (!Directory.Exists(configurationDirectory))
            {
                throw new DirectoryNotFoundException("The type of analysis directory does not exist");
            }

            // Build the filename
            StringBuilder filename = new StringBuilder(configurationDirectory);
            if (!string.IsNullOrEmpty(typeOfAnalysis.Group))
            {
                // Add directory if required
                filename.Append("\\");
                filename.Append(typeOfAnalysis.Group);
                // Creating a folder that already exists does nothing.
                Directory.CreateDirectory(filename.ToString());
            }
            filename.Append("\\");
            filename.Append(typeOfAnalysis.Name);
            filename.Append(".xml");

            TypeOfAnalysis.Save(typeOfAnalysis, filename.ToString());

            // The map is updated only after the disk save returns.
            typeOfAnalysisMap[typeOfAnalysis.Name] = typeOfAnalysis;
        }

        /// <summary>
        /// Deletes the specified Type of Analysis from disk.
        /// </summary>
        /// <param name="typeOfAnalysis">The Type Of Analysis to delete.</param>
        public void Delete(string typeOfAnalysis)
        {
            // Throws KeyNotFoundException if the name is not loaded.
            Delete(typeOfAnalysisMap[typeOfAnalysis]);
        }

        /// <summary>
        /// Deletes the specified TypeOfAnalysis from disk.
        /// </summary>
        /// <param name="typeOfAnalysis">The Type of Analysis.</param>
        public void Delete(TypeOfAnalysis typeOfAnalysis)
        {
            // The entry is removed from memory before the disk delete, so it stays removed even if
            // that delete throws.
            typeOfAnalysisMap.Remove(typeOfAnalysis.Name);

            TypeOfAnalysis.Delete(typeOfAnalysis);
        }
        #endregion

        #region IEnumerable<TypeOfAnalysis> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<TypeOfAnalysis> GetEnumerator()
        {
            // Items are enumerated in dictionary order, not load order.
            return new DictionaryEnumerator<string, TypeOfAnalysis>(typeOfAnalysisMap.GetEnumerator());
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
