/*
 * Declares what a column-manager form manager exposes, so that forms can work with the different
 * CM types through one contract: server-version checks, column and temperature-zone layout, upper
 * and lower auxiliary modules, valve, preheater and bypass/waste/linked-mode settings, and
 * temperature limits. No implementation appears here, so defaults and validation belong to the
 * implementing classes.
 */
using ElveZa.Remote;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    ///<summary>Interface for a CMFormManager to provide common capabilities for different CM types.</summary>
    public interface ICMFormManagerCompatibility
    {
        bool IsServer140 { get; }
        bool IsServer145(bool orLater);
        bool IsServer150(bool orLater);
        bool IsServer160(bool orLater);
        string ClientVersion { get; }
        string ServerVersion { get; }
        int NumColumns { get; }
        int NumTempZones { get; }
        bool IsOriginalCM { get; }
        bool IsAdvancedModeEnabled { get; }
        int MainModuleNumColumns { get; }
        bool HasTopAux { get; }
        bool HasBottomAux { get; }
        bool TopAuxEnabled { get; }
        bool BottomAuxEnabled { get; }
        bool RedrawModule { get; set; }
        /// <summary>
        /// Column map as an array; GetMapValue reads one entry by index and SetColumnsMap replaces
        /// the whole array.
        /// </summary>
        int[] ColumnsMap { get; }
        int GetMapValue(int index);

        void SetAdvancedMode(bool isAdvanced);
        void SetMethodTempToAllColumns(bool enable);
        void SetTempZone(int zone, float temp);
        void SetTempInactiveZone(int zone, float temp);
        void SetCM_ANumColumns(int numColumns);
        void SetUpperModuleEnabled(bool enabled);
        void SetLowerModuleEnabled(bool enabled);
        void SetPreheaterConfig(int config, int index);
        void SetValveType(ServerLibEnum.ValveID valve, ServerLibEnum.ValveType type);
        void SetColumnsMap(int[] columnsMap);
        int[] LogicalToPhysicalMap { get; }
        bool CheckValveVisibility { get; set; }
        /// <summary>
        /// Overload of SetValveType that describes the valve by position and port counts instead of
        /// a ValveType value.
        /// </summary>
        void SetValveType(ServerLibEnum.ValveEnum valve, int numPositions, int numPorts);
        bool IsBypassEnabled { get; set; }
        bool IsWasteEnabled { get; set; }
        bool IsLinkedColumnsSupported { get; }
        bool IsBypassSupported { get; }
        bool IsWasteSupported { get; }
        bool IsLinkedModeEnabled { get; set; }
        bool IsNoneSupported { get; }
        ServerLibEnum.ColumnManagerTypes ColumnManagerType { get; }
        bool HasPreheater { get; }
        int NumEcords { get; }
        bool IsAdvancedModeSupported { get; }
        /// <summary>
        /// Lower and upper temperature bounds the implementer reports for the column manager.
        /// </summary>
        float MinColumnManagerTemp { get; }
        float MaxColumnManagerTemp { get; }
        bool IsPrimary { get; }
        void RereadConfigParameters(bool value);
    }
}
