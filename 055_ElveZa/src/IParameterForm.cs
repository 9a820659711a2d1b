/*
 * Declares a panel's parent MultiPanelForm, a master flag and its XML. IParameterMultiForm2 adds a
 * Use flag.
 */
namespace ElveZa
{
	public interface IParameterMultiForm
	{
		MultiPanelForm ParentMultiPanelForm { get; set; }
		bool IsMaster { get; set; }

        string Xml { get; }
	}
	public interface IParameterMultiForm2 : IParameterMultiForm
	{
		bool Use { get; set; }
	}
}
