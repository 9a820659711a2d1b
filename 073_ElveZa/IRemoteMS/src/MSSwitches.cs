namespace ElveZa.Remote
{
    /// <summary>
    /// The MS rear-panel switches; the number is the instrument's switch number.
    /// </summary>
    public enum MSSwitches
    {
        Switch1 = 1,
        Switch2 = 2,
        Switch3 = 3,
        Switch4 = 4,
        GasSelectA = 5,
        GasSelectB = 6
    }
}
