using System;

namespace ElveZa.Remote
{
    /// <summary>
    /// A named instrument property for ICommand.SetProperty/SetPropertyGroup; precision is the
    /// number of decimals a float value is sent with.
    /// </summary>
    [Serializable]
    public class Property
    {
        public string name;
        public object value;
        public int precision;

        public Property(string name, object value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
