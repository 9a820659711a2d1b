/*
 * Implements the column manager and eCord interfaces on top of CachedRemoteAdapter2 by forwarding
 * every call to the remote object. OnInitialize lets the base initialize first, then keeps two
 * typed views of the same remote instance, cm and ecord. All explicit members pass arguments, out
 * values and return values straight through, with no caching of their own. Because the members are
 * explicit implementations, callers reach them only through an IRemoteCM or IRemoteCMEcord
 * reference.
 */
using System;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Client-side adapter for the remote column manager, as Globals.GetRemoteInstrument creates it
    /// for servers that support caching. The role and base members are CachedRemoteAdapter2's;
    /// the column manager's own members go straight to the remote interface.
    /// </summary>
    public class CachedRemoteCMAdapter : CachedRemoteAdapter2, IRemoteCM
    {
        /// <summary>
        /// Set only in OnInitialize, so it stays null until then. A remote that lacks the interface
        /// also leaves it null, and forwarding through it would then throw NullReferenceException.
        /// </summary>
        IRemoteCM cm;
        /// <summary>
        /// Holds the same remote object as cm, cast to the eCord interface; it is null if the
        /// remote doesn't implement that interface.
        /// </summary>
        IRemoteCMEcord ecord;

        protected override void OnInitialize(IInstrumentBase iRemote)
        {
            // The base runs first, then the two casts; neither cast calls the remote.
            base.OnInitialize(iRemote);
            cm = iRemote as IRemoteCM;
            ecord = iRemote as IRemoteCMEcord;
        }

        // IRemoteCMEcord
        int IRemoteCMEcord.SelectedColumn { get { return ecord.SelectedColumn; } set { ecord.SelectedColumn = value; } }
        /// <summary>
        /// The eCord members go through ecord, and every property access here reaches the remote
        /// again, since nothing is kept locally.
        /// </summary>
        string IRemoteCMEcord.SmartColumnSummaryData { get { return ecord.SmartColumnSummaryData; } }
        string IRemoteCMEcord.SmartColumnSampleSetAndCommentData { get { return ecord.SmartColumnSampleSetAndCommentData; } }
        /// <summary>
        /// The array is passed back as received, with no copy made in this class.
        /// </summary>
        byte[] IRemoteCMEcord.ReadSmartColumnManufacturingDataFile() { return ecord.ReadSmartColumnManufacturingDataFile(); }
        void IRemoteCMEcord.SetSmartColumnInjectionCountThreshold(int columnNumber, int injections) { ecord.SetSmartColumnInjectionCountThreshold(columnNumber, injections); }
        string IRemoteCMEcord.SmartColumnManufacturingData(int columnNumber) { return ecord.SmartColumnManufacturingData(columnNumber); }
        void IRemoteCMEcord.SetSmartColumnUserComment(string comment) { ecord.SetSmartColumnUserComment(comment); }
        /// <summary>
        /// The out parameter goes straight to ecord, so comment holds whatever the remote sets.
        /// </summary>
        void IRemoteCMEcord.GetSmartColumnUserComment(out string comment) { ecord.GetSmartColumnUserComment(out comment); }
        // IRemoteCM
        string IRemoteCM.ColumnManagerName { get { return cm.ColumnManagerName; } }
        string IRemoteCM.ColumnManagerConfig { get { return cm.ColumnManagerConfig; } }
        /// <summary>
        /// This is read-write, and the setter forwards the new status XML to the remote.
        /// </summary>
        string IRemoteCM.ColumnManagerStatusXml { get { return cm.ColumnManagerStatusXml; } set { cm.ColumnManagerStatusXml = value; } }
        string IRemoteCM.ColumnManagerIcsStatus { get { return cm.ColumnManagerIcsStatus; } }
        bool IRemoteCM.HasValves { get { return cm.HasValves; } }
        bool IRemoteCM.HasPreheater { get { return cm.HasPreheater; } }
        int IRemoteCM.NumColumns { get { return cm.NumColumns; } }
        int IRemoteCM.NumTempZones { get { return cm.NumTempZones; } }
        bool IRemoteCM.IsOriginalCM { get { return cm.IsOriginalCM; } }
        bool IRemoteCM.IsAdvancedModeEnabled { get { return cm.IsAdvancedModeEnabled; } }
        int IRemoteCM.MainModuleNumColumns { get { return cm.MainModuleNumColumns; } }
        bool IRemoteCM.HasTopAux { get { return cm.HasTopAux; } }
        bool IRemoteCM.HasBottomAux { get { return cm.HasBottomAux; } }
        bool IRemoteCM.TopAuxEnabled { get { return cm.TopAuxEnabled; } }
        bool IRemoteCM.BottomAuxEnabled { get { return cm.BottomAuxEnabled; } }
        bool IRemoteCM.RedrawModule { get { return cm.RedrawModule; } set { cm.RedrawModule = value; } }
        /// <summary>
        /// The arrays from ColumnsMap and LogicalToPhysicalMap are passed back as received.
        /// </summary>
        int[] IRemoteCM.ColumnsMap { get { return cm.ColumnsMap; } }
        int[] IRemoteCM.LogicalToPhysicalMap { get { return cm.LogicalToPhysicalMap; } }
        bool IRemoteCM.CheckValveVisibility { get { return cm.CheckValveVisibility; } set { cm.CheckValveVisibility = value; } }
        bool IRemoteCM.IsBypassEnabled { get { return cm.IsBypassEnabled; } set { cm.IsBypassEnabled = value; } }
        bool IRemoteCM.IsWasteEnabled { get { return cm.IsWasteEnabled; } set { cm.IsWasteEnabled = value; } }
        bool IRemoteCM.IsBypassSupported { get { return cm.IsBypassSupported; } }
        bool IRemoteCM.IsWasteSupported { get { return cm.IsWasteSupported; } }
        bool IRemoteCM.IsLinkedColumnsSupported { get { return cm.IsLinkedColumnsSupported; } }
        bool IRemoteCM.IsLinkedModeEnabled { get { return cm.IsLinkedModeEnabled; } set { cm.IsLinkedModeEnabled = value; } }
        bool IRemoteCM.IsNoneSupported { get { return cm.IsNoneSupported; } }
        ElveZa.Remote.ServerLibEnum.ColumnManagerTypes IRemoteCM.ColumnManagerType { get { return cm.ColumnManagerType; } }
        int IRemoteCM.NumEcords { get { return cm.NumEcords; } }
        bool IRemoteCM.IsAdvancedModeSupported { get { return cm.IsAdvancedModeSupported; } }
        float IRemoteCM.MinColumnManagerTemp { get { return cm.MinColumnManagerTemp; } }
        float IRemoteCM.MaxColumnManagerTemp { get { return cm.MaxColumnManagerTemp; } }
        bool IRemoteCM.IsPrimary { get { return cm.IsPrimary; } }
        void IRemoteCM.ResetColumnManager() { cm.ResetColumnManager(); }
        void IRemoteCM.AbortColumnManager() { cm.AbortColumnManager(); }
        /// <summary>
        /// Both the bool result and resultsXml come from the remote call.
        /// </summary>
        bool IRemoteCM.GetDiagnosticData(out string resultsXml) { return cm.GetDiagnosticData(out resultsXml); }
        /// <summary>
        /// The result is the remote's own success flag, and no check is made here.
        /// </summary>
        bool IRemoteCM.SetSerialNumber(string serialNumber) { return cm.SetSerialNumber(serialNumber); }
        void IRemoteCM.ResetNVRam() { cm.ResetNVRam(); }
        /// <summary>
        /// columnSet goes to the remote as the string it is, with no parsing here.
        /// </summary>
        void IRemoteCM.SetTemperature(string columnSet) { cm.SetTemperature(columnSet); }
        /// <summary>
        /// on and temp are forwarded together; TemperatureControlForm calls this with temp 0 when
        /// it turns the heater off.
        /// </summary>
        void IRemoteCM.SetColumnTemp(bool on, float temp) { cm.SetColumnTemp(on, temp); }
        void IRemoteCM.SetValvePosition(int valve, int position) { cm.SetValvePosition(valve, position); }
        void IRemoteCM.SetECordPreferences(bool isRequired) { cm.SetECordPreferences(isRequired); }
        void IRemoteCM.SetValveCyclesCnt(int count) { cm.SetValveCyclesCnt(count); }
        void IRemoteCM.SetValveCyclesThreshold(int count) { cm.SetValveCyclesThreshold(count); }
        /// <summary>
        /// index is not bounds-checked here, so its range rules are the remote's.
        /// </summary>
        int IRemoteCM.GetMapValue(int index) { return cm.GetMapValue(index); }
        void IRemoteCM.SetAdvancedMode(bool isAdvanced) { cm.SetAdvancedMode(isAdvanced); }
        void IRemoteCM.SetMethodTempToAllColumns(bool enable) { cm.SetMethodTempToAllColumns(enable); }
        /// <summary>
        /// zone is forwarded as given, with no check against NumTempZones in this class.
        /// </summary>
        void IRemoteCM.SetTempZone(int zone, float temp) { cm.SetTempZone(zone, temp); }
        void IRemoteCM.SetTempInactiveZone(int zone, float temp) { cm.SetTempInactiveZone(zone, temp); }
        void IRemoteCM.SetCM_ANumColumns(int numColumns) { cm.SetCM_ANumColumns(numColumns); }
        void IRemoteCM.SetUpperModuleEnabled(bool enabled) { cm.SetUpperModuleEnabled(enabled); }
        void IRemoteCM.SetLowerModuleEnabled(bool enabled) { cm.SetLowerModuleEnabled(enabled); }
        void IRemoteCM.SetPreheaterConfig(int config, int index) { cm.SetPreheaterConfig(config, index); }
        /// <summary>
        /// The caller's array is handed on without a copy made in this class.
        /// </summary>
        void IRemoteCM.SetColumnsMap(int[] columnsMap) { cm.SetColumnsMap(columnsMap); }
        /// <summary>
        /// There are two valve-type setters with different parameter shapes. One takes ValveID and
        /// ValveType, the other takes ValveEnum with position and port counts, and both forward
        /// unchanged.
        /// </summary>
        void IRemoteCM.SetValveType2(ElveZa.Remote.ServerLibEnum.ValveID valve, ElveZa.Remote.ServerLibEnum.ValveType type) { cm.SetValveType2(valve, type); }
        void IRemoteCM.SetValveType3(ElveZa.Remote.ServerLibEnum.ValveEnum valve, int numPositions, int numPorts) { cm.SetValveType3(valve, numPositions, numPorts); }
    }
}
