/*
 * Holds one injection's location, volume, plate code and plate position, plus a flag for whether
 * it has been injected; it does nothing beyond storing them.
 */
namespace ElveZa
{
    class AnalystInjection
    {
        string location;
        float volume;
        bool injected;
        string plateCode;
        string platePosition;

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public float Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public bool Injected
        {
            get { return injected; }
            set { injected = value; }
        }

        public string PlateCode
        {
            get { return plateCode; }
            set { plateCode = value; }
        }

        public string PlatePosition
        {
            get { return platePosition; }
            set { platePosition = value; }
        }

        /// <summary>
        /// Each new injection starts with Injected false. The parameterless constructor fills empty
        /// strings and zero volume instead of nulls.
        /// </summary>
        public AnalystInjection(string location, float volume, string plateCode, string platePosition)
        {
            Location = location;
            Volume = volume;
            PlateCode = plateCode;
            PlatePosition = platePosition;
            Injected = false;
        }

        public AnalystInjection()
        {
            Location = string.Empty;
            Volume = 0;
            PlateCode = string.Empty;
            PlatePosition = string.Empty;
            Injected = false;
        }
    }
}
