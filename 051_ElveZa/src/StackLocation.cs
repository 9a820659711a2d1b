namespace ElveZa
{
	/// <summary>
	/// The stack a module image stands in on the system schematic, counted from the left
	/// (the same values as 012's I145_StackLocation).
	/// </summary>
	public enum StackLocation
	{
		None = -1,
		LeftMost,
		SecondStack,
		ThirdStack,
		FourthStack,
		FifthStack,
		// The MS (073) stands apart from the stacks.
		Center,
		// Named by the ISM image (060): the middle stack of a three-stack system.
		Middle = SecondStack
	}
}
