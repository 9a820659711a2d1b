using System.IO;
using System.IO.IsolatedStorage;

namespace ElveZa.TalriLia
{
	/// <summary>
	/// Summary description for IsolatedStorageUtils.
	/// </summary>
	public class IsolatedStorageUtils
	{
		//Remove an iso store if it's there
		public static void DeleteIsoStore(string filename, IsolatedStorageFile isoStore)
		{
			// GetFileNames treats its argument as a search pattern, so an exact name match is
			// required before deleting.
			string[] filenames = isoStore.GetFileNames(filename);
			foreach (string f in filenames)
				if (f == filename)
					isoStore.DeleteFile(filename);
		}

		//Check an iso store existence
		public static bool IsoStoreExists(string filename, IsolatedStorageFile isoStore)
		{
			bool exists = false;
			string[] filenames = isoStore.GetFileNames(filename);
			foreach (string f in filenames)
				if (f == filename)
					exists = true;
			return exists;
		}

		//Creates isolated storage with a passed in filename and memory stream
		public void CreateIsolatedStorage(string filename, bool deleteFileIfFound, MemoryStream stream)
		{
			//Lock the code
			lock(this)
			{
				//Return if stream is empty
				if (stream.Length <= 0)
					return;

				//Get the store
				IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(System.IO.IsolatedStorage.IsolatedStorageScope.User | System.IO.IsolatedStorage.IsolatedStorageScope.Assembly, null, null);

				//Delete file if it's there, or just return
				bool fileExists = false;
				// If the file is found and deleteFileIfFound is false, the existing file is kept
				// and nothing is written.
				string[] filenames = isoStore.GetFileNames(filename);
				foreach (string f in filenames)
					if (f == filename)
					{
						if (deleteFileIfFound)
						{
							DeleteIsoStore(filename, isoStore);
						}
						else
						{
							fileExists = true;
						}
					}

				if (fileExists == false)
				{
					BinaryReader  binRdr                  = new BinaryReader(stream);
					BinaryWriter  binWrt                  = null;
					// CreateNew throws if the file exists, so this is reached only after deletion
					// or when the file is absent.
					IsolatedStorageFileStream isoOutStream = new IsolatedStorageFileStream(filename, FileMode.CreateNew, isoStore);	
					binWrt                                = new BinaryWriter(isoOutStream);

					// Seek start of stream
					stream.Seek(0, SeekOrigin.Begin);

					// Copy bytes from stream to iso storage
					int index = 0;
					try
					{
						// The whole stream is buffered in memory, and the int casts limit it to
						// int-sized lengths.
						byte[] bytes = new byte[stream.Length];
						binRdr.Read(bytes, index, (int)stream.Length);
						binWrt.Write(bytes, index, (int)stream.Length);
					}
					catch (System.IO.EndOfStreamException ) {}

					// Close file
					binWrt.Close();
				}
			}
		}		
	}
}
