/*
 * Declares column-manager calls for position, pump XML to store or wash a column, a temperature
 * wait, and a primary flag.
 */
namespace ElveZa.Remote
{
    public interface IColumnManagerBase
    {
        int ColumnPosition { get; set; }
        int ColumnPositionFromMethod(string xml);
        string GetStoreColumnPumpXml(string xml, bool force);
        string GetWashColumnPumpXml(string xml, bool force);
        bool IsWaitingForTemperature { get; }
    }

    public interface IColumnManagerBase2
    {
        bool IsPrimary { get; set; }
    }
}
