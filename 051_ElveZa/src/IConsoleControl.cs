namespace ElveZa
{
	/// <summary>
	/// A console control whose look follows its module's state: ConsoleForm and the control panels
	/// push the module's offline and exclusive (another user has control) flags into every child
	/// that implements this.
	/// </summary>
	public interface IConsoleControl
	{
		bool Offline { get; set; }
		bool Exclusive { get; set; }
	}
}
