/*
 * Shows a fixed-size text label with no ports inside an AMTFlowModule, named by an id and first
 * showing that id as its text. Its font and color come from ConsoleStyles.Fonts, indexed by a
 * FontStyleType that SetupFont picks from the console style plus the Offline and Exclusive flags,
 * with Offline taking precedence. SetupFont also decides whether the label shows a hand cursor,
 * and a single click calls OnClicked only when that cursor is on and development mode is off. In
 * development mode, entering a label sets a tooltip with a name and position.
 */
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

namespace ElveZa
{
	/// <summary>
	/// AMTLabel is a GoNode class with custom methods to map Instrument DDR shared memory to GoObject display properties.
	/// </summary>
	public class AMTLabel : GoTextNode, IConsoleControl
	{
        private string name;
		private bool writable = false;
		private bool exclusive = false;
		private bool offline = false;
		private FontStyleType consoleFontStyle = FontStyleType.Default;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.None;
		/// <summary>
		/// Nothing in this class sets it to true, so each style setter below calls SetupFont.
		/// </summary>
		private bool initializing = false;
		private AMTFlowModule parent;
                
        public string Name
        { get { return this.name; } }
		
		/// <summary>
		/// Recomputed by each SetupFont call and read by GetCursorName and OnSingleClick.
		/// </summary>
		public bool NeedsHandCursor = false;
		public LabelClickHandler OnClicked = null;

		/// <summary>
		/// Setting ConsoleFontStyle here already runs SetupFont, so a new label starts with the
		/// ColumnPosition font and, not being exclusive, with the hand cursor on.
		/// </summary>
		public AMTLabel(string id, AMTFlowModule p, int width, int align)
		{
            name = id;
			parent = p;
			ConsoleBackStyle = BackgroundStyleType.Clear;
			ConsoleFontStyle = FontStyleType.ColumnPosition;
			AutoResizes = false;
			AutoRescales = false;
			// With all four ports cleared, links have nothing on the label to attach to.
			TopPort = null;
			BottomPort = null;
			LeftPort = null;
			RightPort = null;
			Label.TransparentBackground = false;
			Label.Alignment = align;
			Pen = null;
			Label.Bordered = false;
			Width = width;
			Height = 16;
            Text = name;
		}

		public bool Writable
		{
			get { return writable; }
			set
			{
				writable = value;
                // A writable label uses ColumnPosition and a read-only one InactiveStreamSolvent;
                // only ColumnPosition can get the hand cursor in SetupFont.
                ConsoleFontStyle = writable ? FontStyleType.ColumnPosition : FontStyleType.InactiveStreamSolvent;
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set 
			{
				exclusive = value;
				if(!initializing) SetupFont();
			}
		}
		public bool Offline
		{
			get { return offline; }
			set 
			{
				offline = value;
				if(!initializing) SetupFont();
			}
		}
        // Sets the label font based upon floor status
		public FontStyleType ConsoleFontStyle
		{
			get { return consoleFontStyle; }
			set 
			{
				consoleFontStyle = value; 
				if (!initializing) SetupFont();
			}
		}

		/// <summary>
		/// Only stored; unlike the font style, changing it does not rerun SetupFont.
		/// </summary>
		public BackgroundStyleType ConsoleBackStyle
		{
			get { return consoleBackStyle; }
			set { consoleBackStyle = value; }
		}
		/// <summary>
		/// Maps the console style to an index into ConsoleStyles.Fonts. Example: SolventB becomes
		/// SolventBExclP1 when offline, SolventBRemote when exclusive and online, and stays
		/// SolventB otherwise; styles outside the list below are used as they are.
		/// </summary>
		private void SetupFont()
		{
			// -1 stands for no style chosen; the check before Label.Font guards against it.
			int style = -1;
			// Returning here also leaves NeedsHandCursor at its previous value.
			if(consoleFontStyle == FontStyleType.UserMessage)
			{
				//User message is not a DDR value. Handle display outside the SetupFont method.
				return;
			}
			if(consoleFontStyle == FontStyleType.SolventA ||
				consoleFontStyle == FontStyleType.SolventB ||
				consoleFontStyle == FontStyleType.SolventC ||
				consoleFontStyle == FontStyleType.SolventD ||
				consoleFontStyle == FontStyleType.Sample1 ||
				consoleFontStyle == FontStyleType.Sample2 ||
				consoleFontStyle == FontStyleType.WasteLine1 ||
				consoleFontStyle == FontStyleType.ColumnPosition ||
				consoleFontStyle == FontStyleType.InactiveStreamSolvent ||
				consoleFontStyle == FontStyleType.ColumnPosition2 ||
				consoleFontStyle == FontStyleType.InactiveStreamSample ||
				consoleFontStyle == FontStyleType.ColumnTemp ||
				consoleFontStyle == FontStyleType.ColumnPressure ||
				consoleFontStyle == FontStyleType.Voltage ||
				consoleFontStyle == FontStyleType.MinorLeak)
			{
                // Offline wins over Exclusive: a label that is both gets the offline mapping.
                if (offline == true)
                {
                    if (consoleFontStyle == FontStyleType.SolventA) style = (int)FontStyleType.ExclusivePumpOffObject;
                    else if (consoleFontStyle == FontStyleType.ColumnPosition || consoleFontStyle == FontStyleType.InactiveStreamSolvent) style = (int)FontStyleType.ExclusivePumpOff;
                    else if (consoleFontStyle == FontStyleType.ColumnPosition2 || consoleFontStyle == FontStyleType.InactiveStreamSample) style = (int)FontStyleType.ExclusivePumpOff2;
                    else if (consoleFontStyle == FontStyleType.SolventB) style = (int)FontStyleType.SolventBExclP1;
                    else if (consoleFontStyle == FontStyleType.SolventC) style = (int)FontStyleType.SolventCExclP2;
                    else if (consoleFontStyle == FontStyleType.SolventD) style = (int)FontStyleType.SolventDExcl;
                    else if (consoleFontStyle == FontStyleType.Sample1) style = (int)FontStyleType.Sample1ExclP1;
                    else if (consoleFontStyle == FontStyleType.Sample2) style = (int)FontStyleType.Sample2ExclP2;
                    else if (consoleFontStyle == FontStyleType.WasteLine1) style = (int)FontStyleType.WasteLine1Excl;
                    else if (consoleFontStyle == FontStyleType.ColumnTemp) style = (int)FontStyleType.ColumnTempDisplayExcl;
                    else if (consoleFontStyle == FontStyleType.ColumnPressure) style = (int)FontStyleType.ColumnPressureExclP1;
                    else if (consoleFontStyle == FontStyleType.Voltage) style = (int)FontStyleType.VoltageExcl;
                    else if (consoleFontStyle == FontStyleType.MinorLeak) style = (int)FontStyleType.MinorLeakExcl;
                }
                else if (exclusive == true)
                {
                    // Only five styles have an exclusive variant; any other listed style keeps its
                    // own font when exclusive.
                    if (consoleFontStyle == FontStyleType.SolventA) style = (int)FontStyleType.ExclusivePumpObject;
                    else if (consoleFontStyle == FontStyleType.ColumnPosition) style = (int)FontStyleType.ExclusivePumpRemote;
                    else if (consoleFontStyle == FontStyleType.ColumnPosition2) style = (int)FontStyleType.ExclusivePumpRemote2;
                    else if (consoleFontStyle == FontStyleType.SolventB) style = (int)FontStyleType.SolventBRemote;
                    else if (consoleFontStyle == FontStyleType.ColumnTemp) style = (int)FontStyleType.ColumnTempDisplayRemote;
                    else style = (int)consoleFontStyle;
				}	
				else style = (int)consoleFontStyle;

			}
			else
			{
				style = (int)consoleFontStyle;
			}
			
			if(style != -1)
			{
				// Fonts is indexed by the integer value of the chosen FontStyleType, so the table
				// needs an entry at every style value that can reach here.
				Label.Font = new Font(
					ConsoleStyles.Fonts[style].fontFamily,
					ConsoleStyles.Fonts[style].fontSize,
					ConsoleStyles.Fonts[style].fontStyle, GraphicsUnit.Point);
				Label.TextColor = ConsoleStyles.Fonts[style].color;
			}
			// The hand cursor depends on exclusive but not on offline, so an offline label in one
			// of these five styles still shows the hand and stays clickable.
			if(exclusive == false && (consoleFontStyle == FontStyleType.SolventA  ||
				consoleFontStyle == FontStyleType.ColumnTemp ||
				consoleFontStyle == FontStyleType.SolventB ||
				consoleFontStyle == FontStyleType.ColumnPosition ||
				consoleFontStyle == FontStyleType.ColumnPosition2))
			{
				NeedsHandCursor = true;
				
			}
			else NeedsHandCursor = false;
		}

		public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
		{
			if(to is AMTLabel)
			{
				// The name comes first in the format: a label named col1 at (12.7, 40.2) reads
				// "col1: [12,40]"; name and position come from this label while the text is set on
				// the label being entered.
				if(AMTFlowModule.AMTDevelopmentMode) ((AMTLabel)to).ToolTipText = string.Format("{2}: [{0},{1}]", (int)Position.X, (int)Position.Y, Name);
			}
			return base.OnEnterLeave (from, to, view);
		}
		public override string GetCursorName(GoView view)
		{
			// Follows NeedsHandCursor, so the cursor only changes after SetupFont has run.
			return (NeedsHandCursor == true ? "hand" : "default");
		}
		public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			// The click still goes on to the base handler whether or not OnClicked ran.
			if(NeedsHandCursor == true && OnClicked != null && AMTFlowModule.AMTDevelopmentMode != true) OnClicked(this);
			return base.OnSingleClick (evt, view);
		}

		public delegate void LabelClickHandler(AMTLabel sender);
	}
}
