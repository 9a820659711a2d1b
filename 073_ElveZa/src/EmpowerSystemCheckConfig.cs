using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// The system check's settings when the data system is the chromatography one: the sample set it runs,
    /// kept under HKLM Software\Velrevel\SystemCheck (value "SampleSet"), as MasslynxSystemCheckConfig keeps its own.
    /// </summary>
    public class EmpowerSystemCheckConfig
    {
        private const string regKey = @"Software\Velrevel\SystemCheck";
        private const string sampleSetRegValue = "SampleSet";
        private string sampleSet = string.Empty;

        public string SampleSet
        {
            get { return sampleSet; }
            set { sampleSet = value; }
        }

        public void LoadConfigFromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey, false))
            {
                sampleSet = (key == null) ? string.Empty : System.Convert.ToString(key.GetValue(sampleSetRegValue, string.Empty));
            }
        }

        public void SaveConfigToRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(regKey))
            {
                key.SetValue(sampleSetRegValue, sampleSet);
            }
        }
    }
}
