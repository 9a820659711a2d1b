namespace ElveZa
{
#region documentation

/// <summary>
/// Custom draw state.
/// </summary>

#endregion documentation
    public enum CDDS
    {
        /// <summary>
        /// CDDS_PREPAINT
        /// </summary>
        CDDS_PREPAINT     =      1,

        /// <summary>
        /// CDDS_POSTPAINT
        /// </summary>
        CDDS_POSTPAINT    =      2,

        /// <summary>
        /// CDDS_PREERASE
        /// </summary>
        CDDS_PREERASE     =    3,

        /// <summary>
        /// CDDS_POSTERASE
        /// </summary>
        CDDS_POSTERASE     =   4,
  
        /// <summary>
        /// CDDS_ITEM
        /// </summary>
        CDDS_ITEM          = 0x010000,

        /// <summary>
        /// CDDS_ITEMPREPAINT
        /// </summary>
        CDDS_ITEMPREPAINT  = (CDDS_ITEM | CDDS_PREPAINT),

        /// <summary>
        /// CDDS_ITEMPOSTPAINT
        /// </summary>
        CDDS_ITEMPOSTPAINT = (CDDS_ITEM | CDDS_POSTPAINT),

        /// <summary>
        /// CDDS_ITEMPREERASE
        /// </summary>
        CDDS_ITEMPREERASE  = (CDDS_ITEM | CDDS_PREERASE),

        /// <summary>
        /// CDDS_ITEMPOSTERASE
        /// </summary>
        CDDS_ITEMPOSTERASE  = (CDDS_ITEM | CDDS_POSTERASE),

        /// <summary>
        /// CDDS_SUBITEM
        /// </summary>
        CDDS_SUBITEM       = 0x020000
    }
}
