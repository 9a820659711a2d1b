/*
 * Keeps an in-memory map of system check types keyed by name, filled from XML files in a
 * configuration directory and kept in step with that directory on save and delete. Load reads each
 * .xml file at the top level of the directory and keeps every valid check whose name is not yet
 * present, so it adds to the map rather than replacing it; a file whose load throws
 * InvalidOperationException is skipped. Save writes a new check as its name plus .xml, adds it to
 * the map and stores it to the registry, while Delete removes it from the map and passes it to
 * TypeOfSystemCheck.Delete. Enumeration wraps the dictionary's enumerator in a
 * DictionaryEnumerator.
 */
namespace ElveZa
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using ElveZa;

    public class TypeOfSystemCheckManager : IEnumerable<TypeOfSystemCheck>
    {
        /// <summary>
        /// Defaults to a path under the root directory returned by MSGlobals; the setter changes
        /// only where later Load and Save calls look, not the checks already loaded.
        /// </summary>
        private string configurationDirectory = MSGlobals.GetRootDirectory() + @"IntelliStart\Configuration\SystemCheckTypes";
        private Dictionary<string, TypeOfSystemCheck> typeOfSystemCheckMap = new Dictionary<string, TypeOfSystemCheck>();

        public int Count
        {
            get
            {
                return this.typeOfSystemCheckMap.Count;
            }
        }

        public string ConfigurationDirectory
        {
            get
            {
                return this.configurationDirectory;
            }
            set
            {
                this.configurationDirectory = value;
            }
        }

        /// <summary>
        /// The getter throws KeyNotFoundException for an unknown name; the setter adds or replaces
        /// an entry in memory only, with nothing written to disk.
        /// </summary>
        public TypeOfSystemCheck this[string name]
        {
            get
            {
                return this.typeOfSystemCheckMap[name];
            }
            set
            {
                this.typeOfSystemCheckMap[name] = value;
            }
        }

        public bool Contains(string name)
        {
            return this.typeOfSystemCheckMap.ContainsKey(name);
        }

        public void Load()
        {
            DirectoryInfo info = new DirectoryInfo(this.configurationDirectory);
            if (!info.Exists)
            {
                throw new DirectoryNotFoundException("The type of system check directory does not exist");
            }
            this.LoadDir(info);
        }

        private void LoadDir(DirectoryInfo dir)
        {
            // Files are processed in the order GetFiles returns them, which decides which file
            // wins when two share a check name.
            foreach (FileInfo info in dir.GetFiles("*.xml"))
            {
                this.LoadFile(info.FullName);
            }
        }

        private void LoadFile(string filename)
        {
            try
            {
                TypeOfSystemCheck check = TypeOfSystemCheck.Load(filename);
                bool isValid = check.IsValid;
                // Duplicate names keep the first check loaded; a later Load call never overwrites
                // an entry already in the map, even when the file has changed.
                if (isValid && !this.typeOfSystemCheckMap.ContainsKey(check.Name))
                {
                    this.typeOfSystemCheckMap[check.Name] = check;
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Save(TypeOfSystemCheck typeOfSystemCheck)
        {
            if (typeOfSystemCheck == null)
            {
                throw new ArgumentNullException("typeOfSystemCheck", "TypeOfSystemCheckManager.Save: null type of system check");
            }
            if (!typeOfSystemCheck.IsValid)
            {
                throw new ArgumentException("TypeOfSystemCheckManager.Save: invalid type of system check", "typeOfSystemCheck");
            }
            if (this.Contains(typeOfSystemCheck.Name))
            {
                throw new ArgumentException("TypeOfSystemCheckManager.Save: type of system check already exists", "typeOfSystemCheck");
            }
            // All checks run before anything is written, so a rejected check leaves both disk and
            // map unchanged.
            if (!Directory.Exists(this.configurationDirectory))
            {
                throw new DirectoryNotFoundException("The type of system check directory does not exist");
            }
            // The path is the directory, a backslash, the name and ".xml"; for example name Pump
            // in directory D gives D\Pump.xml. The name goes into the path unchanged.
            StringBuilder builder = new StringBuilder(this.configurationDirectory);
            builder.Append(@"\");
            builder.Append(typeOfSystemCheck.Name);
            builder.Append(".xml");
            TypeOfSystemCheck.Save(typeOfSystemCheck, builder.ToString());
            // The map is updated only after the file save returns, so a save that throws leaves
            // the check out of memory and out of the registry.
            this.typeOfSystemCheckMap[typeOfSystemCheck.Name] = typeOfSystemCheck;
            typeOfSystemCheck.SaveToRegistry("");
        }

        public void Delete(string typeOfSystemCheck)
        {
            // An unknown name throws KeyNotFoundException from the dictionary before anything is
            // removed.
            this.Delete(this.typeOfSystemCheckMap[typeOfSystemCheck]);
        }

        public void Delete(TypeOfSystemCheck typeOfSystemCheck)
        {
            // The map entry is removed before TypeOfSystemCheck.Delete runs, so if that call
            // throws the check is already gone from memory.
            this.typeOfSystemCheckMap.Remove(typeOfSystemCheck.Name);
            TypeOfSystemCheck.Delete(typeOfSystemCheck);
        }

        public IEnumerator<TypeOfSystemCheck> GetEnumerator()
        {
            return new DictionaryEnumerator<string, TypeOfSystemCheck>(this.typeOfSystemCheckMap.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new DictionaryEnumerator<string, TypeOfSystemCheck>(this.typeOfSystemCheckMap.GetEnumerator());
        }
    }
}
