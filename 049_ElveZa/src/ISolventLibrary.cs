/*
 * Declares a solvent library contract that works only with strings: names, types, GUID-text ids
 * and XML. The fixed Guid attribute gives the interface a stable identity for COM interop.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    [Guid("F606DC42-9307-4243-A119-F143125346E7")]
    public interface ISolventLibrary
    {
        string AddSolvent(string solventName, string solventType);
        string[] GetSolventNamesByType(string solventType);
        string[] GetConstituentSolventNames(string solventName);
        string GetSolventNameById(string guid);
        string GetSolventXMLByName(string solventName);
        string GetSolventXMLById(string guid);
        /// <summary>
        /// Both setters report success as a bool rather than throwing, and address the solvent by
        /// its id string.
        /// </summary>
        bool SetSolventXMLById(string guid, string solventXml);
        bool SetSolventAlias(string guid, string aliasName);
        string GetSolventNameByXML(string xml);
    }
}
