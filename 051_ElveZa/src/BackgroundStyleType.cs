using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Enumeration possibilities for system defined background [backstyle] 
	/// sections of the GUI.
	/// </summary>
	public enum BackgroundStyleType : int
	{
		/// <summary>
		/// Default backstyle type, all access to color properties should fail.
		/// </summary>
		ColorNotSet = 0,

		/// <summary>
		/// Corresponds to the WindowColor color definition.
		/// </summary>
		WindowColor,

		/// <summary>
		/// Corresponds to the PanelColor color definition.
		/// </summary>
		PanelColor,

		/// <summary>
		/// Corresponds to the Tool Window Color color definition
		/// </summary>
		ToolWindowColor,

		/// <summary>
		/// Corresponds to the SchematicColor color definition.
		/// </summary>
		SchematicColor,

		/// <summary>
		/// Corresponds to the PanelContrastColor color definition.
		/// </summary>
		PanelContrastColor,

		/// <summary>
		/// Corresponds to the ControlColor color definition.
		/// </summary>
		ControlColor,

		/// <summary>
		/// Corresponds to the SchematicContrastColor color definition.
		/// </summary>
		SchematicContrastColor,

		/// <summary>
		/// Corresponds to a customized color definition.
		/// </summary>
		CustomColor //point to the Color set in the User Custom color dialog.
	}
}
