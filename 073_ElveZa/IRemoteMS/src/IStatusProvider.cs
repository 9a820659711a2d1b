namespace ElveZa.Remote
{
    /// <summary>
    /// What gives the MS status XML (the tune page's status as the MS driver keeps it); StatusObserver polls it.
    /// </summary>
    public interface IStatusProvider
    {
        string MSStatusXml { get; }
    }
}
