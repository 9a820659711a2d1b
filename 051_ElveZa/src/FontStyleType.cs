namespace ElveZa
{
	/// <summary>
	/// Enumeration possibilities for system defined fonts of the GUI; the sibling of
	/// BackgroundStyleType. Each member (except CustomFont) has a font in ConsoleStyles.Fonts,
	/// built from the resource strings Style{Name}_Family/_Size/_Style/_Color.
	/// </summary>
	/// <remarks>
	/// The values index ConsoleStyles.Fonts, so they run 0, 1, 2... without gaps. ConsoleLabel picks the
	/// Offline/Exclusive variant of a style by its number (WritableParameter offline = 8, exclusive = 9,
	/// ...), which fixes where each variant stands. New members go just before CustomFont.
	/// </remarks>
	public enum FontStyleType : int
	{
		FontNotSet = 0,
		ReadbackParameter,
		ReadbackParameterOffline,
		ReadbackEnum,
		ReadbackEnumOffline,
		StatusMessage,
		StatusMessageOffline,
		WritableParameter,
		WritableParameterOffline,
		WritableParameterExclusive,
		System,
		SystemStatus,
		Title,
		TitleSub,
		Label,
		Button,
		Menu,
		Units,
		StateText,
		StateTextOffline,
		ErrorText,
		ErrorTextOffline,
		Writable2,
		Writable2Offline,
		Writable2Exclusive,
		WritableSchematic,
		SchematicOffline,
		WritableSchematicExclusive,
		ReadbackSchematic,
		ControlPanelWriteable,
		ControlPanelWriteableOffline,
		ControlPanelWriteableExclusive,
		ControlPanelStatus,
		ControlPanelStatusOffline,
		ControlPanelReadback,
		ControlPanelReadbackOffline,
		ControlPanelError,
		ControlPanelErrorOffline,
		WritableSchematicSmall,
		SchematicSmallOffline,
		WritableSchematicSmallExclusive,
		ReadbackSchematicSmall,

		/// <summary>
		/// The control keeps the font and colour set on it; ConsoleStyles builds no font from here on.
		/// </summary>
		CustomFont
	}
}
