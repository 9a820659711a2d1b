using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ElveZa
{
	/// <summary>
	/// Provides solvent management services.
	/// </summary>
	[Guid( "5D5A790B-DC65-4473-8DBE-B86D59991697" )]
	[ClassInterface( ClassInterfaceType.None )]
	public class SolventManager : ISolventManager2, ISolventManager
	{
		/// <summary>
		/// Construction always succeeds: any failure while adding permanent solvents (unreadable
		/// library file or resource) is swallowed here.
		/// </summary>
		public SolventManager()
		{
			try {
				AddMissingPermanentSolvents();
			} catch ( Exception ) { }
		}

		#region AddMissingPermanentSolvents

		/// <summary>
		/// Adds the permanent solvents of the default library that are missing from the database.
		/// </summary>
		public void AddMissingPermanentSolvents()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream stream = assembly.GetManifestResourceStream("ElveZa.SolventLibrary.xml");
			XmlDocument sldb = new XmlDocument();
			sldb.Load( stream );
			// Only entries flagged permanent="true" in the embedded default library are
			// considered. They are matched against the database by Id, not by name.
			XmlNodeList xmlSolvents = sldb.DocumentElement.SelectNodes("/SolventLibrary/Solvent[@permanent='true']");
			foreach ( XmlNode solvent in xmlSolvents ) {
				XmlNode solventId = solvent.SelectSingleNode("Id");
				Solvent s = GetSolventById( solventId.InnerText );
				if( s == null) {
					// Uses overwriteExisting false, so an entry already in the database is never
					// replaced. AddSolventByXml catches its own exceptions, so one entry that
					// fails does not stop the loop.
					AddSolventByXml( solvent.OuterXml, false );
				}
			}
			sw.Stop();
			TimeSpan ts = sw.Elapsed;
			// Formats as hours:minutes:seconds.hundredths, e.g. 1 s 234 ms gives "00:00:01.23".
			string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",ts.Hours,ts.Minutes,ts.Seconds,ts.Milliseconds/10 );
		}

		#endregion AddMissingPermanentSolvents

		#region Load and Save Solvent Database

		/// <summary>
		/// Solvent database XML file path.
		/// </summary>
		protected string solventDatabaseXmlFilePath = String.Format( @"{0}\SolventLibrary.xml", AcquitySettings.SettingsDirectory );

		/// <summary>
		/// Write time of the file at the last successful load. The default value differs from any
		/// existing file's time, so the first refresh always loads. A deleted file also changes the
		/// returned time, and the reload then restores the defaults.
		/// </summary>
		protected DateTime solventDatabaseXmlFileDateTime;

		protected SolventDatabase solventDatabase = new SolventDatabase();

		/// <summary>
		/// Loads the database from the specified file.
		/// </summary>
		/// <returns>True if the solvent database was successfully loaded; else, false.</returns>
		protected bool LoadSolventDatabase()
		{
			try {
				// If the file does not exist, restore it from the defaults stored in a resource.
				if( !File.Exists( solventDatabaseXmlFilePath ) )
					if( !RestoreSolventDatabaseToDefaults() )
						return false;

				// Load the file.
				XmlDocument doc = new XmlDocument();
				// A null resolver keeps XmlDocument from fetching external DTDs or entities while
				// loading.
				doc.XmlResolver = null;
				doc.Load( solventDatabaseXmlFilePath );
				if( !solventDatabase.ReadFromXml( doc.InnerXml ) )
					return false;

				// Save the last write time (so we can check that the file has changed
				// and refresh, if necessary).
				solventDatabaseXmlFileDateTime = File.GetLastWriteTime( solventDatabaseXmlFilePath );

				return true;
			} catch ( Exception ) {
			}

			return false;
		}

		/// <summary>
		/// Restores the database file to its out-of-the-box settings.
		/// </summary>
		/// <returns>True if the file was successfully restored to its defaults; else, false.</returns>
		public bool RestoreSolventDatabaseToDefaults()
		{
			// File.Create truncates an existing file. The in-memory database is not touched here;
			// the next refresh sees the new write time and reloads it.
			try {
				Assembly assembly = Assembly.GetExecutingAssembly();
				Stream resList = assembly.GetManifestResourceStream("ElveZa.SolventLibrary.xml");
				byte[] resbytes = new Byte[resList.Length];
				resList.Read(resbytes, 0, (int)resList.Length);

				FileStream s = File.Create( solventDatabaseXmlFilePath );
				s.Write( resbytes, 0, (int)resList.Length );
				s.Close();

				return true;
			} catch ( Exception ) {
			}

			return false;
		}

		/// <summary>
		/// Refreshes the database by reloading the file if it has changed.
		/// </summary>
		/// <returns>True if the solvent database is refreshed; else, false.</returns>
		protected bool RefreshSolventDatabase()
		{
			// Check to see if the file has been written since the last load.
			if( solventDatabaseXmlFileDateTime != File.GetLastWriteTime( solventDatabaseXmlFilePath ) )
				return LoadSolventDatabase();	// Re-load it!

			// No refreshing done.
			return true;
		}

		#endregion Load and Save Solvent Database

		#region ISolventManager2

		/// <summary>
		/// Returns a list of the solvents in the database.
		/// </summary>
		/// <returns>A list of solvents; or, null if the operation failed.</returns>
		public List<Solvent> GetSolvents()
		{
			// Every public read and write refreshes first, so the in-memory copy follows edits
			// made to the file by others. Null here means the file changed and could not be
			// reloaded.
			if( !RefreshSolventDatabase() )
				return null;
			return solventDatabase.GetSolvents();
		}

		/// <summary>
		/// Returns a list of the solvents in the database found by their type. 
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>A list of solvents; or, null if the operation failed.</returns>
		public List<Solvent> GetSolventsByType( string type )
		{
			if( !RefreshSolventDatabase() )
				return null;
			return solventDatabase.GetSolventsByType( type );
		}


		/// <summary>
		/// Get the solvent from the database by its IDentification number.
		/// </summary>
		/// <param name="id">The IDentification number.</param>
		/// <returns>The solvent; or, null if not found.</returns>
		public Solvent GetSolventById( string id )
		{
			if( !RefreshSolventDatabase() )
				return null;
			return solventDatabase.GetSolventById( id );
		}

		/// <summary>
		/// Gets the solvent from the database by its name.
		/// </summary>
		/// <param name="name">The name of the solvent.</param>
		/// <returns>The solvent; or, null if not found.</returns>
		public Solvent GetSolventByName( string name )
		{
			if( !RefreshSolventDatabase() )
				return null;
			return solventDatabase.GetSolventByName( name );
		}

		/// <summary>
		/// Determines whether the specified solvent exists in the solvent database but differs.
		/// </summary>
		/// <param name="solvent">The solvent to check.</param>
		/// <returns>
		/// 	True if the specified solvent exists in the solvent database but differs; else, false.
        /// <para>Will return false if the solvent doesn't exist in the database.</para>
        /// </returns>
		public bool SolventExistsInDatabaseButDiffers( Solvent solvent )
		{
			try {
				if( solvent == null )
					return false;
				// Compared by name, not Id. A missing entry, a null argument or any exception all
				// give false.
				Solvent sDbase = GetSolventByName( solvent.Name );
				if( sDbase != null ) {
					if( !sDbase.IsEquivalent( solvent ) )
						return true;
					else
						return false;
				}
			} catch ( Exception ) {
			}
			return false;
		}

		/// <summary>
		/// Adds the solvent name to the database (if it does not already exist).
		/// </summary>
		/// <param name="solventName">Name of the solvent.</param>
		/// <returns>True if the solvent name was added to the database or already exists; else, false.</returns>
		public bool AddSolventName( string solventName )
		{
			if( !RefreshSolventDatabase() )
				return false;

			// Only Name is set; every other field keeps the Solvent defaults.
			Solvent s = new Solvent();
			s.Name = solventName;

			// If adding the solvent name fails, return false.
			if( !solventDatabase.AddSolvent( s, false ) )
				return false;

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Adds the specified solvent to the database.
		/// </summary>
		/// <param name="solvent">The solvent to add.</param>
		/// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
		/// <returns>True if the solvent is added to or updated in the database; else, false.</returns>
		public bool AddSolvent( Solvent solvent, bool overwriteExisting )
		{
			// Each successful change is written at once. The stored write time is not updated by
			// the save, so the next refresh reloads the file this process just wrote.
			if( !RefreshSolventDatabase() )
				return false;

			// If adding the solvent fails, return false.
			if( !solventDatabase.AddSolvent( solvent, overwriteExisting ) )
				return false;

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Adds the specified solvent alias to the database.
		/// </summary>
		/// <param name="solventName">The solvent name.</param>
		/// <param name="aliasName">The alias name.</param>
		/// <returns>True if the solvent name to database; 
		/// else, false if the solvent name does not exist in the database or if the alias name 
		/// already exists in the database.</returns>
		public bool AddSolventAlias( string solventName, string aliasName )
		{
			if( !RefreshSolventDatabase() )
				return false;

			// If adding the solvent alias fails, return false.
			if( !solventDatabase.AddSolventAlias( solventName, aliasName ) )
				return false;

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Removes the solvent from the database.
		/// </summary>
		/// <param name="name">The solvent name.</param>
		/// <returns>True if the solvent is removed from the database; else, false.</returns>
		public bool RemoveSolvent( string name )
		{
			if( !RefreshSolventDatabase() )
				return false;

			// If removing the solvent fails, return false.
			if( !solventDatabase.RemoveSolvent( name ) )
				return false;

			// Save the database.
			return SaveSolventDatabase();
		}

		/// <summary>
		/// Saves the solvent database.
		/// </summary>
		/// <returns>True if the solvent database was saved; else, false.</returns>
		protected bool SaveSolventDatabase()
		{
			try {
				// Create an indented writer for saving the solvent database to our file.
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.IndentChars = "\t";
				// XmlWriter.Create with a path overwrites the whole file. Output is tab-indented.
				XmlWriter writer = XmlWriter.Create( solventDatabaseXmlFilePath, settings );

				// Write the solvent database to the file.
				if( !solventDatabase.WriteToXml( ref writer, true, true ) )
					return false;

				// Save it.
				writer.Flush();
				writer.Close();

				return true;
			} catch ( Exception ) {
			}

			return false;
		}

		/// <summary>
		/// Gets the solvents in the database in XML string format.
		/// </summary>
		/// <returns>A string array of solvents where each element of the array contains the XML string
		/// for a solvent.</returns>
		public string[] GetSolventsXml()
		{
			try {
				// Refresh the database.
				if( !RefreshSolventDatabase() )
					return null;

				// Get a list of the solvents.
				List<Solvent> solvents = solventDatabase.GetSolvents();
				if( solvents == null )
					return null;

				// Define a string array of the same size as the list and loop through
				// the list of solvents and add each string XML solvent to the array.
				string[] solventsXml = new string[solvents.Count];
				for( int i = 0; i < solvents.Count; i++ ) {
					StringBuilder sb = new StringBuilder();
					XmlWriterSettings settings = new XmlWriterSettings();
					// Each solvent becomes a bare element without an XML declaration, so every
					// string can be parsed on its own. Array order follows GetSolvents.
					settings.OmitXmlDeclaration = true;
					XmlWriter writer = XmlWriter.Create( sb, settings );
					solvents[i].WriteToXml( ref writer, true, true );
					writer.Flush();
					writer.Close();
					solventsXml[i] = sb.ToString();
				}

				// Return the array of solvents in XML string format.
				return solventsXml;
			} catch ( Exception ) {
			}

			return null;
		}

		/// <summary>
		/// Adds a solvent by XML string to the database.
		/// </summary>
		/// <param name="solventXml">The string solvent XML.</param>
		/// <param name="overwriteExisting">if set to <c>true</c> overwrite existing solvent.</param>
		/// <returns>True if the solvent is added to the solvent database; otherwise, false.</returns>
		public bool AddSolventByXml( string solventXml, bool overwriteExisting )
		{
			try {
				// Refresh the database.
				if( !RefreshSolventDatabase() )
					return false;

				// Create a solvent and read it from the XML string.
				Solvent s = new Solvent();
				// The first read only learns the Type. A buffer system is read again into a
				// BufferSystemSolvent so the stored object has that class.
				if( !s.ReadFromXml( solventXml ) )
					return false;

				// If the solvent read is a buffer system, make it a
				// BufferSystemSolvent and read it again.
				if( s.Type == "BufferSystem" ) {
					s = new BufferSystemSolvent();
					if( !s.ReadFromXml( solventXml ) )
						return false;

				}

				// Add the solvent and return the result of the operation.
				return AddSolvent( s, overwriteExisting );
			} catch ( Exception ) {
			}

			return false;
		}

		/// <summary>
		/// Determines whether the specified buffer system and its components differs from 
		/// what is in the solvent database.
		/// </summary>
		/// <param name="bufferSystemXml">The buffer system XML.</param>
		/// <param name="acidXml">The acid XML.</param>
		/// <param name="baseXml">The base XML.</param>
		/// <param name="saltXml">The salt XML.</param>
		/// <param name="aqueousXml">The aqueous XML.</param>
		/// <returns>
		/// 	True if the buffer system differs from what is in the database (or it does not exist); 
		/// else, false.
		/// </returns>
		public bool BufferSystemDiffersFromSolventDatabase( string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml )
		{
			// Checks run in the order buffer system, acid, base, salt, aqueous, and stop at the
			// first mismatch. Unreadable XML, a name missing from the library, or any exception
			// all count as "differs". Lookups are by name.
			try {
				// Create buffer system, acid, basic salt and aqueous objects based on them.
				BufferSystemSolvent bs = new BufferSystemSolvent();
				if( !bs.ReadFromXml( bufferSystemXml ) )
					return true;
				// The cast throws InvalidCastException when the library entry with this name is
				// not a BufferSystemSolvent. The catch below turns that into "differs".
				BufferSystemSolvent bsDbase = ( BufferSystemSolvent )GetSolventByName( bs.Name );
				if( bsDbase == null || !bs.IsEquivalent( bsDbase ) )
					return true;

				Solvent acid = new Solvent();
				if( !acid.ReadFromXml( acidXml ) )
					return true;
				Solvent acidDbase = GetSolventByName( acid.Name );
				if( acidDbase == null || !acid.IsEquivalent( acidDbase ) )
					return true;

				Solvent baseObj = new Solvent();
				if( !baseObj.ReadFromXml( baseXml ) )
					return true;
				Solvent baseDbase = GetSolventByName( baseObj.Name );
				if( baseDbase == null || !baseObj.IsEquivalent( baseDbase ) )
					return true;

				Solvent saltObj = new Solvent();
				if( !saltObj.ReadFromXml( saltXml ) )
					return true;
				Solvent saltDbase = GetSolventByName( saltObj.Name );
				if( saltDbase == null || !saltObj.IsEquivalent( saltDbase ) )
					return true;

				Solvent aqueous = new Solvent();
				if( !aqueous.ReadFromXml( aqueousXml ) )
					return true;
				Solvent aqueousDbase = GetSolventByName( aqueous.Name );
				if( aqueousDbase == null || !aqueous.IsEquivalent( aqueousDbase ) )
					return true;

			} catch ( Exception ) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Adds the specified name to the Solvent Library Database.
		/// </summary>
		/// <returns>True if the name is added; else, false if the name already exists or any
		/// other failure occurs.</returns>
		public bool AddName( string newName )
		{
			try {
				// Reads the in-memory list without a refresh, so it reflects the last load.
				SortedList<string, Solvent> solventsInDbase = new SortedList<string, Solvent>();
				List<Solvent> solvents = solventDatabase.GetSolvents();
				if( solvents == null )
					return false;
				for( int i = 0; i < solvents.Count; i++ )
					solventsInDbase.Add( solvents[i].Name, solvents[i] );
				AddSolventForm addSolvent = new AddSolventForm( solventsInDbase );
				addSolvent.SpecifyName = true;
				addSolvent.SpecifiedName = newName;
				if( addSolvent.ShowDialog() == DialogResult.OK ) {
					if( addSolvent.AddAlias ) {
						return AddSolventAlias( addSolvent.SolventNameForAlias, addSolvent.SpecifiedName );
					} else {
						Solvent s = new Solvent();
						s.Type = addSolvent.SolventType;
						s.Name = addSolvent.SpecifiedName;
						// A new solvent takes its type from the form and is always enabled.
						s.Enabled = true;
						return AddSolvent( s, false );
					}
				}
			} catch ( Exception ) { }
			return false;
		}

		/// <summary>
		/// Shows the buffer system details form.
		/// </summary>
		/// <param name="bufferSystemXml">The buffer system XML.</param>
		/// <param name="acidXml">The acid XML.</param>
		/// <param name="baseXml">The base XML.</param>
		/// <param name="saltXml">The salt XML.</param>
		/// <param name="aqueousXml">The aqueous XML.</param>
		/// <returns>A string array of the buffer system and its solvent components in XML form.</returns>
		public string[] ShowBufferSystemDetailsForm( string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml )
		{
			try {
				// If the buffer system XML is null, we need a new one.
				BufferSystemSolvent bs = new BufferSystemSolvent();
				Solvent acid = new Solvent();
				Solvent baseSln = new Solvent();
				Solvent salt = new Solvent();
				Solvent aqueousSolvent = new Solvent();
				// Null or empty XML starts a new buffer system with the localized default name.
				// The component arguments are then ignored and the components stay as new Solvent
				// objects.
				if( String.IsNullOrEmpty( bufferSystemXml ) ) {
					bs.Name = Resources.GetString( "NewBufferSystemName" );
				} else {
					// Otherwise, load the buffer system from its XML.
					if( !bs.ReadFromXml( bufferSystemXml ) )
						return null;
					if( !acid.ReadFromXml( acidXml ) )
						return null;
					if( !baseSln.ReadFromXml( baseXml ) )
						return null;
					if( !salt.ReadFromXml( saltXml ) )
						return null;
					if( !aqueousSolvent.ReadFromXml( aqueousXml ) )
						return null;
				}
				// Create the buffer system details form and set the buffer system and
				// solvents into it.
				BufferSystemDetailsForm bsdf = new BufferSystemDetailsForm();
				bsdf.SetBackgroundColor( System.Drawing.SystemColors.Control );
				bsdf.SetSolvents( bs, acid, baseSln, salt, aqueousSolvent );

				// Show the details form.
				if( bsdf.ShowDialog() == DialogResult.OK ) {
					// Get the buffer system and solvent defined on the form.
					bsdf.GetSolvents( out bs, out acid, out baseSln, out salt, out aqueousSolvent );
					// A missing component from the form gives null, the same result as cancelling.
					if( bs == null || acid == null || baseSln == null || salt == null || aqueousSolvent == null )
						return null;
					// Return an array of the XML for these solvents.
					return new string[] { bs.ToString(), acid.ToString(), baseSln.ToString(), salt.ToString(), aqueousSolvent.ToString() };
				}
			} catch ( Exception ) {
			}

			return null;
		}

		/// <summary>
		/// Shows the solvent library form with a filter that shows only the specified type
		/// of solvents.
		/// </summary>
		/// <param name="filter">The filter (ex: "AQUEOUS").</param>
		public void ShowSolventLibraryForm( string filter )
		{
			// Create the filter, examples: "FACADE=HPLC", "FILTER=NONE", 
			// "FACADE=CHEM FILTER=NONE", "FACADE=CHEM FILTER=ACETONE", "FILTER=METHOD"
			string filters = "FACADE=HPLC";
			// Only the appended part is upper-cased, e.g. "aqueous" gives "FACADE=HPLC
			// FILTER=AQUEOUS". An empty filter leaves "FACADE=HPLC".
			if( filter.Length > 0 )
				filters += String.Format( " FILTER={0}", filter ).ToUpper();

			// Create the form.
			SolventLibraryForm solventLibraryForm = new SolventLibraryForm( filters );

			// Show it as a modal dialog.
			solventLibraryForm.ShowDialog();
		}

		/// <summary>
		/// Returns a printer-friendly representation of the specified solvent string XML.
		/// </summary>
		/// <param name="solventXml">The solvent string XML.</param>
		/// <returns>Returns a string with replacements to print.</returns>
		public string PrintSolvent( string solventXml )
		{
			// Returns null when the XML cannot be read. Buffer systems are re-read as
			// BufferSystemSolvent before PrintXml is taken.
			string printXml = null;
			Solvent solvent = new Solvent();
			if( solvent.ReadFromXml( solventXml ) ) {
				if( solvent.Type == "BufferSystem" ) {
					solvent = new BufferSystemSolvent();
					if( solvent.ReadFromXml( solventXml ) )
						printXml = solvent.PrintXml;
				} else
					printXml = solvent.PrintXml;
			}
			return printXml;
		}

		#endregion ISolventManager2
	}
}
