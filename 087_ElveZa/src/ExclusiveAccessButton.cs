namespace ElveZa
{
	/// <summary>
	/// The images of the toolbar's exclusive-access button (ConsoleToolBar.SetButtonImage index).
	/// </summary>
	public enum ExclusiveAccessButton
	{
		unlocked = 0,
		locked = 1,
	}
}
