/*
 * Declares the solvent manager contract in two layers, each with its own fixed Guid. The base
 * interface works with Solvent objects and XML strings, compares buffer systems and opens forms.
 * The derived interface adds printing from solvent XML while keeping the base members unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ElveZa
{
    [Guid("94CCF442-A598-4f09-8532-F710D0BFC8C3")]
    public interface ISolventManager
    {
        bool RestoreSolventDatabaseToDefaults();
        List<Solvent> GetSolvents();
        List<Solvent> GetSolventsByType(string type);
        Solvent GetSolventById(string id);
        Solvent GetSolventByName(string name);
        bool AddSolvent(Solvent solvent, bool overwriteExisting);
        bool AddSolventName(string name);
        bool RemoveSolvent(string name);
        bool AddName(string name);
        string[] GetSolventsXml();
        bool AddSolventByXml(string solventXml, bool overwriteExisting);
        /// <summary>
        /// Takes the buffer system XML plus acid, base, salt and aqueous XML strings, the same five
        /// arguments that ShowBufferSystemDetailsForm takes.
        /// </summary>
        bool BufferSystemDiffersFromSolventDatabase(string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml);
        string[] ShowBufferSystemDetailsForm(string bufferSystemXml, string acidXml, string baseXml, string saltXml, string aqueousXml);
        void ShowSolventLibraryForm(string filter);
    }

    [Guid("F3E74BFE-D794-41c3-8A9E-7C7123A5F6B0")]
    public interface ISolventManager2 : ISolventManager
    {
		string PrintSolvent(string solventXml);
	}
}
