namespace ElveZa
{
    /// <summary>
    /// Compatibility interface.
    /// </summary>
    public interface ICompatibility
    {
        /// <summary>
        /// Translate channel ID.
        /// </summary>
        string TransformChannelId(string laceChannelId);

    }
}
