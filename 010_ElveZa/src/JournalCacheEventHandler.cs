namespace ElveZa
{
    /// <summary>
    /// journal cache file event handler (as 042's MessageEventHandler.cs declares it; that file's CacheEventArgs
    /// is an older form of the one in AMTLogForm.cs)
    /// </summary>
    public delegate void JournalCacheEventHandler(object sender, CacheEventArgs e);
}
