namespace Talrelor
{
   // Loader commands
   public struct LOADCMDS
   {
      public const int GET_INFO = 0x06;
      public const int VISUAL_IDENTIFY_ON = 40;
      public const int VISUAL_IDENTIFY_OFF = 41;
      public const int START_BOOTLOADER = 254;

      // Indicates the encompassing loader version is the boot loader.
      public struct BOOTLOADER
      {
	 public const int BOOT_HEADER = 13;  // Send the firmware header;
	 public const int BOOT_RECORD = 33;  // Send a record pertaining to the firmware; expects a response
	 public const int BOOT_FINISH = 36;  // Send the end of transmission byte.
      };

      public struct ERROR
      {
	 /// <summary>
	 /// Error codes start at 1000, so they never collide with the zero success codes below.
	 /// </summary>
	 public const int STREAM_ERROR = 1000;	// general RS-232 communication error
	 // Error messages for these commands/states.
	 public const int UNKNOWN_CMND = 1011;	// general problem
	 public const int UNKNOWN_FLASH = 1012;	// Flash problem (unknown flash) 
	 public const int NO_FLHEADER = 1015;	// general problem
	 public const int DBL_FLHEADER = 1016;	// general problem
	 public const int FLWRITE_ERR = 1034;	// Failed to write flash-...can occur for many reasons
      };

      public struct RESPONSE
      {
	 /// <summary>
	 /// Every success code is 0, so a single comparison with 0 accepts any of them, and a 0 reply
	 /// does not say which step succeeded.
	 /// </summary>
	 public const int ALL_OK = 0;
	 public const int FLASH_IDOK = 0;
	 public const int FLASH_INITOK = 0;
	 public const int FLWRITE_OK = 0;
      };
   };
}
