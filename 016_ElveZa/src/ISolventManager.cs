using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// Solvent Manager interface
    /// </summary>
    [Guid("F6DB4A5B-7E13-4ce7-9CE4-EDD76C1C3922")]
    public interface ISolventManager
    {
        /// <summary>
        /// Reverts to using the default database supplied with the instrument.
        /// </summary>
        /// <returns>True, if the restore option succeeds, false otherwise</returns>
		bool RestoreSolventDatabaseToDefaults();

        /// <summary>
        /// A list of all solvents stored in the Solvent model.
        /// </summary>
        /// <returns>A list of all solvents</returns>
        List<Solvent> GetSolvents();

        /// <summary>
        /// List of solvents of the specific type.
        /// </summary>
        /// <param name="type">The type of solvent, ie 'Aqueous', 'Organic'</param>
        /// <returns>List of solvents whose Type matches that of the parameter</returns>
        List<Solvent> GetSolventsByType(string type);

        /// <summary>
        /// A solvent from the solvent manager by its id.
        /// </summary>
        /// <param name="id">Id of the solvent</param>
        /// <returns>Solvent with the specified id</returns>
        Solvent GetSolventById(string id);

        /// <summary>
        /// A solvent from the solvent manager by its name.
        /// </summary>
        /// <param name="name">Name of the solvent</param>
        /// <returns>Solvent with the specified name</returns>
        Solvent GetSolventByName(string name);

        /// <summary>
        /// Adds a solvent to the current solvent manager solvent list.
        /// </summary>
        /// <param name="solvent">Solvent to add</param>
        /// <param name="overwriteExisting">overwrite existing solvent with the same name</param>
        /// <returns>True or False</returns>
        bool AddSolvent(Solvent solvent, bool overwriteExisting);

        /// <summary>
        /// Adds a name to the solvent manager.
        /// </summary>
        /// <param name="name">A name to add.</param>
        /// <returns>True or False</returns>
        bool AddSolventName(string name);

        /// <summary>
        /// Remove a solvent from the solvent manager.
        /// </summary>
        /// <param name="name">The name of a solvent to remove.</param>
        /// <returns>True or False</returns>
        bool RemoveSolvent(string name);

        /// <summary>
        /// Adds a new name to the solvent manager.
        /// </summary>
        /// <param name="name">A new name.</param>
        /// <returns>True or False</returns>
        bool AddName(string name);

        /// <summary>
        /// List of solvents to be passed to print manager
        /// </summary>
        /// <returns>list of solvent xml strings</returns>
        string[] GetSolventsXml();

        /// <summary>
        /// Adds the solvent from XML to the Solvent Manager.
        /// </summary>
        /// <param name="solventXml">Xml string representing a solvent</param>
        /// <param name="overwriteExisting">overwrite existing solvent with the same name</param>
		bool AddSolventByXml(string solventXml, bool overwriteExisting);

        /// <summary>
        /// Do not call this method. It is for internal use only.
        /// </summary>
        /// <param name="bufferSystemXml">Xml string representing a solvent</param>
        /// <param name="acidXml">Xml string representing a solvent</param>
        /// <param name="baseXml">Xml string representing a solvent</param>
        /// <param name="saltXml">Xml string representing a solvent</param>
        /// <param name="aqueousXml">Xml string representing a solvent</param>
        /// <returns>True or False</returns>
        bool BufferSystemDiffersFromSolventDatabase(string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml);

        /// <summary>
        /// Show the Buffer System Details Form
        /// </summary>
        /// <param name="bufferSystemXml">Xml string representing a solvent</param>
        /// <param name="acidXml">Xml string representing a solvent</param>
        /// <param name="baseXml">Xml string representing a base solvent</param>
        /// <param name="saltXml">Xml string representing a solvent containing a proton and a counterion as its constituents</param>
        /// <param name="aqueousXml">Xml string representing a solvent</param>
        /// <returns>A string array representing the buffer system and its constituent solvents</returns>
        string[] ShowBufferSystemDetailsForm(string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml);

        /// <summary>
        /// Shows the Solvent Library form
        /// </summary>
        /// <param name="filter">The type of solvent to show</param>
        void ShowSolventLibraryForm(string filter);
	}
}
