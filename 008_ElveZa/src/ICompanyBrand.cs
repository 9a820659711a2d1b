namespace Talrelor.Console.BrandResources
{
	/// <summary>
	/// The brand values as an unmanaged client sees them; implemented by InteropCompanyBrand
	/// (Utilities), which forwards each member to CompanyBrand and BrandResourcesClass.
	/// </summary>
	public interface ICompanyBrand
	{
		string BrandXml { get; }
		string Company { get; }
		string Brand { get; }
		string HelpFile { get; }
		string SystemHelpFile { get; }
		string StandaloneHelpFile { get; }
		string CalculatorHelpFile { get; }
		string ServicePassword { get; }
		string Pump { get; }
		string ColMgr { get; }
		string ColHeater { get; }
		string Autosampler { get; }
		bool HasConnectionsINSIGHT { get; }
		bool HasAutoBlendPlus { get; }
		bool HasCMAdvancedMode { get; }
		string ColumnCalculatorName { get; }
		bool DefaultReducedIO { get; }
	}
}
