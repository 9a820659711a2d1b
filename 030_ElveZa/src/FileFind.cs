using System;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;

namespace ElveZa
{
	/// <summary>
	/// Summary description for FileFinder.
	/// </summary>
	public class FileFind
	{
		// array strings of all matched file names (full path)
		private StringCollection fileList = new StringCollection();

		/// <summary>
		/// Default constructor
		/// </summary>
		public FileFind()
		{
		}

		/// <summary>
		/// Search for all Files with a pattern starting at a given folder
		/// </summary>
		/// <param name="path">path to start</param>
		/// <param name="searchPattern">pattern to search (*.cs for source files)</param>
		public StringCollection FindFiles(String path, String searchPattern)
		{
			try 
			{
				// If path\searchPattern names an existing file, only that file is returned and no
				// subfolders are searched.
				if(File.Exists(path + @"\" + searchPattern))
				{
					// fileList is shared by the recursion and kept between calls, so results build
					// up on one FileFind instance.
					fileList.Add(path + @"\" + searchPattern);
					return fileList;
				}

				// Search in path
				string[] fileNames = Directory.GetFiles(path, searchPattern);
				foreach (String filename in fileNames)
				{
					fileList.Add(filename);
					Trace.WriteLine(filename);
				}

				// Search all sub folders
				string[] folderNames = Directory.GetDirectories(path);
				foreach (string f in folderNames)
				{
					Trace.WriteLine(f);
					if(f.Length > 2)
						FindFiles(f, searchPattern);
				}
			}
			catch(Exception ex)
			{
				// A failure stops only the current folder. The caller's loop continues with
				// sibling folders.
				TraceLog.WriteException(ex, "Error in FileFind.FindFiles");
			}

			return fileList;
		}
	}
}
