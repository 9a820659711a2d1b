namespace ElveZa {
	/// <summary>
	/// The offline and exclusive variants of the counter's font styles. MaintenanceCounterControl
	/// casts them to an index into ConsoleStyles.Fonts, so each one names the console font that
	/// shows that state.
	/// </summary>
	public enum FontStyleTypeDialog : int {
		Counter_offline = FontStyleType.ReadbackParameterOffline,
		Counter_exclusive = FontStyleType.WritableParameterExclusive,
		ConsoleStatus_09_offline = FontStyleType.StatusMessageOffline,
		ConsoleStatus_09_exclusive = FontStyleType.WritableParameterExclusive,
		Theme_2_ConsolePrompt_12_offline = FontStyleType.StateTextOffline,
		Theme_2_ConsolePrompt_12_exclusive = FontStyleType.Writable2Exclusive,
		ToggleImageBox_07_Theme2_offline = FontStyleType.StateTextOffline,
		ToggleImageBox_07_Theme2_exclusive = FontStyleType.Writable2Exclusive,
		Interactive_Label_offline = FontStyleType.WritableParameterOffline,
		Toggle_Image_Box_offline = FontStyleType.StateTextOffline,
		Toggle_Text_offline = FontStyleType.StateTextOffline,
		ConsolePrompt_offline = FontStyleType.StateTextOffline,
		Theme2_InteractiveLabel_04_offline = FontStyleType.WritableParameterOffline,
	}

	/// <summary>
	/// The offline and exclusive variants of the dialog (redesign) font styles, as indexes into
	/// ConsoleStyles.Fonts.
	/// </summary>
	public enum FontStyleTypeDialogRedesign : int {
		Dialog_GradientBar_02_offline = FontStyleType.StatusMessageOffline,
		Dialog_FCConsoleHeader_18_offline = FontStyleType.ReadbackParameterOffline,
		Dialog_FCConsoleHeader_18_exclusive = FontStyleType.WritableParameterExclusive,
		Dialog_InteractiveLabel04_offline = FontStyleType.WritableParameterOffline,
		Dialog_Text_13_offline = FontStyleType.ReadbackEnumOffline,
	}
}
