namespace ElveZa
{
    /// <summary>
    /// HDF
    /// </summary>
    public enum HDF
    {
        /// <summary>
        /// HDF_LEFT
        /// </summary>
        HDF_LEFT         = 0x0000,

        /// <summary>
        /// HDF_RIGHT
        /// </summary>
        HDF_RIGHT	     = 0x0001,

        /// <summary>
        /// HDF_CENTER
        /// </summary>
        HDF_CENTER 		 = 0x0002,

        /// <summary>
        /// HDF_JUSTIFYMASK
        /// </summary>
        HDF_JUSTIFYMASK  = 0x0003,

        /// <summary>
        /// HDF_RTLREADING
        /// </summary>
        HDF_RTLREADING   = 0x0004,

        /// <summary>
        /// HDF_OWNERDRAW
        /// </summary>
        HDF_OWNERDRAW    = 0x8000,

        /// <summary>
        /// HDF_STRING
        /// </summary>
        HDF_STRING	     = 0x4000,

        /// <summary>
        /// HDF_BITMAP
        /// </summary>
        HDF_BITMAP       = 0x2000,

        /// <summary>
        /// HDF_BITMAP_ON_RIGHT
        /// </summary>
        HDF_BITMAP_ON_RIGHT  = 0x1000,

        /// <summary>
        /// HDF_IMAGE
        /// </summary>
        HDF_IMAGE            = 0x0800
   }
}
