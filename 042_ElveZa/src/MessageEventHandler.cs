namespace ElveZa
{
    /// <summary>
    /// CacheEventArgs
    /// </summary>
    public class CacheEventArgs
	{
		/// <summary>
		/// Holds the text passed with a journal cache change; it stays null until set.
		/// </summary>
		private string data;
        /// <summary>
        /// Data
        /// </summary>
        public string Data
		{
			get { return data; }
			// Any value, including null, is stored as given.
			set { data = value; }
		}
    }
    /// <summary>
    /// journal cache file event handler
    /// </summary>
    public delegate void JournalCacheEventHandler(object sender, CacheEventArgs e);


}
