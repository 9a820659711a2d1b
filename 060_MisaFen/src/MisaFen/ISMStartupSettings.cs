/*
 * Links one pump's startup parameters to the system settings file. Set and ToString pass straight
 * through to the ISMStartupParameters instance. Store and Restore write and read each value by
 * element name through StoreBoolean, StoreFloat, StoreInt and the matching Get methods, all inside
 * one settings-lock scope. Both return the parameters' Startup element text.
 */
using System.Xml;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// The ISM pump's system startup settings, kept in the system settings file under Startup/&lt;configuration&gt;.
    /// </summary>
    internal class ISMStartupSettings : SysStartupSettings2
    {
        /// <summary>
        /// SetDefaults and SetNanoDefaults replace this object rather than modify it, so a
        /// reference taken earlier keeps the old values.
        /// </summary>
        public ISMStartupParameters parameters = new ISMStartupParameters();

        private string configName = string.Empty;

        /// <param name="id">The instrument's configuration id.</param>
        public ISMStartupSettings(string id)
            : base(false, false)
        {
            configName = id;
        }

        public override void SetDefaults()
        {
            this.parameters = new ISMStartupParameters();
        }

        /// <summary>
        /// Gives exactly the same defaults as SetDefaults.
        /// </summary>
        public override void SetNanoDefaults()
        {
            this.parameters = new ISMStartupParameters();
        }

        public override void Set(string xml)
        {
            // Elements missing from xml keep their current values.
            this.parameters.Set(xml);
        }

        public override string ToString()
        {
            return this.parameters.ToString();
        }

        public override string Store()
        {
            // The load, the edits and the save of the whole settings file all happen inside this
            // one lock scope.
            using (new AcquitySettingsLock())
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AcquitySettings.SettingsFilePath);
                bool[] lines = parameters.PrimeLines;
                string[] names = ISMStartupParameters.PrimeLineNames;
                for (int i = 0; i < lines.Length; i++)
                    this.StoreBoolean(doc, names[i], lines[i]);
                this.StoreBoolean(doc, "PrimeSealWash", parameters.primeSealWash);
                // The decimal counts 2, 3 and 1 match the F2, F3 and F1 formats that
                // ISMStartupParameters.ToString uses.
                this.StoreFloat(doc, "PrimeTime", parameters.primeTime, 2);
                this.StoreFloat(doc, "FinalFlowRate", parameters.finalFlowRate, 3);
                this.StoreFloat(doc, "FinalCompositionA", parameters.finalPercentA, 1);
                this.StoreFloat(doc, "FinalCompositionB", parameters.finalPercentB, 1);
                this.StoreFloat(doc, "FinalCompositionC", parameters.finalPercentC, 1);
                this.StoreFloat(doc, "FinalCompositionD", parameters.finalPercentD, 1);
                this.StoreInt(doc, "SolventSelectionValveAPosition", parameters.solventSelectionValveAPosition);
                this.StoreInt(doc, "SolventSelectionValveBPosition", parameters.solventSelectionValveBPosition);
                this.StoreInt(doc, "SolventSelectionValveCPosition", parameters.solventSelectionValveCPosition);
                this.StoreInt(doc, "SolventSelectionValveDPosition", parameters.solventSelectionValveDPosition);
                doc.Save(AcquitySettings.SettingsFilePath);
            }
            return this.parameters.ToString();
        }

        public override string Restore()
        {
            // Fresh defaults serve as the fallbacks, so a value missing from the file reverts to
            // its default instead of keeping the current one, unlike Set.
            ISMStartupParameters d = new ISMStartupParameters();
            using (new AcquitySettingsLock())
            {
                XmlDocument doc = new XmlDocument();
                // A missing or unreadable settings file throws here, before any parameter changes.
                doc.Load(AcquitySettings.SettingsFilePath);
                bool[] lines = d.PrimeLines;
                string[] names = ISMStartupParameters.PrimeLineNames;
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = this.GetBoolean(doc, names[i], lines[i]);
                // The fallback flags come from d, but the result is written into parameters.
                parameters.PrimeLines = lines;
                parameters.primeSealWash = this.GetBoolean(doc, "PrimeSealWash", d.primeSealWash);
                parameters.primeTime = this.GetFloat(doc, "PrimeTime", d.primeTime);
                parameters.finalFlowRate = this.GetFloat(doc, "FinalFlowRate", d.finalFlowRate);
                parameters.finalPercentA = this.GetFloat(doc, "FinalCompositionA", d.finalPercentA);
                parameters.finalPercentB = this.GetFloat(doc, "FinalCompositionB", d.finalPercentB);
                parameters.finalPercentC = this.GetFloat(doc, "FinalCompositionC", d.finalPercentC);
                parameters.finalPercentD = this.GetFloat(doc, "FinalCompositionD", d.finalPercentD);
                parameters.solventSelectionValveAPosition = this.GetInt(doc, "SolventSelectionValveAPosition", d.solventSelectionValveAPosition);
                parameters.solventSelectionValveBPosition = this.GetInt(doc, "SolventSelectionValveBPosition", d.solventSelectionValveBPosition);
                parameters.solventSelectionValveCPosition = this.GetInt(doc, "SolventSelectionValveCPosition", d.solventSelectionValveCPosition);
                parameters.solventSelectionValveDPosition = this.GetInt(doc, "SolventSelectionValveDPosition", d.solventSelectionValveDPosition);
            }
            // Returns the restored values as a Startup element, the same form that Store returns.
            return this.parameters.ToString();
        }

        public override string ConfigName
        {
            get { return configName; }
        }
    }
}
