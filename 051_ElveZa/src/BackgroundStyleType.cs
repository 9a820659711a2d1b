/*
 * Names the background styles a GUI section can request. ColorNotSet comes first; it is 0 and also
 * the value of an unset field. The seven named colour definitions follow, then a long block of
 * style names, with CustomColor last. The type is int-backed and every member after ColorNotSet
 * takes the next integer, so each member's numeric value depends on its position.
 */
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
		/// <summary>
		/// Styles the parts' designer code names; GetColor gives them the out-of-range colour.
		/// </summary>
		Accent, Accented_Bkgnd, Access, ActionArea, ActionPanel, Active, Advisory, AnalyzerPanel, APanel,
		/// <summary>
		/// The count continues after SchematicContrastColor = 7, so Accent is 8, Accented_Bkgnd 9
		/// and so on in listing order. Adding, removing or reordering a name changes every later
		/// value, CustomColor's included. C# names are case-sensitive, so BackGround and Background
		/// on this line are separate members with separate values, and a case-insensitive name
		/// lookup can't tell them apart.
		/// </summary>
		ApplicationBackground, Aux1, Aux3, BackAccentLight, BackClientAreaFormBackStyle, BackGround, Background, Background0,
		Background1, Background4, BackgroundBlue, BackgroundImage, BackgroundStyleUI, BackgroundThemeColor, BackStandard,
		BackStyle, Banner, BannerTextWarning, Base, Bitmap, Black, Blend, Blue, BlueLight, Border, Bottom, BoxMediumGray,
		Bright, BST_Transparent, BST_WhiteConsole, bsTransparent, Button, ButtonBackStyle, ButtonBlue, ButtonDarkBlue,
		ButtonDeviceControl, ButtonGreenIdle, ButtonLightBlue, ButtonOutlineBgColor, ButtonPanel, ButtonScreen, ButtonStyle,
		ButtonSurface, Cell, ChannelABackground, ChartLeadIn, Clear, ClearTop, Cluster, ClusterAlt, CollageUserFillColor,
		color245_254_255, Colored, ComboEnabled, Command, CommonForms, Company, Composite, Console, ConsoleBackGround,
		ConsoleBackStyle, ConsoleBackStyleTransparent, ConsoleButtonStyle2, ConsoleButtonStyle6, ConsoleColor,
		ConsoleConstantDataEntry, ConsoleControlA, ConsoleControlB, ConsoleControlB2, ConsoleControlD2, ConsoleEditField,
		ConsoleFormStyle2, ConsoleLight, ConsoleLineNoFill, ConsoleMedium, ConsoleObject, ConsolePanel, ConsoleReversed,
		ConsoleStyle, ConsoleValue, Content, ContentStyleWhiteBG, Contrast1, Contrast2, Control, Control1, Control2,
		Control_Bkgnd, ControlBackground, ControlBackgroundStyle, ControlItem, ControlItemHighlight, ControlLightLight,
		/// <summary>
		/// dark and Dark are likewise separate members with different values.
		/// </summary>
		ControlShadow, ControlWhite, ctlLabel, ctlStyle, Curvebackground, Curvewhitebckgrnd, Custom, Custom7, dark, Dark,
		Dark01, DarkBackground, DarkPanel, Data, DataBackground, DataEntry, DataGridHeaderBackground, DataUnits,
		/// <summary>
		/// Default and DEFAULT are separate members, as are NONE and None, SOLID and Solid, and
		/// SYSTEM and System further down, so code that stores a style by name must keep its exact
		/// casing.
		/// </summary>
		DbLightBackground, Debug, Deemphasis, Default, DEFAULT, DefaultBackground, Dialog, Dialog4, DialogBackground,
		DialogBackStyle, DiapliteFlat, Display, DisplayBackgroundRecessed, Drag, Drawer, Edit, Editable, EditableValue,
		EditBox, EditControl, EditField, Ellipse, Empty, Enhanced, Error, ErrorControl, EtchedSlateGray, Exclusive,
		ExclusiveLine, ExclusiveStyle, ExclusiveTransparent, ExtendedWithoutBarColor, FadeInvisible, FillAllArea,
		FilledBackgroundStyle, FilledBackingStyle, First, Flat, FlatBasic, FlatLabelColor, FlatLight2DarkBlue, FlatRaised,
		Float, Focus, Form, formBack, FormBackground, FormBackStyle, FormBlue, FormCanvas, FormNormal, FormPrimary,
		FormScreen, FormsNeutralLightLight, FormsPositiveDarkDark, Fridge, Function, GeneralPage, Generic, Glass, Glow,
		/// <summary>
		/// Gradiant and Gradient are two separate spellings, each its own member.
		/// </summary>
		Gradiant, Gradient, GradientBark, GradientBlueTop, GradientLeftToRight, GradientRightToLeft, Gray, Grey30, Grey40,
		Grey80, Grey90, GreyBorder, GridControl, Gritty, Group, GroupBox, GroupBoxBackground, GroupBoxesContainer,
		GroupControlEditable, H1H2, H1H3, H1H3H5, H2, HeaderBackground, HeaderStyleLight, Heading1, Hidden, Highlight,
		HlightEntryAlt, HotTrack, Inactive, InActiveControl, Input, InputArea, InputBackground, InputError, Inset, Inside,
		InsideShadingFirst, InteractiveBack, Invalid, Inverse, InverseAPanel, InvertedRoundedStyle, KEYPAD, Label,
		LabelControl, LabelWithBackColour, Leader, Led, LedDisplay, Light, LightBackground, LightBoxed, Lightest,
		LightGradient, LightGray, LightGrey, LinearGradient, List, LIST_BOX, ListBackground, Listed, LoggedParameter,
		/// <summary>
		/// Manual here is a BackgroundStyleType member, unrelated to SystemTypes.Manual in
		/// AcquitySettings despite the shared name.
		/// </summary>
		Lowered, LowLight, MainContainer, MainDark, MainForm, MainLight, MajorGroup, Manual, Master, Medium, MediumBlue,
		MenuButton, Metal, METALLIC, Middle, MinorDrawer, ModuleArea, MoveCenter, MSConsoleReadback, MSLabel, MSReadback, NA,
		/// <summary>
		/// Never, None and NotDefined are ordinary style names with nonzero values; only
		/// ColorNotSet is 0.
		/// </summary>
		NASieGradient, Neutral, Never, NoBorder, NONE, None, Normal, NormalInput, NoStyle, NotDefined, NotEditable,
		ObjectConfigurationFieldBackground, Opaque, Operate, OperationalPage, Other, Outside, PageBackground, PageTitleMain,
		Pale, Pane, Panel, Panel2, Panel3D, Panel3DNormal, PanelBackgroundStyle, PanelBlue, PanelControl, PanelLightWell,
		PanelOutlineDBgColor, PanelOutlineDRBgColor, PanelOutlineMdBgColor, PanelRaised, PanelStyle, PaneStyle, Paper,
		Pattern, Plain, PlainColorDiagonalLighter, Plot, PlotSurface, Popup, Primary, PrimaryControl, PromptBlue, PromptGray,
		PropertyPage, Provisional, Quaternary, ReadbackBox, ReadBackup, ReadOnlyExclusive, ReadOnlyValue,
		ReadWriteControlReleaseAndReset, ReadWriteText, RecessedBackground, Rectangle, Red, RemoteAccessOptional, Reverse,
		rFTN, RoundedStyle, screen, ScreenLabel, Second, Secondary, SemiOpaque, Sidebar, SidebarControl, SilverForm,
		SINGLELINE_EDITABLE_TEXT, Skinned, Small, Soft, Softkey1, Softkey2, SOLID, Solid, SolidBackground, SolidStyle,
		SolventTracking, Square, Standard, Standard01, StandardData01, Static, StaticButton, StaticLabel, StatusBar,
		StdContainer, Style0, Style1, Style2, Style5, Style6, SubForm, SubPanel, Sunken, Sunken2Step, SYSTEM, System,
		SystemWindow, Tab, Table, TableContent, TableTitle, TalrelorPattern, TaskStyle, Ten, TenPercent, Ternary, Tertiary,
		/// <summary>
		/// Textbox and TextBox, and Toolbar and ToolBar, are further case-only pairs.
		/// </summary>
		Text, Textbox, TextBox, TextBoxStyle, TextEntry, Theme, ThemeThinBorder, Third, Title, Toolbar, ToolBar,
		/// <summary>
		/// transparent and Transparent differ only in case too, as do White and white two lines
		/// below.
		/// </summary>
		ToolBarInset, Torrerix, TranslucentTile, transparent, Transparent, Transparent25, TransparentBackStyle,
		TransparentRectangle, TransparentScreen, TransparentStyle, TransparentText, UIControl, Undefined, USE_BRUSH,
		UserDrawn, Value, VeryLarge, View, WaveStyle2, White, white, WhiteBackStyle, WhiteBoxWithOutline,
		WhiteInputRangeCheck, WhiteLight, WhiteMedium, Whole, Window, WindowsBackground, WindowStyle, WizardBack, WorkArea,
		/// <summary>
		/// Zero is a member name, not the value 0; its value comes from its position like every
		/// other name here.
		/// </summary>
		Workspace, Workspace_Subtle, WorkspaceVisual, WorkstationBackground, Zero,
		/// <summary>
		/// These four follow Zero, so placing new names just before CustomColor keeps it last but
		/// still changes its number.
		/// </summary>
		BackgroundQualitative, BackgroundUI, BackgroundUIChild, Each,
		/// <summary>
		/// Being last, CustomColor has the largest value in the enum, so any number stored for it
		/// changes whenever a member is added above it.
		/// </summary>
		CustomColor //point to the Color set in the User Custom color dialog.
	}
}
