/*
 * Fixed-size text node without ports that shows one named value inside a flow module and takes its
 * font and colour from the shared ConsoleStyles table. The font-style, Offline and Exclusive
 * setters each run SetupFont again. SetupFont maps the style plus the offline and exclusive state
 * to a table index, and also decides NeedsHandCursor. That flag drives both the cursor and whether
 * a single click raises OnClicked. Clicks are also suppressed in development mode, where hovering
 * shows the label's name and position instead.
 */
using System;
using System.Drawing;
using Northwoods.Go;

namespace ElveZa
{
	public class AMTLabel : GoTextNode, IConsoleControl
	{
		public delegate void LabelClickHandler(AMTLabel sender);

		private string					name;
		private AMTFlowModule			parent;

		private bool					writable				= false;
		private bool					exclusive				= false;
		private bool					offline					= false;
		private FontStyleType			consoleFontStyle		= FontStyleType.Normal;
		private BackgroundStyleType		consoleBackStyle		= BackgroundStyleType.Clear;
		/// <summary>
		/// While true, the three style setters store their value without calling SetupFont.
		/// </summary>
		private	bool					initializing			= false;
		public	bool					NeedsHandCursor			= false;

		public	AMTLabel.LabelClickHandler OnClicked			= null;

		/// <summary>
		/// The id becomes both Name and the initial text. Width comes from the caller and height is
		/// fixed at 16. All four ports are set to null so nothing can link to the label.
		/// </summary>
		public AMTLabel(string id, AMTFlowModule p, int width, int align)
		{
			name						= id;
			parent						= p;

			consoleBackStyle			= BackgroundStyleType.Transparent;
			// Going through the property runs SetupFont during construction, while offline and
			// exclusive are both still false.
			ConsoleFontStyle			= FontStyleType.LabelDefaultY;
			AutoResizes					= false;
			AutoRescales				= false;

			TopPort						= null;
			BottomPort					= null;
			LeftPort					= null;
			RightPort					= null;

			Label.TransparentBackground	= false;
			Label.Alignment				= align;

			Pen							= null;
			Label.Bordered				= false;
			
			Width						= width;
			Height						= 16;

			Text						= name;
		}

		public string Name
		{
			get {return name;}
		}

		public bool Writable
		{
			get	{return writable;}
			set
			{
				writable			= value;
				// Writable labels use LabelDefaultY, which gets a hand cursor. Read-only labels
				// use LabelReadOnly, which gets neither the hand cursor nor click events.
				ConsoleFontStyle	= writable ? FontStyleType.LabelDefaultY : FontStyleType.LabelReadOnly;
			}
		}

		public bool Exclusive
		{
			get {return exclusive;}
			set	
			{
				exclusive	= value;
				if(!initializing)
					SetupFont();
			}
		}

		public bool Offline
		{
			get {return offline;}
			set
			{
				offline	= value;
				if(!initializing)
					SetupFont();
			}
		}

		public FontStyleType ConsoleFontStyle
		{
			get {return consoleFontStyle;}
			set
			{
				consoleFontStyle	= value;
				if (!initializing)
					SetupFont();
			}
		}

		public BackgroundStyleType ConsoleBackStyle
		{
			get {return consoleBackStyle;}
		}

		private void SetupFont()
		{
			int		index		= -1;

			// TabLabel returns before anything is touched, so neither the font nor NeedsHandCursor
			// changes for that style.
			if (consoleFontStyle == FontStyleType.TabLabel)
				return;

			// Styles outside this list of fifteen are used as they are, whatever the offline or
			// exclusive state; only listed styles go on to an offline or exclusive variant.
			if (!(consoleFontStyle == FontStyleType.LabelSelectable ||
				consoleFontStyle == FontStyleType.NormalBlueOrange ||
				consoleFontStyle == FontStyleType.Link ||
				consoleFontStyle == FontStyleType.Highlight ||
				consoleFontStyle == FontStyleType.Bold ||
				consoleFontStyle == FontStyleType.KeyField ||
				consoleFontStyle == FontStyleType.NormalYellow ||
				consoleFontStyle == FontStyleType.LabelDefaultY ||
				consoleFontStyle == FontStyleType.LabelReadOnly ||
				consoleFontStyle == FontStyleType.ActiveLabelSelectable ||
				consoleFontStyle == FontStyleType.ActiveLabelLink ||
				consoleFontStyle == FontStyleType.LabelField ||
				consoleFontStyle == FontStyleType.Emphasized ||
				consoleFontStyle == FontStyleType.Selected ||
				consoleFontStyle == FontStyleType.LabelClickable))
				index = (int) consoleFontStyle;
			else if (Offline)
			{
				// Every one of the fifteen listed styles has a mapping in this branch, and it is
				// checked before exclusive, so offline wins: LabelDefaultY that is both offline
				// and exclusive resolves to LabelDefaultYOffline.
				if (consoleFontStyle == FontStyleType.LabelSelectable)
					index = (int) FontStyleType.LabelSelectableOffline;
				else if (consoleFontStyle == FontStyleType.LabelDefaultY ||
					consoleFontStyle == FontStyleType.LabelReadOnly)
					index = (int) FontStyleType.LabelDefaultYOffline;
				else if (consoleFontStyle == FontStyleType.ActiveLabelSelectable ||
					consoleFontStyle == FontStyleType.ActiveLabelLink)
					index = (int) FontStyleType.ActiveLabelOffline;
				else if (consoleFontStyle == FontStyleType.NormalBlueOrange)
					index = (int) FontStyleType.NormalBlueOrangeOffline;
				else if (consoleFontStyle == FontStyleType.Link)
					index = (int) FontStyleType.LinkOffline;
				else if (consoleFontStyle == FontStyleType.Highlight)
					index = (int) FontStyleType.HighlightOffline;
				else if (consoleFontStyle == FontStyleType.Bold)
					index = (int) FontStyleType.BoldOffline;
				else if (consoleFontStyle == FontStyleType.KeyField)
					index = (int) FontStyleType.KeyFieldOffline;
				else if (consoleFontStyle == FontStyleType.NormalYellow)
					index = (int) FontStyleType.NormalYellowOffline;
				else if (consoleFontStyle == FontStyleType.LabelField)
					index = (int) FontStyleType.LabelFieldOffline;
				else if (consoleFontStyle == FontStyleType.Emphasized)
					index = (int) FontStyleType.EmphasizedOffline;
				else if (consoleFontStyle == FontStyleType.Selected)
					index = (int) FontStyleType.SelectedOffline;
				else if (consoleFontStyle == FontStyleType.LabelClickable)
					index = (int) FontStyleType.LabelClickableOffline;
			}
			else 
			{
				if (exclusive)
				{
					// Only five styles have an exclusive variant; the other listed ones, for
					// example LabelReadOnly or Link, keep their normal font when exclusive.
					if (consoleFontStyle == FontStyleType.LabelSelectable)
						index = (int) FontStyleType.LabelSelectableExclusive;
					else if (consoleFontStyle == FontStyleType.LabelDefaultY)
						index 	= (int) FontStyleType.LabelDefaultYExclusive;
					else if (consoleFontStyle == FontStyleType.ActiveLabelSelectable)
						index = (int) FontStyleType.ActiveLabelSelectableExclusive;
					else if (consoleFontStyle == FontStyleType.NormalBlueOrange)
						index = (int) FontStyleType.NormalBlueOrangeExclusive;
					else if (consoleFontStyle == FontStyleType.LabelField)
						index = (int) FontStyleType.LabelFieldExclusive;
					else
						index = (int) consoleFontStyle;
				}
				else
					index = (int) consoleFontStyle;
			}
	
			// The index is the enum's integer value, so FontStyleType values must line up with
			// positions in ConsoleStyles.Fonts. Each call builds a new Font in points.
			if (index != -1)
			{
				Label.Font					= new Font(ConsoleStyles.Fonts[index].fontFamily, ConsoleStyles.Fonts[index].fontSize, ConsoleStyles.Fonts[index].fontStyle, GraphicsUnit.Point);
				Label.TextColor				= ConsoleStyles.Fonts[index].color;	
			}

			// now check for hand cursor kind of font
			if (!Exclusive && (consoleFontStyle == FontStyleType.LabelSelectable ||
				consoleFontStyle == FontStyleType.LabelField ||
				consoleFontStyle == FontStyleType.NormalBlueOrange ||
				consoleFontStyle == FontStyleType.LabelDefaultY ||
				consoleFontStyle == FontStyleType.ActiveLabelSelectable))
			{
				// This tests the requested style, not the mapped one, and Offline does not clear
				// the flag; only Exclusive or a style outside these five does.
				NeedsHandCursor	= true;
			}
			else
				NeedsHandCursor = false;
		}

		/// <summary>
		/// In development mode the tooltip is built from this label's name and position truncated
		/// to whole numbers: a label named A at (12.7, 40.2) shows "A: [12,40]".
		/// </summary>
		public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
		{
			if(to is AMTLabel)
			{
				if(AMTFlowModule.AMTDevelopmentMode)
					((AMTLabel)to).ToolTipText = String.Format("{2}: [{0},{1}]", (int)Position.X, (int)Position.Y, Name);
			}

			return base.OnEnterLeave(from, to, view);
		}

		public override string GetCursorName(GoView view)
		{
			return NeedsHandCursor ? "hand" : "default";
		}

		/// <summary>
		/// OnClicked fires only when the label has a hand cursor, a handler is set and development
		/// mode is off. Base handling runs afterwards in every case.
		/// </summary>
		public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			if(this.NeedsHandCursor &&
				OnClicked != null &&
				!AMTFlowModule.AMTDevelopmentMode)
					OnClicked(this);
		
			return base.OnSingleClick (evt, view);
		}
	}
}
