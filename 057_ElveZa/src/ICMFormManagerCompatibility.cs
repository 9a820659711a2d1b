/*
 * Declares what a column-manager form manager offers: read-only queries for server version,
 * columns, temperature zones, auxiliary modules and valves, plus setters that push changes back.
 * It holds no state or logic, so range checks and null handling fall to each implementation.
 */
using ElveZa.Remote;

namespace ElveZa
{
    public interface ICMFormManagerCompatibility
    {
        bool IsServer140 { get; }

        /// <summary>
        /// Unlike IsServer140, these version checks take a flag whose name, orLater, marks whether
        /// a later server version should also count as a match.
        /// </summary>
        bool IsServer145(bool orLater);

        bool IsServer150(bool orLater);

        bool IsServer160(bool orLater);

        string ClientVersion { get; }
        string ServerVersion { get; }
        int NumColumns{get;}
        int NumTempZones { get; }
        bool IsOriginalCM { get;}
        bool IsAdvancedModeEnabled { get;  }
        int MainModuleNumColumns { get; }
        bool HasTopAux { get;}
        bool HasBottomAux { get ;}
        bool TopAuxEnabled { get;}
        bool BottomAuxEnabled { get;}
        bool RedrawModule { get; set; }
        int[] ColumnsMap { get; }
        /// <summary>
        /// Reads one entry of the array returned by ColumnsMap; no index bounds are set here.
        /// </summary>
        int GetMapValue(int index);
 
        //Set functions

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
        /// This second SetValveType overload describes a valve by its number of positions and ports
        /// instead of a ValveType value.
        /// </summary>
        void SetValveType(ServerLibEnum.ValveEnum valve, int numPositions, int numPorts);
        /// <summary>
        /// IsBypassEnabled and IsWasteEnabled are writable, while their matching Supported flags
        /// are read-only.
        /// </summary>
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
        bool IsAdvancedModeSupported { get;}
        float MinColumnManagerTemp { get;}
        float MaxColumnManagerTemp { get;}
        bool IsPrimary { get; }
        void RereadConfigParameters(bool value);
    }

}
