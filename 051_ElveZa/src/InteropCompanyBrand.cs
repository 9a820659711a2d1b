/*
 * Exposes the shared branding values to COM clients without holding any state of its own. Every
 * member is a read-only property that forwards to a static member of CompanyBrand, except
 * BrandXml, which comes from BrandResourcesClass. ClassInterfaceType.None means COM callers see
 * only the ICompanyBrand interface, and the fixed GUID serves as the class identifier COM uses to
 * create it.
 */
using Talrelor.Console.BrandResources;

namespace ElveZa
{
	/// <summary>
	/// Exposes the ICompanyBrand interface for use from an unmanaged client.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("7044A458-18B7-4739-A325-AB7A6EFCDD90")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class InteropCompanyBrand : ICompanyBrand
	{
		/// <summary>
		/// A public parameterless constructor is required for COM to create the class.
		/// </summary>
		public InteropCompanyBrand()
		{
		}

		#region ICOmpanyBrand Members

		public string BrandXml
		{
			// Unlike the other members, this value comes from BrandResourcesClass.
			get { return BrandResourcesClass.BrandXml; }
		}

		public string Company
		{
			get { return CompanyBrand.Company; }
		}

		public string Brand
		{
			get { return CompanyBrand.Brand; }
		}

		public string HelpFile
		{
			get { return CompanyBrand.HelpFile; }
		}

		public string SystemHelpFile
		{
			get { return CompanyBrand.SystemHelpFile; }
		}

		public string StandaloneHelpFile
		{
			get { return CompanyBrand.StandaloneHelpFile; }
		}

		public string CalculatorHelpFile
		{
			get { return CompanyBrand.CalculatorHelpFile; }
		}

		public string ServicePassword
		{
			get { return CompanyBrand.ServicePassword; }
		}

		public string Pump
		{
			get { return CompanyBrand.Pump; }
		}

		public string ColMgr
		{
			get { return CompanyBrand.ColMgr; }
		}

		public string ColHeater
		{
			get { return CompanyBrand.ColHeater; }
		}

		public string Autosampler
		{
			get { return CompanyBrand.Autosampler; }
		}

		public bool HasConnectionsINSIGHT
		{
			get { return CompanyBrand.HasConnectionsINSIGHT; }
		}

		public bool HasAutoBlendPlus
		{
			get { return CompanyBrand.HasAutoBlendPlus; }
		}

		public bool HasCMAdvancedMode
		{
			get { return CompanyBrand.HasCMAdvancedMode; }
		}

		public string ColumnCalculatorName
		{
			get { return CompanyBrand.ColumnCalculatorName; }
		}

		public bool DefaultReducedIO
		{
			get { return CompanyBrand.DefaultReducedIO; }
		}

		#endregion
	}
}
