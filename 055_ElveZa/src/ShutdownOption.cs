using System;

namespace ElveZa
{
	/// <summary>
	/// One option an instrument offers on the system shutdown form: the instrument's config id, the
	/// option name, the prompt shown, its type (Boolean options get a checkbox; Empty marks the
	/// lamp-off options the form adds itself) and its value ("true"/"false").
	/// </summary>
	public class ShutdownOption
	{
		public string configId;
		public string name;
		public string prompt;
		public TypeCode type;
		public string value;
	}
}
