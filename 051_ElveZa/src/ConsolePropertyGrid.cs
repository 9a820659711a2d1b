/*
 * A PropertyGrid whose font, text color and background color come from shared style tables chosen
 * by enum values, plus an optional tooltip. Changing ConsoleFontStyle or Offline rebuilds the font
 * from ConsoleStyles.Fonts. Between BeginInit and EndInit the initializing flag defers that
 * rebuild, and EndInit applies it once. ConsoleBackStyle sets its color at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsolePropertyGrid.
	/// </summary>
	public class ConsolePropertyGrid : PropertyGrid, IConsoleControl, ISupportInitialize
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip;

		/// <summary>
		/// Set true from BeginInit until EndInit. The font setters check it so that designer code,
		/// which assigns properties in any order, does not rebuild the font on every assignment.
		/// </summary>
		bool initializing = false;

		// Private instance data
		private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
		private bool offline = false;
		private bool exclusive = false;
		private string toolTipText="";

		public ConsolePropertyGrid()
		{
			// Any exception from InitializeComponent is logged and not rethrown, so construction
			// still completes.
			try
			{
				InitializeComponent();
			}
			catch( Exception e )
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip.ShowAlways = true;
		}
		#endregion

		private void SetupFont()
		{
			// The enum's integer value indexes ConsoleStyles.Fonts. For example, style value 2
			// takes family, size (in points), style and color from Fonts[2]. EndInit calls this
			// even if no style was assigned, so FontNotSet's value must also be a valid index.
			this.Font = new System.Drawing.Font( 
				ConsoleStyles.Fonts[ (int) consoleFontStyle ].fontFamily,
				ConsoleStyles.Fonts[ (int) consoleFontStyle ].fontSize,
				ConsoleStyles.Fonts[ (int) consoleFontStyle ].fontStyle,
				GraphicsUnit.Point );
			this.ForeColor = ConsoleStyles.Fonts[ (int) consoleFontStyle ].color;
		}

		/// <summary>
		/// RefreshProperties.All makes the grid re-read every property after a change, because this
		/// setter also changes Font and ForeColor.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("AcQuity Style")]
		public FontStyleType ConsoleFontStyle
		{
			get
			{
				return consoleFontStyle;
			}
			set
			{
				consoleFontStyle = value;
				if( ! initializing )
					SetupFont();
			}
		}

		[Category("AcQuity Style")]	   
		[RefreshProperties(RefreshProperties.All)]
		public BackgroundStyleType ConsoleBackStyle
		{
			get
			{
				return consoleBackStyle;
			}
			set
			{
				consoleBackStyle = value;
			
				// Unlike the font, the background color is applied immediately, even during
				// initialization.
				this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
			}
		}


		#region IConsoleControl Members

		public bool Offline
		{
			get
			{
				return offline;
			}
			set
			{
				offline = value;
				if( ! initializing )
					SetupFont();
			}
		}

		public bool Exclusive
		{
			get
			{
				return exclusive;
			}
			set
			{
				exclusive = value;
			}
		}
	
		public string ToolTip
		{
			get
			{
				return toolTipText;
			}
			set
			{
				toolTipText = value;
				// The text is registered with the ToolTip component for this control. ShowAlways
				// lets it appear even when the form is inactive.
				toolTip.SetToolTip(this, toolTipText);
			}
		}
		#endregion

		#region ISupportInitialize members
		public void BeginInit()
		{
			initializing = true;
			// Utilities.DemandLoad runs only in design mode.
			if( this.DesignMode )
				Utilities.DemandLoad();
		}
		
		public void EndInit()
		{
			initializing = false;
			// Applies the font once, using the final property values set during initialization.
			SetupFont();
		}
		#endregion

	}
}
