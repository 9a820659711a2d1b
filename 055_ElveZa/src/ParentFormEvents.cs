global using SystemTypes = ElveZa.AcquitySettings.SystemTypes;

namespace ElveZa
{
	public delegate void ServiceProfileEventHandler(object sender, ServiceProfileEventArgs e);

	// The system types are AcquitySettings.SystemTypes (051), named SystemTypes here through the alias above.
}
