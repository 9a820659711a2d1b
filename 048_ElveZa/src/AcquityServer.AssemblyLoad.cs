using System;
using System.Diagnostics;
using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// The other half of AcquityServer (from 002): initializes the resources of every assembly of ours
	/// (named with the brand's assembly prefix) that loads into the server.
	/// </summary>
	public partial class AcquityServer
	{
		private static void AcquityServer_AssemblyLoad(Object sender, AssemblyLoadEventArgs args)
		{
			Assembly asm = args.LoadedAssembly;
			// Only process our own assemblies
			if (!asm.FullName.Contains(CompanyBrand.AssemblyPrefix))
				return;

			try
			{
				Type[] asmTypes = asm.GetTypes();
				foreach (Type t in asmTypes)
				{
					// Initialize resources for all types with the InitializeResourcesAttribute
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					{
						object[] parameters = new object[] { asm };
						t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters);
					}
				}
			}
			catch (System.Reflection.ReflectionTypeLoadException ex)
			{
				TraceLog.WriteException(ex, "AcquityServer_AssemblyLoad");
			}
		}
	}
}
