using ElveZa.Remote;

namespace ElveZa.Remote
{
	/// <summary>
	/// This type carries no members. Derived server libraries only share it as a common type.
	/// </summary>
	public class ServerLibEnum		//base class for all server libs
	{
	}
}
