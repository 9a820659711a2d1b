/*
 * Combines a caption label and a maintenance counter into one control, and passes the counter's
 * value, threshold and units through its own properties. ShortMode sets a fixed layout: the
 * counter sits at the left and the caption sits just to its right, lined up with the counter's
 * inner counter area. ConsoleBackStyle and ConsoleFontStyle turn enum choices into colors and
 * fonts through ConsoleStyles. BeginInit and EndInit bracket initialization: font changes made in
 * between are held back, and EndInit builds the font once.
 */
namespace ElveZa
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	

    /// <summary>
    /// Summary description for PMIControl.
    /// </summary>
    public class PMIUserControl : System.Windows.Forms.UserControl, ICounterControl, IConsoleControl, ISupportInitialize
    {
        protected ConsoleLabel caption;
        /// <summary>
        /// Owns the value, threshold and units that CounterValue, Threshold and Units read and
        /// write.
        /// </summary>
        protected MaintenanceCounterControl counter;
        /// <summary>
        /// True from BeginInit until EndInit; while it is set, the ConsoleFontStyle setter skips
        /// SetupFont.
        /// </summary>
        private bool initializing = false;
        private FontStyleType consoleFontStyle = FontStyleType.Default;
        /// <summary>
        /// The starting value does not set BackColor, because only the ConsoleBackStyle setter
        /// calls GetColor.
        /// </summary>
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ButtonLightBlue;

        public PMIUserControl()
        {
			try
			{
				// Setup exceptions are logged and not rethrown, so construction still completes
				// even if some child controls were not set up.
				this.InitializeComponent();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
    
        #region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PMIUserControl));
            this.caption = new ElveZa.ConsoleLabel();
            this.counter = new ElveZa.MaintenanceCounterControl();
            ((ISupportInitialize)(this.caption)).BeginInit();
            ((ISupportInitialize)(this.counter)).BeginInit();
            this.SuspendLayout();
            // 
            // caption
            // 
            this.caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.caption.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
            this.caption.ConsoleFontStyle = ElveZa.FontStyleType.Subtle;
            this.caption.DecimalPlaces = -1;
            this.caption.Exclusive = false;
            resources.ApplyResources(this.caption, "caption");
            this.caption.ForeColor = System.Drawing.Color.SlateGray;
            this.caption.Name = "caption";
			this.caption.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.caption.Offline = false;
            this.caption.WordWrap = false;
            // 
            // counter
            // 
            this.counter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.counter.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
            this.counter.ConsoleFontStyle = ElveZa.FontStyleType.SubtleHandHover;
            this.counter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.counter.DecimalPlaces = ((System.Byte)(0));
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
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.Controls.Add(this.caption);
            this.Controls.Add(this.counter);
            this.Name = "PMIUserControl";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(this.caption)).EndInit();
            ((ISupportInitialize)(this.counter)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // ICounterControl support
		public UserControl CounterControl
		{
		  // Returns the control itself, so a host places the caption and counter together.
		  get {return this;}
        }

        // IConsoleControl support
        public virtual void UpdateControl() { }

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
		public void ShortMode(int width)
		{
            // Top|Left anchoring keeps the counter at a fixed point when Width changes below.
            counter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // Position counter control centered on the left
            counter.Location = new System.Drawing.Point(35, 0);
            // Position caption control immediately to the right of the counter control
            Point captionLocation = counter.Location;
            // Example: the counter at (35,0) with Width 60 and CounterY 8 puts the caption at
            // (95,8), with height CounterHeight.
            captionLocation.Y = counter.Location.Y + counter.CounterY;
            captionLocation.X += counter.Width;
            caption.Location = captionLocation;
            caption.Height = counter.CounterHeight;
            caption.TextAlign = ContentAlignment.MiddleLeft;

			// Adjust the size of the control to follow the size of the whole window 
            Width = width;
            Height = counter.Height;
	        // Going through the property also sets BackColor from the style.
	        ConsoleBackStyle = BackgroundStyleType.PanelBlue;
		}
		public string Caption
		{
			get { return caption.Text;}
		}
        
        public string Units
        {
            get { return counter.Units; }
        }

        public MaintenanceCounterControl InnerControl
        {
            get { return counter; }
        }

        #region Methods to support the counter interface

        private void SetupFont()
        {
            // Fonts is indexed by the enum's integer value, so each FontStyleType value needs an
            // entry at that index.
            Font = new Font(
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
                GraphicsUnit.Point);
            ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
		}

		[Category("AcQuity Style"), RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
		{
			get	{ return consoleBackStyle;	}
			set
			{
				consoleBackStyle = value;
				// Unlike the font, the color is applied at once, even during initialization.
				BackColor = ConsoleStyles.GetColor(consoleBackStyle);
			}
		}
		[Category("AcQuity Style"), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
		{
			get	{ return consoleFontStyle; }
			set
			{
				consoleFontStyle = value;
				if (!initializing)
					SetupFont();
			}
		}

        /// <summary>
        /// Exclusive and Offline always read false, and their setters throw the value away.
        /// </summary>
        public bool Exclusive
        {
            get { return false; }
            set { }
        }

        public bool Offline
        {
            get { return false; }
            set { }
        }


		// ISupportInitialize implementations
		public void BeginInit()
		{
			initializing = true;

			// Utilities.DemandLoad is called only when the control is hosted in design mode.
			if (DesignMode)
				Utilities.DemandLoad ();
		}

		public void EndInit()
		{
			initializing = false;
			// Clears the flag first, then applies the font from the last ConsoleFontStyle that was
			// set.
			SetupFont();
		}
        #endregion


    }
}
