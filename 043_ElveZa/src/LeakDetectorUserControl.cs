/*
 * A Windows Forms panel that shows one leak sensor's state and its enabled/disabled configuration,
 * read from an ILeakDetector at the position given by Index. The constructor loads the sensor
 * images from embedded resources, recolors the state images to the theme background, clips the
 * config LED to a mask region, and builds the delegates and localized strings that later methods
 * use. UpdateControl reads the state and config once and hands them to SetState, SetConfig and
 * SetLEDs, marshalling each call onto the UI thread with Invoke when needed. Clicking the config
 * label opens a two-option dialog, and its choice is sent back to the detector through
 * SetLeakDetectConfig. LeakDetector must be assigned before UpdateControl, because UpdateControl
 * and the Set methods call ld without a null check.
 */
namespace ElveZa 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.IO;
	using System.Drawing.Imaging;
	using ElveZa.Remote;

	/// <summary>
	/// Description for LeakDetectorUserControl.
	/// </summary>
	public class LeakDetectorUserControl:UserControl, IConsoleControl, ISupportInitialize
	{
		#region Declarations
		private System.Windows.Forms.ToolTip toolTipOnInstrName;
		protected System.Windows.Forms.PictureBox  stateLed;
		private const int CONFIGFORM_WIDTH = 250;
		protected System.Windows.Forms.PictureBox configLed;
		protected ElveZa.ConsoleLabel name;
		protected ElveZa.ConsoleLabel state;
		protected ElveZa.ConsoleLabel config;
		private Bitmap maskBmp;
		/// <summary>
		/// Region built by ConsoleStyles.GetRegion from maskBmp with Color.Black; the constructor
		/// assigns it to configLed.Region, so the config LED is drawn only inside that shape.
		/// </summary>
		private Region maskLEDRegion;
		/// <summary>
		/// The four state images pass through SetImageBackground when loaded; the two config images
		/// below are used exactly as loaded.
		/// </summary>
		private Bitmap leakSensor_NoLeakBmp;							// image background
		private Bitmap leakSensor_LeakBmp;								// image background
		private Bitmap leakSensor_LeakWarningBmp;						// image background
		private Bitmap leakSensor_NotPresBmp;							// image background
		private Bitmap leakSensor_enabledBmp;							// image background
		private Bitmap leakSensor_disabledBmp;							// image background
		

			
		protected ConsoleStatusLED statusLEDResource;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.IContainer components = null;

		#region	 Class attributes
		protected ILeakDetector ld;
		protected int index;
		protected string instrumentId;
		/// <summary>
		/// Last value SetConfig wrote to the config label. It starts at the enum's default, so
		/// SetConfig also checks for empty label text to make sure the first value is always
		/// written.
		/// </summary>
		private LeakDetectorConfig previousConfig;
		#endregion  //class attributes

		#region	 String resources
		private string leakDetected;
		private string noLeak;
		private string notPresent;
		private string disabled;
		private string enabled;
		#endregion //string resources
		#endregion	 //Declarations
		
		#region LeakDetectorUserControl() constructor/destructor
		public LeakDetectorUserControl() 
		{
			// Any failing step is logged and the constructor returns, leaving every field assigned
			// after that step null, including the Invoke delegates and the string resources.
			try
			{
				InitializeComponent();

				// Load special font
				Utilities.DemandLoad();
				statusLEDResource = new ConsoleStatusLED();
			

				Type t  = typeof(Utilities);
				string fullname = t.Assembly.FullName.ToString();

				System.Reflection.Assembly a = t.Assembly;


				// Get the status state LED's
				Stream str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_NotPres.gif");
				// GetManifestResourceStream returns null when the name does not match an embedded
				// resource, and building a Bitmap from it then throws into the catch below.
				leakSensor_NotPresBmp = SetImageBackground( new Bitmap(str));

				str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_Leak.gif");
				leakSensor_LeakBmp = SetImageBackground( new Bitmap(str));

				str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_LeakWarning.gif");
				leakSensor_LeakWarningBmp = SetImageBackground( new Bitmap(str));

				str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_NoLeak.gif");
				leakSensor_NoLeakBmp = SetImageBackground( new Bitmap(str));

				//get the config control state LED's
				str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_Enabled.gif");
				leakSensor_enabledBmp = new Bitmap(str);

		
				str = a.GetManifestResourceStream("ElveZa.Images.LeakSensor_Disabled.gif");
				leakSensor_disabledBmp = new Bitmap(str);

				// get the mask LED's
				str = a.GetManifestResourceStream("ElveZa.Images.BigMaskLED.gif");
				maskBmp = new Bitmap(str);
				maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
				// Only configLed is clipped; stateLed keeps its rectangular shape and relies on
				// the recolored background instead.
				configLed.Region = maskLEDRegion;

           
				// Change the background
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundThemeColor);


				// Delegate
				setStateDelegate = new SetStateDelegate(SetState);
				// Created once here and reused by the Name setter and UpdateControl whenever they
				// must marshal a call onto the UI thread.
				setStateLedDelegate = new SetStateLedDelegate(SetLEDs);
				setConfigDelegate = new SetConfigDelegate(SetConfig);
				setNameDelegate = new SetNameDelegate(SetName);

				// String resources
				leakDetected = Resources.GetString("LeakDetector_LeakDetected");
				noLeak = Resources.GetString("LeakDetector_NoLeak");
				notPresent = Resources.GetString("LeakDetector_NotPresent");
				disabled = Resources.GetString("LeakDetector_Disabled");
				enabled = Resources.GetString("LeakDetector_Enabled");
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				return;
			}
		}
		#endregion
		/// <summary>
		/// Copies img, then redraws the original onto the copy through a color remap that swaps the
		/// color of pixel (0,0) for the theme background color. Every pixel that has the corner
		/// color is replaced, not only the border: if the corner is white, white pixels inside the
		/// image also become the theme color. The original image is not changed.
		/// </summary>
		private System.Drawing.Bitmap SetImageBackground(Image img)
		{
			// This method sets the background pixel to the theme color 
			// of the active console

			Bitmap MyBmp = new Bitmap(img);

			// Get the image attributes and replace the 2nd bitmap 
			// background color with the bitmap 1 background color

			ImageAttributes atrb = new ImageAttributes();

			ColorMap[] map = new ColorMap[1];
			for ( int i = 0; i < map.Length; i++)
				map[i] = new ColorMap();

			// Get the image background color
			map[0].OldColor = MyBmp.GetPixel(0, 0);
			map[0].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.BackgroundThemeColor);

			// Create a new image attributes
			atrb.SetRemapTable(map);

			// Redraw the image with the new attribute
			Graphics g = Graphics.FromImage(MyBmp);
			g.DrawImage(img, 
				new Rectangle(0, 0, MyBmp.Width, MyBmp.Height),
				0,
				0,
				MyBmp.Width,
				MyBmp.Height,
				GraphicsUnit.Pixel,
				atrb);

			return MyBmp;
			
		}

		#region LeakDetectorUserControl() constructor/destructor 

		#region	void Dispose( bool disposing )
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion			   
		#endregion	//LeakDetectorUserControl() constructor/destructor
        
		#region	 Class methods

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.LeakDetectorUserControl));
			this.stateLed = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.config = new ElveZa.ConsoleLabel();
			this.configLed = new System.Windows.Forms.PictureBox();
			this.state = new ElveZa.ConsoleLabel();
			this.name = new ElveZa.ConsoleLabel();
			this.toolTipOnInstrName = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.stateLed)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.config)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.configLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.state)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name)).BeginInit();
			this.SuspendLayout();
			// 
			// stateLed
			// 
			resources.ApplyResources(this.stateLed, "stateLed");
			this.stateLed.Name = "stateLed";
			this.stateLed.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.config);
			this.groupBox1.Controls.Add(this.configLed);
			this.groupBox1.Controls.Add(this.state);
			this.groupBox1.Controls.Add(this.name);
			this.groupBox1.Controls.Add(this.stateLed);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// config
			// 
			this.config.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.config.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackgroundThemeColor;
			this.config.ConsoleFontStyle = ElveZa.FontStyleType.FontRegular;
			this.config.Cursor = System.Windows.Forms.Cursors.Hand;
			this.config.DecimalPlaces = -1;
			this.config.Exclusive = false;
			resources.ApplyResources(this.config, "config");
			this.config.ForeColor = System.Drawing.Color.Blue;
			this.config.Name = "config";
			this.config.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumericFormatText;
			this.config.Offline = false;
			this.config.WordWrap = false;
			this.config.Click += new System.EventHandler(this.config_Click);
			// 
			// configLed
			// 
			resources.ApplyResources(this.configLed, "configLed");
			this.configLed.Name = "configLed";
			this.configLed.TabStop = false;
			// 
			// state
			// 
			this.state.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.state.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackgroundThemeColor;
			this.state.ConsoleFontStyle = ElveZa.FontStyleType.FontBold;
			this.state.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.state.DecimalPlaces = -1;
			this.state.Exclusive = false;
			resources.ApplyResources(this.state, "state");
			this.state.ForeColor = System.Drawing.Color.Navy;
			this.state.Name = "state";
			this.state.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumericFormatText;
			this.state.Offline = false;
			this.state.WordWrap = false;
			// 
			// name
			// 
			this.name.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.name.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackgroundThemeColor;
			this.name.ConsoleFontStyle = ElveZa.FontStyleType.FontBigBold;
			this.name.DecimalPlaces = -1;
			this.name.Exclusive = false;
			resources.ApplyResources(this.name, "name");
			this.name.ForeColor = System.Drawing.Color.SlateGray;
			this.name.Name = "name";
			this.name.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumericFormatText;
			this.name.Offline = false;
			this.name.WordWrap = false;
			// 
			// LeakDetectorUserControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.groupBox1);
			this.Name = "LeakDetectorUserControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.stateLed)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.config)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.configLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.state)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		
		#region IConsoleControl members

		#region Properties
		[
			Category("AcQuity Style"),
			RefreshProperties(System.ComponentModel.RefreshProperties.All)
		]
		public ElveZa.BackgroundStyleType ConsoleBackStyle
		{
			// The setter also recomputes BackColor, so assigning a style repaints the control in
			// that theme color.
			get { return consoleBackStyle;}
			set 
			{
				consoleBackStyle = value;
				this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
			}
		}

		
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Category("AcQuity Style"),
			RefreshProperties(System.ComponentModel.RefreshProperties.All)
		]
		public ElveZa.FontStyleType ConsoleFontStyle
		{
			// Only stored; nothing in this control reads it to change fonts.
			get { return consoleFontStyle;}
			set 
			{
				consoleFontStyle = value;
			}
		}

			   
		private FontStyleType consoleFontStyle = default(FontStyleType);
		private BackgroundStyleType consoleBackStyle = default(BackgroundStyleType);

		
		
		public bool Exclusive
		{
			// Always reports false, and the setter discards the value; the same holds for Offline.
			get { return false;}
			set {}
		}

		public bool Offline
		{
			get { return false;}
			set {}
		}

		#endregion
				
		#endregion

		

		
		#region void BeginInit()
		public void BeginInit()
		{
			// At design time this loads what DemandLoad provides; at run time the constructor
			// already calls it.
			if( this.DesignMode )
			{							  
				//it is running in VS.NET
				ElveZa.Utilities.DemandLoad();
			}
		}
		#endregion void BeginInit()																	

		#region void EndInit()
		public void EndInit()
		{
		}
		#endregion void EndInit()


		#region LeakDetectorControl property

		public System.Windows.Forms.UserControl LeakDetectorControl
		{
			get {return this;}
		}
		#endregion

		#region Name property
		// the Name property
		public string Name
		{
			get { return name.Text;}
				
			// Hides Control.Name. Any assignment made through a LeakDetectorUserControl reference,
			// including the designer's this.Name line, sets the label text. Off the UI thread the
			// value is marshalled only if the handle exists; otherwise it is dropped.
			set 
			{
				if (name.InvokeRequired)
				{
					if (this.IsHandleCreated)
					{
						name.Invoke(this.setNameDelegate, new object[] {value});	
					}
				}
				else
				{
					SetName(value);
				}
			}
		}
		#endregion

		#region Index property
		public int Index
		{
			get{return index;}
			set{index = value;}
		}
		#endregion

		#region InstrumentId property
		public string InstrumentId
		{
			get{return instrumentId;}
			set
			{
				instrumentId = value;
				// The instrument id appears as a tooltip on the name label, not as text.
				toolTipOnInstrName.SetToolTip(name,instrumentId);
			}
		}
		#endregion

		#region LeakDetector property
		public ILeakDetector LeakDetector
		{
			get{return ld;}
			set{ld = value;}
		}
		#endregion

		#region UpdateControl()
		/// <summary>
		/// Reads state and config once, so all three updates start from the same snapshot. Each
		/// Invoke blocks until the UI thread runs the delegate. When the handle is not yet created,
		/// updates requested from another thread are skipped.
		/// </summary>
		public void  UpdateControl()
		{
			// Variables
			LeakDetectorState  tempState;
			LeakDetectorConfig tempConfig;
            
			// Get the current data  from the current index
			tempState = ld.State(Index);
			tempConfig = ld.Config(Index);

			// Call delegate procedures due to the multithreading issue
				
			if (state.InvokeRequired)
			{
				if (this.IsHandleCreated)
				{
					state.Invoke(this.setStateDelegate, new object[] {tempState});
				}
			}
			else
			{
				SetState(tempState);
			}

				
	
			if (config.InvokeRequired)
			{
				if (this.IsHandleCreated)
				{
					config.Invoke(this.setConfigDelegate, new object[] {tempConfig});
				}
			}
			else
			{
				SetConfig(tempConfig);
			}

			
			if (stateLed.InvokeRequired)
			{
				if (this.IsHandleCreated)
				{
					stateLed.Invoke(this.setStateLedDelegate, new object[] {tempState});
				}
			}
			else
			{
				SetLEDs(tempState);
			}
		}
		#endregion

		#region void SetLeakDetectConfig(Bool enable)
		/// <summary>
		/// Does nothing when no detector is set or the sensor reports NotPresent; NotInitialized
		/// still lets the config be sent.
		/// </summary>
		public void SetLeakDetectConfig(Boolean enable)
		{
			// Set The config mode on the leak detector
			if (ld != null)
				if  (ld.State(Index) != LeakDetectorState.LeakDetectorStateNotPresent)
				{ ld.EnableConfig(enable, Index);}
		}
		#endregion

		#region void SetLEDs(LeakDetectorState state)
		/// <summary>
		/// The argument is not read. The images come from fresh ld.State and ld.Config calls, so
		/// they follow the detector's current values rather than the snapshot UpdateControl passed
		/// in.
		/// </summary>
		private void SetLEDs(LeakDetectorState state)
		{
			switch (ld.State(Index))
			{
				case (LeakDetectorState.LeakDetectorStateDetected):
					 // A detected leak shows the leak image when the config is enabled and the
					 // warning image when it is disabled; any other config value leaves the
					 // previous image in place.
					 if (ld.Config(Index)== LeakDetectorConfig.LeakDetectorConfigEnabled)
						stateLed.Image = leakSensor_LeakBmp;
					else if (ld.Config(Index)== LeakDetectorConfig.LeakDetectorConfigDisabled)
						stateLed.Image = leakSensor_LeakWarningBmp;
					break;
				case (LeakDetectorState.LeakDetectorStateNone):
					stateLed.Image = leakSensor_NoLeakBmp;
					break;
				// NotInitialized and NotPresent share one image. State values not listed here
				// leave stateLed unchanged.
				case (LeakDetectorState.LeakDetectorStateNotInitialized):
					stateLed.Image = leakSensor_NotPresBmp;
					break;
				case (LeakDetectorState.LeakDetectorStateNotPresent):
					stateLed.Image = leakSensor_NotPresBmp;
					break;
			}

			switch (ld.Config(Index))
			{
				case (LeakDetectorConfig.LeakDetectorConfigDisabled):
					configLed.Image = leakSensor_disabledBmp;
					break;
				case (LeakDetectorConfig.LeakDetectorConfigEnabled):
					configLed.Image = leakSensor_enabledBmp;
					break;
			}
		}
		#endregion
	    
		#region	void SetState(LeakDetectorState value)
		/// <summary>
		/// The config label stays clickable whenever a sensor reports Detected or None. For
		/// NotInitialized or NotPresent it is clickable only if the detector still reports the
		/// config as Enabled. Values not listed change neither the text nor the label's enabled
		/// state.
		/// </summary>
		private void SetState(LeakDetectorState value)
		{
			switch(value)
			{
				case (LeakDetectorState.LeakDetectorStateDetected):
					state.Text = leakDetected;
					config.Enabled = true;
					break;
				case (LeakDetectorState.LeakDetectorStateNone):
					state.Text = noLeak;
					config.Enabled = true;
					break;
				case (LeakDetectorState.LeakDetectorStateNotInitialized):
					state.Text = notPresent;
					// Set the config only if the leakdetector is connected
					if (ld.Config(Index) == LeakDetectorConfig.LeakDetectorConfigEnabled)
						config.Enabled = true;
					else
						config.Enabled = false;
					break;
				case (LeakDetectorState.LeakDetectorStateNotPresent):
					state.Text = notPresent;
					// Set the config only if the leakdetector is connected
					if (ld.Config(Index) == LeakDetectorConfig.LeakDetectorConfigEnabled)
						config.Enabled = true;
					else
						config.Enabled = false;
					break;
			}

		}
		#endregion

		#region void SetConfig(LeakDetectorConfig value)
		private void SetConfig(LeakDetectorConfig value)
		{
			// Rewrites the label only when it is empty or the value changed. For example, Enabled
			// followed by Enabled writes once, and a later Disabled writes again.
			if (config.Text == "" || previousConfig != value)
			{
				switch(value)
				{
					case (LeakDetectorConfig.LeakDetectorConfigDisabled):
						config.Text = disabled;
						previousConfig = LeakDetectorConfig.LeakDetectorConfigDisabled;
						break;
					case (LeakDetectorConfig.LeakDetectorConfigEnabled):
						config.Text = enabled;
						previousConfig = LeakDetectorConfig.LeakDetectorConfigEnabled;
						break;
				}
			}
		}
		#endregion
	    
		#region void SetName(string value)
		private void SetName(string value)
		{
			// Set name with value
			name.Text = value;
		}
		#endregion
       
		#region private void config_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Setting 0 selects the Enabled option and 1 selects Disabled. The current choice is found
		/// by comparing the label text with the freshly loaded resource string.
		/// </summary>
		private void config_Click(object sender, System.EventArgs e)
		{
			// Display the configuration form
			RadioParameterForm configForm = new RadioParameterForm(String.Empty, String.Empty);
			configForm.Text	  = Resources.GetString("LeakSensor");
			configForm.Prompt = Resources.GetString("LeakDetector_Configuration");
			configForm.Option1	  = Resources.GetString("LeakDetector_Enabled");
			configForm.Option2	  = Resources.GetString("LeakDetector_Disabled");
			configForm.Width = CONFIGFORM_WIDTH;

			// Determine the option to be displayed thru the control's text property
			if (config.Text == Resources.GetString("LeakDetector_Enabled"))
				configForm.Setting = 0;
			else
				configForm.Setting = 1;

			// Display if no errors
			if (configForm.ShowDialog() == DialogResult.OK)
			{
				// Set the Leak Detector Config
				SetLeakDetectConfig(!Convert.ToBoolean(configForm.Setting));
			}
		}
		#endregion

		#region  Delegates
		/// <summary>
		/// Signatures match SetConfig, SetName, SetState and SetLEDs, so Invoke can call those
		/// methods with a single boxed argument.
		/// </summary>
		private delegate void SetConfigDelegate(ElveZa.Remote.LeakDetectorConfig config);
		private delegate void SetNameDelegate(string name);
		private delegate void SetStateDelegate(ElveZa.Remote.LeakDetectorState state);
		private delegate void SetStateLedDelegate(ElveZa.Remote.LeakDetectorState state);

		/// <summary>
		/// Null until the constructor assigns them; if the constructor fails earlier, a marshalled
		/// Invoke would receive a null delegate.
		/// </summary>
		private SetStateDelegate setStateDelegate = null;
        private SetStateLedDelegate setStateLedDelegate = null;
		private SetConfigDelegate setConfigDelegate = null;
		private SetNameDelegate setNameDelegate = null;
		#endregion
		#endregion	//Class methods
	}
}
