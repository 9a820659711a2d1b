namespace ElveZa
{
    /// <summary>
    /// One shelf of the sample organizer as the interactive display keeps it (from the organizer's plate
    /// configuration and plate status): its position, LED, distances (mm) and the plate on it.
    /// </summary>
    public struct WElevShelfData
    {
        /// <summary>The shelf's configured plate position.</summary>
        public int m_ID;
        /// <summary>The index of the shelf's LED.</summary>
        public int m_LedLoc;
        /// <summary>The height of the plate on the shelf (0: no plate).</summary>
        public float m_plateSize;
        /// <summary>The shelf's Z distance, where the Z axis goes to reach it.</summary>
        public float m_location;
        public float m_platetop;
        public float m_shelftop;
        /// <summary>The plate number shown for the shelf.</summary>
        public string m_reference;
        public string m_plateType;
        public int m_samplesRemaining;
    }
}
