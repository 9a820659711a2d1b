namespace ElveZa {
	/// <summary>
	/// The offline and exclusive variants of the counter's font styles. MaintenanceCounterControl
	/// casts them to an index into ConsoleStyles.Fonts, so each one names the console font that
	/// shows that state.
	/// </summary>
	public enum FontStyleTypeDialog : int {
		Counter_offline = (int)FontStyleType.ReadbackParameterOffline,
		Counter_exclusive = (int)FontStyleType.WritableParameterExclusive,
		ConsoleStatus_09_offline = (int)FontStyleType.StatusMessageOffline,
		ConsoleStatus_09_exclusive = (int)FontStyleType.WritableParameterExclusive,
		Theme_2_ConsolePrompt_12_offline = (int)FontStyleType.StateTextOffline,
		Theme_2_ConsolePrompt_12_exclusive = (int)FontStyleType.Writable2Exclusive,
		ToggleImageBox_07_Theme2_offline = (int)FontStyleType.StateTextOffline,
		ToggleImageBox_07_Theme2_exclusive = (int)FontStyleType.Writable2Exclusive,
		Interactive_Label_offline = (int)FontStyleType.WritableParameterOffline,
		Toggle_Image_Box_offline = (int)FontStyleType.StateTextOffline,
		Toggle_Text_offline = (int)FontStyleType.StateTextOffline,
		ConsolePrompt_offline = (int)FontStyleType.StateTextOffline,
		Theme2_InteractiveLabel_04_offline = (int)FontStyleType.WritableParameterOffline,
	}

	/// <summary>
	/// The offline and exclusive variants of the dialog (redesign) font styles, as indexes into
	/// ConsoleStyles.Fonts.
	/// </summary>
	public enum FontStyleTypeDialogRedesign : int {
		Dialog_GradientBar_02_offline = (int)FontStyleType.StatusMessageOffline,
		Dialog_FCConsoleHeader_18_offline = (int)FontStyleType.ReadbackParameterOffline,
		Dialog_FCConsoleHeader_18_exclusive = (int)FontStyleType.WritableParameterExclusive,
		Dialog_InteractiveLabel04_offline = (int)FontStyleType.WritableParameterOffline,
		Dialog_Text_13_offline = (int)FontStyleType.ReadbackEnumOffline,
	}
}
