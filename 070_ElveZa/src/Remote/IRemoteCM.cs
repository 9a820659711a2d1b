using System;
using System.Runtime.Remoting.Messaging;

namespace ElveZa.Remote
{
	/// <summary>
	/// Indicates the enumeration of the colunm manager types.
	/// </summary>
	public class ServerLibEnum {
		/// <summary>
		/// The order matters to clients: ColumnManagerType documents the order CM, CMA, CMS,
		/// CH30AM, CM30A.
		/// </summary>
		public enum ColumnManagerTypes 
		{
			CM,
			CMA,
			CMS,
			CH30AM,
			CM30A,

			// The names the driver gives the same types, read from the configuration's ColumnManagerType_0..4
			// (original CM, 1.0 CM with CM-A, 2.0 CM, eCord CM, 1116 CM) in the order above.
			ColumnManagerType_00 = CM,
			ColumnManagerType_1020 = CMA,
			ColumnManagerType_20 = CMS,
			ColumnManagerType_Ecord = CH30AM,
			ColumnManagerType_1116 = CM30A,

			// The console plug-in's names: the original CM (also its type before 1.60 servers report one) ...
			columnManagerType_CM = CM,
			NoTrap = CM,
			// ... the 1.0 CM with CM-A, its column selection ...
			ColumnSelection = CMA,
			// ... and types no driver here reports (the plug-in's branches for them stay unused).
			Adapter = 5,
			LCBA,
			TwoPosition,
			FourPositionInA,
			HCSingleRight,
			HCDualLeftRight,
			Manual,
			Passive,
			ColumnSelector = 14,
			IntelligentColumnManager,
			eConnectCM,
			eVerticalColumnManager,
			Sliding,
			StackedSliding,
			RotaryValve
		}
		/// <summary>
		/// bis.0061286 : Use generic terms for commands
		/// </summary>
		public enum ValveEnum 
		{
			/// Indicates the left valve.
			RMT_LEFT_VALVE			= 1,
			/// Indicates the right valve.
			RMT_RIGHT_VALVE			= 2,
			/// Indicates both valves.
			RMT_BOTH_VALVES			= 3,
			/// Indicates the external valves.
			RMT_EXTERNAL_VALVE1	    = 4,
			/// <summary>
			/// The external-valve values continue after RMT_BOTH_VALVES, so ValveEnum is numbered
			/// from 1, while ValveID is numbered from 0.
			/// </summary>
			RMT_EXTERNAL_VALVE2	    = 5,
			RMT_EXTERNAL_VALVE3	    = 6,
			// The console plug-in's names for the same valves.
			ValveLeft_1 = RMT_LEFT_VALVE,
			ValveRight_2 = RMT_RIGHT_VALVE,
			ValveExternal_4 = RMT_EXTERNAL_VALVE1,
			ValveExternal_5 = RMT_EXTERNAL_VALVE2,
			ValveExternal_6 = RMT_EXTERNAL_VALVE3,
		}
		/// <summary>
		/// Indicates the type of the valve.  This is used for the valve display
		/// in the client image.
		/// </summary>
		public enum ValveType	
		{
			/// Indicates the undefined type.
			UNDEFINED	 = 0,
			/// Indicates the 9 port/8 position valve.
			NINE_PORT_EIGHT_POS = 1,
			/// Indicates the 10 port/2 position valve.
			TEN_PORT_TWO_POS = 2,
			/// Indicates the 6 port/2 position valve.
			SIX_PORT_TWO_POS = 3
		}

	    public enum ValveID
	    {
	        LEFT_VALVE,
	        RIGHT_VALVE,
	        EXTERNAL_VALVE,
	        EXTERNAL_VALVE2,
	        EXTERNAL_VALVE3,
	        /// <summary>
	        /// NUM_VALVES is a count and must stay last. Its value is 5.
	        /// </summary>
	        NUM_VALVES
	    }

        public enum ECordNumber
        {
            ECORD1,
            ECORD2,
            ECORD3,
            ECORD4,
            ECORD5,
            ECORD6,
            ECORD7,
            ECORD8,
            /// <summary>
            /// NUM_ECORDS equals 8, the count of ECORD1 through ECORD8. INVALID_ECORD is set
            /// explicitly to -1, so it does not shift that count.
            /// </summary>
            NUM_ECORDS,
            INVALID_ECORD = -1,
            None = INVALID_ECORD
        }
    };

	/// <summary>
	/// This is the com interface for the Remote Column Manager.
	/// </summary>
    public interface IRemoteCM
        :
        IInstrumentBase2, IInstrumentBase, IRemoteCMEcord
	{
		#region properties
		/// <summary>
		/// Gets the column manager name.  This is used when selecting a column manager
		/// for a specific instrument.
		/// </summary>
		string ColumnManagerName
		{
			get;
		}
        string ColumnManagerConfig
        {
            get;
        }

		/// <summary>
		/// Used to get or set the column manager status xml.  This is read from the
		/// instrument during a check status.
		/// </summary>
		string ColumnManagerStatusXml
		{
			get;set;
		}

		/// <summary>
		/// Gets the state of the column manager when it is in ICS mode.
		/// </summary>
		string ColumnManagerIcsStatus
		{
			get;
		}
		bool HasValves
		{
			get;
		}
        /// <summary>
        /// This only applies to CMS, when in assymetric mode the preheater
        /// is greyed out.
        /// </summary>
        bool HasPreheater
        {
            get;
        }
        #endregion properties
		#region functions

        /// <summary>
        /// One-way calls return right away. The caller receives no result and no exception from the
        /// server.
        /// </summary>
        [OneWay]
		void ResetColumnManager();

        [OneWay]
		void AbortColumnManager();

		/// <summary>
		/// This is used to get diagnostic data from the instrument.  It is the responsibility
		/// of the instrument to provide the xml in the proper diag xml style.
		/// </summary>
		bool GetDiagnosticData( out string resultsXml );

		/// <summary>
		/// Sets the serial number for the module.  Used if instrument has no OCI and 
		/// serial number is checked in TF.
		/// </summary>
		/// <param name="serialNumber">the serial number</param>
		/// <returns>will return false if we don't need serial number.</returns>
		bool SetSerialNumber( string serialNumber );

        [OneWay]
        void ResetNVRam();


        /// <summary>
        /// A one-way setter gives no confirmation. To see the effect, read the status back.
        /// </summary>
        [OneWay]
        void SetTemperature( string columnSet );
        [OneWay]
        void SetColumnTemp( bool on, float temp );

        /// <summary>
        /// valve and position are plain ints here. Other members use the ValveEnum or ValveID
        /// numbering.
        /// </summary>
        [OneWay]
        void SetValvePosition( int valve, int position );

        [OneWay]
        void SetECordPreferences( bool isRequired );

        [OneWay]
        void SetValveCyclesCnt( int count );
        [OneWay]
        void SetValveCyclesThreshold( int count );

		#endregion functions
        #region V2 functions (addition for Cologne II)

        /// <summary>
        /// Gets the number of columns for the Column Manager.
        /// </summary>
        int NumColumns
        {
            get;
        }

        /// <summary>
        /// Gets the number of temperature zones for the Column Manager's column compartment.
        /// </summary>
        int NumTempZones
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager is the hardware of the physical presentation
        /// of the external fluidic 'card cages'.
        /// This can be determined by checking for the presence of two temperature zones
        /// in the column compartment.
        /// </summary>
        bool IsOriginalCM
        {
            get;
        }

        /// <summary>
        /// Checks whether Advanced Mode is enabled.
        /// </summary>
        bool IsAdvancedModeEnabled
        {
            get;
        }

        /// <summary>
        /// Gets the number of columns of the 'main' module of the Column Manager.
        /// The 'main' module is the upper module of the Column Manager.
        /// </summary>
        int MainModuleNumColumns
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager has a top auxiliary module.
        /// </summary>
        bool HasTopAux
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager has a bottom auxiliary module.
        /// </summary>
        bool HasBottomAux
        {
            get;
        }

        /// <summary>
        /// Checks whether the top auxiliary module is enabled.
        /// </summary>
        bool TopAuxEnabled
        {
            get;
        }

        /// <summary>
        /// Checks whether the bottom auxiliary module is enabled.
        /// </summary>
        bool BottomAuxEnabled
        {
            get;
        }

        /// <summary>
        /// Gets or sets whether the IConnection is required to be redrawn.
        /// This must be set to 'true' if any modules in the device configuration
        /// have been enabled or disabled, or if the Column Map has been changed.
        /// The change will take effect on the next call to CheckStatus().
        /// </summary>
        bool RedrawModule
        {
            // Setting this to true takes effect only on the next CheckStatus call.
            get;
            set;
        }

        /// <summary>
        /// Gets the Column Map.
        /// </summary>
        int[] ColumnsMap
        {
            get;
        }

        /// <summary>
        /// Gets an index to the Column Map.
        /// </summary>
        /// <param name="index">Index to get.</param>
        /// <returns>Value of the Column Map at the given index.
        /// </returns>
        int GetMapValue(int index);

        /// <summary>
        /// Sets whehther the Column Manager is in Advanced Mode.
        /// </summary>
        /// <param name="isAdvanced">Whether the Column Manager is in Advanced Mode.
        /// </param>
        void SetAdvancedMode(bool isAdvanced);

        /// <summary>
        /// Sets whether the rate of change of the temperature should be applied
        /// to all the columns.
        /// </summary>
        /// <param name="enable">Whether the rate of change of the temperature
        /// should be applied to all the columns.</param>
        void SetMethodTempToAllColumns(bool enable);

        /// <summary>
        /// Sets the temperature of a given zone.
        /// </summary>
        /// <param name="zone">The temperature zone.</param>
        /// <param name="temp">Temperature to set on that zone.</param>
        void SetTempZone(int zone, float temp);

        /// <summary>
        /// Sets the inactive temperature of a temperature zone.
        /// </summary>
        /// <param name="zone">The temperature zone.</param>
        /// <param name="temp">Inactive temperature to set on that zone.</param>
        void SetTempInactiveZone(int zone, float temp);

        /// <summary>
        /// Sets the number of columns of the 'main' module of the Column Manager.
        /// </summary>
        /// <param name="numColumns">Number of columns of the 'main' module.
        /// </param>
        void SetCM_ANumColumns(int numColumns);

        /// <summary>
        /// Sets whether the 'main' module of the Column Manager is enabled.
        /// </summary>
        /// <param name="enabled">Whether the 'main' module is enabled.</param>
        void SetUpperModuleEnabled(bool enabled);

        /// <summary>
        /// Sets whether the bottom module of the Column Manager is enabled.
        /// </summary>
        /// <param name="enabled">Whether the bottom module is enabled.</param>
        void SetLowerModuleEnabled(bool enabled);

        /// <summary>
        /// Sets the Preheater configuration of the column at the specified index.
        /// </summary>
        /// <param name="config">New Preheater configuration</param>
        /// <param name="index">Index of the column.</param>
        void SetPreheaterConfig(int config, int index);

        /// <summary>
        /// Sets the Column Map.
        /// </summary>
        /// <param name="columnsMap">Column Map.</param>
        void SetColumnsMap(int[] columnsMap);

        /// <summary>
        /// Sets the valve type of the specified valve.
        /// </summary>
        /// <param name="valve">The specified valve.</param>
        /// <param name="type">Valve type.</param>
        void SetValveType2(ServerLibEnum.ValveID valve, ServerLibEnum.ValveType type);

       
        #endregion functions

        #region Methods added for Malden II
        /// <summary>
        /// Array mapping logical to physical addresses.
        /// For example, an array containing {0,0,2,3,0} will map the following logical-physical addresses:
        /// logical 0 -> physical 0; logical 1 -> physical 0; logical 2 -> physical 2;
        /// logical 3 -> physical 3; logical 4 -> physical 0
        /// </summary>
        int[] LogicalToPhysicalMap
        {
            get;
        }
        #endregion properties

        #region Valve visibility, bypass and waste
        /// <summary>
        /// Active when UI clicked on Column Manager selector.
        /// </summary>
        bool CheckValveVisibility
        {
            get;
            set;
        }

        void SetValveType3(ServerLibEnum.ValveEnum valve, int numPositions, int numPorts);
        bool IsBypassEnabled
        {
            get;
            set;
        }
        bool IsWasteEnabled
        {
            get;
            set;
        }
        bool IsBypassSupported
        {
            get;
        }
        bool IsWasteSupported
        {
            get;
        }
        #endregion    Valve visibility, bypass and waste

        #region Column linking
        /// <summary>
        /// Returns whether the device supports column linking (dual column/single-detector mode).
        /// </summary>
        bool IsLinkedColumnsSupported
        {
            get;
        }
        /// <summary>
        /// Returns whether the device has column linking (dual column/single-detector mode) enabled.
        /// </summary>
        bool IsLinkedModeEnabled
        {
            get;
            set;
        }
        #endregion  Column linking

        #region Header parameters
        /// <summary>
        /// Returns whether none valve is supported
        /// </summary>
        bool IsNoneSupported { get; }
        #endregion Header parameters

        /// <summary>
        /// Returns enum of CM Type, in the order of CM, CMA, CMS, CH30AM, CM30A
        /// </summary>
        ServerLibEnum.ColumnManagerTypes ColumnManagerType { get; }

        /// <summary>
        /// Returns number of Ecords supported by this instance.
        /// </summary>
        int NumEcords { get; }

        /// <summary>
        /// Whether this CM actually supports advanced mode.
        /// </summary>
        bool IsAdvancedModeSupported { get; }

        /// <summary>
        /// Minimum column manager temperature for this device.
        /// </summary>
        float MinColumnManagerTemp { get; }

        /// <summary>
        /// Maximum column manager temperature for this device.
        /// </summary>
        float MaxColumnManagerTemp { get; }

        /// <summary>
        /// Return if this is the primary CM.
        /// </summary>
        bool IsPrimary { get; }
	}
    
    /// <summary>
    /// The version 2 contract. Its setters are one-way, and later versions extend it through
    /// IRemoteCM3 and IRemoteCM4.
    /// </summary>
    public interface IRemoteCM2
        :
        IInstrumentBase3, IInstrumentBase2, IInstrumentBase, IRemoteCMEcord
    {
        #region V2 functions (addition for Cologne II)

        /// <summary>
        /// Gets the number of columns for the Column Manager.
        /// </summary>
        int NumColumns
        {
            get;
        }

        /// <summary>
        /// Gets the number of temperature zones for the Column Manager's column compartment.
        /// </summary>
        int NumTempZones
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager is the hardware of the physical presentation
        /// of the external fluidic 'card cages'.
        /// This can be determined by checking for the presence of two temperature zones
        /// in the column compartment.
        /// </summary>
        bool IsOriginalCM
        {
            get;
        }

        /// <summary>
        /// Checks whether Advanced Mode is enabled.
        /// </summary>
        bool IsAdvancedModeEnabled
        {
            get;
        }

        /// <summary>
        /// Gets the number of columns of the 'main' module of the Column Manager.
        /// The 'main' module is the upper module of the Column Manager.
        /// </summary>
        int MainModuleNumColumns
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager has a top auxiliary module.
        /// </summary>
        bool HasTopAux
        {
            get;
        }

        /// <summary>
        /// Checks whether the Column Manager has a bottom auxiliary module.
        /// </summary>
        bool HasBottomAux
        {
            get;
        }

        /// <summary>
        /// Checks whether the top auxiliary module is enabled.
        /// </summary>
        bool TopAuxEnabled
        {
            get;
        }

        /// <summary>
        /// Checks whether the bottom auxiliary module is enabled.
        /// </summary>
        bool BottomAuxEnabled
        {
            get;
        }

        /// <summary>
        /// Gets or sets whether the IConnection is required to be redrawn.
        /// This must be set to 'true' if any modules in the device configuration
        /// have been enabled or disabled, or if the Column Map has been changed.
        /// The change will take effect on the next call to CheckStatus().
        /// </summary>
        bool RedrawModule
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Column Map.
        /// </summary>
        int[] ColumnsMap
        {
            get;
        }

        /// <summary>
        /// Gets an index to the Column Map.
        /// </summary>
        /// <param name="index">Index to get.</param>
        /// <returns>Value of the Column Map at the given index.
        /// </returns>
        int GetMapValue(int index);

        /// <summary>
        /// Sets whehther the Column Manager is in Advanced Mode.
        /// </summary>
        /// <param name="isAdvanced">Whether the Column Manager is in Advanced Mode.
        /// </param>
        [OneWay]
        void SetAdvancedMode(bool isAdvanced);

        /// <summary>
        /// Sets whether the rate of change of the temperature should be applied
        /// to all the columns.
        /// </summary>
        /// <param name="enable">Whether the rate of change of the temperature
        /// should be applied to all the columns.</param>
        [OneWay]
        void SetMethodTempToAllColumns(bool enable);

        /// <summary>
        /// Sets the temperature of a given zone.
        /// </summary>
        /// <param name="zone">The temperature zone.</param>
        /// <param name="temp">Temperature to set on that zone.</param>
        [OneWay]
        void SetTempZone(int zone, float temp);

        /// <summary>
        /// Sets the inactive temperature of a temperature zone.
        /// </summary>
        /// <param name="zone">The temperature zone.</param>
        /// <param name="temp">Inactive temperature to set on that zone.</param>
        [OneWay]
        void SetTempInactiveZone(int zone, float temp);

        /// <summary>
        /// Sets the number of columns of the 'main' module of the Column Manager.
        /// </summary>
        /// <param name="numColumns">Number of columns of the 'main' module.
        /// </param>
        [OneWay]
        void SetCM_ANumColumns(int numColumns);

        /// <summary>
        /// Sets whether the 'main' module of the Column Manager is enabled.
        /// </summary>
        /// <param name="enabled">Whether the 'main' module is enabled.</param>
        [OneWay]
        void SetUpperModuleEnabled(bool enabled);

        /// <summary>
        /// Sets whether the bottom module of the Column Manager is enabled.
        /// </summary>
        /// <param name="enabled">Whether the bottom module is enabled.</param>
        [OneWay]
        void SetLowerModuleEnabled(bool enabled);

        /// <summary>
        /// Sets the Preheater configuration of the column at the specified index.
        /// </summary>
        /// <param name="config">New Preheater configuration</param>
        /// <param name="index">Index of the column.</param>
        [OneWay]
        void SetPreheaterConfig(int config, int index);

        /// <summary>
        /// Sets the Column Map.
        /// </summary>
        /// <param name="columnsMap">Column Map.</param>
        [OneWay]
        void SetColumnsMap(int[] columnsMap);

        /// <summary>
        /// Sets the valve type of the specified valve.
        /// </summary>
        /// <param name="valve">The specified valve.</param>
        /// <param name="type">Valve type.</param>
        [OneWay]
        void SetValveType2(ServerLibEnum.ValveID valve, ServerLibEnum.ValveType type);

        #endregion functions
    }

    public interface IRemoteCM3
        :
        IRemoteCM2
    {
        #region Methods added for Malden II
        /// <summary>
        /// Array mapping logical to physical addresses.
        /// For example, an array containing {0,0,2,3,0} will map the following logical-physical addresses:
        /// logical 0 -> physical 0; logical 1 -> physical 0; logical 2 -> physical 2;
        /// logical 3 -> physical 3; logical 4 -> physical 0
        /// </summary>
        int[] LogicalToPhysicalMap
        {
            get;
        }
        #endregion properties

        #region Valve visibility
        /// <summary>
        /// Active when UI clicked on Column Manager selector.
        /// </summary>
        bool CheckValveVisibility
        {
            get;
            set;
        }

        /// <summary>
        /// numPositions and numPorts are given directly here, instead of a ValveType value.
        /// </summary>
        [OneWay]
        void SetValveType3(ServerLibEnum.ValveEnum valve, int numPositions, int numPorts);

        #endregion    Valve visibility
    }

    public interface IRemoteCM4
        :
        IRemoteCM3
    {
        #region Bypass and waste
        bool IsBypassEnabled
        {
            get;
            set;
        }
        bool IsWasteEnabled
        {
            get;
            set;
        }
        bool IsBypassSupported
        {
            get;
        }
        bool IsWasteSupported
        {
            get;
        }
        #endregion    Bypass and waste

        #region Column linking
        bool IsLinkedColumnsSupported
        {
            get;
        }
        bool IsLinkedModeEnabled
        {
            get;
            set;
        }
        #endregion  Column linking

        #region Header parameters
        /// <summary>
        /// Returns whether none valve is supported
        /// </summary>
        bool IsNoneSupported { get; }
        #endregion Header parameters

        /// <summary>
        /// Returns enum of CM Type, in the order of CM, CMA, CMS, CH30AM, CM30A
        /// </summary>
        ServerLibEnum.ColumnManagerTypes ColumnManagerType { get; }

        /// <summary>
        /// Returns number of Ecords supported by this instance.
        /// </summary>
        int NumEcords { get; }

        /// <summary>
        /// Whether this CM actually supports advanced mode.
        /// </summary>
        bool IsAdvancedModeSupported { get; }

        /// <summary>
        /// Column Manager minimum and maximum temperatures.
        /// </summary>
        float MinColumnManagerTemp { get; }
        /// <summary>
        /// Together with MinColumnManagerTemp, this gives the range that requested temperatures are
        /// expected to fall within.
        /// </summary>
        float MaxColumnManagerTemp { get; }
    }
}
