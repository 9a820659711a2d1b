// A stand-in for the chromatography data system's storage COM library (MilStorageServerLib): XML methods (tune,
// calibration) and MS calibration reference files of a database, kept in the data system's storage folder
// (HKLM Software\Talrelor\Empower, value StorageDirectory): <database>\<type>\<name>.xml and <database>\MsCalRef\<name>.ref.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MilStorageServerLib
{
    public class MilStorageServerClass
    {
        private string database = null;

        private static string Root
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Empower", false))
                {
                    return key == null ? null : key.GetValue("StorageDirectory") as string;
                }
            }
        }

        private string Folder(string db, string kind)
        {
            if (Root == null || string.IsNullOrEmpty(db))
                throw new COMException("No database " + db);
            return Path.Combine(Path.Combine(Root, db), kind);
        }

        public void Login(string databaseName, string project, string user, string password)
        {
            if (Root == null || string.IsNullOrEmpty(databaseName) || !Directory.Exists(Path.Combine(Root, databaseName)))
                throw new COMException("Login failed: no database " + databaseName);
            database = databaseName;
        }

        private string[] List(string kind, string pattern)
        {
            string dir = Folder(database, kind);
            if (!Directory.Exists(dir))
                return new string[0];
            string[] files = Directory.GetFiles(dir, pattern);
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileNameWithoutExtension(files[i]);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// The names as a native block of count string pointers, as the COM server hands them out.
        /// </summary>
        private static void ToNative(string[] names, out int count, out IntPtr names_)
        {
            count = names.Length;
            names_ = Marshal.AllocHGlobal(IntPtr.Size * Math.Max(1, names.Length));
            for (int i = 0; i < names.Length; i++)
                Marshal.WriteIntPtr(names_, i * IntPtr.Size, Marshal.StringToHGlobalAuto(names[i]));
        }

        public void GetXmlMethodNames(string methodType, out int count, out IntPtr names)
        {
            ToNative(List(methodType, "*.xml"), out count, out names);
        }

        public void GetMsCalRefNames(out int count, out IntPtr names)
        {
            ToNative(List("MsCalRef", "*.ref"), out count, out names);
        }

        public void OpenXmlMethod(string methodName, string methodType, out string content, out string file)
        {
            file = Path.Combine(Folder(database, methodType), methodName + ".xml");
            content = File.ReadAllText(file);
        }

        public void OpenMsCalRef(string name, out string content, out string file)
        {
            file = Path.Combine(Folder(database, "MsCalRef"), name + ".ref");
            content = File.ReadAllText(file);
        }
    }
}
