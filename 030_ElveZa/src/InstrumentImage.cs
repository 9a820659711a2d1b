using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// An InstrumentImage is the base class for every individual image
    /// on the display.  It holds the logic for animating the LEDs and 
    /// supports an arbitrary number of LEDs.
    /// For the sake of the logic behind ghosting and select being the same,
    /// if you don't specify a click handler when you create the object,
    /// you can't have one when you want to use it.
    /// 
    /// InstrumentImage incorporates the InstrumentStack logic in order to
    /// handle the stack positioning.  But, only when you tell it what
    /// the upper-case module name (no spaces) is.  For most instruments,
    /// just use the string corresponding to the resource name on the
    /// corresponding Progenesis event.
    /// </summary>
    public class InstrumentImage : UserControl, IInstrumentImage
    {
        /// <summary>
        /// Rescale stores this ratio and FinalUpdate uses it to place the LED overlays, so call
        /// Rescale before FinalUpdate.
        /// </summary>
        protected float scaling = 1.0f;
        protected Size initialSize;
        protected Size fullSize;
        protected bool needsTransparentBackground = false;
        protected Bitmap bitmap = null;
        protected Bitmap bitmapHighLighted = null;
        protected BackgroundStyleType backgroundStyle = BackgroundStyleType.WindowColor;
        protected string[] ledStates;
        protected Point[] ledLocations;
        protected System.Windows.Forms.PictureBox[] leds;
        protected Region ledMaskRegion = null;
        protected Bitmap ledMask = null;
        protected Bitmap ledGreen = null;
        protected Bitmap ledRed = null;
        protected Bitmap ledGreenFlashing = null;
        protected Bitmap ledRedFlashing = null;
        protected Bitmap ledVisualIdentify = null;
        protected Bitmap ledOff = null;
        protected string imageModuleName;
        protected PictureBox pictureBox = null;
        protected ImageToolTip tooltip = new ImageToolTip();
        protected InstrumentImageOverlay[] ledOverlays = null;
        protected InstrumentStackSettings instrumentStackSettings = null;
        protected MouseEventHandler mouseUpHandler = null;
        protected MouseEventHandler mouseDoubleClickHandler = null;
        protected MouseEventHandler mouseDownHandler = null;
        protected MouseEventHandler mouseMoveHandler = null;
        protected EventHandler mouseEnterHandler = null;
        protected EventHandler mouseLeaveHandler = null;
        protected EventHandler mouseHoverHandler = null;
        /// <summary>
        /// These cached values change only through the constructor or the StackLocation and
        /// StackPosition setters. The getters of those properties read the settings object instead
        /// and have their own fallbacks.
        /// </summary>
        protected StackLocation stackLocationInternal = StackLocation.SecondStack;
        protected int stackPositionInternal = 0;

        #region Hazed off
        /// <summary>
        /// Constructor
        /// </summary>
        public InstrumentImage()
        {

        }

        /// <summary>
        /// Constructor - don't tell it where it really goes - it will use the settings file to 
        /// initialize its persistent position.
        /// </summary>
        /// <param name="longModuleName"></param>
        public InstrumentImage(string longModuleName)
        {
            // The name is stored before the check. Both null and empty are rejected.
            imageModuleName = longModuleName;
            if (String.IsNullOrEmpty(longModuleName))
            {
                throw new System.Exception("An InstrumentImage requires a name so that the position can be saved correctly.");
            }
            // Any failure leaves instrumentStackSettings null. Hidden, StackLocation and
            // StackPosition then return built-in defaults, and setting them stores nothing.
            try
            {
                instrumentStackSettings = new InstrumentStackSettings(longModuleName);
            }
            catch
            {
                //if something goes wrong with this, don't let the image instantiation hang - just
                //use the default parameter
            }
        }

        /// <summary>
        /// Constructor - use the settings file if it exists, otherwise use these values
        /// to initialize the persistent position.
        /// </summary>
        /// <param name="longModuleName"></param>
        /// <param name="location"></param>
        /// <param name="position"></param>
        public InstrumentImage(string longModuleName, StackLocation location, int position)
        {
            // These go into the cache even if the settings file later supplies different values.
            stackLocationInternal = location;
            stackPositionInternal = position;
            imageModuleName = longModuleName;
            // Only the empty string is rejected here. A null name goes on to
            // InstrumentStackSettings.
            if (longModuleName == String.Empty)
            {
                throw new System.Exception("An InstrumentImage requires a name so that the position can be saved correctly.");
            }
            try
            {
                instrumentStackSettings = new InstrumentStackSettings(longModuleName, location, position);
            }
            catch
            {
                //if something goes wrong with this, don't let the image instantiation hang - just
                //use the default parameter
            }

        }
        #endregion


        /// <summary>
        /// Set up the Initial state for all subclasses
        /// </summary>
        /// <param name="numberOfLeds"></param>
        protected void InitializeBase(int numberOfLeds)
        {
            // Preconditions: the subclass has already created leds with at least numberOfLeds
            // entries, set pictureBox, loaded bitmap and sized the control. If leds is short this
            // throws IndexOutOfRangeException, and if bitmap is null it throws
            // NullReferenceException. A missing resource gives a null stream, which makes the
            // Bitmap constructor throw.
            Type t = typeof(Utilities);
            string myName = t.Assembly.FullName.ToString();
            Assembly myAsm = t.Assembly;
            Stream myStream = null;

            // The streams are left open, since GDI+ reads from the source stream for the lifetime
            // of the Bitmap.
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyMaskLED.gif");
            ledMask = new Bitmap(myStream);
            // Every LED PictureBox is clipped to this one shared region.
            ledMaskRegion = ConsoleStyles.GetRegion(ledMask, Color.Black, true);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyGreenLED.gif");
            ledGreen = new Bitmap(myStream);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyRedLED.gif");
            ledRed = new Bitmap(myStream);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyGreenFlashingLED.gif");
            ledGreenFlashing = new Bitmap(myStream);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyRedFlashingLED.gif");
            ledRedFlashing = new Bitmap(myStream);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyRedGreenFlashingLED.gif");
            ledVisualIdentify = new Bitmap(myStream);
            myStream = myAsm.GetManifestResourceStream("ElveZa.Images.TinyOffLED.gif");
            ledOff = new Bitmap(myStream);
            //subclasses MUST initialize this up as needed
            ledStates = new string[numberOfLeds];
            for (int i = 0; i < numberOfLeds; i++)
            {
                // All LEDs start as "Red" with the red image assigned. A later UpdateLedStates
                // that passes "Red" for an LED leaves its image unchanged.
                ledStates[i] = "Red";
                leds[i].Image = ledRed;
                leds[i].Region = ledMaskRegion;
            }

            ///subclasses MUST set up:
            ///	pictureBox
            ///	leds
            if (numberOfLeds > 0)
            {
                // With zero LEDs ledOverlays stays null, and FinalUpdate checks for that.
                ledOverlays = new InstrumentImageOverlay[numberOfLeds];
                for (int o = 0; o < numberOfLeds; o++)
                    ledOverlays[o] = new InstrumentImageOverlay(leds[o]);
            }
            // Rescale multiplies this size, not the current one, so repeated rescales do not
            // compound.
            initialSize = new System.Drawing.Size(Width, Height);
            fullSize = new System.Drawing.Size(bitmap.Width, bitmap.Height);
            UpdateLedStates(ledStates);
        }

        /// <summary>
        /// Load the images from the UI assembly.
        /// </summary>
        /// <param name="img"></param>
        /// <returns>true=images loaded, false=no UI assembly or error</returns>
        protected bool LoadImagesFromUIAssy(string img, string glowImg)
        {
            // Returns false if the assembly or either resource is missing. If only the glow image
            // is missing, bitmap has already been replaced when false is returned.
            Assembly asm = AcquitySettings.LoadWithPartialName("ElveZa.UI");
            if (asm != null)
            {
                Stream myStream = asm.GetManifestResourceStream(img);
                if (myStream == null) return false;
                bitmap = new Bitmap(myStream);

                myStream = asm.GetManifestResourceStream(glowImg);
                if (myStream == null) return false;
                bitmapHighLighted = new Bitmap(myStream);
                return true;
            }
            else return false;
        }

        #region Public properties
        /// <summary>
        /// Lets you get the Name out of the picture box for persistence in the settings file
        /// </summary>
        public string Name
        {
            // Empty when there is no picture box. Setting the name without one is ignored.
            get
            {
                string str = String.Empty;
                if (pictureBox != null) str = pictureBox.Name;
                return str;
            }
            set
            {
                if (pictureBox != null)
                    pictureBox.Name = value;
            }
        }
        /// <summary>
        /// Public accessor to the Picture Box on the InstrumentImage.
        /// </summary>
        new public PictureBox Picture
        {
            get
            {
                return pictureBox;
            }
        }

        #region Mouse handlers
        /// <summary>
        /// Remove all the mouse event handlers
        /// </summary>
        public void RemoveAllMouseHandlers()
        {
            // The double-click handler is not in this list and stays attached.
            MouseUpHandler(null);
            MouseDownHandler(null);
            MouseMoveHandler(null);
            MouseEnterHandler(null);
            MouseLeaveHandler(null);
            MouseHoverHandler(null);
        }

        /// <summary>
        /// Use this method to change or remove the mouse up handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseUpHandler(MouseEventHandler handler)
        {
            // Only the handler passed through this method is tracked. The previous one is detached
            // first, so at most one is attached per event. Handlers added directly on Picture are
            // not touched. pictureBox must exist whenever a handler is set or replaced.
            if (mouseUpHandler != null)
            {
                pictureBox.MouseUp -= mouseUpHandler;
                mouseUpHandler = null;
            }

            if (handler != null)
            {
                mouseUpHandler = handler;
                pictureBox.MouseUp += mouseUpHandler;
            }

        }

        /// <summary>
        /// Use this method to change or remove the mouse double click handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseDoubleClickHandler(MouseEventHandler handler)
        {

            // Same single-handler rule as MouseUpHandler.
            if (mouseDoubleClickHandler != null)
            {
                pictureBox.MouseDoubleClick -= mouseDoubleClickHandler;
                mouseDoubleClickHandler = null;
            }

            if (handler != null)
            {
                mouseDoubleClickHandler = handler;
                pictureBox.MouseDoubleClick += mouseDoubleClickHandler;
            }

        }

        /// <summary>
        /// Use this method to change or remove the mouse down handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseDownHandler(MouseEventHandler handler)
        {
            if (mouseDownHandler != null)
            {
                pictureBox.MouseDown -= mouseDownHandler;
                mouseDownHandler = null;
            }

            if (handler != null)
            {
                mouseDownHandler = handler;
                pictureBox.MouseDown += mouseDownHandler;
            }
        }


        /// <summary>
        /// Use this method to change or remove the mouse enter handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseEnterHandler(EventHandler handler)
        {
            if (mouseEnterHandler != null)
            {
                pictureBox.MouseEnter -= mouseEnterHandler;
                mouseEnterHandler = null;
            }

            if (handler != null)
            {
                mouseEnterHandler = handler;
                pictureBox.MouseEnter += mouseEnterHandler;
            }
        }

        /// <summary>
        /// Use this method to change or remove the mouse leave handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseLeaveHandler(EventHandler handler)
        {
            if (mouseLeaveHandler != null)
            {
                pictureBox.MouseLeave -= mouseLeaveHandler;
                mouseLeaveHandler = null;
            }

            if (handler != null)
            {
                mouseLeaveHandler = handler;
                pictureBox.MouseLeave += mouseLeaveHandler;
            }
        }

        /// <summary>
        /// Use this method to change or remove the mouse move handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseMoveHandler(MouseEventHandler handler)
        {
            if (mouseMoveHandler != null)
            {
                pictureBox.MouseMove -= mouseMoveHandler;
                mouseMoveHandler = null;
            }

            if (handler != null)
            {
                mouseMoveHandler = handler;
                pictureBox.MouseMove += mouseMoveHandler;
            }
        }

        /// <summary>
        /// Use this method to change or remove the mouse hover handler
        /// pass up with a null object to remove all handlers
        /// </summary>
        /// <param name="handler"></param>
        public void MouseHoverHandler(EventHandler handler)
        {
            if (mouseHoverHandler != null)
            {
                pictureBox.MouseHover -= mouseHoverHandler;
                mouseHoverHandler = null;
            }

            if (handler != null)
            {
                mouseHoverHandler = handler;
                pictureBox.MouseHover += mouseHoverHandler;
            }
        }
        #endregion



        /// <summary>
        /// Use this method to change the LED colours.
        /// Pass up an array of one of the accepted colour
        /// strings Green, Red, Green Flashing, Red Flashing, Visual Identify or Off.
        /// The array must be the same length as the
        /// number of LEDs you initialized the object with.  Anything beyond is
        /// ignored, and anything below does nothing
        /// </summary>
        /// <param name="states"></param>
        public void UpdateLedStates(string[] states)
        {
            // The loop stops at the shorter array, and a null states array throws. Matching is
            // exact and case-sensitive.
            for (int i = 0; i < ledStates.Length && i < states.Length; i++)
            {
                // An unchanged string skips the image assignment, so calling this repeatedly with
                // the same states is cheap.
                if (ledStates[i] != states[i])
                {
                    ledStates[i] = states[i];
                    switch (states[i])
                    {
                        case "Green":
                            leds[i].Image = ledGreen;
                            break;
                        case "Red":
                            leds[i].Image = ledRed;
                            break;
                        case "Green Flashing":
                            leds[i].Image = ledGreenFlashing;
                            break;
                        case "Red Flashing":
                            leds[i].Image = ledRedFlashing;
                            break;
                        case "Visual Identify":
                            leds[i].Image = ledVisualIdentify;
                            break;
                        case "Off":
                            leds[i].Image = ledOff;
                            break;
                        // Unknown strings show the Off image but are stored as given, so repeating
                        // the same unknown string does nothing.
                        default:
                            leds[i].Image = ledOff;
                            break;
                    }
                }
			}
        }

        /// <summary>
        /// Use this method to rescale an image.  This uses the basic scaling
        /// ratio to calculate the new required size for the object
        /// and for the LED overlays.
        /// </summary>
        public virtual void Rescale(float scale)
        {
            // Example: an initial width of 150 at scale 0.75 gives 112.5, which is truncated to
            // 112. LEDs are not moved here.
            scaling = scale;
            float width = InitialSize.Width * scale;
            float height = InitialSize.Height * scale;
            Size = new Size((Int32)width, (Int32)height);
        }

        /// <summary>
        /// Use this method after all the images are loaded to overlay the
        /// LEDs.  We had to get the calls to the constructor correct.
        /// </summary>
        public virtual void FinalUpdate()
        {
            // Each overlay is repositioned with the ratio from the last Rescale, or 1.0 if Rescale
            // was never called.
            if (ledOverlays != null)
            {
                foreach (InstrumentImageOverlay ledOverlay in ledOverlays)
                    ledOverlay.Reposition(scaling);
            }
        }

        /// <summary>
        /// This is a virtual class that subclasses should override if they respond to the editing symbols.
        /// </summary>
        /// <param name="sw"></param>
        public virtual void EnableEditing(bool sw)
        {
        }

        /// <summary>
        /// Use this method to set the tooltip.
        /// </summary>
        /// <param name="s">string to show in the tooltip</param>
        public virtual void SetToolTip(string s)
        {
            // The text is stored even when null. A null text deactivates the tooltip, and
            // SetToolTip() then does nothing.
            ToolTipText = s;
            tooltip.Active = s != null;
            tooltip.RemoveAll();
            if(tooltip.Active)
                tooltip.SetToolTip(pictureBox, s);
        }

        /// <summary>
        /// Set a tool tip previously used
        /// </summary>
        public void SetToolTip()
        {
            // Reapplies the last text, for example after MakeAnother copied it without showing it.
            if (_toolText != null)
                SetToolTip(_toolText);
        }
        private string _toolText = null;
        /// <summary>
        /// The current tooltip text of the object.
        /// </summary>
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
        /// Call this after the image is loaded to knock out its background colour.
        /// </summary>
        public void MakeTransparentBackground(BackgroundStyleType background)
        {
            // The style is stored even when no knock-out is needed, so HighLight can reapply it.
            backgroundStyle = background;
            if (needsTransparentBackground)
            {
                // pictureBox.Image must be set, or the Bitmap copy throws. Each call replaces the
                // image with a new bitmap.
                Image picImage = pictureBox.Image;

                // Create a copy of our input and some other image state
                // objects that will be used momentarily.
                Bitmap m = new Bitmap(picImage);
                ColorMap[] cmbitBmp = new ColorMap[1];

                // Construct a ColorMap to only remap the pixel that exactly
                // matches the background source color.  We do this by
                // getting the color of the pixel at (0, 0) in the image.
                for (int j = 0; j < cmbitBmp.Length; j++)
                    cmbitBmp[j] = new ColorMap();

                // The colour of the top-left pixel counts as the background. Every pixel with
                // exactly that ARGB value is remapped, including pixels inside the picture.
                // Near-matching edge pixels are kept.
                cmbitBmp[0].OldColor = m.GetPixel(0, 0);
                cmbitBmp[0].NewColor = ConsoleStyles.GetColor(background);
                using (ImageAttributes pbufia = new ImageAttributes())
                {
                    pbufia.SetRemapTable(cmbitBmp);


                    // Draw our new pixel-perfect image back into our output.
                    using (Graphics dcb = Graphics.FromImage(m))
                    {
                        dcb.DrawImage(picImage, new Rectangle(0, 0, m.Width, m.Height), 0, 0, m.Width, m.Height, GraphicsUnit.Pixel, pbufia);
                    }
                }
                pictureBox.Image = m;
            }
        }

        /// <summary>
        /// The concrete subclass needs a public constructor that takes one string, or Activator
        /// throws MissingMethodException.
        /// </summary>
        public InstrumentImage MakeAnother(String prodName)
        {
            Object[] parameters = new Object[1];
            parameters[0] = prodName;

            Type type = this.GetType();

            Object creation = Activator.CreateInstance(type, parameters);

            InstrumentImage im = creation as InstrumentImage;

            // The tooltip text is copied but not shown. Call SetToolTip() on the copy.
            im._toolText = _toolText;
            // The copy's settings are keyed by prodName, so this setter writes the copied state
            // into that module's entry in the settings file.
            im.Hidden = Hidden;
            return im;
        }

        /// <summary>
        /// Property to set the ghosting for the image.  Basically you can set this to opaque or translucent.
        /// </summary>
        public bool Ghost
        {// quick ghosted view
            // Setter only. Turning ghosting off always restores white and no border, whatever was
            // set before.
            set
            {
                if (value)
                { // become translucent
                    pictureBox.Visible = false;
                    BackColor = Color.Gray;
                    BorderStyle = BorderStyle.FixedSingle;
                }
                else
                { // become opaque
                    pictureBox.Visible = true;
                    BackColor = Color.White;
                    BorderStyle = BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Property to show glow highlighting around the image or take it away
        /// </summary>
        public bool HighLight
        {
            // Swapping in the raw bitmap drops any earlier knock-out, so the background style is
            // applied again to the new image.
            set
            {
                if (value)
                    pictureBox.Image = bitmapHighLighted;
                else
                    pictureBox.Image = bitmap;
                MakeTransparentBackground(backgroundStyle);
            }
        }

        /// <summary>
        /// Property to show or turn off all the LEDs on the image object.
        /// </summary>
        public bool ShowLEDs
        {
            set
            {
                if (leds != null)
                {
                    for (int i = 0; i < leds.Length; i++)
                        leds[i].Visible = value;
                }
            }
        }

        /// <summary>
        /// Control to hide/unhide this InstrumentImage
        /// </summary>
        public bool Hidden
        {
            // False without a settings object. Each set rewrites the settings file.
            get 
            { 
                bool result = false; 
                if (instrumentStackSettings != null)
                    result = instrumentStackSettings.Hidden;
                return result;
            }
            set
            {
                if (instrumentStackSettings != null)
                    instrumentStackSettings.Hidden = value;
            }
        }


        /// <summary>
        /// The size of the image at initialization time. 
        /// </summary>
        public Size InitialSize
        {
            get
            {
                return initialSize;
            }
        }

        /// <summary>
        /// The size of the image at full scale (i.e. 100%)
        /// </summary>
        public Size FullSize
        {
            get
            {
                return fullSize;
            }
        }

        /// <summary>
        /// Public accessor to the stack location that is cached in the
        /// object
        /// </summary>
        public StackLocation StackLocationInternal
        {
            get
            {
                return stackLocationInternal;
            }
        }

        /// <summary>
        /// Public accessor to the stack position that is cached in the
        /// object
        /// </summary>
        public int StackPositionInternal
        {
            get
            {
                return stackPositionInternal;
            }
        }

        /// <summary>
        /// Supports changing the stack location of the instrument image
        /// If the settings file doesn't exist, the initial value isn't changed
        /// </summary>
        public StackLocation StackLocation
        {
            // The cache is always updated, but the getter reads the settings object. Without one,
            // the getter keeps returning SecondStack while StackLocationInternal returns the new
            // value.
            set
            {
                stackLocationInternal = value;
                if (instrumentStackSettings != null)
                    instrumentStackSettings.Location = value;
            }
            get
            {
                StackLocation result = StackLocation.SecondStack;
                if (instrumentStackSettings != null)
                    result = instrumentStackSettings.Location;
                return result;
            }
        }


        /// <summary>
        /// Property to expose the position - uses the persistent settings if the file exists, otherwise
        /// just uses the default initialized at construction.  Changing this property holds it ion the settings
        /// file but doesn't move the image or reassemble a stack - you must do that manually through other logic
        /// </summary>
        public int StackPosition
        {
            set
            {
                stackPositionInternal = value;
                if (instrumentStackSettings != null)
                    instrumentStackSettings.Position = value;
            }
            get
            {
                // Without a settings object this returns 2 regardless of the cached position.
                int result = 2;
                if (instrumentStackSettings != null)
                    result = instrumentStackSettings.Position;
                return result;
            }
        }

        public string ImageModuleName
        {
            get
            {
                return imageModuleName;
            }
        }

        #endregion

    }

    /// <summary>
    /// Progenesis Image tooltips look funny if they're not on a light green background.
    /// Rather than deal with it in properties, I build a subclass of the
    /// standard ToolTip to use everywhere for Progenesis console events.
    /// </summary>
    public class ImageToolTip : ToolTip
    {
        /// <summary>
        /// Delays are in milliseconds: the tip appears 500 ms after hover, stays 5 s, and a
        /// neighbouring tip takes 100 ms. ShowAlways shows it even when the form is inactive.
        /// </summary>
        public ImageToolTip()
        {
            IsBalloon = true;
            AutoPopDelay = 5000;
            InitialDelay = 500;
            ReshowDelay = 100;
            ShowAlways = true;
            BackColor = Color.FromArgb(171, 241, 206);
            ForeColor = Color.Navy;
        }
    }

    /// <summary>
    /// This is the class that handles the instrument ordering and positioning.
    /// This class abstracts how the settings file handles the stacking, but
    /// doesn't hide it completely - namely the constructor want to know whether
    /// it's allowed to move.  
    /// </summary>
    public class InstrumentStackSettings
    {
        /// <summary>
        /// Entries live at /Settings/InstrumentStack/System_&lt;SYSTEM&gt;/&lt;module&gt; with
        /// Location, Position and Hidden children.
        /// </summary>
        private string moduleName;
        private string systemName = string.Empty;
        private StackLocation location = StackLocation.SecondStack;
        /// <summary>
        /// Default used by the one-argument constructor when nothing is stored.
        /// </summary>
        private int position = 3;
        private bool hidden = false;

        /// <summary>
        /// Every set rewrites the file.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
                Save();
            }
        }

        /// <summary>
        /// Builds the upper-case name used in the settings file
        /// </summary>
        private string SystemElementName()
        {
            return SystemElementName(systemName);
        }

        /// <summary>
        /// For example, if ElementName returns "lab1" this gives "System_LAB1".
        /// </summary>
        private static string SystemElementName(string sysName)
        {
            return "System_" + AcquitySettings.ElementName(sysName).ToUpper();
        }

        public StackLocation Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
                Save();
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                Save();
            }
        }

        /// <summary>
        /// Simple constructor for instrument stack settings - uses the persistent
        /// settings always.  This doesn't support fixed positions
        /// </summary>
        /// <param name="longModuleName"></param>
        public InstrumentStackSettings(string longModuleName)
        {
            // Load also takes the system name from the process command line, so the same module
            // gets separate entries per system.
            moduleName = AcquitySettings.ElementName(longModuleName);
            Load();
        }

        /// <summary>
        /// Overloaded constructor for the instrument stack settings - builds the defaults
        /// directly from the method arguments.  If the settings file already exists, it looks
        /// in there the first time only and initializes everything, then its position is determined
        /// by the settings file
        /// </summary>
        public InstrumentStackSettings(string longModuleName, StackLocation defaultLocation, int defaultPosition)
        {
            moduleName = AcquitySettings.ElementName(longModuleName);
            location = defaultLocation;
            position = defaultPosition;
            Load();
        }

        /// <summary>
        /// This delete logic works when you delete an instrument from the system configuration
        /// </summary>
        public static void DeleteBySystem(string systemName)
        {
            // Removes the whole system element, which holds every module of that system. A missing
            // directory, file or InstrumentStack element does nothing, and errors are swallowed.
            XmlDocument persistentDoc = new XmlDocument();
            persistentDoc.XmlResolver = null;
            try
            {
                string dirPath = AcquitySettings.SettingsDirectory;
                if (!Directory.Exists(dirPath))
                    return;

                // Read, change and save happen inside one lock scope, so another writer cannot
                // interleave between them.
                using (AcquitySettingsLock lk = new AcquitySettingsLock())
                {
                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        persistentDoc.Load(AcquitySettings.SettingsFilePath);

                        string parent = "/Settings/InstrumentStack";

                        XmlElement parentInstrumentStack = (XmlElement)persistentDoc.DocumentElement.SelectSingleNode(parent);
                        if (parentInstrumentStack == null)
                            return;

                        parent += "/" + SystemElementName(systemName);
                        XmlElement parentSystem = (XmlElement)persistentDoc.DocumentElement.SelectSingleNode(parent);
                        if (parentSystem != null)
                        {
                            parentInstrumentStack.RemoveChild(parentSystem);
                            persistentDoc.Save(AcquitySettings.SettingsFilePath);
                        }

                    }
                }
            }
            catch (System.Exception)
            {

            }

        }

        /// <summary>
        /// This tells the system whether a particular element exists for a particular system
        /// so that the creation of the element is circumvented.  Designed to be used before
        /// you instantiate the system
        /// Included in maintenance settings though not used.
        /// </summary>
        public static bool SystemSettingsExist(string parentElement, string systemName)
        {
            // Returns false on any error as well as when the directory, file or element is
            // missing.
            XmlDocument persistentDoc = new XmlDocument();
            persistentDoc.XmlResolver = null;
            try
            {

                string dirPath = AcquitySettings.SettingsDirectory;
                if (!Directory.Exists(dirPath))
                    return false;

                using (AcquitySettingsLock lk = new AcquitySettingsLock())
                {

                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        persistentDoc.Load(AcquitySettings.SettingsFilePath);

                        string parent = "/Settings/" + parentElement;
                        XmlElement parentRoot = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (parentRoot != null)
                        {
                            parent += "/" + SystemElementName(systemName);
                            XmlElement parentSystem = (XmlElement)persistentDoc.SelectSingleNode(parent);
                            if (parentSystem != null)
                                return true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            return false;
        }


        #region Loading and saving


        private void Load()
        {
            // The system name comes from the command line on every construction.
            string[] cla = System.Environment.GetCommandLineArgs();
            string commandLine = String.Join(" ", cla);
            AcquityCommandLineParameters cp = new AcquityCommandLineParameters();
            AcquityCommandLineParser.ParseCommandLine(cla, ref cp);
            systemName = cp.System;

            /// If the file exists but the element in question doesn't, create the element and write it
            /// If the file exists and it's there, leave everything alone and let the class values alone
            XmlDocument persistentDoc = new XmlDocument();
            persistentDoc.XmlResolver = null;
            bool updatePersistentStore = false;
            try
            {
                using (AcquitySettingsLock lk = new AcquitySettingsLock())
                {
                    // A missing or unreadable file throws here and is caught below. The
                    // constructor defaults are then kept, and the file is never created by this
                    // class.
                    persistentDoc.Load(AcquitySettings.SettingsFilePath);

                    string parent = "/Settings";
                    XmlElement parentCACBLockInfo = (XmlElement)persistentDoc.SelectSingleNode(parent);
                    if (parentCACBLockInfo == null)
                    {
                        parentCACBLockInfo = persistentDoc.CreateElement("Settings");
                        persistentDoc.AppendChild(parentCACBLockInfo);
                        updatePersistentStore = true;

                    }

                    parent += "/InstrumentStack";
                    XmlElement parentInstrumentStack = (XmlElement)persistentDoc.SelectSingleNode(parent);
                    if (parentInstrumentStack == null)
                    {
                        parentInstrumentStack = persistentDoc.CreateElement("InstrumentStack");
                        parentCACBLockInfo.AppendChild(parentInstrumentStack);
                        updatePersistentStore = true;
                    }


                    //Look for the system containing this element
                    XmlElement parentSystem = (XmlElement)persistentDoc.SelectSingleNode(parent + "/" + SystemElementName());
                    if (parentSystem == null)
                    {
                        parentSystem = persistentDoc.CreateElement(SystemElementName());

                        parentInstrumentStack.AppendChild(parentSystem);
                        updatePersistentStore = true;
                    }


                    // With an empty module name nothing below runs, including the save, so
                    // elements created above are not written.
                    if (moduleName.Length > 0)
                    {
                        string grandparent = parent + "/" + SystemElementName() + "/" + moduleName;
                        XmlElement grandparentInstrumentElement = (XmlElement)persistentDoc.SelectSingleNode(grandparent);
                        if (grandparentInstrumentElement == null)
                        {
                            grandparentInstrumentElement = persistentDoc.CreateElement(moduleName);

                            parentSystem.AppendChild(grandparentInstrumentElement);
                            updatePersistentStore = true;
                        }



                        // The per-system path is tried first. If it is missing, the value is read
                        // from the older per-module path directly under InstrumentStack and copied
                        // into the per-system entry. The older element is left in place.
                        parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Location";
                        XmlElement xmlLocation = (XmlElement)persistentDoc.SelectSingleNode(parent);

                        if (xmlLocation != null)//New location, retrieve it
                        {
                            // Text that matches no enum name or older name becomes None. Matching
                            // is case-sensitive.
                            location = StackLocation.None;

                            if (xmlLocation.InnerText == "Center") // This was the old name for SecondStack
                                location = StackLocation.SecondStack;
                            else if (xmlLocation.InnerText == "RightMost") // This was the old name for ThirdStack
                                location = StackLocation.ThirdStack;
                            else
                            {
                                foreach (string strStackLocation in Enum.GetNames(typeof(StackLocation)))
                                {
                                    if (xmlLocation.InnerText == strStackLocation)
                                    {
                                        location = (StackLocation)Enum.Parse(typeof(StackLocation), strStackLocation);
                                        break;
                                    }
                                }
                            }
                        }
                        else //Old location, move it up, delete it and try again
                        {
                            parent = "/Settings/InstrumentStack/" + moduleName + "/Location";
                            xmlLocation = (XmlElement)persistentDoc.SelectSingleNode(parent);

                            if (xmlLocation != null)//Retrieve location for the first time
                            {
                                // If neither path holds a location, the constructor default is
                                // written into the new place.
                                location = StackLocation.None;

                                if (xmlLocation.InnerText == "Center") // This was the old name for SecondStack
                                    location = StackLocation.SecondStack;
                                else if (xmlLocation.InnerText == "RightMost") // This was the old name for ThirdStack
                                    location = StackLocation.ThirdStack;
                                else
                                {
                                    foreach (string strStackLocation in Enum.GetNames(typeof(StackLocation)))
                                    {
                                        if (xmlLocation.InnerText == strStackLocation)
                                        {
                                            location = (StackLocation)Enum.Parse(typeof(StackLocation), strStackLocation);
                                            break;
                                        }
                                    }
                                }
                            }

                            //Move it
                            xmlLocation = persistentDoc.CreateElement("Location");
                            xmlLocation.InnerText = location.ToString("g");

                            if (!string.IsNullOrEmpty(xmlLocation.InnerText))
                            {
                                grandparentInstrumentElement.AppendChild(xmlLocation);
                                updatePersistentStore = true;
                            }
                        }


                        parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Position";
                        XmlElement xmlPosition = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (xmlPosition != null)//New location, retrieve it
                        {
                            // Non-numeric text throws and abandons the rest of Load. Hidden then
                            // keeps its default and nothing is saved.
                            position = Int32.Parse(xmlPosition.InnerText);
                        }
                        else //Old location, move it up, delete it and try again
                        {
                            parent = "/Settings/InstrumentStack/" + moduleName + "/Position";
                            xmlPosition = (XmlElement)persistentDoc.SelectSingleNode(parent);
                            if (xmlPosition != null)//Retrieve position for the first time
                            {
                                position = Int32.Parse(xmlPosition.InnerText);
                            }

                            //Move it
                            xmlPosition = persistentDoc.CreateElement("Position");
                            xmlPosition.InnerText = String.Format("{0}", position);
                            grandparentInstrumentElement.AppendChild(xmlPosition);
                            updatePersistentStore = true;
                        }

                        parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Hidden";
                        XmlElement xmlRemoved = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (xmlRemoved != null)//New location, retrieve it
                        {
                            // Only the exact lowercase "true" counts. "True" reads as false.
                            hidden = xmlRemoved.InnerText == "true";
                        }
                        else //Old location, move it up, delete it and try again
                        {
                            parent = "/Settings/InstrumentStack/" + moduleName + "/Hidden";
                            xmlRemoved = (XmlElement)persistentDoc.SelectSingleNode(parent);
                            if (xmlRemoved != null)//Retrieve hidden status for the first time
                            {
                                hidden = xmlRemoved.InnerText == "true";
                            }

                            //Move it
                            xmlRemoved = persistentDoc.CreateElement("Hidden");
                            xmlRemoved.InnerText = hidden ? "true" : "false";
                            grandparentInstrumentElement.AppendChild(xmlRemoved);
                            updatePersistentStore = true;
                        }

                        // The file is written only when an element was created, so a plain read
                        // does not touch it.
                        if (updatePersistentStore)
                        {
                            persistentDoc.Save(AcquitySettings.SettingsFilePath);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in Instrument Stack Settings");
            }
        }

        /// <summary>
        /// Only existing elements are updated, and nothing is created. If the file is missing,
        /// nothing happens. All three values are rewritten from the fields, even if only one
        /// changed. Errors are logged, not thrown.
        /// </summary>
        private void Save()
        {
            XmlDocument persistentDoc = new XmlDocument();
            persistentDoc.XmlResolver = null;

            try
            {
                using (AcquitySettingsLock lk = new AcquitySettingsLock())
                {

                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        persistentDoc.Load(AcquitySettings.SettingsFilePath);

                        string parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Location";
                        string locationString = location.ToString("g");
                        if (string.IsNullOrEmpty(locationString))
                            locationString = StackLocation.None.ToString("g");

                        XmlElement parentLocation = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (parentLocation != null)
                            parentLocation.InnerText = locationString;

                        parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Position";
                        XmlElement parentPosition = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (parentPosition != null)
                            parentPosition.InnerText = String.Format("{0}", position);

                        parent = "/Settings/InstrumentStack/" + SystemElementName() + "/" + moduleName + "/Hidden";
                        XmlElement parentRemoved = (XmlElement)persistentDoc.SelectSingleNode(parent);
                        if (parentRemoved != null)
                            parentRemoved.InnerText = hidden ? "true" : "false";

                        persistentDoc.Save(AcquitySettings.SettingsFilePath);

                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error saving Instrument Stack Settings");
            }

        }
        #endregion

    }


    /// <summary>
    /// Utility class that converts the options into the appropriate command line
    /// so that GLP and service track options can be correctly emulated as commands.
    /// </summary>
    public class OptionsToCommandLine
    {
        /// <summary>
        /// Convert the options in the settings file into a valid set of command line
        /// arguments so that startup work properly in GLP mode and for service track
        /// applications.
        /// </summary>
        /// <param name="options">the settings file argument</param>
        /// <returns>the corresponding command line</returns>
        public static string Convert(string options)
        {
            // Example: MachineName M1, SystemName S1 and instrument children X and Y give
            // "machine=M1 system=S1 1=X 2=Y". Without SystemName two spaces separate the parts.
            // Any error, including null or malformed XML, returns an empty string. Values are
            // inserted unquoted.
            string result = String.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(options);

                XmlNode machine = doc.DocumentElement.SelectSingleNode("./MachineName");
                if (machine != null)
                {
                    result += String.Format("machine={0} ", machine.InnerText);
                }

                XmlNode system = doc.DocumentElement.SelectSingleNode("./SystemName");
                if (system != null)
                {
                    result += String.Format("system={0}", system.InnerText);
                }

                XmlNode instruments = doc.DocumentElement.SelectSingleNode("./Instruments");
                if (instruments != null)
                {
                    XmlNodeList nl = instruments.ChildNodes;
                    // Numbering starts at 1 and counts every child node in document order.
                    for (int i = 0; i < nl.Count; i++)
                    {
                        result += String.Format(" {0}={1}", i + 1, nl.Item(i).InnerText);
                    }
                }


            }
            catch (System.Exception)
            {
                result = String.Empty;
            }

            return result;

        }
    }

    public class PersistentForm : Form, IFormPersistence, System.ComponentModel.ISupportInitialize
    {
        public PersistentForm() :
            base()
        {
            if (!DesignMode)
                persistence = new FormPersistence(this);
        }

        public virtual void LoadPersistentSettings()
        {
            if (!DesignMode)
            {
                // The stored format is "x,y,width,height", for example "100,50,640,480". Forms
                // with the same Name share this setting.
                string value = AcquitySettings.LoadPersistentSetting(Name, "Window");
                if (!String.IsNullOrEmpty(value))
                {
                    string[] elements = value.Split(new char[] { ',' });
                    // Any other part count is ignored. A non-numeric part makes Convert.ToInt32
                    // throw, and that is not caught here.
                    if (elements.Length == 4)
                    {
                        Location = new Point(Convert.ToInt32(elements[0]), Convert.ToInt32(elements[1]));
                        Size = new Size(Convert.ToInt32(elements[2]), Convert.ToInt32(elements[3]));
                    }
                }
            }
        }

        public virtual void StorePersistentSettings()
        {
            if (!DesignMode)
            {
                // Stores the outer bounds in the same four-part form that LoadPersistentSettings
                // reads.
                AcquitySettings.StorePersistentSetting(Name, "Window",
                    string.Format("{0},{1},{2},{3}", Location.X, Location.Y, Size.Width, Size.Height));
            }
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Skipped when running inside the Visual Studio process.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv" &&
                Name != "ParentForm" && Name != "SystemForm") // We run in standalone mode and embedded mode - so we would end up gettting called twice if we don't ignore this one.
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
        }

        #endregion


        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PersistentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "PersistentForm";
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Data Members
        private FormPersistence persistence;
        #endregion
    }
}
