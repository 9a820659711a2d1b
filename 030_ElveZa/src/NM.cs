namespace ElveZa
{
    /// <summary>
    /// NM
    /// </summary>
    public enum NM
    {
        /// <summary>
        /// NM_FIRST
        /// </summary>
		NM_FIRST = 0,

        /// <summary>
        /// NM_CUSTOMDRAW
        /// </summary>
        NM_CUSTOMDRAW	  = (NM_FIRST - 12)
	}
}
