using System;

namespace ElveZa.Remote
{
    /// <summary>
    /// One column position of a column manager, as automation tracks it. Label is the position's
    /// display name, Instrument the owning module; Name is the column a method requires.
    /// </summary>
    [Serializable]
    public class AutomationColumn
    {
        private string label;
        private string instrument;
        private string name;
        private bool enabled;
        private bool stored;
        private bool present;

        public AutomationColumn(string label, string instrument)
        {
            this.label = label;
            this.instrument = instrument;
        }

        public string Label { get { return label; } set { label = value; } }
        public string Instrument { get { return instrument; } set { instrument = value; } }
        public string Name { get { return name; } set { name = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public bool Stored { get { return stored; } set { stored = value; } }
        public bool Present { get { return present; } set { present = value; } }
    }

    /// <summary>
    /// One solvent line of a pump; with a solvent select valve (HasSSV) it has several
    /// selections, each of which may hold a bottle.
    /// </summary>
    [Serializable]
    public class AutomationSolvent
    {
        private string label;
        private string instrument;
        private string name;
        private bool enabled;
        private bool hasSSV;
        private bool[] present = new bool[0];

        public string Label { get { return label; } set { label = value; } }
        public string Instrument { get { return instrument; } set { instrument = value; } }
        public string Name { get { return name; } set { name = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public bool HasSSV { get { return hasSSV; } set { hasSSV = value; } }

        /// <summary>
        /// Number of selections; changing it keeps the presence of the selections that remain.
        /// </summary>
        public int Selections
        {
            get { return present.Length; }
            set { Array.Resize(ref present, Math.Max(0, value)); }
        }

        public bool Present(int sel)
        {
            return sel >= 0 && sel < present.Length && present[sel];
        }

        public void SetPresent(int sel, bool sw)
        {
            if (sel >= 0 && sel < present.Length)
                present[sel] = sw;
        }
    }
}
