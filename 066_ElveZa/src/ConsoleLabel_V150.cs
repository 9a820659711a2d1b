/*
 * Extends a WinForms Label so that numeric text is reformatted to a set number of decimals with a
 * units suffix. Fonts and colours come from the ConsoleStyles table according to the chosen style
 * and the offline and exclusive flags, and clicks are ignored while offline or exclusive. Setting
 * ConsoleFontStyle, Offline or Exclusive rebuilds the font through SetupFont, except between
 * BeginInit and EndInit, when the initializing flag defers that work to EndInit. TruncatedText
 * writes through the Text setter, then shortens the shown text with an ellipsis until it fits the
 * control's width, or its height when WordWrap is set, and keeps the full text in a tool tip.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text;

namespace ElveZa
{
    /// <summary>
    /// A Label based control with variable attributes
    /// </summary>
    public class ConsoleLabel_V150 : System.Windows.Forms.Label, IConsoleControl, ISupportInitialize
    {
        /// <summary>
        /// Selects the ConsoleStyles font entry; together with offline and exclusive it decides the
        /// table index SetupFont uses.
        /// </summary>
        private FontStyleType consoleFontStyle;
        private BackgroundStyleType consoleBackStyle;
        /// <summary>
        /// When true, clicks are swallowed, the listed styles switch to their offline font entries,
        /// and clickable styles get an arrow cursor.
        /// </summary>
        private bool offline = false;
        private bool exclusive = false;
        /// <summary>
        /// Set by BeginInit and cleared by EndInit; while true, the style and flag setters store
        /// their values without calling SetupFont.
        /// </summary>
        private bool initializing = false;
        private ToolTip toolTip1;
        private IContainer components;
        private bool wordWrap;
        /// <summary>
        /// Last text handed to the tool tip, so SetToolTip runs only when the shown text changes;
        /// emptied again when the text fits.
        /// </summary>
        private string toolTipText = "";
        /// <summary>
        /// Digits after the decimal point for numeric text; -1 means take the count from the next
        /// numeric text, and the derived count is then stored and used for all later values.
        /// </summary>
        private int decimalPlaces = -1;
        /// <summary>
        /// Appended after formatted numbers only, never after text shown as given.
        /// </summary>
        private string units = string.Empty;
        private NumericFormatEnum numericFormat = NumericFormatEnum.FixedPoint;

        public enum NumericFormatEnum
        {
            Exponential,
            FixedPoint,
            SimpleText
        }

        public ConsoleLabel_V150()
        {
            toolTip1 = new ToolTip();
        }

        /// <summary>
        /// Drops the click before base.OnClick, so no Click subscribers run while the label is
        /// offline or exclusive.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (offline || exclusive)
                return;
            else
                base.OnClick(e);
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // During designer initialization the font is built once at EndInit, so the style
                // and flags can be assigned in any order.
                if (!initializing)
                    SetupFont();
            }
        }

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
                // Hidden leaves BackColor as it is, so a colour set elsewhere is kept; every other
                // style takes its colour from ConsoleStyles.
                if (consoleBackStyle != BackgroundStyleType.Hidden)
                    this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                offline = value;
                if (!initializing)
                    SetupFont();
            }
        }

        /// <summary>
        /// Read only by TruncatedText, which switches from width-based to height-based shortening
        /// when this is set.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool WordWrap
        {
            get
            {
                return wordWrap;
            }
            set
            {
                wordWrap = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
            }
        }

        public NumericFormatEnum NumericFormat
        {
            get
            {
                return numericFormat;
            }
            set
            {
                numericFormat = value;
            }
        }

        /// <summary>
        /// Numeric text, unless the format is SimpleText, is rewritten as a formatted number plus
        /// units; anything else is stored as given.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                bool IsNumber = false;
                double dVal;
                // NumberStyles.Any with the invariant culture accepts signs, exponents and
                // thousands separators; null or non-numeric text fails the parse and is shown
                // unchanged.
                IsNumber = Double.TryParse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dVal);
                if ((numericFormat != NumericFormatEnum.SimpleText) && (IsNumber))
                {
                    // Example: with decimalPlaces -1 and value "3.1400", the point is at index 1
                    // and the length is 6, so 6 - 1 - 1 = 4 places and format "f4"; "250" has no
                    // point and gives 0 places.
                    if (decimalPlaces < 0)
                    {
      // determine decimal places from incoming text
                        int i = value.IndexOf(".");
                        if (i >= 0)
                            decimalPlaces = value.Length - i - 1;
                        else
                            decimalPlaces = 0;
                    }
                    string format = "f";
                    switch (numericFormat)
                    {
                        case NumericFormatEnum.Exponential:
                            format = "e";
                            break;
                        case NumericFormatEnum.FixedPoint:
                            format = "f";
                            break;
                    }
                    // The format string is the letter plus the place count, so "e3" shows three
                    // mantissa decimals in exponential form; AcquityResources.NumericFormat
                    // supplies the format provider.
                    string numForm = format + decimalPlaces.ToString();

                    base.Text = dVal.ToString(numForm, AcquityResources.NumericFormat) + units;
                }
                else
                    base.Text = value;
            }
        }

        public string Units
        {
            set { units = value; }
        }

    // For control that implement narrowing their width dependant on content,
    // this property sets/gets text without adjusting the width.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TruncatedText
        {
            // Returns the text actually displayed, which may be the shortened form rather than the
            // value last assigned.
            get { return Text; }
            set 
            {
                // The value first goes through the Text setter, so numbers are formatted and carry
                // units before any measuring, and the builder starts from that formatted text.
                try
                {
                    // Write the incoming text to the display
                    //----------------------------------------------------
                    Text = value;

                    // access the text builder.
                    //---------------------
                    StringBuilder theString = new StringBuilder(Text);

                    // PreferredWidth is the width the current text needs; when it is narrower than
                    // the control, nothing is shortened.
                    if (PreferredWidth < Width)
                    {
                        // hide tool tip under this so it doesn't hang around resting cursor
                        toolTip1.RemoveAll();
                        toolTipText = "";
                    }
                    else
                    {
                        // The tool tip holds the full formatted text, so a shortened label can
                        // still be read in full.
                        if (Text != toolTipText)
                        {
                            // set new tool tip text
                            toolTip1.SetToolTip(this, Text);
                            toolTipText = Text;
                        }

                        if (WordWrap == false)
                        {
                            // Successively strip chars from text until it can fit in control.
                            //----------------------------------------------------
                            while (PreferredWidth > Width)
                            {
                                // Remove last char from end of text.
                                //----------------------------------------------------
                                theString = theString.Remove(theString.Length - 1, 1);

                                // convert from str builder to string
                                //----------------------------------------------------
                                string tempString = theString.ToString();

                                // If one or more chars left, append the ellipsis
                                //----------------------------------------------------
                                if (tempString.Length > 0)
                                {
                                    // Adding the ellipsis makes the text non-numeric, so the Text
                                    // setter shows it as given instead of reformatting it; four or
                                    // fewer remaining characters go straight to base.Text with no
                                    // ellipsis, and the loop keeps trimming while they are still
                                    // too wide.
                                    if (tempString.Length > 4)  // allow full value when very small control
                                    {
                                        Text = tempString + Convert.ToChar(0x2026);
                                    }
                                    else
                                    {
                                        base.Text = tempString;
                                    }
                                }
                                // else display empty string
                                else
                                {
                                    // Not even one character fits, so the label is blanked and the
                                    // loop stops.
                                    Text = "";
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // check if the text needs to wrap i.e. is it longer than consoleLabel width
                            //-------------------------------------------------------------------------
                            SizeF layoutSize = new SizeF(this.Width, 5000);
                            SizeF stringSize = new SizeF(0, 0);
                            using (Graphics g = Graphics.FromHwnd(Handle))
                            {
                                // Measuring against the control width with a 5000-high layout box
                                // lets the text wrap freely, so the measured height shows how many
                                // lines it needs.
                                stringSize = g.MeasureString(Text, this.Font, layoutSize);
                                // Each pass drops one more character from the builder and
                                // re-measures the text plus ellipsis until the wrapped height fits
                                // within Height.
                                while (stringSize.Height > Height)
                                {
                                    // Remove last char from end of text.
                                    theString = theString.Remove(theString.Length - 1, 1);
                                    // append ellipsis
                                    Text = theString.ToString() + Convert.ToChar(0x2026);
                                    // test is string re-sized.
                                    stringSize = g.MeasureString(Text, this.Font, layoutSize);
                                }
                            }
                        }
                    }
                }
                catch ( Exception e )
                {
                    // Any exception while measuring or trimming is logged, and the full value is
                    // shown without shortening.
                    TraceLog.WriteException(e, "Error in ConsoleLabel_V150.TruncatedText.set");
                    Text = value;
                }
            }
        }

        /// <summary>
        /// Picks an index into ConsoleStyles.Fonts, applies that entry's family, size, style and
        /// colour, then sets a hand or arrow cursor for clickable styles. Offline is checked before
        /// exclusive, so an offline label in one of the listed styles never takes an exclusive
        /// font.
        /// </summary>
        private void SetupFont()
        {
            int FontIndex = -1;

            // In the designer, the style table is initialized before it is read.
            if (DesignMode)
                ConsoleStyles.Initialize();

            // Hidden styles keep the current font, colour and cursor.
            if (consoleFontStyle == FontStyleType.Hidden)
                return;
            // Offline replaces only these styles with alternate entries; for example, Computer and
            // ComputerOk both map to entry 26. Other styles, offline or not, fall through to the
            // exclusive check or use their own value.
            if (((consoleFontStyle == FontStyleType.Click) ||
                 (consoleFontStyle == FontStyleType.Identifier) ||
                 (consoleFontStyle == FontStyleType.Computer) ||
                 (consoleFontStyle == FontStyleType.ComputerFail) ||
                 (consoleFontStyle == FontStyleType.ComputerName) ||
                 (consoleFontStyle == FontStyleType.ComputerOk) ||
                 (consoleFontStyle == FontStyleType.StatusBarFail) ||
                 (consoleFontStyle == FontStyleType.StatusBarFault) ||
                 (consoleFontStyle == FontStyleType.StatusBarOk) ||
                 (consoleFontStyle == FontStyleType.PurgeLabelFont ) ||
                 (consoleFontStyle == FontStyleType.PurgeLabelFaultFont ) ||
          
                 (consoleFontStyle == FontStyleType.DataStatPositive) ||
                 (consoleFontStyle == FontStyleType.DataStatPositiveLink) ||
                 (consoleFontStyle == FontStyleType.DataStatWarning) ||
                 (consoleFontStyle == FontStyleType.DataStatSignal)
                 )
                && offline)
            {
                if (consoleFontStyle == FontStyleType.Click)
                    FontIndex = 8;
                else if ((consoleFontStyle == FontStyleType.Computer) ||
                    (consoleFontStyle == FontStyleType.ComputerOk))
                    FontIndex = 26;
                else if ((consoleFontStyle == FontStyleType.ComputerFail) ||
                    (consoleFontStyle == FontStyleType.ComputerName))
                    FontIndex = 39;
                else if (consoleFontStyle == FontStyleType.StatusBarOk)
                    FontIndex = 23;
                else if (consoleFontStyle == FontStyleType.Identifier)
                    FontIndex = 2;
                else if (consoleFontStyle == FontStyleType.DataStatPositive)
                    FontIndex = 6;
                else if (consoleFontStyle == FontStyleType.DataStatPositiveLink)
                    FontIndex = 4;
                else if (consoleFontStyle == FontStyleType.DataStatWarning)
                    FontIndex = 19;
                else if (consoleFontStyle == FontStyleType.DataStatSignal)
                    FontIndex = 21;
                else if ( consoleFontStyle == FontStyleType.StatusBarFault )
                    FontIndex = 30;
                else if ( consoleFontStyle == FontStyleType.StatusBarFail )
                    FontIndex = 33;
                else if ( consoleFontStyle == FontStyleType.PurgeLabelFont)
                    FontIndex = 35;
                else if (consoleFontStyle == FontStyleType.PurgeLabelFaultFont)
                    FontIndex = 37;
            }
            else if (exclusive == true)
            {
                // Exclusive remaps five styles; any other style keeps the table entry equal to its
                // enum value.
                if (consoleFontStyle == FontStyleType.Click)
                    FontIndex = 9;
                else if (consoleFontStyle == FontStyleType.Computer)
                    FontIndex = 27;
                else if (consoleFontStyle == FontStyleType.ComputerName)
                    FontIndex = 40;
                else if (consoleFontStyle == FontStyleType.StatusBarOk)
                    FontIndex = 24;
                else if (consoleFontStyle == FontStyleType.StatusBarFault)
                    FontIndex = 31;
                else
                    FontIndex = (int)consoleFontStyle;
            }
            else
                FontIndex = (int)consoleFontStyle;

            if (FontIndex != -1)
            {
                // A new Font is built on every call, in points, from the selected entry.
                this.Font = new Font(ConsoleStyles.Fonts[FontIndex].fontFamily,
                    ConsoleStyles.Fonts[FontIndex].fontSize,
                    ConsoleStyles.Fonts[FontIndex].fontStyle,
                    GraphicsUnit.Point);
                this.ForeColor = ConsoleStyles.Fonts[FontIndex].color;
            }
            // These five styles are the clickable ones; the hand cursor shows only when clicks
            // reach OnClick, meaning neither offline nor exclusive is set.
            if ((consoleFontStyle == FontStyleType.Click) ||
                (consoleFontStyle == FontStyleType.Computer) ||
                (consoleFontStyle == FontStyleType.StatusBarOk) ||
                (consoleFontStyle == FontStyleType.StatusBarFault) ||
                (consoleFontStyle == FontStyleType.ComputerName))
            {
                if (offline == false && exclusive == false)
                {
                    Cursor = Cursors.Hand;
                }
                else
                    Cursor = Cursors.Arrow;
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool Exclusive
        {
            get
            {
                return exclusive;
            }
            set
            {
                exclusive = value;
                if (!initializing)
                    SetupFont();
            }
        }



        /// <summary>
        /// Starts batch initialization: the setters for style, Offline and Exclusive store values
        /// without rebuilding the font until EndInit.
        /// </summary>
        public void BeginInit()
        {
            initializing = true;
         
            if (DesignMode)
                Utilities.DemandLoad();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
        }

        /// <summary>
        /// Ends batch initialization and applies the accumulated style and flags in a single
        /// SetupFont call.
        /// </summary>
        public void EndInit()
        {
            initializing = false;
            SetupFont();
        }
    }
}
