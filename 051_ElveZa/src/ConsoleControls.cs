/*
 * Provides Windows Forms console widgets: a label that formats numeric text, shortens text that
 * overflows its bounds, and picks its font, color and cursor from offline and exclusive states,
 * plus a form base that pushes those states down its control tree. ConsoleForm keeps per-module
 * offline and exclusive flags in two hashtables. It walks its children recursively, updating each
 * IConsoleControl whose Tag string names the module and forwarding the change to ConsoleToolBar
 * controls placed directly on the form. ConsoleLabel defers font work while initializing:
 * BeginInit sets a flag so the font setters skip SetupFont, and EndInit clears it and applies the
 * font once. Font choices are indexes into ConsoleStyles.Fonts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Resources;

namespace ElveZa
{

    /// <summary>
    /// Label whose Text setter reformats numeric input and whose font, fore color and cursor are
    /// derived by SetupFont from ConsoleFontStyle combined with the Offline and Exclusive flags.
    /// </summary>
    public class ConsoleLabel : Label, IConsoleControl, ISupportInitialize
    {

        /// <summary>
        /// Only SimpleText, Exponential and FixedPoint change behavior in the Text setter; every
        /// other member formats like FixedPoint with the "f" specifier.
        /// </summary>
        public enum NumericFormatEnum
        {
            Exponential = 0,
            FixedPoint = 1,
            SimpleText = 2,
            NUMBER, STRING_FIELD, Decimal, Float, Integer, NoFormat, default_value, f_format, integer_format, nfInvariantStandard,
            Additive, AlphaNumeric, Auto, Automatic, ClosedFormat, Commas, ConsoleNumLog10, ConstantText, Currency,
            CurrentInstrumentCulture, Currents, Custom, DecimalOrExp, DecimalPlaces, DecimalString, Default,
            DefaultActual, Device, DigitsAfterDecimal, Double, Dynamic, EUS, ExponentialWithEngineeringPower, f, F,
            FIXED, Fixed, Fixed2, Fixed_point, FixedFormatNumeric, FixedPointFormat, Floating, FloatingPoint,
            FloatNumber, FormatF, FormatGeneral, FormatNone, FormatSelect, FormatSignificantFigures, FormattedAsIs,
            FormatText, General, GeneralNumber, Generic, Group, HandleNA, IcsNumericFormat, INTEGER, IntegerOnly,
            Invariant, Invisible, ioNumeric, lfNone, LimitToRange, Locale, Localized, NarrowNegativeOverflow, Native,
            Natural, nfNumeric, NoConversion, NoLocalization, None, Normal, NumberString, Numeric,
            NumericAcquityResources, Numerical, NumericFormatText, OperationalText, OptimalFormat, Pad0d2f, Plain,
            RawFormat, Real, RightJustified, ShowNoDigits, ShowNumberGroupSeperator, SI, Signed, Simple,
            Small_Decimal_3_Places_Navy, Standard, String, StringFormat, Strings, SystemDefault, TemperatureFormat,
            Text, toStringConversion, TrimTrailingZeros, US, Values, W2414,
        }

        /// <summary>
        /// Shows the full text when TruncatedText has to shorten it; the constructor creates it
        /// with default ToolTip settings.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        public ConsoleLabel()
        {
            toolTip1 = new System.Windows.Forms.ToolTip();
        }


        /// <summary>
        /// Click events reach handlers only while the label is online and not under another user's
        /// control; otherwise the click is dropped.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!offline && !exclusive) base.OnClick(e);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Specifies the font content and mode using console standards.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // Between BeginInit and EndInit the font is not rebuilt; EndInit applies it once
                // after all properties are set.
                if (!initializing) SetupFont();
            }
        }

        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;

        /// <summary>
        /// Specifies the background color using console standards.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {

            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                // CustomColor leaves BackColor as assigned elsewhere; any other style, including
                // ColorNotSet, is mapped through ConsoleStyles.GetColor. Unlike the font
                // properties, this applies immediately even while initializing.
                if (consoleBackStyle != BackgroundStyleType.CustomColor)
                    this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;

        /// <summary>
        /// Applies console standards for font presentation when the state changes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                // Switching offline changes which font index SetupFont picks for the parameter,
                // schematic, status and control-panel styles.
                if (!initializing) SetupFont();
            }
        }
        /// <summary>
        /// If set to true, truncated text is measured wrapped to the label's width.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool WordWrap
        {
            get { return wordWrap; }
            set
            {
                wordWrap = value;
            }
        }

        /// <summary>
        /// A negative value (the default -1) lets the Text setter infer the count from the first
        /// numeric string it receives and store it here, so later values keep that precision.
        /// </summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public NumericFormatEnum NumericFormat
        {
            get { return numericFormat; }
            set { numericFormat = value; }
        }

        /// <summary>
        /// Numeric strings are reformatted with a fixed or exponential specifier plus Units;
        /// anything else, or any value when NumericFormat is SimpleText, is shown as given.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                bool isNumber = false;
                double number;
                // NumberStyles.Any with invariant info accepts signs, exponents, parentheses and
                // thousands commas, with '.' as the decimal point; null or unparsable text yields
                // false and falls through to plain assignment.
                isNumber = double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out number);
                if (numericFormat != NumericFormatEnum.SimpleText && isNumber)
                {
                    if (decimalPlaces < 0)
                    {
                        // Example: "1,234.50" gives decoffset 5 and length 8, so decimalPlaces
                        // becomes 8 - 5 - 1 = 2; "1e5" has no '.', so it becomes 0.
                        int decoffset = value.IndexOf(".");
                        if (decoffset >= 0)
                            decimalPlaces = value.Length - decoffset - 1;
                        else
                            decimalPlaces = 0;
                    }
                   
                    // This default covers every enum member other than Exponential.
                    string fmt = "f";
                    switch (numericFormat)
                    {
                        case NumericFormatEnum.Exponential:
                            fmt = "e";
                            break;
                        case NumericFormatEnum.FixedPoint:
                            fmt = "f";
                            break;
                    }
                    
                    // Example: Exponential with 3 places builds "e3", three digits after the point
                    // in scientific notation; FixedPoint with 2 builds "f2".
                    string decimals = fmt + decimalPlaces.ToString();
                    // Units defaults to empty and is appended only to numeric output, so plain
                    // text never carries the unit suffix.
                    base.Text = number.ToString(decimals, AcquityResources.NumericFormat) + units;
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Write-only; a new value takes effect on the next Text assignment, and the current text
        /// is not refreshed.
        /// </summary>
        public string Units { set { units = value; } }
        
        /// <summary>
        /// Assigning sets Text, then shortens it to fit the label while the full formatted string
        /// goes into the tooltip; reading returns whatever Text currently holds, possibly
        /// shortened.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string TruncatedText
        {
            get { return Text; }
            set
            {
                try
                {
                    Text = value;
                    // txt starts from the formatted Text, not the raw value, so trimming works on
                    // what is displayed, units included.
                    StringBuilder txt = new StringBuilder(Text);
                    // When the text fits, any tooltip left from an earlier long value is removed
                    // and the cache cleared, so the next overflow sets it again.
                    if (PreferredWidth < this.Width)
                    {
                        toolTip1.RemoveAll();
                        toolTipText = "";
                    }
                    else
                    {
                        // toolTipText caches the last tooltip so an unchanged value does not reset
                        // the tooltip on every assignment.
                        if (Text != toolTipText)
                        {
                            toolTip1.SetToolTip(this, Text);
                            toolTipText = Text;
                        }

                        if (WordWrap)
                        {
                            // Height 5000 leaves the measurement effectively unbounded vertically,
                            // so MeasureString reports the wrapped height for the label's width.
                            SizeF rectangle = new SizeF(this.Width, 5000);
                            SizeF size = new SizeF(0, 0);
                            using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                            {
                                size = graphics.MeasureString(Text, Font, rectangle);
                                // Each pass drops one more character from the end of txt, appends
                                // the character with code 8230 (a horizontal ellipsis in Unicode),
                                // and remeasures until the wrapped text fits the label height.
                                while (size.Height > this.Height)
                                {
                                    txt = txt.Remove(txt.Length - 1, 1);
                                    Text = txt.ToString() + Convert.ToChar(8230);
                                    size = graphics.MeasureString(Text, Font, rectangle);
                                }
                            }
                        }
                        else
                        {
                            // PreferredWidth follows the current Text, so each pass re-evaluates
                            // after one more character is trimmed.
                            while (this.PreferredWidth > this.Width)
                            {
                                txt = txt.Remove(txt.Length - 1, 1);
                                string pre = txt.ToString();
                                if (pre.Length > 0)
                                {
                                    // The ellipsis is added only while more than four characters
                                    // remain; shorter remnants are shown bare, and an empty
                                    // remnant blanks the text and ends the loop.
                                    if (pre.Length > 4)
                                        Text = pre + Convert.ToChar(8230);
                                    else
                                        Text = pre;
                                }
                                else
                                {
                                    Text = "";
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while measuring or trimming is logged, and the untrimmed value
                    // is reassigned through Text.
                    TraceLog.WriteException(ex, "Error in ConsoleLabel.TruncatedText.set");
                    Text = value;
                }
            }
        }

        /// <summary>
        /// Chooses an entry of ConsoleStyles.Fonts and copies its family, size, style and color
        /// into Font and ForeColor; the style's numeric enum value is the default index, and the
        /// offline or exclusive states substitute other indexes for certain styles.
        /// </summary>
        private void SetupFont()
        {
            int iFont = -1;

            if (DesignMode)  // make sure fonts are initialized
                ConsoleStyles.Initialize();

            // CustomFont leaves Font, ForeColor and Cursor exactly as the caller set them.
            if (consoleFontStyle == FontStyleType.CustomFont)
                return;
            // These fifteen styles each have an offline variant; the writable ones also have an
            // exclusive variant.
            if (consoleFontStyle == FontStyleType.WritableParameter ||
                consoleFontStyle == FontStyleType.Writable2 ||
                consoleFontStyle == FontStyleType.ReadbackParameter ||
                consoleFontStyle == FontStyleType.StatusMessage ||
                consoleFontStyle == FontStyleType.ReadbackEnum ||
                consoleFontStyle == FontStyleType.StateText ||
                consoleFontStyle == FontStyleType.ErrorText ||
                consoleFontStyle == FontStyleType.WritableSchematic ||
                consoleFontStyle == FontStyleType.ReadbackSchematic ||
                consoleFontStyle == FontStyleType.WritableSchematicSmall ||
                consoleFontStyle == FontStyleType.ReadbackSchematicSmall ||
                consoleFontStyle == FontStyleType.ControlPanelWriteable ||
                consoleFontStyle == FontStyleType.ControlPanelStatus ||
                consoleFontStyle == FontStyleType.ControlPanelReadback ||
                consoleFontStyle == FontStyleType.ControlPanelError
                )
            {
                // Offline takes precedence over Exclusive: an offline label gets the offline
                // variant whatever the exclusive flag is. Writable and readback schematic styles
                // share one variant per size.
                if (offline)
                {
                    if (consoleFontStyle == FontStyleType.WritableParameter)
                        iFont = 8;
                    else if (consoleFontStyle == FontStyleType.WritableSchematic ||
                             consoleFontStyle == FontStyleType.ReadbackSchematic)
                        iFont = 26;
                    else if (consoleFontStyle == FontStyleType.WritableSchematicSmall || 
                             consoleFontStyle == FontStyleType.ReadbackSchematicSmall)
                        iFont = 39;
                    else if (consoleFontStyle == FontStyleType.Writable2)
                        iFont = 23;
                    else if (consoleFontStyle == FontStyleType.ReadbackParameter)
                        iFont = 2;
                    else if (consoleFontStyle == FontStyleType.StatusMessage)
                        iFont = 6;
                    else if (consoleFontStyle == FontStyleType.ReadbackEnum)
                        iFont = 4;
                    else if (consoleFontStyle == FontStyleType.StateText)
                        iFont = 19;
                    else if (consoleFontStyle == FontStyleType.ErrorText)
                        iFont = 21;
                    else if (consoleFontStyle == FontStyleType.ControlPanelWriteable)
                        iFont = 30;
                    else if (consoleFontStyle == FontStyleType.ControlPanelStatus)
                        iFont = 33;
                    else if (consoleFontStyle == FontStyleType.ControlPanelReadback)
                        iFont = 35;
                    else if (consoleFontStyle == FontStyleType.ControlPanelError)
                        iFont = 37;
                }
                else
                {
                    // Exclusive swaps only the five writable styles; readback, status and error
                    // styles keep their normal entry.
                    if (exclusive)
                    {
                        if (consoleFontStyle == FontStyleType.WritableParameter)
                            iFont = 9;
                        else if (consoleFontStyle == FontStyleType.WritableSchematic)
                            iFont = 27;
                        else if (consoleFontStyle == FontStyleType.WritableSchematicSmall)
                            iFont = 40;
                        else if (consoleFontStyle == FontStyleType.Writable2)
                            iFont = 24;
                        else if (consoleFontStyle == FontStyleType.ControlPanelWriteable)
                            iFont = 31;
                        else
                            iFont = (int)consoleFontStyle;
                    }
                    else
                        iFont = (int)consoleFontStyle;
                }
            }
            else
            {
                // Styles outside the list ignore Offline and Exclusive when the font is chosen.
                iFont = (int)consoleFontStyle;
            }
            
            // Skipped when the index is -1; otherwise a new point-sized Font is built from the
            // entry's fields.
            if (iFont != -1)
            {
                this.Font = new Font(ConsoleStyles.Fonts[iFont].fontFamily,
                                                  ConsoleStyles.Fonts[iFont].fontSize,
                                                  ConsoleStyles.Fonts[iFont].fontStyle,
                                                  GraphicsUnit.Point);
                this.ForeColor = ConsoleStyles.Fonts[iFont].color;
            }
            // Only writable styles get a cursor change: a hand while clickable, matching OnClick,
            // and an arrow while offline or exclusive.
            if (consoleFontStyle == FontStyleType.WritableParameter ||
                consoleFontStyle == FontStyleType.ControlPanelWriteable ||
                consoleFontStyle == FontStyleType.Writable2 ||
                consoleFontStyle == FontStyleType.WritableSchematic ||
                consoleFontStyle == FontStyleType.WritableSchematicSmall)
            {
                if ((!offline) && (!exclusive))
                    this.Cursor = Cursors.Hand;
                else
                    this.Cursor = Cursors.Arrow;
            }
        }
        private bool exclusive = false;

        /// <summary>
        /// Applies console standards for font presentation when another user has control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool Exclusive
        {
            get { return exclusive; }
            set
            {
                exclusive = value;
                if (!initializing) SetupFont();
            }
        }
        
        /// <summary>
        /// Last text given to the tooltip; empty means no tooltip is set.
        /// </summary>
        private string toolTipText = "";
        private int decimalPlaces = -1;
        private bool wordWrap = false;
        private string units = string.Empty;
        #region ISupportInitialize Members

        private NumericFormatEnum numericFormat = NumericFormatEnum.FixedPoint;

        private bool offline = false;
        /// <summary>
        /// True between BeginInit and EndInit; the font-affecting setters skip SetupFont while it
        /// is set.
        /// </summary>
        private bool initializing = false;

        /// <summary>
        /// Must be followed by EndInit, the only place initializing is cleared; otherwise the
        /// Offline, Exclusive and ConsoleFontStyle setters stop applying fonts.
        /// </summary>
        public void BeginInit()
        {
            initializing = true;
            if (DesignMode)
                Utilities.DemandLoad();
        }

        /// <summary>
        /// Configures the tooltip to appear immediately, stay ten seconds and show even when the
        /// form is inactive, with the components container as its owner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
        }

        /// <summary>
        /// Applies the font once for all the properties assigned during initialization.
        /// </summary>
        public void EndInit()
        {
            initializing = false;
            SetupFont();
        }

        #endregion


    }

    /// <summary>
    /// Form base that records module-level offline and exclusive states and propagates them to
    /// nested console controls and toolbars; subclasses override the virtual hooks to supply menus,
    /// a toolbar, LEDs and colors.
    /// </summary>
    public class ConsoleForm : Form, ISupportInitialize
    {
        private FormPersistence persistence;
        private bool offline = false;
        private bool exclusive = false;

        /// <summary>
        /// Maps module name to bool; a module never set reads as false. Keys must be non-null
        /// because Hashtable rejects null keys.
        /// </summary>
        private Hashtable moduleOffline = new Hashtable();
        private Hashtable moduleExclusive = new Hashtable();

        public ConsoleForm()
        {
            // FormPersistence is attached only outside design mode.
            if (!DesignMode)
                persistence = new FormPersistence(this);
        }

        public bool IsOffline(string module)
        {
            if (moduleOffline.Contains(module))
                return (bool)moduleOffline[module];
            else
                return false;
        }

        public bool IsExclusive(string module)
        {
            if (moduleExclusive.Contains(module))
                return (bool)moduleExclusive[module];
            else
                return false;
        }

        /// <summary>
        /// Depth-first walk: a control is updated when module is null or its Tag string equals
        /// module, and its children are visited either way, so tagged controls inside differently
        /// tagged containers are still reached.
        /// </summary>
        private void SetChildrenOffline(Control node, string module, bool sw)
        {
            if (node is IConsoleControl)
            {
                if (module == null || (node.Tag as string) == module)
                {
                    ((IConsoleControl)node).Offline = sw;
                    // Repaints the control so the font chosen by its setter is drawn.
                    node.Invalidate();
                }
            }

            foreach (Control childNode in node.Controls)
                SetChildrenOffline(childNode, module, sw);
        }

        private void SetChildrenExclusive(Control node, string module, bool sw)
        {
            if (node is IConsoleControl)
            {
                if (module == null || (node.Tag as string) == module)
                {
                    ((IConsoleControl)node).Exclusive = sw;
                    node.Invalidate();
                }
            }

            foreach (Control childNode in node.Controls)
                SetChildrenExclusive(childNode, module, sw);
        }

        /// <summary>
        /// Sets the ConsoleForm offline state for the specified module.
        /// </summary>
        public void SetOffline(string module, bool sw)
        {
            // The state is recorded before the walk, so IsOffline already returns the new value.
            if (!moduleOffline.Contains(module))
                moduleOffline.Add(module, sw);
            else
                moduleOffline[module] = sw;

            // Only toolbars placed directly on the form get the module-aware call; every control,
            // toolbars included, is also walked by SetChildrenOffline.
            foreach (Control node in this.Controls)
            {
                if (node is ConsoleToolBar)
                    ((ConsoleToolBar)node).SetOffline(module, sw);
                SetChildrenOffline(node, module, sw);
            }
        }

        /// <summary>
        /// Sets the ConsoleForm offline state for the specified module.
        /// </summary>
        public void SetOffline(string module, bool swOffline, bool swExclusive)
        {
            // Only the offline table is updated; swExclusive reaches top-level toolbars but is
            // neither stored in moduleExclusive nor applied to other controls.
            if (!moduleOffline.Contains(module))
                moduleOffline.Add(module, swOffline);
            else
                moduleOffline[module] = swOffline;


            foreach (Control node in this.Controls)
            {

                if (node is ConsoleToolBar)
                    ((ConsoleToolBar)node).SetOffline(module, swOffline, swExclusive);
                SetChildrenOffline(node, module, swOffline);
            }
        }

        /// <summary>
        /// Sets the ConsoleForm exclusivity state for the specified module.
        /// </summary>
        public void SetExclusive(string module, bool sw)
        {
            // Mirrors SetOffline, using the exclusive table and SetChildrenExclusive.
            if (!moduleExclusive.Contains(module))
                moduleExclusive.Add(module, sw);
            else
                moduleExclusive[module] = sw;

            foreach (Control node in this.Controls)
            {
                if (node is ConsoleToolBar)
                    ((ConsoleToolBar)node).SetExclusive(module, sw);
                SetChildrenExclusive(node, module, sw);
            }
        }


        /// <summary>
        /// Applies console standards for font style when the ConsoleForm goes offline.
        /// </summary>
        public bool Offline
        {
            get { return offline; }
            set
            {
                // The form-wide flag applies to every console control regardless of Tag and leaves
                // the per-module tables untouched; toolbars receive it under the form's own Tag as
                // module name, and only when Tag is set.
                offline = value;
                foreach (Control node in this.Controls)
                {
                    if (node is ConsoleToolBar && Tag != null)
                        ((ConsoleToolBar)node).SetOffline((string)Tag, offline);
                    SetChildrenOffline(node, null, offline);
                }
            }
        }

        /// <summary>
        /// Applies console standards for font style when another user has control.
        /// </summary>
        public bool Exclusive
        {
            get { return exclusive; }
            set
            {
                // Same as Offline, except the toolbar call needs Tag to be a string rather than
                // merely non-null.
                exclusive = value;
                foreach (Control node in this.Controls)
                {
                    if (node is ConsoleToolBar && Tag is string)
                        ((ConsoleToolBar)node).SetExclusive((string)Tag, exclusive);
                    SetChildrenExclusive(node, null, exclusive);
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses; withChildren has no effect here.
        /// </summary>
        public virtual void ApplyColorStyle(bool withChildren)
        {

        }

        /// <summary>
        /// When creating inherited objects, you can return an instantiated console
        /// toolbar reference here for proper module offline control functionality.
        /// </summary>
        public virtual ConsoleToolBar ToolBar
        {
            // The base form has no toolbar, so callers get null unless a subclass overrides this.
            get { return null; }
        }

        /// <summary>
        /// Reassigning ConsoleBackStyle to itself reruns its setter, reapplying the palette color
        /// for non-custom styles. Recursion stops at labels, so controls inside a ConsoleLabel are
        /// not visited.
        /// </summary>
        protected void ApplyColorStyle(Control c)
        {
            if (c is ConsoleLabel)
            {
                BackgroundStyleType s = ((ConsoleLabel)c).ConsoleBackStyle;
                ((ConsoleLabel)c).ConsoleBackStyle = s;
            }
            else if (c.Controls.Count > 0)
            {
                foreach (Control ch in c.Controls)
                    ApplyColorStyle(ch);
            }
        }

        /// <summary>
        /// Returns null, so no menu is added unless a subclass overrides it.
        /// </summary>
        public virtual MenuControl AddMenu(Form f)
        {
            return null;
        }

        /// <summary>
        /// Empty hook for subclasses; the base does nothing with the document or the LEDs.
        /// </summary>
        public virtual void SetLeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED run)
        {

        }

        #region ISupportInitialize Members

        /// <summary>
        /// Nothing to prepare; the work happens in EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        #endregion

        /// <summary>
        /// Applies the form's resources and sets font-based autoscaling inside a suspended layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsoleForm));
            this.SuspendLayout();
            // 
            // ConsoleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConsoleForm";
            this.ResumeLayout(false);

        }

        #region ISupportInitialize Members

        /// <summary>
        /// Forms named ParentForm or SystemForm keep their own background, and nothing changes when
        /// the hosting process is named devenv; every other form gets the panel color.
        /// </summary>
        public void EndInit()
        {
            if (this.Name != "ParentForm" && this.Name != "SystemForm" && !(Process.GetCurrentProcess().ProcessName == "devenv"))
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
        }

        #endregion
    }
}
