using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace ElveZa
{

	/// <summary>
	/// COM-visible class with no generated class interface, so COM clients reach it only through
	/// ISolventManager2 and ISolventManager; the GUID must stay fixed or registered clients lose
	/// the class.
	/// </summary>
	[Guid("C7227B27-3A05-406a-8EA3-C7004EFC3218")]
	[ClassInterface(ClassInterfaceType.None)]
	public class SolventManager : ISolventManager2, ISolventManager
	{
		//
		// Local Data
		//

		protected string solventDatabaseXmlFilePath = string.Format("{0}\\SolventLibrary.xml", AcquitySettings.SettingsDirectory);
		/// <summary>
		/// Last-write time of the XML file at the last successful load. RefreshSolventDatabase
		/// reloads whenever the file's current time differs from this, so it starts at
		/// DateTime.MinValue and the first refresh always loads.
		/// </summary>
		protected DateTime solventDatabaseXmlFileDateTime;
		/// <summary>
		/// In-memory copy of the library. Every public read or write refreshes it from the file
		/// first, so edits made by other processes are picked up before changes are saved back.
		/// </summary>
		protected SolventDatabase solventDatabase = new SolventDatabase();

		//
		// Constructor
		//

		public SolventManager()
		{
			// Any failure while topping up the permanent solvents is swallowed so construction
			// never throws to a COM or UI caller; the library is then used as it is.
			try
			{
				// Runs before any caller can read the library, so entries marked permanent in the
				// embedded defaults are present even after a user deleted them from the file.
				AddMissingPermanetSolvents();
			}
			catch (Exception)
			{
				// Return gracefully.  
				return;
			}
		}

		/// <summary>
		/// Copies each solvent marked permanent='true' in the embedded default library into the
		/// user's library when no solvent with the same Id exists there. Existing entries are never
		/// overwritten, and each addition saves the file through AddSolventByXml. An Id missing
		/// from a permanent node throws and ends the loop.
		/// </summary>
		public void AddMissingPermanetSolvents()
		{
			// Start timing.
			System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
			// The elapsed time is formatted below but never shown or stored.
			stopWatch.Start();

			// Get a handle to the executing assembly.
			Assembly assembly = Assembly.GetExecutingAssembly();

			// Load the default solvent library XML string into an XML Document.
			Stream stream = assembly.GetManifestResourceStream("ElveZa.SolventLibrary.xml");
			// The embedded resource name must match the assembly's default namespace plus the file
			// name; if it does not, the stream is null and Load throws.
			XmlDocument defaultSolventLibraryXmlDoc = new XmlDocument();
			defaultSolventLibraryXmlDoc.Load(stream);

			// Get all solvents whose permanent attribute is true.
			XmlNodeList permanentSolventNodeList = defaultSolventLibraryXmlDoc.DocumentElement.SelectNodes("/SolventLibrary/Solvent[@permanent='true']");

			// For each permanent solvent...
			foreach (XmlNode permanentSolventNode in permanentSolventNodeList)
			{
				// Get the ID of the permanent solvent.
				XmlNode permanentSolventIdNode = permanentSolventNode.SelectSingleNode("Id");

				// Determine if the solvent already exists in the solvent library.
				Solvent userSolvent = GetSolventById(permanentSolventIdNode.InnerText);

				// If the permanent solvent does NOT exist in the user's solvent library...
				if (userSolvent == null)
				{
					// Silently add the new solvent to the user's solvent library, if it doesn't already exist.  
					AddSolventByXml(permanentSolventNode.OuterXml, false);
				}
			}

			// Stop timing.
			stopWatch.Stop();

			// Get the elapsed time as a TimeSpan value.
			TimeSpan ts = stopWatch.Elapsed;

			// Format and display the TimeSpan value.
			string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
				ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
		}

		//
		// Helper-Functions
		//

		protected bool LoadSolventDatabase()
		{
			// Attempt to...
			try
			{
				// Restore the solvent library if it doesn't exist.
				if ((false == File.Exists(solventDatabaseXmlFilePath)) &&
					(false == RestoreSolventDatabaseToDefaults()))
				{
					// The file is missing and the defaults could not be written, so there is
					// nothing to load.
					return false;
				}

				// Load the solvent library into an XmlDocument.
				XmlDocument solventLibraryXmlDocument = new XmlDocument();
				// External DTDs and entities are not resolved while the user file is loaded.
				solventLibraryXmlDocument.XmlResolver = null;
				solventLibraryXmlDocument.Load(solventDatabaseXmlFilePath);

				// Populate the vector of solvents from the XML string.
				if (false == solventDatabase.ReadFromXml(solventLibraryXmlDocument.InnerXml))
				{
					// The cached database is left as it was, and the stored timestamp is not
					// updated, so the next refresh tries to load again.
					return false;
				}

				// Recorded only after a successful parse, so a file that failed to load is retried
				// on every refresh.
				solventDatabaseXmlFileDateTime = File.GetLastWriteTime(solventDatabaseXmlFilePath);

				// We loaded the database successfully.
				return true;
			}
			catch (System.Exception) { }

			// Failed to load the database.
			return false;
		}

		/// <summary>
		/// Overwrites the user's library file with the embedded default library byte for byte. Any
		/// existing user entries are lost. Returns false on any I/O or resource error.
		/// </summary>
		public bool RestoreSolventDatabaseToDefaults()
		{
			// Attempt to...
			try
			{
				// Load the default solvent library XML string into an XML Document.
				Assembly assembly = Assembly.GetExecutingAssembly();
				// The same embedded resource that AddMissingPermanetSolvents reads for permanent
				// entries.
				Stream stream = assembly.GetManifestResourceStream("ElveZa.SolventLibrary.xml");
				// The whole resource is buffered in memory; the (int) casts limit this to
				// resources under 2 GB.
				Byte[] defaultSolventLibraryByteArray = new Byte[stream.Length];
				// Assumes one Read call returns the whole resource.
				stream.Read(defaultSolventLibraryByteArray, 0, (int)stream.Length);
				// File.Create truncates any existing file.
				FileStream fileStream = File.Create(solventDatabaseXmlFilePath);
				fileStream.Write(defaultSolventLibraryByteArray, 0, (int)stream.Length);
				// If Write throws, this line is skipped and the handle stays open until
				// finalization.
				fileStream.Close();
				// Indicate success.
				return true;
			}
			catch (System.Exception) { }

			// Indicate failure.
			return false;
		}


		/// <summary>
		/// Reloads only when the file's last-write time has changed since the last load, so
		/// repeated reads avoid parsing the XML. A missing file has a fixed placeholder time that
		/// differs from any real one, so it triggers a load that restores the defaults.
		/// </summary>
		protected bool RefreshSolventDatabase()
		{
			// Determine if the solvent library file has been modified.
			if (solventDatabaseXmlFileDateTime != File.GetLastWriteTime(solventDatabaseXmlFilePath))
			{
				// Load the new solvent library.
				return LoadSolventDatabase();
			}

			// We already have the most recent solvent library.
			return true;
		}

		//
		// ISolventManager IMPLEMENTATION
		//

		public List<Solvent> GetSolvents()
		{
			// Attempt to...
			if (false == RefreshSolventDatabase())
			{
				// Null means the library could not be loaded, which callers cannot tell apart from
				// other null results.
				return null;
			}

			return solventDatabase.GetSolvents();
		}

		/// <summary>
		/// The match rule for type is decided by SolventDatabase.GetSolventsByType.
		/// </summary>
		public List<Solvent> GetSolventsByType(string type)
		{
			// Attempt to...
			if (false == RefreshSolventDatabase())
			{
				// Load failure is reported as null, not as an empty list.
				return null;
			}

			return solventDatabase.GetSolventsByType(type);
		}

		/// <summary>
		/// Besides the lookup, this also refreshes the cache from disk, which
		/// AddMissingPermanetSolvents relies on before adding entries.
		/// </summary>
		public Solvent GetSolventById(string id)
		{
			// Attempt to...
			if (false == RefreshSolventDatabase())
			{
				// A load failure is also reported as null, the same result as an unknown Id.
				return null;
			}

			return solventDatabase.GetSolventById(id);
		}

		/// <summary>
		/// BufferSystemDiffersFromSolventDatabase casts the result of this call to
		/// BufferSystemSolvent.
		/// </summary>
		public Solvent GetSolventByName(string name)
		{
			// Attempt to...
			if (false == RefreshSolventDatabase())
			{
				// A load failure is also reported as null, the same result as an unknown name.
				return null;
			}

			return solventDatabase.GetSolventByName(name);
		}

		/// <summary>
		/// Returns true only when a solvent with the same name exists and IsEquivalent reports a
		/// difference. A null solvent, an unknown name, a load failure or an exception all give
		/// false.
		/// </summary>
		public bool SolventExistsInDatabaseButDiffers(Solvent solvent)
		{
			// Attempt to...
			try
			{
				// Determine if the solvent param has a null reference.
				if (null == solvent)
				{
					// A null solvent cannot be added to the database, so there's nothing to do.
					return false;
				}

				// Locate the solvent in the database, if present.
				Solvent databaseSolvent = GetSolventByName(solvent.Name);
				// A load failure also lands here, as null, and is reported as "no difference".
				if (null == databaseSolvent)
				{
					// The solvent doesn't exist in the database.
					return false;
				}

				// Compare the database and given solvent, and return true if they are NOT the same.
				return (false == databaseSolvent.IsEquivalent(solvent));
			}
			// If an exception occurs...
			catch (Exception) { }

			// Not an error condition.
			return false;
		}

		/// <summary>
		/// Adds a solvent that has only a name set and otherwise default values. An existing
		/// solvent of that name is never replaced. The file is saved only when the add succeeds.
		/// </summary>
		public bool AddSolventName(string solventName)
		{
			// Determine if the solvent database has been refreshed to get the most up-to-date data.
			if (false == RefreshSolventDatabase())
			{
				// Unable to refresh the solvent database.
				return false;
			}

			// Create a new solvent.
			Solvent solvent = new Solvent();

			// Specify the solvent name.
			solvent.Name = solventName;

			// Add the solvent to the database, but do NOT replace an existing solvent.
			if (false == solventDatabase.AddSolvent(solvent, false))
			{
				// Unable to add the solvent to the database.
				return false;
			}

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Every successful add rewrites the whole library file, so adding many solvents rewrites
		/// it once per solvent.
		/// </summary>
		public bool AddSolvent(Solvent solvent, bool overwriteExisting)
		{
			// Determine if the solvent database has been refreshed to get the most up-to-date data.
			if (false == RefreshSolventDatabase())
			{
				// Unable to refresh the solvent database.
				return false;
			}

			// Add the solvent to the database.
			if (false == solventDatabase.AddSolvent(solvent, overwriteExisting))
			{
				// Unable to add the solvent to the database.
				return false;
			}

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Alias rules, such as an unknown solvent or a duplicate alias, are enforced by
		/// SolventDatabase.AddSolventAlias, and false from it skips the save.
		/// </summary>
		public bool AddSolventAlias(string solventName, string aliasName)
		{
			// Determine if the solvent database has been refreshed to get the most up-to-date data.
			if (false == RefreshSolventDatabase())
			{
				// Unable to refresh the solvent database.
				return false;
			}

			// Add the solvent alias to the database.
			if (false == solventDatabase.AddSolventAlias(solventName, aliasName))
			{
				// Unable to add the solvent alias to the database.
				return false;
			}

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Nothing is written when the name is not removed.
		/// </summary>
		public bool RemoveSolvent(string name)
		{
			// Determine if the solvent database has been refreshed to get the most up-to-date data.
			if (false == RefreshSolventDatabase())
			{
				// Unable to refresh the solvent database.
				return false;
			}

			// Remove the solvent from the database.
			if (false == solventDatabase.RemoveSolvent(name))
			{
				// Unable to remove the solvent from the database.
				return false;
			}

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Rewrites the whole library file from the in-memory database, indented with tabs. The
		/// stored timestamp is not updated, so the next refresh reloads what was just written.
		/// </summary>
		protected bool SaveSolventDatabase()
		{
			// Attempt to...
			try
			{
				// Create an XML writer for the solvent database.
				XmlWriterSettings settings = new XmlWriterSettings();
				// Tab indentation only affects layout; readers of the file parse it as XML.
				settings.Indent = true;
				settings.IndentChars = "\t";
				// Opening the writer truncates the file; if serialization fails after this point,
				// the file may be left partly written or empty.
				XmlWriter xmlWriter = XmlWriter.Create(solventDatabaseXmlFilePath, settings);

				// Attempt to write initial comments to the XML.  
				if (false == solventDatabase.WriteToXml(ref xmlWriter, true, true))
				{
					// Some data in the database could not be serialized to xml.
					return false;
				}

				// Save the output to the file.
				xmlWriter.Flush();
				// On the early return above, or on an exception, the writer is not closed and the
				// file handle stays open until finalization.
				xmlWriter.Close();

				// Indicate that we successfully saved the solvent database.
				return true;
			}
			// If an exception occurs...
			catch (System.Exception) { }

			// Indicate that we failed to save the solvent database.
			return false;
		}

		/// <summary>
		/// Returns one XML fragment per solvent, in the order SolventDatabase returns them. Any
		/// failure, including a single solvent that fails to serialize, returns null.
		/// </summary>
		public string[] GetSolventsXml()
		{
			// Attempt to...
			try
			{
				// Determine if the solvent database has been refreshed to get the most up-to-date data.
				if (false == RefreshSolventDatabase())
				{
					// Unable to refresh the solvent database.
					return null;
				}

				// Get all the solvents in the database.
				List<Solvent> solvents = solventDatabase.GetSolvents();
				// The database may report no list at all; that is passed on as null rather than as
				// an empty array.
				if (null == solvents)
				{
					// Null here is not the same as an empty library, which gives a zero-length
					// array.
					return null;
				}

				// Allocate the array.
				string[] solventsXml = new string[solvents.Count];

				// For each solvent...
				for (int i = 0; i < solvents.Count; ++i)
				{
					// Get the XML string from the solvent object.
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					// Each solvent's fragment omits the XML declaration.
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.OmitXmlDeclaration = true;
					XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, settings);
					// Unlike SaveSolventDatabase, the result of this call is ignored, so a solvent
					// that fails to serialize may leave an empty or partial string in the array.
					solvents[i].WriteToXml(ref xmlWriter, true, true);
					xmlWriter.Flush();
					xmlWriter.Close();

					// Store the solvent XML string.
					solventsXml[i] = stringBuilder.ToString();
				}

				return solventsXml;
			}
			// If an exception occurs...
			catch (Exception) { }

			return null;
		}

		/// <summary>
		/// The XML is parsed twice when needed: first as a plain Solvent to read its Type, then
		/// again as a BufferSystemSolvent when the type is BufferSystem, so buffer-specific fields
		/// are kept.
		/// </summary>
		public bool AddSolventByXml(string solventXml, bool overwriteExisting)
		{
			// Attempt to...
			try
			{
				// Determine if the solvent database has been refreshed to get the most up-to-date data.
				if (false == RefreshSolventDatabase())
				{
					// Unable to refresh the solvent database.
					return false;
				}

				// Create a temporary solvent object.
				Solvent solvent = new Solvent();

				// Update the temporary solvent's properties from the Xml string.
				if (false == solvent.ReadFromXml(solventXml))
				{
					// Nothing is added when the XML does not parse.
					return false;
				}

				// If the solvent XML is specified as a "BufferSystem" type...
				if (solvent.Type == SolventTypes.BufferSystem)
				{
					// Create a temporary buffer system solvent object.
					solvent = new BufferSystemSolvent();

					// Update the temporary buffer system solvent's properties from the Xml string.
					if (false == solvent.ReadFromXml(solventXml))
					{
						// The buffer-specific parse failed, so nothing is added.
						return false;
					}
				}

				// Add the XML-specified solvent to the database.
				return AddSolvent(solvent, overwriteExisting);
			}
			// If an exception occurs...
			catch (Exception) { }

			// Indicate that we failed to locate the solvent.
			return false;
		}

		/// <summary>
		/// Returns false only when all five XML strings parse and each solvent exists by name in
		/// the database and is equivalent to it. Any parse failure, missing entry, mismatch or
		/// exception counts as a difference.
		/// </summary>
		public bool BufferSystemDiffersFromSolventDatabase(string bufferSystemXml, string acidXml,
			string baseXml, string saltXml, string aqueousXml)
		{
			// The checks run in a fixed order: buffer system, acid, base, salt, aqueous. The first
			// failure returns true, so later strings are not parsed.
			try
			{
				// Create temporary solvent objects.
				BufferSystemSolvent bufferSystemSolvent = new BufferSystemSolvent();
				// The component solvents are read as plain Solvents, and their Type is not
				// checked.
				Solvent acidSolvent = new Solvent();
				Solvent baseSolvent = new Solvent();
				Solvent saltSolvent = new Solvent();
				Solvent aqueousSolvent = new Solvent();

				// Attempt to...
				if (false == bufferSystemSolvent.ReadFromXml(bufferSystemXml))
				{
					// Not able to read the buffer system solvent from XML.
					return true;
				}

				// Attempt to locate the given buffer system solvent in the database.
				BufferSystemSolvent databaseBufferSystemSolvent = (BufferSystemSolvent)GetSolventByName(bufferSystemSolvent.Name);
				// The cast above throws if the name belongs to a non-buffer solvent; the catch
				// then reports a difference.
				if ((null == databaseBufferSystemSolvent) || (false == bufferSystemSolvent.IsEquivalent(databaseBufferSystemSolvent)))
				{
					// Not able to locate the given buffer system solvent in the database, or its not identical.
					return true;
				}

				// Attempt to...
				if (false == acidSolvent.ReadFromXml(acidXml))
				{
					// Not able to read the acid solvent from XML.
					return true;
				}

				// Attempt to locate the given acid solvent in the database.
				Solvent databaseAcidSolvent = GetSolventByName(acidSolvent.Name);
				// A name missing from the database counts the same as a changed entry.
				if ((null == databaseAcidSolvent) || (false == acidSolvent.IsEquivalent(databaseAcidSolvent)))
				{
					// Not able to locate the given acid solvent in the database, or its not identical.
					return true;
				}

				// Attempt to...
				if (false == baseSolvent.ReadFromXml(baseXml))
				{
					// Not able to read the base solvent from XML.
					return true;
				}

				// Attempt to locate the given base solvent in the database.
				Solvent databaseBaseSolvent = GetSolventByName(baseSolvent.Name);
				// A name missing from the database counts the same as a changed entry.
				if ((null == databaseBaseSolvent) || (false == baseSolvent.IsEquivalent(databaseBaseSolvent)))
				{
					// Not able to locate the given base solvent in the database, or its not identical.
					return true;
				}

				// Attempt to...
				if (false == saltSolvent.ReadFromXml(saltXml))
				{
					// Not able to read the salt solvent from XML.
					return true;
				}

				// Attempt to locate the given salt solvent in the database.
				Solvent databaseSaltSolvent = GetSolventByName(saltSolvent.Name);
				// A name missing from the database counts the same as a changed entry.
				if ((null == databaseSaltSolvent) || (false == saltSolvent.IsEquivalent(databaseSaltSolvent)))
				{
					// Not able to locate the given salt solvent in the database, or its not identical.
					return true;
				}

				// Attempt to...
				if (false == aqueousSolvent.ReadFromXml(aqueousXml))
				{
					// Not able to read the aqueous solvent from XML.
					return true;
				}

				// Attempt to locate the given aqueous solvent in the database.
				Solvent databaseAqueousSolvent = GetSolventByName(aqueousSolvent.Name);
				// A name missing from the database counts the same as a changed entry.
				if ((null == databaseAqueousSolvent) || (false == aqueousSolvent.IsEquivalent(databaseAqueousSolvent)))
				{
					// Not able to locate the given aqueous solvent in the database, or its not identical.
					return true;
				}

				// Indicate that all buffer-system solvents match those in the database.
				return false;
			}
			// If an exception occurs...
			catch (Exception) { }

			// Indicate the code fell through the try block and something went wrong.
			return true;
		}

		//
		// USER-INTERFACE
		//

		public bool AddName(string newName)
		{
			// Attempt to...
			try
			{
				// Setup a sorted list of solvents.
				SortedList<string, Solvent> collection = new SortedList<string, Solvent>();

				// Get the list of all solvents in the database.
				List<Solvent> tempList = solventDatabase.GetSolvents();
				// Reads the cached database without refreshing it first.
				if (null == tempList)
				{
					// Returns false before the dialog is shown.
					return false;
				}

				// Add the solvents to the collection.
				for (int i = 0; i < tempList.Count; ++i)
				{
					// SortedList.Add throws on a duplicate name, and the catch then returns false
					// without showing the dialog.
					collection.Add(tempList[i].Name, tempList[i]);
				}

				// Create a solvent form.
				AddSolventForm addSolventForm = new AddSolventForm(collection);
				// The name is preset, so the user only chooses a type or an existing solvent to
				// alias.
				addSolventForm.SpecifyName = true;
				addSolventForm.SpecifiedName = newName;

				// If the user indicates he/she made changes...
				if (DialogResult.OK == addSolventForm.ShowDialog())
				{
					// If the user indicates that the name should be an alias for an existing solvent...
					if (true == addSolventForm.AddAlias)
					{
						// The alias result is returned to the caller.
						return AddSolventAlias(addSolventForm.SolventNameForAlias, addSolventForm.SpecifiedName);
					}
					// Otherwise, the user wants to add a new solvent name.
					else
					{
						// Create a new solvent.
						Solvent solvent = new Solvent();

						// Add solvent properties.
						solvent.Type = addSolventForm.SolventType;
						// The name read back from the form is saved; the user may have changed it
						// in the dialog.
						solvent.Name = addSolventForm.SpecifiedName;
						// A new solvent is enabled as soon as it is added.
						solvent.Enabled = true;

						// Never replaces an existing solvent with the same name.
						return AddSolvent(solvent, false);
					}
				}
			}
			// If an exception occurs...
			catch (Exception) { }

			// Indicate that we failed to display the add a new solvent form.
			return false;
		}

		/// <summary>
		/// An empty buffer system string opens the form with a default name and empty components,
		/// and the four component strings are not read. Returns five strings in the order buffer
		/// system, acid, base, salt, aqueous. Cancel, a parse failure or a null solvent from the
		/// form returns null.
		/// </summary>
		public string[] ShowBufferSystemDetailsForm(string bufferSystemXml, string acidXml,
			string baseXml, string saltXml, string aqueousXml)
		{
			// Attempt to...
			try
			{
				// Create temporary solvent objects.
				BufferSystemSolvent bufferSystemSolvent = new BufferSystemSolvent();
				// The components keep their default values when no buffer system XML is given.
				Solvent acidSolvent = new Solvent();
				// The components keep their default values when no buffer system XML is given.
				Solvent baseSolvent = new Solvent();
				// The components keep their default values when no buffer system XML is given.
				Solvent saltSolvent = new Solvent();
				// The components keep their default values when no buffer system XML is given.
				Solvent aqueousSolvent = new Solvent();

				// If the supplied buffer system xml string is empty...
				if (true == string.IsNullOrEmpty(bufferSystemXml))
				{
					// Load an empty buffer system volume from the resources.
					bufferSystemSolvent.Name = Resources.GetString("NewBufferSystemName");
				}
				// Otherwise, the buffer system xml string is valid...
				else
				{
					// Attempt to...
					if (false == bufferSystemSolvent.ReadFromXml(bufferSystemXml))
					{
						// Not able to read the buffer system solvent from XML.
						return null;
					}

					// Attempt to...
					if (false == acidSolvent.ReadFromXml(acidXml))
					{
						// Not able to read the acid solvent from XML.
						return null;
					}

					// Attempt to...
					if (false == baseSolvent.ReadFromXml(baseXml))
					{
						// Not able to read the base solvent from XML.
						return null;
					}

					// Attempt to...
					if (false == saltSolvent.ReadFromXml(saltXml))
					{
						// Not able to read the salt solvent from XML.
						return null;
					}

					// Attempt to...
					if (false == aqueousSolvent.ReadFromXml(aqueousXml))
					{
						// Not able to read the aqueous solvent from XML.
						return null;
					}
				}

				// Create a buffer solvent form.
				BufferSystemDetailsForm bufferSystemDetailsForm = new BufferSystemDetailsForm();

				// Update the form's background color.
				bufferSystemDetailsForm.SetBackgroundColor(SystemColors.Control);

				// Update the form's solvents.
				bufferSystemDetailsForm.SetSolvents(bufferSystemSolvent, acidSolvent, baseSolvent, saltSolvent, aqueousSolvent);

				// If the user indicates he/she made changes...
				if (DialogResult.OK == bufferSystemDetailsForm.ShowDialog())
				{
					// Get the updated solvent objects.
					bufferSystemDetailsForm.GetSolvents(out bufferSystemSolvent, out acidSolvent, out baseSolvent, out saltSolvent, out aqueousSolvent);

					// If at least one of the solvents is null...
					if ((null == bufferSystemSolvent) || (null == acidSolvent) || (null == baseSolvent) || (null == saltSolvent) || (null == aqueousSolvent))
					{
						// Failed to get updated buffer system solvents.
						return null;
					}

					// Return the XML.
					string[] buffers = new string[5];
					// The strings come from each solvent's ToString().
					buffers[0] = bufferSystemSolvent.ToString();
					buffers[1] = acidSolvent.ToString();
					buffers[2] = baseSolvent.ToString();
					buffers[3] = saltSolvent.ToString();
					buffers[4] = aqueousSolvent.ToString();
					// Callers depend on this order of five entries.
					return buffers;
				}
			}
			// If an exception occurs...
			catch (Exception) { }

			// Indicate that we failed to locate the solvent.
			return null;
		}

		/// <summary>
		/// Configures and displays the solvent library form.  
		/// </summary>
		/// <param name="filter">
		/// A string of space-delimited name-value-pairs used to
		/// configure the solvent library form's filter dialog and
		/// execute an initial filter query.  Supported/required 
		/// name-value-pairs include: "FACADE", "SESSIONID", 
		/// "CONTROLS_CFG_INSTRUMENT_CLASS", and "FILTER".  If the
		/// "FILTER" name-value-pair is omitted, the solvent library
		/// form will search for all HPLC solvents.  
		/// </param>
		public void ShowSolventLibraryForm(string filter)
		{
			// Build a filter string.
			string filterString = "FACADE=HPLC";

			// If the user specified a query string...
			if (filter.Length > 0)
			{
				// The whole " FILTER=value" part is upper-cased, so the filter text itself is
				// upper-cased too. For example, "acetonitrile" becomes "FACADE=HPLC
				// FILTER=ACETONITRILE". A null filter throws here.
				filterString += string.Format(" FILTER={0}", filter).ToUpper();
			}

			// Create and display the solvent library form.
			SolventLibraryForm solventLibraryForm = new SolventLibraryForm(filterString);
			// Modal, so this call returns only after the form closes.
			solventLibraryForm.ShowDialog();
		}

		/// <summary>
		/// Returns the solvent's PrintXml text, parsed again as a buffer system when its Type is
		/// BufferSystem. Any parse failure returns null.
		/// </summary>
		public string PrintSolvent(string solventXml)
		{
			// Create a solvent or buffer system solvent.
			Solvent solvent = new Solvent();
			string printText = null;

			// Attempt to read the solvent data from the xml string.
			if (true == solvent.ReadFromXml(solventXml))
			{
				// Create a buffer system solvent if the solvent is a buffer.
				if (solvent.Type == SolventTypes.BufferSystem)
				{
					// Parsed again so that buffer-specific fields appear in the printed text.
					solvent = new BufferSystemSolvent();

					// Re-Attempt to read the solvent data from the xml string.
					if (true == solvent.ReadFromXml(solventXml))
					{
						// Print the buffer system solvent.
						printText = solvent.PrintXml;
					}
				}
				else
				{
					// Print the solvent.
					printText = solvent.PrintXml;
				}
			}

			// Null when either parse failed.
			return printText;
		}
	}
}
