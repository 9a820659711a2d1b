/*
 * Provides WinForms status displays: a labeled system status LED chosen from an image list, a
 * single LED control that maps English state names, LED.Mode values and ranks to embedded GIF
 * bitmaps, a per-module settings object that persists an enabled flag and a position in an XML
 * settings file, and a base control for instrument pictures with tiny LED indicators, tooltips,
 * highlighting and scaling. Both LED controls clip their picture boxes to a region built from a
 * mask image with black as the key color. InstrumentImage depends on a derived class to create
 * pictureBox, leds and bitmap and then call InitializeBase before LED states, Rescale or
 * FinalUpdate are used. StatusControlPanelSettings loads in its constructor and writes both values
 * back whenever either property is set.
 */
namespace ElveZa
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    #region SystemStatusControl

    /// <summary>
    /// A 20x20 LED picture box beside a bold "System Status" label; the LED picture is chosen by
    /// index from imageList1 through the Light property.
    /// </summary>
    public class SystemStatusControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Clipped by the constructor to maskLEDRegion; Light replaces its Image.
        /// </summary>
        private System.Windows.Forms.PictureBox led;
        private ConsoleLabel label;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Kept as a field because it stays assigned to led.Region for the control's lifetime.
        /// </summary>
        private System.Drawing.Region maskLEDRegion;

        /// <summary>
        /// The components container owns imageList1, which was created with it, so disposing the
        /// container releases the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup; the key names at image list indexes 0 to 9 are what LEDImage
        /// values select through LedBitmap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStatusControl));
            this.led = new System.Windows.Forms.PictureBox();
            this.label = new ConsoleLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label)).BeginInit();
            this.SuspendLayout();
            // 
            // led
            // 
            this.led.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.led.Image = ((System.Drawing.Image)(resources.GetObject("led.Image")));
            this.led.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.led.Location = new System.Drawing.Point(0, 0);
            this.led.Name = "led";
            this.led.Size = new System.Drawing.Size(20, 20);
            this.led.TabIndex = 90;
            this.led.TabStop = false;
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.label.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelColor;
            this.label.ConsoleFontStyle = ElveZa.FontStyleType.SystemStatus;
            this.label.DecimalPlaces = -1;
            this.label.Exclusive = false;
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label.ForeColor = System.Drawing.Color.SlateGray;
            this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label.Location = new System.Drawing.Point(22, 0);
            this.label.Name = "label";
            this.label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.label.Offline = false;
            this.label.Size = new System.Drawing.Size(186, 20);
            this.label.TabIndex = 89;
            this.label.Text = "System Status";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.WordWrap = false;

            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "BigMaskLED.gif");
            this.imageList1.Images.SetKeyName(1, "BigOffLED.gif");
            this.imageList1.Images.SetKeyName(2, "BigGreenLED.gif");
            this.imageList1.Images.SetKeyName(3, "BigGreenFlashingLED.gif");
            this.imageList1.Images.SetKeyName(4, "SimGreenLED.gif");
            this.imageList1.Images.SetKeyName(5, "BigYellowLED.gif");
            this.imageList1.Images.SetKeyName(6, "SimYellowLED.gif");
            this.imageList1.Images.SetKeyName(7, "BigRedLED.gif");
            this.imageList1.Images.SetKeyName(8, "BigRedFlashingLED.gif");
            this.imageList1.Images.SetKeyName(9, "BigRedGreenFlashingLED.gif");
            // 
            // SystemStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.led);
            this.Controls.Add(this.label);
            this.Name = "SystemStatusControl";
            this.Size = new System.Drawing.Size(208, 20);
            ((System.ComponentModel.ISupportInitialize)(this.led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Values double as image list indexes: Green = 2 picks "BigGreenLED.gif" and GreenDiag = 4
        /// picks "SimGreenLED.gif". Only Mask through RedGreenFlashing (0 to 9) line up with the
        /// ten keyed images; Last is 10 and the names after it continue from 11.
        /// </summary>
        public enum LEDImage
        {
            Mask = 0,
            Off,
            Green,
            GreenFlashing,
            GreenDiag,
            Yellow,
            YellowDiag,
            Red,
            RedFlashing,
            RedGreenFlashing,
            Last,
            Automationkey, MimicAutomationActive, MimicAutomationError, MimicAutomationOffline, MimicAutomationOnline, MimicAutomationStandby,
            AutomationEnabled, AutomationRunning, Blue, Error, GreenLed, GreenLedDim, GreenLedFlash, GreenLedFlashDim,
            Orange, RedLed, SimulationMode, SimulationRunning, StateAlarm, YellowGreen,
        }

        private System.ComponentModel.IContainer components = null;
        private SystemStatusControl.LEDImage style = SystemStatusControl.LEDImage.Off;

        /// <summary>
        /// Image 0 is the mask: the region computed from it with black as the key color becomes
        /// led.Region, so the picture box is clipped to it, and the LED then starts as Off.
        /// </summary>
        public SystemStatusControl()
        {
            InitializeComponent();

            System.Reflection.Assembly myAssembly = this.GetType().Assembly;

            System.Drawing.Bitmap maskLEDBitmap = new System.Drawing.Bitmap(this.imageList1.Images[0]);
            this.maskLEDRegion = ConsoleStyles.GetRegion(maskLEDBitmap, System.Drawing.Color.Black, true);

            this.led.Region = this.maskLEDRegion;
            this.Light = SystemStatusControl.LEDImage.Off;
        }

        /// <summary>
        /// Indexes the image list by the enum's numeric value, so the value must be below the
        /// list's image count; the ImageList collection throws for an index outside it.
        /// </summary>
        public System.Drawing.Bitmap LedBitmap(SystemStatusControl.LEDImage led)
        {
            return (System.Drawing.Bitmap)this.imageList1.Images[(int)led];
        }

        public SystemStatusControl.LEDImage Light
        {
            get
            {
                return this.style;
            }
            set
            {
                // style changes only when the fetched bitmap differs by reference from the one
                // shown, so the getter returns the last value that actually changed the image.
                System.Drawing.Bitmap b = this.LedBitmap(value);
                if (b != this.led.Image)
                {
                    this.style = value;
                    this.led.Image = b;
                }
            }
        }

        public System.Windows.Forms.PictureBox Led
        {
            get
            {
                return this.led;
            }
        }

        public ConsoleLabel LabelControl
        {
            get
            {
                return this.label;
            }
        }

        /// <summary>
        /// Passes straight through to the inner ConsoleLabel's Text.
        /// </summary>
        public string Label
        {
            get
            {
                return this.label.Text;
            }
            set
            {
                this.label.Text = value;
            }
        }
    }

    ///<summary>
    /// Base class for a uniquely identified LED which:
    ///   can map itself to an image
    ///   can map its image back to its unique name
    ///</summary>
    public class ConsoleStatusLED : System.Windows.Forms.UserControl, ISupportInitialize
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Last value given to Mode; Off until then.
        /// </summary>
        private LED.Mode mode = LED.Mode.Off;
        /// <summary>
        /// Maps each English state name to an LED entry; null until the first lookup fills it
        /// through LoadBitmaps, once per instance.
        /// </summary>
        private System.Collections.Hashtable ledArray = null;
        /// <summary>
        /// Lock object that guards the one-time fill of ledArray.
        /// </summary>
        private System.Object safe = new System.Object();

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fetching the Mask bitmap triggers LoadBitmaps, the mask's black pixels become the
        /// picture box region, and the Off image is shown. Any failure, such as a missing manifest
        /// resource, is logged and leaves the control without an image or clipping.
        /// </summary>
        public ConsoleStatusLED()
        {
            try
            {
                InitializeComponent();
                Bitmap maskImage = LEDBitmap(LED.Mode.Mask);
                this.pictureBox1.Region = GetRegion(maskImage, Color.Black);
                this.pictureBox1.Image = this.LEDBitmap(LED.Mode.Off);
            }
            catch (Exception x)
            {
                TraceLog.WriteException(x);
            }
        }
        /// <summary>
        /// Builds the table on the first call only; the null check inside the lock means concurrent
        /// first callers load it once. Ranks give an ordering: Off 0, Green 1, Green Flashing 2,
        /// Yellow 3, Red 4, Red Flashing 5, Visual Identify 6 and Mask 99. The keys are the English
        /// names that every lookup and string match in this class uses.
        /// </summary>
        private void LoadBitmaps()
        {
            System.IO.Stream stream;
            System.Reflection.Assembly assembly;

            lock (safe)
            {
                if (this.ledArray == null)
                {
                    this.ledArray = new System.Collections.Hashtable();

                    assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    // Names are the namespace-qualified manifest names of GIFs embedded in this
                    // assembly.
                    stream = assembly.GetManifestResourceStream("ElveZa.Images.OffLED.gif");
                    this.ledArray.Add("Off", new LED(LED.Mode.Off, new System.Drawing.Bitmap(stream), 0));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.GreenLED.gif");
                    this.ledArray.Add("Green", new LED(LED.Mode.Green, new System.Drawing.Bitmap(stream), 1));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.GreenFlashingLED.gif");
                    this.ledArray.Add("Green Flashing", new LED(LED.Mode.FlashingGreen, new System.Drawing.Bitmap(stream), 2));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.YellowLED.gif");
                    this.ledArray.Add("Yellow", new LED(LED.Mode.Yellow, new System.Drawing.Bitmap(stream), 3));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.RedLED.gif");
                    this.ledArray.Add("Red", new LED(LED.Mode.Red, new System.Drawing.Bitmap(stream), 4));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.RedFlashingLED.gif");
                    this.ledArray.Add("Red Flashing", new LED(LED.Mode.FlashingRed, new System.Drawing.Bitmap(stream), 5));

                    stream = assembly.GetManifestResourceStream("ElveZa.Images.RedGreenFlashingLED.gif");
                    this.ledArray.Add("Visual Identify", new LED(LED.Mode.VisualID, new System.Drawing.Bitmap(stream), 6));

                    System.IO.Stream maskStream = assembly.GetManifestResourceStream("ElveZa.Images.MaskLED.gif");
                    // The mask is stored like the display states so LEDBitmap(LED.Mode.Mask) can
                    // find it; rank 99 sets it apart from them.
                    this.ledArray.Add("Mask", new LED(LED.Mode.Mask, new System.Drawing.Bitmap(maskStream), 99));
                }
            }
        }
        /// <summary>
        /// Goes from mode to English key through ModeToString, then from key to LED. A mode with no
        /// entry, e.g. LED.Mode.Max, makes ModeToString answer "Off", so the Off bitmap is
        /// returned. Alias names such as LED.Mode.STANDBY equal FlashingGreen and resolve to "Green
        /// Flashing". The result is the Bitmap held in the table, the same instance on every call.
        /// </summary>
        public System.Drawing.Bitmap LEDBitmap(LED.Mode m)
        {
            System.Drawing.Bitmap ret = null;

            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                string s = ModeToString(m);
                LED led = this.ledArray[s] as LED;
                if (null != led)
                    ret = led.bitmap;
            }
            return ret;
        }
        /// <summary>
        /// Exact, case-sensitive key lookup: "Green" finds an entry, "green" returns null. The key
        /// must not be null, because the Hashtable indexer throws for a null key.
        /// </summary>
        public System.Drawing.Bitmap LEDBitmap(string s)
        {
            System.Drawing.Bitmap ret = null;

            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                LED led = this.ledArray[s] as LED;
                if (null != led)
                    ret = led.bitmap;
            }
            return ret;
        }
        /// <summary>
        /// The setter stores the mode before looking up its bitmap, so the mode stays updated even
        /// if the lookup throws and the exception is swallowed. Setting the same mode twice does
        /// not reassign the image, because the cached bitmap is the same reference.
        /// </summary>
        public LED.Mode Mode
        {
            set
            {
                try
                {
                    this.mode = value;
                    Bitmap ledBitmap = this.LEDBitmap(this.mode);
                    if (this.pictureBox1.Image != ledBitmap)
                        this.pictureBox1.Image = ledBitmap;
                }
                catch (System.Exception)
                {
                }

            }
            get
            {
                return this.mode;
            }
        }
        ///<summary>
        /// Checks whether a state string matches a key, either directly or
        /// through the localized "LedState_" resource text for that key.
        ///</summary>
        private bool StringMatchesKey(string s, string key)
        {
            // A null or empty string never matches any key.
            bool bRet = false;
            if (string.IsNullOrEmpty(s))
                return bRet;
            // A direct match on the English key wins before any resource text is consulted.
            if (s == key)
                return true;

            // special cases that match unheard of real textual names
            if (key == "Mask" || key == "Visual Identify")
                return bRet;

            // Stays null when the resource lookup is skipped or throws, and a non-empty s can
            // never equal null.
            string resKey = null;
            try
            {
                string val = "";
                // Maps the two keys that contain spaces to their resource-name forms: "Green
                // Flashing" gives "LedState_FlashingGreen" and "Red Flashing" gives
                // "LedState_FlashingRed", while "Yellow" gives "LedState_Yellow".
                switch (key)
                {
                    case "Green Flashing":
                        val = "FlashingGreen";
                        break;
                    case "Red Flashing":
                        val = "FlashingRed";
                        break;
                    default:
                        val = key;
                        break;
                }
                // With the keys LoadBitmaps adds, every key that reaches this point passes the
                // test, so a localized lookup is made for Off, Green, Green Flashing, Yellow, Red
                // and Red Flashing.
                if (key == val || key == "Green Flashing" || key == "Red Flashing" || key == "Green" || key == "Off" || key == "Red" || key == "Yellow")
                    resKey = ElveZa.Resources.GetString("LedState_" + val);
            }
            catch (System.Exception)
            {
            }
            bRet = s == resKey;
            return bRet;
        }
        /// <summary>
        /// Walks the table's keys in Hashtable enumeration order and returns the mode of the first
        /// key that s matches, directly or through localized text. Null, empty or unmatched text
        /// yields Off. Example: "Red Flashing" gives FlashingRed, while "RedFlashing" gives Off
        /// unless that is the localized text.
        /// </summary>
        public LED.Mode StringToMode(string s)
        {
            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                LED led;
                foreach (string key in this.ledArray.Keys)
                {
                    if (StringMatchesKey(s, key))
                    {
                        led = this.ledArray[key] as LED;
                        if (null != led)
                            return led.mode;
                    }
                }
            }
            return LED.Mode.Off;
        }
        ///<summary>
        /// Pass a string like "Green" and get back the Mode enum.
        /// Also returns a rank where Off=0, Mask=99
        ///</summary>
        public LED.Mode StringToMode(string s, out int rank)
        {
            // rank stays 0 when nothing matches, which is the same pair of Off and 0 that a real
            // "Off" yields.
            rank = 0;

            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                LED led;
                foreach (string key in this.ledArray.Keys)
                {
                    if (StringMatchesKey(s, key))
                    {
                        led = this.ledArray[key] as LED;
                        if (null != led)
                        {
                            rank = led.rank;
                            return led.mode;
                        }
                    }
                }
            }
            return LED.Mode.Off;
        }

        ///<summary>
        /// Pass a LED.Mode and get back an English string, else "Off"
        ///</summary>
        public string ModeToString(LED.Mode m)
        {
            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                LED led;
                foreach (System.Collections.DictionaryEntry entry in this.ledArray)
                {
                    led = entry.Value as LED;
                    if (null != led)
                    {
                        if (led.mode == m)
                            return (string)entry.Key;
                    }
                }
            }
            return "Off";
        }
        /// <summary>
        /// Same scan, also reporting the entry's rank: Yellow gives "Yellow" with rank 3, and the
        /// "Off" fallback leaves rank at 0.
        /// </summary>
        public string ModeToString(LED.Mode m, out int rank)
        {
            rank = 0;

            this.LoadBitmaps();
            if (null != this.ledArray)
            {
                LED led;
                foreach (System.Collections.DictionaryEntry entry in this.ledArray)
                {
                    led = entry.Value as LED;
                    if (null != led)
                    {
                        if (led.mode == m)
                        {
                            rank = led.rank;
                            return (string)entry.Key;
                        }
                    }
                }
            }
            return "Off";
        }
        /// <summary>
        /// Scans row by row and unions a 1x1 rectangle for every pixel equal to the color's RGB at
        /// full alpha, so transparent pixels never match. A 12x12 mask with 80 black pixels yields
        /// the union of 80 unit squares, and an image with no matching pixel yields an empty
        /// region.
        /// </summary>
        private System.Drawing.Region GetRegion(System.Drawing.Bitmap _img, System.Drawing.Color color)
        {
            // Rebuilding from R, G and B drops the source alpha and any known-color naming, so the
            // comparison works against the plain ARGB values that GetPixel returns.
            System.Drawing.Color color1 = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
            Region localRegion = new System.Drawing.Region();
            localRegion.MakeEmpty();
            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, 1, 1);

            for (int i = 0; i < _img.Height; ++i)
            {
                for (int j = 0; j < _img.Width; ++j)
                {
                    if (_img.GetPixel(j, i) == color1)
                    {
                        rectangle.X = j;
                        rectangle.Y = i;
                        localRegion.Union(rectangle);
                    }
                }
            }
            return localRegion;
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Both ISupportInitialize members are no-ops, so a designer's BeginInit/EndInit pair
        /// defers nothing.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        /// <summary>
        /// Raises this control's own Click with the picture box's event arguments.
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            this.OnClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup placing a 100x50 picture box at the origin.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Name = "UserControl1";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    ///<summary>
    /// Class to associate an English string, an LED image, and a LED.Mode enum in a list.
    ///</summary>
    public class LED
    {
        public Mode mode;
        /// <summary>
        /// The same Bitmap instance is handed out by ConsoleStatusLED.LEDBitmap.
        /// </summary>
        public System.Drawing.Bitmap bitmap;
        /// <summary>
        /// Ordering value from LoadBitmaps, from 0 for Off up to 99 for Mask.
        /// </summary>
        public int rank;

        private LED()
        {
            this.mode = Mode.Off;
            this.bitmap = null;
            this.rank = 0;
        }
        public LED(Mode m, System.Drawing.Bitmap b, int r)
        {
            this.mode = m;
            this.bitmap = b;
            this.rank = r;
        }

        /// <summary>
        /// Off through Mask are 0 to 7 and Max is 8. Every later name is an alias that shares one
        /// of those numbers, so Enum.Parse of "STANDBY" gives FlashingGreen and comparisons treat
        /// aliases as equal. Enum.ToString on such a value may return any of its names, whereas
        /// ConsoleStatusLED.ModeToString always returns the table key.
        /// </summary>
        public enum Mode
        {
            Off,
            Green,
            FlashingGreen,
            Red,
            FlashingRed,
            VisualID,
            Yellow,
            Mask,
            Max,
            // Other names the MS plug-in (073) gives these modes (the status "case" each one stands under).
            On = Green, OPERATE = Green, GreenSolid = Green, GreenSteady = Green,
            Blinking = FlashingGreen, FastBlinkGreen = FlashingGreen, Flash_Green = FlashingGreen, GreenFlash = FlashingGreen,
            GreenFlashing = FlashingGreen, Green_Flashing = FlashingGreen, STANDBY = FlashingGreen,
            ERROR = Red, Fault = Red, RedSolid = Red, RedSteady = Red,
            DIALOG = FlashingRed, FastBlinkRed = FlashingRed, Flash_Red = FlashingRed, FlashingFault = FlashingRed,
            RedFlash = FlashingRed, RedFlashing = FlashingRed, Red_Flashing = FlashingRed,
            Blue = VisualID, IDENTIFY = VisualID, Identify = VisualID, VisualId = VisualID, VisualIdentification = VisualID,
            VisualIdentify = VisualID, Visual_Identify = VisualID,
            AmberSolid = Yellow, PAUSED = Yellow, Standby = Yellow, YellowSteady = Yellow,
            OFF = Off, Inactive = Off, Normal = Off, Read = Off
        };
    }
    #endregion

    #region StatusControlPanel

    /// <summary>
    /// Holds one module's enabled flag and display position, stored under the current system's name
    /// in the shared XML settings file.
    /// </summary>
    public class StatusControlPanelSettings
    {
        /// <summary>
        /// Sanitized module name, used as one element of the settings path.
        /// </summary>
        private string moduleName;

        #region members

        private bool enabled = true;
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
                // Each set rewrites both values, so setting Enabled also persists the current
                // Position.
                Save();
            }
        }
        /// <summary>
        /// Used when nothing is saved yet and no default position was given.
        /// </summary>
        private int position = 999;
        public int Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
                Save();
            }
        }

        #endregion

        /// <summary>
        /// Spaces and '#' become underscores so the name fits the settings path: "Pump #2" becomes
        /// "Pump__2". A null name throws on Replace before Load runs.
        /// </summary>
        public StatusControlPanelSettings(string longModuleName)
        {
            this.moduleName = longModuleName.Replace(" ", "_");
            this.moduleName = this.moduleName.Replace("#", "_");
            Load();
        }

        // This constructor allows the programmer to specify a default position that will only be used if the
        // saved position can't be determined. This is useful when adding a new module to the instrument and the
        // programmer requires the new module to be placed in a specific order between other modules.
        public StatusControlPanelSettings(string longModuleName, int defaultPosition)
        {
            this.moduleName = longModuleName.Replace(" ", "_");
            this.moduleName = this.moduleName.Replace("#", "_");
            // Set before Load so it serves as the fallback read value and, when nothing is stored
            // yet, is written out.
            position = defaultPosition;
            Load();
        }

        /// <summary>
        /// Reads both values using the current fields as defaults and then saves, so the defaults
        /// are persisted on first use. Any exception is logged, and values read before the failure
        /// stay: a non-numeric stored Position keeps the loaded Enabled but leaves position at its
        /// default.
        /// </summary>
        private void Load()
        {
            try
            {
                using (XmlSettings setup = new XmlSettings(AcquitySettings.SettingsFilePath))
                {
                    // disable auto-save
                    setup.AutoSave = false;
                    setup.AutoLoad = false;

                    // get the primary system name from the settings file
                    string sysName = AcquitySettings.SystemName;
                    // An empty system name falls back to "none" before it is turned into an
                    // element name.
                    if (string.IsNullOrEmpty(sysName))
                        sysName = @"none";
                    sysName = AcquitySettings.ElementName(sysName);
                    // Paths take the form /Settings/StatusControlPanel/System_NAME/module/Enabled
                    // or .../Position. For Enabled, only the exact stored text "true" reads back
                    // as true; "True" or "yes" read as false.
                    sysName = "System_" + sysName.ToUpper();

                    //===============================================
                    // Enabled
                    string str = string.Format(@"/Settings/StatusControlPanel/{0}/{1}/Enabled", sysName, this.moduleName);

                    // get the words tied to the enabled while specifying a default value
                    string val = setup.GetSetting(str, this.enabled ? "true" : "false");

                    // convert back to a bool
                    this.enabled = val.CompareTo("true") == 0;

                    //===============================================
                    // Position
                    str = string.Format(@"/Settings/StatusControlPanel/{0}/{1}/Position", sysName, this.moduleName);

                    // get the words tied to the position while specifying a default value
                    val = setup.GetSetting(str, this.position.ToString());

                    // convert back to a int
                    this.position = int.Parse(val);

                    // save any changes
                    setup.Save();
                }
            }
            catch (System.Exception x)
            {
                TraceLog.WriteException(x, "Error in Status Control Panel Settings");
            }
        }
        /// <summary>
        /// Builds the same paths as Load and writes Enabled as "true" or "false" and Position as
        /// decimal text. Failures are logged, and the in-memory values keep the new settings.
        /// </summary>
        private void Save()
        {
            try
            {
                using (XmlSettings setup = new XmlSettings(AcquitySettings.SettingsFilePath))
                {
                    // disable auto-save
                    setup.AutoSave = false;
                    setup.AutoLoad = false;

                    // get the primary system name from the settings file
                    string sysName = AcquitySettings.SystemName;
                    if (string.IsNullOrEmpty(sysName))
                        sysName = @"none";
                    sysName = AcquitySettings.ElementName(sysName);
                    sysName = "System_" + sysName.ToUpper();

                    //===============================================
                    // put the words tied to the enabled determined key
                    string str = string.Format(@"/Settings/StatusControlPanel/{0}/{1}/Enabled", sysName, this.moduleName);
                    setup.SetSetting(str, this.enabled ? "true" : "false");

                    //===============================================
                    // put the words tied to the position determined key
                    str = string.Format(@"/Settings/StatusControlPanel/{0}/{1}/Position", sysName, this.moduleName);
                    setup.SetSetting(str, this.position.ToString());

                    // save any changes
                    setup.Save();
                }
            }
            catch (System.Exception x)
            {
                TraceLog.WriteException(x, "Error saving Status Control Panel Settings");
            }
        }
    }

    #endregion

    #region InstrumentImage

    /// <summary>
    /// Base for instrument pictures. A derived class supplies pictureBox, leds, bitmap and
    /// optionally bitmapHighLighted, then calls InitializeBase. State strings drive the tiny LEDs;
    /// Hidden and stack placement go through InstrumentStackSettings when it could be created, and
    /// the mouse and tooltip helpers attach to the inner picture box rather than to the control
    /// itself.
    /// </summary>
    public class InstrumentImage : System.Windows.Forms.UserControl, IInstrumentImage
    {
        #region Properties

        /// <summary>
        /// The bitmap's own size, recorded in InitializeBase; an empty size until then.
        /// </summary>
        public System.Drawing.Size FullSize
        {
            get
            {
                return this.fullSize;
            }
        }
        /// <summary>
        /// The control's size at InitializeBase time; Rescale multiplies it.
        /// </summary>
        public System.Drawing.Size InitialSize
        {
            get
            {
                return this.initialSize;
            }
        }

        /// <summary>
        /// True hides the picture and shows a gray, bordered placeholder; false restores the
        /// picture on white with no border.
        /// </summary>
        public bool Ghost
        {
            set
            {
                if (value)
                {
                    this.pictureBox.Visible = false;
                    this.BackColor = Color.Gray;
                    this.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    this.pictureBox.Visible = true;
                    this.BackColor = Color.White;
                    this.BorderStyle = BorderStyle.None;
                }
            }
        }
        public bool HighLight
        {
            set
            {
                // The stored bitmaps are the unremapped originals, so after the swap the
                // background remap is applied again to whichever one is now shown.
                if (value)
                    this.pictureBox.Image = this.bitmapHighLighted;
                else
                    this.pictureBox.Image = this.bitmap;
                MakeTransparentBackground(this.backgroundStyle);
            }
        }

        /// <summary>
        /// Does nothing until leds has been assigned.
        /// </summary>
        public bool ShowLEDs
        {
            set
            {
                if (null != this.leds)
                {
                    for (int i = 0; i < this.leds.Length; ++i)
                        this.leds[i].Visible = value;
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the settings null, so Hidden reads false, StackLocation reads SecondStack and
        /// StackPosition reads 2.
        /// </summary>
        public InstrumentImage()
        {
        }
        /// <summary>
        /// A null or empty name throws. Failure to create the settings is swallowed, which leaves
        /// the same fallbacks as the parameterless constructor.
        /// </summary>
        public InstrumentImage(string longModuleName)
        {
            this.imageModuleName = longModuleName;

            if (string.IsNullOrEmpty(longModuleName))
            {
                throw new Exception("An InstrumentImage requires a name so that the position can be saved correctly.");
            }
            try
            {
                this.instrumentStackSettings = new InstrumentStackSettings(longModuleName);
            }
            catch
            {
            }
        }
        public InstrumentImage(string longModuleName, StackLocation location, int position)
        {
            // Stored before the settings are created, so StackLocationInternal and
            // StackPositionInternal keep the requested values even if creation fails.
            this.stackLocationInternal = location;
            this.stackPositionInternal = position;

            this.imageModuleName = longModuleName;

            if (longModuleName == string.Empty)
            {
                throw new Exception("An InstrumentImage requires a name so that the position can be saved correctly.");
            }
            try
            {
                this.instrumentStackSettings = new InstrumentStackSettings(longModuleName, location, position);
            }
            catch
            {
            }
        }
        #endregion
        #region Variables
        /// <summary>
        /// Last factor passed to Rescale; FinalUpdate uses it to place the LED overlays.
        /// </summary>
        protected float scaling = 1.0f;

        /// <summary>
        /// When a derived class sets this, MakeTransparentBackground remaps the image's corner
        /// color to the brand background.
        /// </summary>
        protected bool needsTransparentBackground = false;

        protected System.Drawing.Bitmap bitmap = null;
        protected System.Drawing.Bitmap bitmapHighLighted = null;
        protected BackgroundStyleType backgroundStyle = BackgroundStyleType.WindowColor;

        protected System.Drawing.Size initialSize;
        protected System.Drawing.Size fullSize;

        /// <summary>
        /// Last state string shown for each LED; UpdateLedStates compares against it to skip image
        /// sets that change nothing.
        /// </summary>
        protected string[] ledStates;
        protected System.Drawing.Point[] ledLocations;

        /// <summary>
        /// Must hold at least numberOfLeds entries before InitializeBase runs.
        /// </summary>
        protected System.Windows.Forms.PictureBox[] leds;
        /// <summary>
        /// One Region object shared by every LED picture box.
        /// </summary>
        protected Region ledMaskRegion = null;

        protected Bitmap ledMask = null;
        protected Bitmap ledGreen = null;
        protected Bitmap ledRed = null;
        protected Bitmap ledGreenFlashing = null;
        protected Bitmap ledRedFlashing = null;
        protected Bitmap ledVisualIdentify = null;
        protected Bitmap ledOff = null;

        protected System.Windows.Forms.PictureBox pictureBox = null;

        protected ImageToolTip tooltip = new ImageToolTip();

        /// <summary>
        /// One overlay per LED, repositioned by FinalUpdate.
        /// </summary>
        protected InstrumentImageOverlay[] ledOverlays = null;

        /// <summary>
        /// Null when no name was given or creation failed; every property that uses it falls back
        /// to a default.
        /// </summary>
        protected InstrumentStackSettings instrumentStackSettings = null;

        /// <summary>
        /// Each handler is remembered so its Mouse*Handler method can detach it before attaching a
        /// replacement.
        /// </summary>
        protected MouseEventHandler mouseUpHandler = null;
        protected MouseEventHandler mouseDoubleClickHandler = null;
        protected MouseEventHandler mouseDownHandler = null;
        protected MouseEventHandler mouseMoveHandler = null;
        protected EventHandler mouseEnterHandler = null;
        protected EventHandler mouseLeaveHandler = null;
        protected EventHandler mouseHoverHandler = null;
        #endregion

        #region Methods
        /// <summary>
        /// Requires pictureBox, bitmap and leds to exist. Loads the tiny LED bitmaps from this
        /// library's embedded resources, gives every LED the mask region, wraps each LED in an
        /// overlay and records both sizes. It then forces all LEDs to red: ledStates starts as
        /// nulls, so every "Red" counts as a change. With numberOfLeds 0, ledOverlays stays null
        /// and ledStates is empty.
        /// </summary>
        protected void InitializeBase(int numberOfLeds)
        {
            this.pictureBox.Image = this.bitmap;

            // typeof(ElveZa.Utilities) is used to locate the assembly whose manifest resources
            // hold the tiny LED GIFs.
            Type assemblyType = typeof(ElveZa.Utilities);
            string fullAssemblyName = assemblyType.Assembly.FullName.ToString();

            System.Reflection.Assembly myAssembly = assemblyType.Assembly;
            System.IO.Stream str = null;

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyMaskLED.gif");
            this.ledMask = new System.Drawing.Bitmap(str);
            this.ledMaskRegion = ConsoleStyles.GetRegion(this.ledMask, System.Drawing.Color.Black, true);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyGreenLED.gif");
            this.ledGreen = new System.Drawing.Bitmap(str);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyRedLED.gif");
            this.ledRed = new System.Drawing.Bitmap(str);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyGreenFlashingLED.gif");
            this.ledGreenFlashing = new System.Drawing.Bitmap(str);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyRedFlashingLED.gif");
            this.ledRedFlashing = new System.Drawing.Bitmap(str);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyRedGreenFlashingLED.gif");
            this.ledVisualIdentify = new System.Drawing.Bitmap(str);

            str = myAssembly.GetManifestResourceStream("ElveZa.Images.TinyOffLED.gif");
            this.ledOff = new System.Drawing.Bitmap(str);

            this.ledStates = new string[numberOfLeds];
            string[] initialStates = new string[numberOfLeds];
            for (int i = 0; i < numberOfLeds; i++)
            {
                initialStates[i] = "Red";
                this.leds[i].Region = this.ledMaskRegion;
            }
            if (numberOfLeds > 0)
            {
                ledOverlays = new InstrumentImageOverlay[numberOfLeds];
                for (int i = 0; i < numberOfLeds; i++)
                    ledOverlays[i] = new InstrumentImageOverlay(this.leds[i]);
            }

            // Taken from the control's current size, so the derived class must size the control
            // before this call for Rescale to scale from the right base.
            this.initialSize = new Size(this.Width, this.Height);
            this.fullSize = new Size(this.bitmap.Width, this.bitmap.Height);

            this.UpdateLedStates(initialStates);
        }

        /// <summary>
        /// Loads the plain and glow bitmaps from the assembly named CompanyBrand.AssemblyPrefix
        /// plus "UI". It returns false if the assembly or either resource is missing. When only the
        /// glow resource is missing, the plain bitmap has already been replaced before false is
        /// returned.
        /// </summary>
        protected bool LoadImagesFromUIAssy(string img, string glowImg)
        {
            System.Reflection.Assembly asm = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "UI");
            if (null != asm)
            {
                System.IO.Stream stream = asm.GetManifestResourceStream(img);
                if (null == stream)
                    return false;

                this.bitmap = new System.Drawing.Bitmap(stream);

                stream = asm.GetManifestResourceStream(glowImg);
                if (null == stream)
                    return false;

                this.bitmapHighLighted = new System.Drawing.Bitmap(stream);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Long module name from the constructor; the same name is handed to
        /// InstrumentStackSettings.
        /// </summary>
        protected string imageModuleName;

        /// <summary>
        /// Requested placement, set by the three-argument constructor and by the StackLocation and
        /// StackPosition setters, independent of whether settings exist.
        /// </summary>
        protected StackLocation stackLocationInternal = StackLocation.SecondStack;
        protected int stackPositionInternal = 0;

        public bool Hidden
        {
            get
            {
                bool ret = false;

                if (null != this.instrumentStackSettings)
                    ret = this.instrumentStackSettings.Hidden;

                return ret;
            }
            set
            {
                if (null != this.instrumentStackSettings)
                    this.instrumentStackSettings.Hidden = value;
            }
        }
        public StackLocation StackLocationInternal
        {
            get
            {
                return this.stackLocationInternal;
            }
        }
        public int StackPositionInternal
        {
            get
            {
                return this.stackPositionInternal;
            }
        }
        /// <summary>
        /// The getter reads the persisted settings and falls back to SecondStack. The setter
        /// updates both the internal copy and the settings.
        /// </summary>
        public StackLocation StackLocation
        {
            get
            {
                StackLocation ret = StackLocation.SecondStack;

                if (null != this.instrumentStackSettings)
                    ret = this.instrumentStackSettings.Location;

                return ret;
            }
            set
            {
                this.stackLocationInternal = value;

                if (null != this.instrumentStackSettings)
                    this.instrumentStackSettings.Location = value;
            }
        }
        /// <summary>
        /// Falls back to 2 without settings, unlike stackPositionInternal, which starts at 0.
        /// </summary>
        public int StackPosition
        {
            get
            {
                int ret = 2;

                if (null != this.instrumentStackSettings)
                    ret = this.instrumentStackSettings.Position;

                return ret;
            }
            set
            {
                this.stackPositionInternal = value;

                if (null != this.instrumentStackSettings)
                    this.instrumentStackSettings.Position = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads and writes the inner picture box's name rather than the control's; it returns an
        /// empty string when there is no picture box.
        /// </summary>
        public string Name
        {
            get
            {
                string rstr = String.Empty;
                if (null != this.pictureBox)
                    rstr = this.pictureBox.Name;
                return rstr;
            }
            set
            {
                if (null != this.pictureBox)
                    this.pictureBox.Name = value;
            }
        }

        public PictureBox Picture
        {
            get
            {
                return pictureBox;
            }
        }

        /// <summary>
        /// Detaches the up, down, move, enter, leave and hover handlers by passing null to each
        /// setter.
        /// </summary>
        public void RemoveAllMouseHandlers()
        {
            this.MouseUpHandler(null);
            this.MouseDownHandler(null);
            this.MouseMoveHandler(null);
            this.MouseEnterHandler(null);
            this.MouseLeaveHandler(null);
            this.MouseHoverHandler(null);
        }
        /// <summary>
        /// Keeps at most one MouseUp handler: the stored one is unsubscribed before a new one is
        /// attached, and passing null only detaches. The other Mouse*Handler methods follow the
        /// same pattern for their own event, and all require pictureBox to exist.
        /// </summary>
        public void MouseUpHandler(MouseEventHandler handler)
        {
            if (null != this.mouseUpHandler)
            {
                this.pictureBox.MouseUp -= this.mouseUpHandler;
                this.mouseUpHandler = null;
            }
            if (null != handler)
            {
                this.mouseUpHandler = handler;
                this.pictureBox.MouseUp += this.mouseUpHandler;
            }
        }
        public void MouseDoubleClickHandler(MouseEventHandler handler)
        {
            if (null != this.mouseDoubleClickHandler)
            {
                this.pictureBox.MouseDoubleClick -= this.mouseDoubleClickHandler;
                this.mouseDoubleClickHandler = null;
            }
            if (null != handler)
            {
                this.mouseDoubleClickHandler = handler;
                this.pictureBox.MouseDoubleClick += this.mouseDoubleClickHandler;
            }
        }
        public void MouseDownHandler(MouseEventHandler handler)
        {
            if (null != this.mouseDownHandler)
            {
                this.pictureBox.MouseDown -= this.mouseDownHandler;
                this.mouseDownHandler = null;
            }
            if (null != handler)
            {
                this.mouseDownHandler = handler;
                this.pictureBox.MouseDown += this.mouseDownHandler;
            }
        }
        public void MouseEnterHandler(EventHandler handler)
        {
            if (null != this.mouseEnterHandler)
            {
                this.pictureBox.MouseEnter -= this.mouseEnterHandler;
                this.mouseEnterHandler = null;
            }
            if (null != handler)
            {
                this.mouseEnterHandler = handler;
                this.pictureBox.MouseEnter += this.mouseEnterHandler;
            }
        }
        public void MouseLeaveHandler(EventHandler handler)
        {
            if (null != this.mouseLeaveHandler)
            {
                this.pictureBox.MouseLeave -= this.mouseLeaveHandler;
                this.mouseLeaveHandler = null;
            }
            if (null != handler)
            {
                this.mouseLeaveHandler = handler;
                this.pictureBox.MouseLeave += this.mouseLeaveHandler;
            }
        }
        public void MouseMoveHandler(MouseEventHandler handler)
        {
            if (null != this.mouseMoveHandler)
            {
                this.pictureBox.MouseMove -= this.mouseMoveHandler;
                this.mouseMoveHandler = null;
            }
            if (null != handler)
            {
                this.mouseMoveHandler = handler;
                this.pictureBox.MouseMove += this.mouseMoveHandler; ;
            }
        }
        public void MouseHoverHandler(EventHandler handler)
        {
            if (null != this.mouseHoverHandler)
            {
                this.pictureBox.MouseHover -= this.mouseHoverHandler;
                this.mouseHoverHandler = null;
            }
            if (null != handler)
            {
                this.mouseHoverHandler = handler;
                this.pictureBox.MouseHover += this.mouseHoverHandler;
            }
        }

        /// <summary>
        /// Walks the shorter of ledStates and states, and changes an image only when the string
        /// differs from the last one shown. Unrecognized strings, including "Yellow" and null, show
        /// the off image. Example: previous {"Red","Red"} and new {"Green","Blink"} give LED 0
        /// green and LED 1 off, and ledStates becomes {"Green","Blink"}. Call only after
        /// InitializeBase, because ledStates is null before it.
        /// </summary>
        public void UpdateLedStates(string[] states)
        {
            for (int i = 0; i < this.ledStates.Length && i < states.Length; ++i)
            {
                if (this.ledStates[i] != states[i])
                {
                    this.ledStates[i] = states[i];

                    switch (states[i])
                    {
                        case "Green":
                            this.leds[i].Image = this.ledGreen;
                            break;
                        case "Red":
                            this.leds[i].Image = this.ledRed;
                            break;
                        case "Green Flashing":
                            this.leds[i].Image = this.ledGreenFlashing;
                            break;
                        case "Red Flashing":
                            this.leds[i].Image = this.ledRedFlashing;
                            break;
                        case "Visual Identify":
                            this.leds[i].Image = this.ledVisualIdentify;
                            break;
                        case "Off":
                        default:
                            this.leds[i].Image = this.ledOff;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the control from InitialSize, truncating each dimension: 101x60 at 0.5 becomes
        /// 50x30. The LEDs are not moved here; FinalUpdate does that.
        /// </summary>
        public virtual void Rescale(float scale)
        {
            this.scaling = scale;

            float w = this.InitialSize.Width * scale;
            float h = this.InitialSize.Height * scale;
            this.Size = new Size((int)w, (int)h);
        }
        /// <summary>
        /// Moves each LED overlay using the last scaling, so it belongs after Rescale.
        /// </summary>
        public virtual void FinalUpdate()
        {
            if (null != this.ledOverlays)
            {
                foreach (InstrumentImageOverlay overlay in this.ledOverlays)
                {
                    overlay.Reposition(this.scaling);
                }
            }
        }

        /// <summary>
        /// No-op in the base class.
        /// </summary>
        public virtual void EnableEditing(bool sw)
        {
        }

        /// <summary>
        /// Stores the text, and a null string deactivates the tooltip. RemoveAll clears any earlier
        /// text before the new text is bound to the picture box, so repeated calls leave only one
        /// tip.
        /// </summary>
        public virtual void SetToolTip(string s)
        {
            this.ToolTipText = s;

            this.tooltip.Active = (null == s) ? false : true;
            this.tooltip.RemoveAll();
            if (this.tooltip.Active)
            {
                this.tooltip.SetToolTip(this.pictureBox, s);
            }
        }
        /// <summary>
        /// Reapplies the stored text; does nothing if no text was ever set.
        /// </summary>
        public void SetToolTip()
        {
            if (null != this._toolText)
                this.SetToolTip(_toolText);
        }

        private string _toolText = null;
        public string ToolTipText
        {
            get
            {
                return _toolText;
            }
            set
            {
                _toolText = value;
            }
        }

        /// <summary>
        /// Remembers the style. For images flagged as needing it, it takes the top-left pixel's
        /// color of the shown image as the background and redraws a copy with that color mapped to
        /// the brand color. Every pixel of that exact color changes, not only the border. The copy
        /// replaces the shown image, so a second call samples the already remapped corner.
        /// </summary>
        public void MakeTransparentBackground(BackgroundStyleType background)
        {
            this.backgroundStyle = background;

            // some instrument images allow for a mix of window or panel colors for the background
            // change the image to match the brand color choosen
            if (this.needsTransparentBackground)
            {
                System.Drawing.Image transparentImage = this.pictureBox.Image;
                System.Drawing.Bitmap transparentBitmap = new System.Drawing.Bitmap(transparentImage);

                System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[1];
                for (int i = 0; i < colorMap.Length; i++)
                    colorMap[i] = new System.Drawing.Imaging.ColorMap();
                // If the corner pixel is white and the brand panel color is light blue, every
                // white pixel in the copy comes out light blue.
                colorMap[0].OldColor = transparentBitmap.GetPixel(0, 0);
                colorMap[0].NewColor = ConsoleStyles.GetColor(background);

                System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
                attr.SetRemapTable(colorMap);

                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(transparentBitmap);
                graphics.DrawImage(transparentImage
                    , new System.Drawing.Rectangle(0, 0, transparentBitmap.Width, transparentBitmap.Height)
                    , 0, 0, transparentBitmap.Width, transparentBitmap.Height
                    , System.Drawing.GraphicsUnit.Pixel, attr);
                graphics.Dispose();
                attr.Dispose();

                this.pictureBox.Image = transparentBitmap;
            }
        }

        /// <summary>
        /// Creates an instance of the runtime type through its constructor that takes one string,
        /// so each derived type used here needs one, and Activator throws without it. The tooltip
        /// text and Hidden are copied, and setting Hidden on the copy writes to the copy's own
        /// settings.
        /// </summary>
        public InstrumentImage MakeAnother(string prodName)
        {
            Object[] arglist = new Object[1];
            arglist[0] = prodName;
            Type cType = this.GetType();
            Object o = System.Activator.CreateInstance(cType, arglist);
            InstrumentImage ii = (InstrumentImage)o;
            ii._toolText = this._toolText;
            ii.Hidden = this.Hidden;

            return ii;
        }

        public string ImageModuleName
        {
            get
            {
                return this.imageModuleName;
            }
        }
    }

    #endregion
}
