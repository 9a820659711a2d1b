namespace Talrelor
{
    /// <summary>
    /// The command definitions
    /// </summary>
    public struct LOADCMDS
    {
        /// <summary>
        /// The begin of the expressed/accepted command for the bootloader
        /// </summary>
        public const int START_BOOTLOADER = 0xFE;    // 0xFE=254  only first command send after connection opened for first time

        // commands send after first boot cycle for flash process
        public const int GET_INFO = 6;

        /// <summary>
        /// Command codes sent after START_BOOTLOADER during the flash cycle.
        /// </summary>
        public struct BOOTLOADER
        {
            public const int BOOT_HEADER = 13;

            public const int BOOT_RECORD = 33;

            public const int BOOT_FINISH = 36;
        }


        /// <summary>
        /// Error codes reported by the bootloader; all lie at 1000 and above.
        /// </summary>
        public struct ERROR
        {
            public const int STREAM_ERROR = 1000;

            public const int UNKNOWN_CMND = 1011;

            public const int UNKNOWN_FLASH = 1012;

            public const int NO_FLHEADER = 1015;

            public const int DBL_FLHEADER = 1016;           // (obsolet)

            public const int FLWRITE_ERR = 1034;
        }

        /// <summary>
        /// Every success code is 0, so a response value alone cannot tell which success it stands
        /// for.
        /// </summary>
        public struct RESPONSE
        {
            public const int ALL_OK = 0;
            public const int FLASH_INITOK = 0;
            public const int FLASH_IDOK = 0;
            public const int FLWRITE_OK = 0;

        }
    }
}
