using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// The fixed GUID identifies this interface to COM callers, so changing it breaks existing
    /// clients.
    /// </summary>
    [Guid("A22B2F17-D6DC-4ba5-AEEC-AAA38313482C")]
    public interface IColumnLibrary
    {
        /// <summary>
        /// Adds a new Column to the library.
        /// </summary>
        /// <param name="ColumnName">Name of the column to be added.</param>
        /// <param name="PartNumber">PartNumber for the column. This is the PartNumber as specified in the Inventory authority.</param>
        /// <param name="ColumnType">Column type. The various types supported are: MasterNode, SampleTrack, and BlenderColumn.</param>
        /// <returns>GUID of the created Column on success or an empty string on failure.</returns>
        string AddColumn(string ColumnName, string PartNumber, string ColumnType);

        /// <summary>
        /// Gets the Names of all the Columns of a specific Type.
        /// </summary>
        /// <param name="ColumnType">Column type. The various types supported are: MasterNode, SampleTrack, and BlenderColumn.</param>
        /// <returns>On success an array of strings which are the Names of all the columns. 
        /// On failure it returns an empty array.</returns>
        string[] GetColumnNamesByType(string ColumnType);

        /// <summary>
        /// Gets the Name of a column based on its GUID.
        /// </summary>
        /// <param name="guid">GUID of the column.</param>
        /// <returns>On success returns the Name of the Column otherwise returns an empty string.</returns>
        string GetColumnNameById(string guid);

        /// <summary>
        /// Gets the XML of a column bases on its name.
        /// </summary>
        /// <param name="ColumnName">Name of the column.</param>
        /// <returns>On success returns the XML of the column otherwise returns an empty string.</returns>
        string GetColumnXMLByName(string ColumnName);

        /// <summary>
        /// Gets the XML of a Column based on its GUID.
        /// </summary>
        /// <param name="guid">GUID of the column as returned by AddColumn</param>
        /// <returns>On success returns the XML of the column otherwise returns an empty string.</returns>
        string GetColumnXMLById(string guid);

        /// <summary>
        /// Set the XML of a column (overwrite).
        /// </summary>
        /// <param name="guid">GUID of the column.</param>
        /// <param name="ColumnXml">New XML for the Column.</param>
        /// <returns>true on success or false on failure.</returns>
        bool SetColumnXMLById(string guid, string ColumnXml);

        /// <summary>
        /// Get the Name of a column based on its XML.
        /// </summary>
        /// <param name="xml">XML of the column whose Name is to be returned.</param>
        /// <returns>On success returns the name othe column or an empty string otherwise.</returns>
        string GetColumnNameByXML(string xml);
    }
}
