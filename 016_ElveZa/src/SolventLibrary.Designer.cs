#pragma warning disable 1591

namespace ElveZa {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SolventLibrary {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SolventLibrary() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElveZa.SolventLibrary", typeof(SolventLibrary).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DallenorMessageBox_Cancel {
            get {
                return ResourceManager.GetString("DallenorMessageBox_Cancel", resourceCulture);
            }
        }
        
        internal static string DallenorMessageBox_No {
            get {
                return ResourceManager.GetString("DallenorMessageBox_No", resourceCulture);
            }
        }
        
        internal static string DallenorMessageBox_OK {
            get {
                return ResourceManager.GetString("DallenorMessageBox_OK", resourceCulture);
            }
        }
        
        internal static string DallenorMessageBox_Yes {
            get {
                return ResourceManager.GetString("DallenorMessageBox_Yes", resourceCulture);
            }
        }
        
        internal static string AddAliasFor {
            get {
                return ResourceManager.GetString("AddAliasFor", resourceCulture);
            }
        }
        
        internal static string AddNew {
            get {
                return ResourceManager.GetString("AddNew", resourceCulture);
            }
        }
        
        internal static string AsteriskSpace {
            get {
                return ResourceManager.GetString("AsteriskSpace", resourceCulture);
            }
        }
        
        internal static string BufferSystem_Label_Organic {
            get {
                return ResourceManager.GetString("BufferSystem_Label_Organic", resourceCulture);
            }
        }
        
        internal static string BufferSystem_Label_Salt {
            get {
                return ResourceManager.GetString("BufferSystem_Label_Salt", resourceCulture);
            }
        }
        
        internal static string BufferSystem_Units_Organic {
            get {
                return ResourceManager.GetString("BufferSystem_Units_Organic", resourceCulture);
            }
        }
        
        internal static string BufferSystem_Units_Salt {
            get {
                return ResourceManager.GetString("BufferSystem_Units_Salt", resourceCulture);
            }
        }
        
        internal static string BufferSystemDetails {
            get {
                return ResourceManager.GetString("BufferSystemDetails", resourceCulture);
            }
        }
        
        internal static string ButtonText_Export {
            get {
                return ResourceManager.GetString("ButtonText_Export", resourceCulture);
            }
        }
        
        internal static string ButtonText_Import {
            get {
                return ResourceManager.GetString("ButtonText_Import", resourceCulture);
            }
        }
        
        internal static string Caption_AliasExists {
            get {
                return ResourceManager.GetString("Caption_AliasExists", resourceCulture);
            }
        }
        
        internal static string Caption_Export {
            get {
                return ResourceManager.GetString("Caption_Export", resourceCulture);
            }
        }
        
        internal static string Caption_Import {
            get {
                return ResourceManager.GetString("Caption_Import", resourceCulture);
            }
        }
        
        internal static string Caption_OKToDelete {
            get {
                return ResourceManager.GetString("Caption_OKToDelete", resourceCulture);
            }
        }
        
        internal static string Caption_OKToRestoreDefaults {
            get {
                return ResourceManager.GetString("Caption_OKToRestoreDefaults", resourceCulture);
            }
        }
        
        internal static string CopyOf {
            get {
                return ResourceManager.GetString("CopyOf", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        internal static string Error_AcidInvalid {
            get {
                return ResourceManager.GetString("Error_AcidInvalid", resourceCulture);
            }
        }
        
        internal static string Error_AcidMissing {
            get {
                return ResourceManager.GetString("Error_AcidMissing", resourceCulture);
            }
        }
        
        internal static string Error_AqueousInvalid {
            get {
                return ResourceManager.GetString("Error_AqueousInvalid", resourceCulture);
            }
        }
        
        internal static string Error_AqueousMissing {
            get {
                return ResourceManager.GetString("Error_AqueousMissing", resourceCulture);
            }
        }
        
        internal static string Error_BaseInvalid {
            get {
                return ResourceManager.GetString("Error_BaseInvalid", resourceCulture);
            }
        }
        
        internal static string Error_BaseMissing {
            get {
                return ResourceManager.GetString("Error_BaseMissing", resourceCulture);
            }
        }
        
        internal static string Error_CannotSaveBufferSystem {
            get {
                return ResourceManager.GetString("Error_CannotSaveBufferSystem", resourceCulture);
            }
        }
        
        internal static string Error_ConcentrationInvalid {
            get {
                return ResourceManager.GetString("Error_ConcentrationInvalid", resourceCulture);
            }
        }
        
        internal static string Error_ConcentrationMissing {
            get {
                return ResourceManager.GetString("Error_ConcentrationMissing", resourceCulture);
            }
        }
        
        internal static string Error_ConcentrationsSum {
            get {
                return ResourceManager.GetString("Error_ConcentrationsSum", resourceCulture);
            }
        }
        
        internal static string Error_NameExists {
            get {
                return ResourceManager.GetString("Error_NameExists", resourceCulture);
            }
        }
        
        internal static string Error_NameInvalid {
            get {
                return ResourceManager.GetString("Error_NameInvalid", resourceCulture);
            }
        }
        
        internal static string Error_NameMissing {
            get {
                return ResourceManager.GetString("Error_NameMissing", resourceCulture);
            }
        }
        
        internal static string Error_NameRequired {
            get {
                return ResourceManager.GetString("Error_NameRequired", resourceCulture);
            }
        }
        
        internal static string Error_NothingToImport {
            get {
                return ResourceManager.GetString("Error_NothingToImport", resourceCulture);
            }
        }
        
        internal static string Error_OrganicInvalid {
            get {
                return ResourceManager.GetString("Error_OrganicInvalid", resourceCulture);
            }
        }
        
        internal static string Error_OrganicMissing {
            get {
                return ResourceManager.GetString("Error_OrganicMissing", resourceCulture);
            }
        }
        
        internal static string Error_PercentagesSum {
            get {
                return ResourceManager.GetString("Error_PercentagesSum", resourceCulture);
            }
        }
        
        internal static string Error_PhCalibrationTable {
            get {
                return ResourceManager.GetString("Error_PhCalibrationTable", resourceCulture);
            }
        }
        
        internal static string Error_PhCalibrationTableEmpty {
            get {
                return ResourceManager.GetString("Error_PhCalibrationTableEmpty", resourceCulture);
            }
        }
        
        internal static string Error_PhCalibrationTableOrganicValues {
            get {
                return ResourceManager.GetString("Error_PhCalibrationTableOrganicValues", resourceCulture);
            }
        }
        
        internal static string Error_PhCalibrationTableSaltValues {
            get {
                return ResourceManager.GetString("Error_PhCalibrationTableSaltValues", resourceCulture);
            }
        }
        
        internal static string Error_PhInvalid {
            get {
                return ResourceManager.GetString("Error_PhInvalid", resourceCulture);
            }
        }
        
        internal static string Error_PkaMissing {
            get {
                return ResourceManager.GetString("Error_PkaMissing", resourceCulture);
            }
        }
        
        internal static string Error_SaltInvalid {
            get {
                return ResourceManager.GetString("Error_SaltInvalid", resourceCulture);
            }
        }
        
        internal static string Error_SaltMissing {
            get {
                return ResourceManager.GetString("Error_SaltMissing", resourceCulture);
            }
        }
        
        internal static string Error_Unknown {
            get {
                return ResourceManager.GetString("Error_Unknown", resourceCulture);
            }
        }
        
        internal static string FileFilter {
            get {
                return ResourceManager.GetString("FileFilter", resourceCulture);
            }
        }
        
        internal static string Label_NewAlias {
            get {
                return ResourceManager.GetString("Label_NewAlias", resourceCulture);
            }
        }
        
        internal static string Label_NewSolvent {
            get {
                return ResourceManager.GetString("Label_NewSolvent", resourceCulture);
            }
        }
        
        internal static string LibraryDotDotDot {
            get {
                return ResourceManager.GetString("LibraryDotDotDot", resourceCulture);
            }
        }
        
        internal static string MenuHideDisabled {
            get {
                return ResourceManager.GetString("MenuHideDisabled", resourceCulture);
            }
        }
        
        internal static string MenuView {
            get {
                return ResourceManager.GetString("MenuView", resourceCulture);
            }
        }
        
        internal static string Message_NewColumnType {
            get {
                return ResourceManager.GetString("Message_NewColumnType", resourceCulture);
            }
        }
        
        internal static string Message_NewColumnTypes {
            get {
                return ResourceManager.GetString("Message_NewColumnTypes", resourceCulture);
            }
        }
        
        internal static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        internal static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        internal static string NewAcidName {
            get {
                return ResourceManager.GetString("NewAcidName", resourceCulture);
            }
        }
        
        internal static string NewAqueousName {
            get {
                return ResourceManager.GetString("NewAqueousName", resourceCulture);
            }
        }
        
        internal static string NewBaseName {
            get {
                return ResourceManager.GetString("NewBaseName", resourceCulture);
            }
        }
        
        internal static string NewBufferSystemName {
            get {
                return ResourceManager.GetString("NewBufferSystemName", resourceCulture);
            }
        }
        
        internal static string NewDotDotDot {
            get {
                return ResourceManager.GetString("NewDotDotDot", resourceCulture);
            }
        }
        
        internal static string NewOrganicName {
            get {
                return ResourceManager.GetString("NewOrganicName", resourceCulture);
            }
        }
        
        internal static string NewSaltName {
            get {
                return ResourceManager.GetString("NewSaltName", resourceCulture);
            }
        }
        
        internal static string PermanentBufferSystemSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentBufferSystemSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentBufferSystemSodiumPhosphate_New {
            get {
                return ResourceManager.GetString("PermanentBufferSystemSodiumPhosphate_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMAceticAcid {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMAceticAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMCitricAcid {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMCitricAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMNa3Citrate {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMNa3Citrate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMNaAcetate {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMNaAcetate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMNaH2HPO4 {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMNaH2HPO4", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMNaH2HPO4Acid {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMNaH2HPO4Acid", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMNaH2HPO4Base {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMNaH2HPO4Base", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMTris {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMTris", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMTrisBase {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMTrisBase", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent100mMTrisHCl {
            get {
                return ResourceManager.GetString("PermanentSolvent100mMTrisHCl", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMAmmoniumHydroxide {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMAmmoniumHydroxide", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMDibasicSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMDibasicSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMFormicAcid {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMFormicAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_High2 {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_High2", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_High2_New {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_High2_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_Low2 {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_Low2", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_Low2_New {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMFormicAcid_AmmoniumHydroxide_Low2_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent125mMMonobasicSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolvent125mMMonobasicSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent200mMAnhydrousSodiumCarbonate {
            get {
                return ResourceManager.GetString("PermanentSolvent200mMAnhydrousSodiumCarbonate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent200mMDibasicSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolvent200mMDibasicSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolvent200mMSodiumBicarbonate {
            get {
                return ResourceManager.GetString("PermanentSolvent200mMSodiumBicarbonate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAcetateBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventAcetateBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAceticAcid {
            get {
                return ResourceManager.GetString("PermanentSolventAceticAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAcetonitrile {
            get {
                return ResourceManager.GetString("PermanentSolventAcetonitrile", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAcidMixtureCombinationBufferA {
            get {
                return ResourceManager.GetString("PermanentSolventAcidMixtureCombinationBufferA", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAmmoniumAcetate {
            get {
                return ResourceManager.GetString("PermanentSolventAmmoniumAcetate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAmmoniumBicarbonate {
            get {
                return ResourceManager.GetString("PermanentSolventAmmoniumBicarbonate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventAmmoniumFormate {
            get {
                return ResourceManager.GetString("PermanentSolventAmmoniumFormate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventBaseMixtureCombinationBufferA {
            get {
                return ResourceManager.GetString("PermanentSolventBaseMixtureCombinationBufferA", resourceCulture);
            }
        }
        
        internal static string PermanentSolventButanol1 {
            get {
                return ResourceManager.GetString("PermanentSolventButanol1", resourceCulture);
            }
        }
        
        internal static string PermanentSolventButanol2 {
            get {
                return ResourceManager.GetString("PermanentSolventButanol2", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCarbonateBicarbonateBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventCarbonateBicarbonateBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCationicBufferMixAChlorideSalts {
            get {
                return ResourceManager.GetString("PermanentSolventCationicBufferMixAChlorideSalts", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCationicBufferMixAFreeBases {
            get {
                return ResourceManager.GetString("PermanentSolventCationicBufferMixAFreeBases", resourceCulture);
            }
        }
        
        internal static string PermanentSolventChloroform {
            get {
                return ResourceManager.GetString("PermanentSolventChloroform", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCitrateBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventCitrateBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCitratePhosphateBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventCitratePhosphateBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventCombinationBufferAReversedPhaseLCMS {
            get {
                return ResourceManager.GetString("PermanentSolventCombinationBufferAReversedPhaseLCMS", resourceCulture);
            }
        }
        
        internal static string PermanentSolventDibasicSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolventDibasicSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventDMF {
            get {
                return ResourceManager.GetString("PermanentSolventDMF", resourceCulture);
            }
        }
        
        internal static string PermanentSolventDMSO {
            get {
                return ResourceManager.GetString("PermanentSolventDMSO", resourceCulture);
            }
        }
        
        internal static string PermanentSolventEthanol {
            get {
                return ResourceManager.GetString("PermanentSolventEthanol", resourceCulture);
            }
        }
        
        internal static string PermanentSolventEthylAcetate {
            get {
                return ResourceManager.GetString("PermanentSolventEthylAcetate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventFormicAcid {
            get {
                return ResourceManager.GetString("PermanentSolventFormicAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolventHexane {
            get {
                return ResourceManager.GetString("PermanentSolventHexane", resourceCulture);
            }
        }
        
        internal static string PermanentSolventIsopropanol {
            get {
                return ResourceManager.GetString("PermanentSolventIsopropanol", resourceCulture);
            }
        }
        
        internal static string PermanentSolventMethanol {
            get {
                return ResourceManager.GetString("PermanentSolventMethanol", resourceCulture);
            }
        }
        
        internal static string PermanentSolventMethyleneChloride {
            get {
                return ResourceManager.GetString("PermanentSolventMethyleneChloride", resourceCulture);
            }
        }
        
        internal static string PermanentSolventMonobasicSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolventMonobasicSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventMultiBufferACationicforProteinspH45_105 {
            get {
                return ResourceManager.GetString("PermanentSolventMultiBufferACationicforProteinspH45_105", resourceCulture);
            }
        }
        
        internal static string PermanentSolventNeutralPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolventNeutralPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventPhosphateBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventPhosphateBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventPotassiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolventPotassiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventPropanol {
            get {
                return ResourceManager.GetString("PermanentSolventPropanol", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumChloride {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumChloride", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumCitrate {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumCitrate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumFormate {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumFormate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumPhosphate {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumPhosphate", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumPhosphateSodiumChloridepH58_76 {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumPhosphateSodiumChloridepH58_76", resourceCulture);
            }
        }
        
        internal static string PermanentSolventSodiumPhosphateSodiumChloridepH58_76_New {
            get {
                return ResourceManager.GetString("PermanentSolventSodiumPhosphateSodiumChloridepH58_76_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTetrahydrofuran {
            get {
                return ResourceManager.GetString("PermanentSolventTetrahydrofuran", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTHF {
            get {
                return ResourceManager.GetString("PermanentSolventTHF", resourceCulture);
            }
        }
        
        internal static string PermanentSolventToluene {
            get {
                return ResourceManager.GetString("PermanentSolventToluene", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTriethylamine {
            get {
                return ResourceManager.GetString("PermanentSolventTriethylamine", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrifluoroaceticAcid {
            get {
                return ResourceManager.GetString("PermanentSolventTrifluoroaceticAcid", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTRIS {
            get {
                return ResourceManager.GetString("PermanentSolventTRIS", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisAminomethaneBuffer {
            get {
                return ResourceManager.GetString("PermanentSolventTrisAminomethaneBuffer", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisBase {
            get {
                return ResourceManager.GetString("PermanentSolventTrisBase", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisHCl {
            get {
                return ResourceManager.GetString("PermanentSolventTrisHCl", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisSodiumChloride {
            get {
                return ResourceManager.GetString("PermanentSolventTrisSodiumChloride", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisSodiumChloride_New {
            get {
                return ResourceManager.GetString("PermanentSolventTrisSodiumChloride_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisSodiumChloridepH72_91 {
            get {
                return ResourceManager.GetString("PermanentSolventTrisSodiumChloridepH72_91", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisSodiumChloridepH72_91_New {
            get {
                return ResourceManager.GetString("PermanentSolventTrisSodiumChloridepH72_91_New", resourceCulture);
            }
        }
        
        internal static string PermanentSolventTrisTrisCl {
            get {
                return ResourceManager.GetString("PermanentSolventTrisTrisCl", resourceCulture);
            }
        }
        
        internal static string PermanentSolventWater {
            get {
                return ResourceManager.GetString("PermanentSolventWater", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_Aliases {
            get {
                return ResourceManager.GetString("PrintSolvent_Aliases", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_BufferConc {
            get {
                return ResourceManager.GetString("PrintSolvent_BufferConc", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_Calibration {
            get {
                return ResourceManager.GetString("PrintSolvent_Calibration", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_CalTable {
            get {
                return ResourceManager.GetString("PrintSolvent_CalTable", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_Comment {
            get {
                return ResourceManager.GetString("PrintSolvent_Comment", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_Concentration {
            get {
                return ResourceManager.GetString("PrintSolvent_Concentration", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_GradientType {
            get {
                return ResourceManager.GetString("PrintSolvent_GradientType", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_OrganicGradient {
            get {
                return ResourceManager.GetString("PrintSolvent_OrganicGradient", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_PctAcid {
            get {
                return ResourceManager.GetString("PrintSolvent_PctAcid", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_PctAqueous {
            get {
                return ResourceManager.GetString("PrintSolvent_PctAqueous", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_PctBase {
            get {
                return ResourceManager.GetString("PrintSolvent_PctBase", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_PctOrganic {
            get {
                return ResourceManager.GetString("PrintSolvent_PctOrganic", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_PctSalt {
            get {
                return ResourceManager.GetString("PrintSolvent_PctSalt", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_pH {
            get {
                return ResourceManager.GetString("PrintSolvent_pH", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_SaltGradient {
            get {
                return ResourceManager.GetString("PrintSolvent_SaltGradient", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_Type {
            get {
                return ResourceManager.GetString("PrintSolvent_Type", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_UnitsConc {
            get {
                return ResourceManager.GetString("PrintSolvent_UnitsConc", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_UnitsOrganicConc {
            get {
                return ResourceManager.GetString("PrintSolvent_UnitsOrganicConc", resourceCulture);
            }
        }
        
        internal static string PrintSolvent_UsepKa {
            get {
                return ResourceManager.GetString("PrintSolvent_UsepKa", resourceCulture);
            }
        }
        
        internal static string Prompt_AliasExists {
            get {
                return ResourceManager.GetString("Prompt_AliasExists", resourceCulture);
            }
        }
        
        internal static string Prompt_OKToDelete {
            get {
                return ResourceManager.GetString("Prompt_OKToDelete", resourceCulture);
            }
        }
        
        internal static string Prompt_OKToRestoreSolventDefaults {
            get {
                return ResourceManager.GetString("Prompt_OKToRestoreSolventDefaults", resourceCulture);
            }
        }
        
        internal static string Prompt_RequiredByBufferSystem {
            get {
                return ResourceManager.GetString("Prompt_RequiredByBufferSystem", resourceCulture);
            }
        }
        
        internal static string Question_BufferSystemModified {
            get {
                return ResourceManager.GetString("Question_BufferSystemModified", resourceCulture);
            }
        }
        
        internal static string Question_DifferingOrganic {
            get {
                return ResourceManager.GetString("Question_DifferingOrganic", resourceCulture);
            }
        }
        
        internal static string Question_FillEmpiricalDataTable {
            get {
                return ResourceManager.GetString("Question_FillEmpiricalDataTable", resourceCulture);
            }
        }
        
        internal static string Question_OneSolventExists {
            get {
                return ResourceManager.GetString("Question_OneSolventExists", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteAcid {
            get {
                return ResourceManager.GetString("Question_OverwriteAcid", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteAqueous {
            get {
                return ResourceManager.GetString("Question_OverwriteAqueous", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteBase {
            get {
                return ResourceManager.GetString("Question_OverwriteBase", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteBufferSystem {
            get {
                return ResourceManager.GetString("Question_OverwriteBufferSystem", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteOrganic {
            get {
                return ResourceManager.GetString("Question_OverwriteOrganic", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteSalt {
            get {
                return ResourceManager.GetString("Question_OverwriteSalt", resourceCulture);
            }
        }
        
        internal static string Question_OverwriteSolvent {
            get {
                return ResourceManager.GetString("Question_OverwriteSolvent", resourceCulture);
            }
        }
        
        internal static string Question_RevertAcid {
            get {
                return ResourceManager.GetString("Question_RevertAcid", resourceCulture);
            }
        }
        
        internal static string Question_RevertAqueous {
            get {
                return ResourceManager.GetString("Question_RevertAqueous", resourceCulture);
            }
        }
        
        internal static string Question_RevertBase {
            get {
                return ResourceManager.GetString("Question_RevertBase", resourceCulture);
            }
        }
        
        internal static string Question_RevertOrganic {
            get {
                return ResourceManager.GetString("Question_RevertOrganic", resourceCulture);
            }
        }
        
        internal static string Question_RevertSalt {
            get {
                return ResourceManager.GetString("Question_RevertSalt", resourceCulture);
            }
        }
        
        internal static string Question_SaveDifferingAcid {
            get {
                return ResourceManager.GetString("Question_SaveDifferingAcid", resourceCulture);
            }
        }
        
        internal static string Question_SaveDifferingAqueous {
            get {
                return ResourceManager.GetString("Question_SaveDifferingAqueous", resourceCulture);
            }
        }
        
        internal static string Question_SaveDifferingBase {
            get {
                return ResourceManager.GetString("Question_SaveDifferingBase", resourceCulture);
            }
        }
        
        internal static string Question_SaveDifferingSalt {
            get {
                return ResourceManager.GetString("Question_SaveDifferingSalt", resourceCulture);
            }
        }
        
        internal static string Question_SaveNewAcid {
            get {
                return ResourceManager.GetString("Question_SaveNewAcid", resourceCulture);
            }
        }
        
        internal static string Question_SaveNewAqueous {
            get {
                return ResourceManager.GetString("Question_SaveNewAqueous", resourceCulture);
            }
        }
        
        internal static string Question_SaveNewBase {
            get {
                return ResourceManager.GetString("Question_SaveNewBase", resourceCulture);
            }
        }
        
        internal static string Question_SaveNewOrganic {
            get {
                return ResourceManager.GetString("Question_SaveNewOrganic", resourceCulture);
            }
        }
        
        internal static string Question_SaveNewSalt {
            get {
                return ResourceManager.GetString("Question_SaveNewSalt", resourceCulture);
            }
        }
        
        internal static string Question_SolventModified {
            get {
                return ResourceManager.GetString("Question_SolventModified", resourceCulture);
            }
        }
        
        internal static string Question_SolventsAlreadyExist {
            get {
                return ResourceManager.GetString("Question_SolventsAlreadyExist", resourceCulture);
            }
        }
        
        internal static string Solvent_NoSolvent {
            get {
                return ResourceManager.GetString("Solvent_NoSolvent", resourceCulture);
            }
        }
        
        internal static string SolventDetails {
            get {
                return ResourceManager.GetString("SolventDetails", resourceCulture);
            }
        }
        
        internal static string SolventTypeAcid {
            get {
                return ResourceManager.GetString("SolventTypeAcid", resourceCulture);
            }
        }
        
        internal static string SolventTypeAll {
            get {
                return ResourceManager.GetString("SolventTypeAll", resourceCulture);
            }
        }
        
        internal static string SolventTypeAqueous {
            get {
                return ResourceManager.GetString("SolventTypeAqueous", resourceCulture);
            }
        }
        
        internal static string SolventTypeBase {
            get {
                return ResourceManager.GetString("SolventTypeBase", resourceCulture);
            }
        }
        
        internal static string SolventTypeBufferOrganic {
            get {
                return ResourceManager.GetString("SolventTypeBufferOrganic", resourceCulture);
            }
        }
        
        internal static string SolventTypeBufferSalt {
            get {
                return ResourceManager.GetString("SolventTypeBufferSalt", resourceCulture);
            }
        }
        
        internal static string SolventTypeBufferSystem {
            get {
                return ResourceManager.GetString("SolventTypeBufferSystem", resourceCulture);
            }
        }
        
        internal static string SolventTypeModifier {
            get {
                return ResourceManager.GetString("SolventTypeModifier", resourceCulture);
            }
        }
        
        internal static string SolventTypeNone {
            get {
                return ResourceManager.GetString("SolventTypeNone", resourceCulture);
            }
        }
        
        internal static string SolventTypeSalt {
            get {
                return ResourceManager.GetString("SolventTypeSalt", resourceCulture);
            }
        }
        
        internal static string Summary_BufferSystem {
            get {
                return ResourceManager.GetString("Summary_BufferSystem", resourceCulture);
            }
        }
        
        internal static string Summary_BufferSystem_pHOrganic {
            get {
                return ResourceManager.GetString("Summary_BufferSystem_pHOrganic", resourceCulture);
            }
        }
        
        internal static string Summary_BufferSystem_pHSalt {
            get {
                return ResourceManager.GetString("Summary_BufferSystem_pHSalt", resourceCulture);
            }
        }
        
        internal static string Summary_BufferSystem_pKa {
            get {
                return ResourceManager.GetString("Summary_BufferSystem_pKa", resourceCulture);
            }
        }
        
        internal static string Summary_BufferSystem_table {
            get {
                return ResourceManager.GetString("Summary_BufferSystem_table", resourceCulture);
            }
        }
        
        internal static string TableHeader_Organic {
            get {
                return ResourceManager.GetString("TableHeader_Organic", resourceCulture);
            }
        }
        
        internal static string TableHeader_Salt {
            get {
                return ResourceManager.GetString("TableHeader_Salt", resourceCulture);
            }
        }
        
        internal static string TheValidRangeIs {
            get {
                return ResourceManager.GetString("TheValidRangeIs", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
