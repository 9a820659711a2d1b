/*
 * A user control that pairs a caption label with a maintenance counter, exposing the counter's
 * value, threshold and units to hosts through ICounterControl and console styling through
 * IConsoleControl. Counter reads and writes pass straight through to the inner counter, so this
 * control holds no copy of them. Font styling is deferred during initialization: between BeginInit
 * and EndInit the ConsoleFontStyle setter only records the style, and EndInit builds the font
 * once. ShortMode re-lays out the two children side by side. Exclusive and Offline always read
 * false.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
	public class PMIUserControl : System.Windows.Forms.UserControl, ICounterControl, IConsoleControl, ISupportInitialize
	{
		protected ConsoleLabel caption;
		protected MaintenanceCounterControl counter;
		/// <summary>
		/// True only between BeginInit and EndInit; while set, ConsoleFontStyle stores its value
		/// without creating a Font.
		/// </summary>
		private bool initializing = false;
		private System.ComponentModel.Container components = null;

		public PMIUserControl()
		{
			// Exceptions are logged and swallowed, so the object is still constructed even if
			// caption or counter could not be created.
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PMIUserControl));
            this.caption = new ElveZa.ConsoleLabel();
            this.counter = new ElveZa.MaintenanceCounterControl();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
            this.SuspendLayout();
            // 
            // caption
            // 
            this.caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.caption.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.caption.ConsoleFontStyle = ElveZa.FontStyleType.h3;
            this.caption.DecimalPlaces = -1;
            this.caption.Exclusive = false;
            resources.ApplyResources(this.caption, "caption");
            this.caption.ForeColor = System.Drawing.Color.SlateGray;
            this.caption.Name = "caption";
            this.caption.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.caption.Offline = false;
            this.caption.WordWrap = false;
            // 
            // counter
            // 
            this.counter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.counter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.counter.ConsoleFontStyle = ElveZa.FontStyleType.h1;
            this.counter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.counter.DecimalPlaces = 0;
            this.counter.Exclusive = false;
            resources.ApplyResources(this.counter, "counter");
            this.counter.ForeColor = System.Drawing.Color.Navy;
            this.counter.Name = "counter";
            this.counter.Offline = false;
            this.counter.Threshold = 0;
            this.counter.Value = 0;
            // 
            // PMIUserControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.caption);
            this.Controls.Add(this.counter);
            this.Name = "PMIUserControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region ICounterControl

		/// <summary>
		/// Returns this control itself, so a host places the caption and counter together as one
		/// unit.
		/// </summary>
		public UserControl CounterControl
		{
			get {return this;}
		}

		public virtual void UpdateControl()
		{
		}

		public double CounterValue
		{
			get { return counter.Value; }
			set { counter.Value = value; }
		}
	
		public double Threshold
		{
			get { return counter.Threshold; }
			set { counter.Threshold = value; }
		}
		#endregion

		/// <summary>
		/// The width argument sets only this control's width. The counter is pinned at (35,0) and
		/// the caption starts at its right edge, lowered by CounterY. For example, a counter 100
		/// wide with CounterY 10 puts the caption at (135,10) with height CounterHeight.
		/// </summary>
		public void ShortMode( int width )
		{
			counter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
		
			counter.Location = new Point( 35, 0 );
		
			Point captionLocation = counter.Location;
			
			captionLocation.Y += counter.CounterY;
	
			captionLocation.X += counter.Width;

			caption.Location = captionLocation;

			caption.Height = counter.CounterHeight;

			caption.TextAlign = ContentAlignment.MiddleLeft;

			this.Width = width;

			this.Height = counter.Height;
		
			// Setting the property also recolours the background through ConsoleStyles.GetColor.
			ConsoleBackStyle = BackgroundStyleType.Normal;
		}

		public string Caption
		{
			get 
			{ 
				return caption.Text; 
			}
		}

		public string Units
		{
			get { return counter.Units; }
		}

		public MaintenanceCounterControl InnerControl
		{
			get { return counter; }
		}
		#region Implementation of IConsoleControl
		private FontStyleType		consoleFontStyle  = default(FontStyleType);
		/// <summary>
		/// The initial Command value is only stored; BackColor changes only when the
		/// ConsoleBackStyle setter runs.
		/// </summary>
		private BackgroundStyleType	consoleBackStyle = BackgroundStyleType.Command;

		private void SetupFont()
		{
			// ConsoleStyles.Fonts is indexed by the enum's integer value, so each FontStyleType
			// needs an entry at that position.
			this.Font		 = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize, ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle, 
				System.Drawing.GraphicsUnit.Point);
			this.ForeColor   = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
		}

		[Category("AcQuity Style"), RefreshProperties(RefreshProperties.All)]
		public BackgroundStyleType ConsoleBackStyle
		{
			get
			{
				return consoleBackStyle;
			}
			set
			{
				consoleBackStyle = value;
				this.BackColor    = ConsoleStyles.GetColor(consoleBackStyle);
			}
		}

		[Category("AcQuity Style"), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FontStyleType ConsoleFontStyle
		{
			get
			{
				return consoleFontStyle;
			}
			set
			{
				consoleFontStyle = value;
				// While initializing, the font is built later by EndInit instead.
				if (!initializing)
					SetupFont();
			}
		}

		/// <summary>
		/// Always reports false; assigned values are discarded.
		/// </summary>
		public bool Exclusive
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		
		public bool Offline
		{
			get { return false; } set {}
		}
		#endregion
		#region Implementation of ISupportInitialize
		public void BeginInit()
		{
			initializing = true;
			// In the designer, Utilities.DemandLoad runs before any properties are assigned.
			if (this.DesignMode)
				Utilities.DemandLoad();
		}

		public void EndInit()
		{
			initializing = false;
			SetupFont();
		}
		#endregion

	}
}
