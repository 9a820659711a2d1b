// A stand-in for the chromatography data system's toolkit COM library (MillenniumToolkit): the project a user logs on
// to and the names of its sample-set methods, report methods and plate layouts. The data system's storage is a
// folder on this machine (HKLM Software\Talrelor\Empower, value StorageDirectory): <database>\<project>\<kind>\<name>.xml.
using System;
using System.IO;
using Microsoft.Win32;

namespace MillenniumToolkit
{
    /// <summary>
    /// The data system's storage and the project the toolkit is logged on to (one per process).
    /// </summary>
    public static class Storage
    {
        public static string Database = null;
        public static string ProjectName = null;

        public static string Root
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Empower", false))
                {
                    return key == null ? null : key.GetValue("StorageDirectory") as string;
                }
            }
        }

        public static string[] Names(string kind)
        {
            if (Root == null || Database == null)
                return new string[0];
            string dir = Path.Combine(Path.Combine(Path.Combine(Root, Database), ProjectName ?? string.Empty), kind);
            if (!Directory.Exists(dir))
                return new string[0];
            string[] files = Directory.GetFiles(dir, "*.xml");
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileNameWithoutExtension(files[i]);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }
    }

    /// <summary>
    /// A project of the data system; Login fails unless the database (and the project, when named) exists.
    /// </summary>
    public class Project
    {
        public void Login(string database, string project, string user, string password)
        {
            string root = Storage.Root;
            string dir = root == null ? null : Path.Combine(Path.Combine(root, database ?? string.Empty), project ?? string.Empty);
            if (dir == null || string.IsNullOrEmpty(database) || !Directory.Exists(dir))
                throw new System.Runtime.InteropServices.COMException("Login failed: no database/project " + database + "/" + project);
            Storage.Database = database;
            Storage.ProjectName = project;
        }
    }

    public interface SampleSetMethod
    {
        object SampleSetMethodNames { get; }
        object ReportMethodNames { get; }
    }

    public class SampleSetMethodClass : SampleSetMethod
    {
        public object SampleSetMethodNames { get { return Storage.Names("SampleSetMethods"); } }
        public object ReportMethodNames { get { return Storage.Names("ReportMethods"); } }
    }

    public interface PlateLayout
    {
        object Names { get; }
    }

    public class PlateLayoutClass : PlateLayout
    {
        public object Names { get { return Storage.Names("PlateLayouts"); } }
    }
}
