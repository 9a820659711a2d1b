/*
 * Declares mobile-phase contracts: per-solvent percent and position and an initial flow rate, then
 * ramp and pressure limit, and flow parameters that add column data, mode and amount.
 */
namespace ElveZa.Remote
{
    public interface ISolventParameters
    {
        float Percent { get; set; }
        int Position { get; set; }
    }

    public interface IMobilePhase
    {
        float InitialFlowRate { get; set; }
        ISolventParameters[] Solvent { get; }
    }

    public interface IMobilePhase2 : IMobilePhase
    {
        float FlowRamp { get; set; }
        int MaxPressure { get; set; }
    }

    public interface IFlowParameters : IMobilePhase
    {
        string ColumnName { get; }
	    float ColumnVolume { get; set; }
        int Mode { get; set; }
        float Amount { get; set; }
    }    

    /// <summary>
    /// IFlowParameters2 redeclares the members of IFlowParameters without inheriting it, so an
    /// object is not convertible to IFlowParameters unless its class implements both.
    /// </summary>
    public interface IFlowParameters2 : IMobilePhase2, IMobilePhase
    {
        string ColumnName { get; }
	    float ColumnVolume { get; set; }
        int Mode { get; set; }
        float Amount { get; set; }
        float TemperatureSetting { get; set; }
        int ColumnPosition { get; set; }
    }
}
