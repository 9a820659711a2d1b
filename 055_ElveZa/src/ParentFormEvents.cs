namespace ElveZa
{
	public delegate void ServiceProfileEventHandler(object sender, ServiceProfileEventArgs e);

    public enum SystemTypes
    {
        /// <summary>
        /// Zero is the default, so an unset value reads as Unassigned.
        /// </summary>
        Unassigned = 0,
        Acquity,
        NanoAcquity,
        BioAcquity,
        Trizaic,
        HPLC,
        DevelopmentMode,
        /// <summary>
        /// Values are positional; HClass follows Other, so adding members in the middle shifts
        /// stored numbers.
        /// </summary>
        Other,
        HClass
    };
}
