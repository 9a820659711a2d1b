namespace ElveZa
{
    /// <summary>
    /// Summary description for IMRUClient.
    /// </summary>
    public interface IMRUClient
    {
        /// <summary>
        /// delegate to handle opening the requested file
        /// </summary>
        void OpenMRUFile(string fileName);
    }
}
