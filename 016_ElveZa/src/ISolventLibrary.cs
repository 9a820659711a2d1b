/*
 * Declares a COM-visible solvent library contract that passes only strings: solvents are found by
 * name, type, guid or XML and returned as names or XML.
 */
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// A fixed COM interface identifier; changing it gives the interface a new COM identity.
    /// </summary>
    [Guid("A22B2F17-D6DC-4ba5-AEEC-AAA38313482C")]
    public interface ISolventLibrary
    {
        string AddSolvent(string solventName, string solventType);
        string[] GetSolventNamesByType(string solventType);
        string[] GetConstituentSolventNames(string solventName);
        string GetSolventNameById(string guid);
        string GetSolventXMLByName(string solventName);
        string GetSolventXMLById(string guid);
        bool SetSolventXMLById(string guid, string solventXml);
        bool SetSolventAlias(string guid, string aliasName);
        string GetSolventNameByXML(string xml);
    }
}
