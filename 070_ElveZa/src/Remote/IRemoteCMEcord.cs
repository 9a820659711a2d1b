using ElveZa.Remote;

namespace ElveZa.Remote
{
    /// <summary>
    /// CM Ecord Remote API interface class.
    /// </summary>
    public interface IRemoteCMEcord
    {
        /// <summary>
        /// Method to read the contents of the SmartColumn device manufacturing data file.
        /// </summary>
        /// <returns>Contents of the manufacturing file as a byte array.</returns>
        byte[] ReadSmartColumnManufacturingDataFile();

        /// <summary>
        /// Gets or sets the selected SmartColumn number.
        /// </summary>
        int SelectedColumn { get; set;  }

        /// <summary>
        /// Gets the summarized data of all SmartColumns installed on the column manager.
        /// </summary>
        string SmartColumnSummaryData { get; }

        /// <summary>
        /// Marked OneWay, so a remote caller does not wait for completion and never sees an
        /// exception thrown by the implementation; a bad column number or injection count fails
        /// silently on the client side.
        /// </summary>
        [System.Runtime.Remoting.Messaging.OneWay] void SetSmartColumnInjectionCountThreshold(
            int columnNumber,
            int injections);

        /// <summary>
        /// Gets the current sample sets and comment count for all SmartColumns installed on the column manager.
        /// </summary>
        string SmartColumnSampleSetAndCommentData { get; }

        /// <summary>
        /// Gets the manufacturing data of the specified SmartColumns installed on the column manager.
        /// </summary>
        /// <param name="columnNumber">The SmartColumn index.</param>
        string SmartColumnManufacturingData(int columnNumber);

        /// <summary>
        /// Takes no column number, so the comment applies to whatever SelectedColumn holds when
        /// called.
        /// </summary>
        void SetSmartColumnUserComment(string comment);

        /// <summary>
        /// The comment comes back through an out parameter rather than a return value, so callers
        /// must supply a variable to receive it.
        /// </summary>
        void GetSmartColumnUserComment(out string comment);
    }
}
