using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// The most-recently-used files of a form (sample lists, methods), newest first, kept in the
    /// current user's registry under the key given to Initialize (values "File1", "File2", ...).
    /// </summary>
    public class MRUManager
    {
        private const string ValuePrefix = "File";

        /// <summary>
        /// The files, newest first; empty until Initialize has read them.
        /// </summary>
        public List<string> mruList = new List<string>();

        private string registryPath;
        private int maxMRULength = 4;

        /// <summary>
        /// Reads the list kept under registryPath (HKEY_CURRENT_USER) for the client.
        /// </summary>
        public void Initialize(IMRUClient owner, string registryPath)
        {
            this.registryPath = registryPath;
            mruList.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
            {
                if (key == null) return;
                for (int i = 1; i <= key.ValueCount; i++)
                {
                    string file = key.GetValue(ValuePrefix + i) as string;
                    if (!string.IsNullOrEmpty(file) && !Contains(file)) mruList.Add(file);
                }
            }
        }

        /// <summary>
        /// The most files the list keeps; a smaller value drops the oldest.
        /// </summary>
        public int MaxMRULength
        {
            get { return maxMRULength; }
            set
            {
                maxMRULength = value;
                if (mruList.Count > maxMRULength)
                {
                    mruList.RemoveRange(maxMRULength, mruList.Count - maxMRULength);
                    Save();
                }
            }
        }

        /// <summary>
        /// Puts the file first (once), dropping the oldest past MaxMRULength.
        /// </summary>
        public void Add(string fileName)
        {
            RemoveFile(fileName);
            mruList.Insert(0, fileName);
            if (mruList.Count > maxMRULength) mruList.RemoveRange(maxMRULength, mruList.Count - maxMRULength);
            Save();
        }

        /// <summary>
        /// Takes the file off the list (a file that could not be opened).
        /// </summary>
        public void Remove(string fileName)
        {
            RemoveFile(fileName);
            Save();
        }

        private bool Contains(string fileName)
        {
            return mruList.Exists(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
        }

        private void RemoveFile(string fileName)
        {
            mruList.RemoveAll(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
        }

        private void Save()
        {
            if (registryPath == null) return;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
            {
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name, false);
                for (int i = 0; i < mruList.Count; i++)
                    key.SetValue(ValuePrefix + (i + 1), mruList[i]);
            }
        }
    }
}
