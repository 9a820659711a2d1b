/*
 * A WinForms text box that accepts a number, checks it against a minimum and maximum, and
 * redisplays it with a fixed number of decimals, or takes free text when IsSimpleText is set. When
 * its handle is created at run time, Initialize can load an XSD schema file, find the element for
 * this control, and read its tooltip and the minInclusive/maxInclusive bounds of its simple type
 * into minValue and maxValue. OnValidating parses the text with the shared numeric format; on
 * failure it blanks the box and sets an ErrorProvider message without holding focus. Validated and
 * TextChanged then reformat through FormatText, which uses doFormatText to avoid re-entering
 * itself. With OffIsZero, zero and the localized off word are treated as the same value when shown
 * and when typed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace ElveZa
{
	/// <summary>
	/// TextBox with validation using min and max values defined in the Schema
	/// </summary>
	public class ConsoleTextBox : TextBox, IConsoleControl, ISupportInitialize
	{
		/// <summary>
		/// Digits after the decimal point for the "F{n}" format used in display, InvariantText and
		/// the range error message; the default 1 shows 5 as "5.0".
		/// </summary>
		private int decimalPlaces = 1;
		private bool simpleText = false;
		/// <summary>
		/// The bounds start at the full float range, so with no schema and no Minimum or Maximum
		/// set, any parseable number passes; Initialize may overwrite both from the schema.
		/// </summary>
		float minValue = float.MinValue;
		float maxValue = float.MaxValue;
		/// <summary>
		/// True between BeginInit and EndInit; while it is set, the ConsoleFontStyle and Offline
		/// setters skip SetupFont and EndInit applies the font once.
		/// </summary>
		bool initializing = false;
		/// <summary>
		/// Cleared while FormatText assigns Text, so the TextChanged event raised by that
		/// assignment does not call FormatText again.
		/// </summary>
		bool doFormatText = true;
		private InitializationTypeEnum initializationType = InitializationTypeEnum.LastValue;
		private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
		bool offline = false;
		bool exclusive = false;
		bool offIsZero = false;
		/// <summary>
		/// Localized word shown in place of zero when offIsZero is set, and compared without regard
		/// to case on input; it is read once, when the control is created.
		/// </summary>
		string offText = Resources.GetString("ConsoleTextBox_Off");
        string toolTipText = "";

		public static string OffText
		{
			get
			{
                // The culture is set before each lookup, whereas the instance field offText keeps
                // the value read at construction.
                AcquityResources.SetCulture();
				return Resources.GetString("ConsoleTextBox_Off");
			}
		}
     
		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The name of the element in the schema.
        /// </summary>
        private string validationElement;
        /// <summary>
        /// The XPath statement to retrieve a single node containing the validation.
        /// </summary>
        private string validationXPath;

        /// <summary>
        /// The schema to be used to validate this control.
        /// </summary>
        private string validationSchema;

		/// <summary>
		/// Provides error handling support for user interface controls
		/// </summary>
		public ErrorProvider errorProvider;
        /// <summary>
        /// Schema loaded by Initialize; a new document replaces it on each call that has a schema
        /// name.
        /// </summary>
        private XmlDocument doc;
		private ToolTip toolTip;

		/// <summary>
		/// Constructor
		/// </summary>
		public ConsoleTextBox()
		{
			// Setup errors are logged rather than rethrown, so a failure here does not stop the
			// form that creates the control.
			try
			{
				InitializeComponent();
				errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On explicit disposal the container releases the ErrorProvider and ToolTip created in
			// InitializeComponent.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ConsoleTextBox
			// 
			this.toolTip.ShowAlways = true;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Size = new System.Drawing.Size(48, 20);
			this.TextChanged += new System.EventHandler(this.ConsoleTextBox_TextChanged);
			this.Validated += new System.EventHandler(this.ConsoleTextBox_Validated);
			this.Enter += new System.EventHandler(this.ConsoleTextBox_Enter);
			this.EnabledChanged += new System.EventHandler(this.ConsoleTextBox_EnabledChanged);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion

		private void SetupFont()
		{
			// The style is found by casting consoleFontStyle to an array index, so every
			// FontStyleType value, FontNotSet included, needs an entry in ConsoleStyles.Fonts.
			this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
				System.Drawing.GraphicsUnit.Point);
			this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
		}

		protected override void OnHandleCreated(System.EventArgs e)
		{
			// The schema is read each time a handle is created outside the designer, so a
			// recreated handle reloads it.
			if (!this.DesignMode)
				Initialize();
			base.OnHandleCreated(e);
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// A failed validation blanks the text, so an empty box that still has an error is
				// passed through unchanged and the message stays until a new value is entered.
				if (this.Text.Length == 0)
				{
					string s = errorProvider.GetError(this);
					if (s != null && s.Length > 0)
					{
						base.OnValidating(e);
						return;
					}
				}
				// With OffIsZero, the off word in any letter case counts as zero, clears the error
				// and skips the range check.
				if (offIsZero && Text.ToUpper() == offText.ToUpper())
				{
					e.Cancel = false;
					errorProvider.SetError(this, "");
					base.OnValidating(e);
					return;
				}
                toolTip.RemoveAll();
				toolTip.SetToolTip(this, toolTipText);

				double d = 0;
				if (IsSimpleText)
					e.Cancel = false;
				else
				{
					// The text must parse with NumberStyles.Float in the shared numeric format;
					// with a range of 0 to 100, "150" parses but fails the maximum and is
					// rejected.
					e.Cancel = !double.TryParse(Text, System.Globalization.NumberStyles.Float, AcquityResources.NumericFormat, out d);
					if (!e.Cancel)
					{
						float f = (float)d;
						e.Cancel = (f < minValue) || (f > maxValue);
						// Zero is let through even when it is outside the range: with a range of
						// 10 to 100 and OffIsZero set, "0" passes and is later shown as the off
						// word.
						if (e.Cancel && offIsZero && f == 0) e.Cancel = false;
					}
				}
			}
			catch (Exception)
			{
				// Any exception raised during the check counts as invalid input.
				e.Cancel = true;
			}

			if (e.Cancel)
			{
				// The bounds in the message use the control's decimal count: with a minimum of 0,
				// a maximum of 100 and two places, the RangeError text gets "0.00" and "100.00".
				Text = "";
				string format = string.Format("F{0}", decimalPlaces);
				string msg = string.Format(Resources.GetString("RangeError"), minValue.ToString(format, AcquityResources.NumericFormat), maxValue.ToString(format, AcquityResources.NumericFormat));
				errorProvider.SetError(this, msg);
			}
			else
			{
				errorProvider.SetError(this, "");
            }
            // don't prevent the loss of focus as users expect.
			if (!String.IsNullOrEmpty(errorProvider.GetError(this)))
                e.Cancel = false;

            // Base validation runs after the control's own error state has been settled.
            base.OnValidating(e);
		}

		/// <summary>
		/// Called by OnHandleCreated to read the schema and perform additional initialization
		/// </summary>
		public void Initialize()
		{
			try
			{
				// fetch min/max
                if (validationSchema != null && validationSchema != string.Empty)
				{
                    // With a null resolver, external references in the schema are not resolved
                    // while loading.
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    string docLocation = validationSchema;

                    // Schema names containing "Console-" load from a Bin folder beside the HTML
                    // directory: the first "HTML" in that path is removed, so "C:\App\HTML" gives
                    // "C:\App\Bin\" plus the name. A path without "HTML" makes Remove throw
                    // ArgumentOutOfRangeException, which the catch below logs.
                    if (validationSchema.IndexOf("Console-") != -1)
                    {
                        string HtmlDoc = AcquitySettings.ReadHTMLDirectory(); 
                        int indexOfHTML = HtmlDoc.IndexOf("HTML");
                        string indexOfHTMLRemove = HtmlDoc.Remove(indexOfHTML, 4);
                        docLocation = indexOfHTMLRemove + @"Bin\" + validationSchema;
                    }
                    else
                    {
                        string HtmlDoc = AcquitySettings.ReadHTMLDirectory();
                        // Other schemas load from a subfolder named after the text before the
                        // first '-', with a few prefixes mapped to different folder names;
                        // "Name-x.xsd" loads from HtmlDir\Name\Name-x.xsd.
                        string[] product = validationSchema.Split('-');
                        if (product[0] == "AcquityBSM") product[0] = "ACQ-BSM";
                        else if (product[0] == "nAcquityBSM") product[0] = "ACQ-nBSM";
                        else if (product[0] == "AcquitySM") product[0] = "ACQ-SM";
                        else if (product[0] == "nAcquitySM") product[0] = "ACQ-nSM";
                        else if (product[0] == "AcquityTUV") product[0] = "ACQ-TUV";
                        else if (product[0] == "AcquityPSM") product[0] = "ACQ-PSM";
                        docLocation = HtmlDoc + "\\" + product[0] + "\\" + validationSchema;
                    }

                    doc.Load(docLocation);                    
					XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
					nsmgr.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
                    XmlNode param;
                    // ValidationElement takes precedence and names an element in the sequence of a
                    // top-level element's complex type; otherwise ValidationXPath is used as
                    // given, with the xsd prefix bound.
                    if (validationElement != null)
                        param = doc.SelectSingleNode("xsd:schema/xsd:element/xsd:complexType/xsd:sequence/xsd:element[@name='" + validationElement + "']", nsmgr);
                    else
                        param = doc.SelectSingleNode(validationXPath, nsmgr);
                    
                    // The tooltip is taken from the schema only when none has been set, reading
                    // the "value" attribute three first-child levels below the element.
                    if (toolTipText=="")
                        toolTipText = param.ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes["value"].Value;
                    // The element's type attribute names a simpleType whose minInclusive and
                    // maxInclusive values become the bounds, parsed with invariant culture so
                    // "0.5" reads the same in any locale. A missing node throws
                    // NullReferenceException, caught below, after any bound already read has been
                    // stored.
                    string paramType = param.Attributes["type"].Value;
                    XmlNode minNode = doc.SelectSingleNode("xsd:schema/xsd:simpleType[@name='" + paramType + "']/xsd:restriction/xsd:minInclusive",nsmgr);
                    minValue = Convert.ToSingle(minNode.Attributes["value"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                    XmlNode maxNode = doc.SelectSingleNode("xsd:schema/xsd:simpleType[@name='" + paramType + "']/xsd:restriction/xsd:maxInclusive",nsmgr);
                    maxValue = Convert.ToSingle(maxNode.Attributes["value"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				// The tooltip is applied whether or not a schema was read.
				toolTip.SetToolTip(this, toolTipText);
				// Every initialization type leaves the text unchanged here.
				switch (initializationType)
				{
					case InitializationTypeEnum.LastValue:
						break;
					case InitializationTypeEnum.Fixed:
						break;
					case InitializationTypeEnum.FromHardware:
						break;
				}
			}
			catch (XmlException ex)
			{
				// These failures are logged and swallowed, leaving the default or earlier bounds;
				// exception types not listed propagate to OnHandleCreated.
				TraceLog.WriteException(ex, "Error in ConsoleTextBox.Initialize");
			}
			catch (System.Xml.XPath.XPathException ex)
			{
				TraceLog.WriteException(ex, "Error in ConsoleTextBox.Initialize");
			}
			catch (NullReferenceException ex)
			{
				TraceLog.WriteException(ex, "Error in ConsoleTextBox.Initialize");
			}
			catch (System.IO.IOException ex)
			{
				TraceLog.WriteException(ex, "Error in ConsoleTextBox.Initialize");
			}
			catch (ArgumentOutOfRangeException ex)
			{
				TraceLog.WriteException(ex, "Error in ConsoleTextBox.Initialize");
			}
		}

		private void ConsoleTextBox_Enter(object sender, System.EventArgs e)
		{
			// Registering the tooltip again on entry shows the current toolTipText, which the
			// ToolTip property may have changed after Initialize.
			toolTip.RemoveAll();
			toolTip.SetToolTip(this, toolTipText);
		}

		private void ConsoleTextBox_Validated(object sender, System.EventArgs e)
		{
			// Once validation completes, the accepted text is rewritten to the configured decimal
			// places.
			FormatText();
		}

		private float GetValue()
		{
			double d = 0;
			// The off word and unparseable text both read as 0, so callers cannot tell bad text
			// from zero. NumberStyles.Any accepts more than the Float style used in validation,
			// such as thousands separators.
			if (offIsZero && this.Text.ToLower() == offText.ToLower())
				d = 0;
			else if (!double.TryParse(this.Text, System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out d))
				d = 0;
			return (float)d;
		}

		/// <summary>
		/// Formats the text in the box
		/// </summary>
		/// <returns></returns>
		private void FormatText()
		{
			// Blank and simple text are left alone; with two decimal places "3.14159" becomes
			// "3.14", and with OffIsZero a zero becomes the off word.
			if (!IsBlank && !IsSimpleText)
			{
				doFormatText = false;
				float f = GetValue();                
				if (offIsZero && f == 0)
					Text = offText;
				else
				{
					string s = string.Format("F{0}", decimalPlaces);
                    this.Text = f.ToString(s, AcquityResources.numericFormat);
				}
				doFormatText = true;
			}
		}

		private void ConsoleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// If we are validating, then Validated will be called automatically.
			if (!ContainsFocus)
			{
				// Only changes made while focus is elsewhere, such as assignments from code, are
				// reformatted here; typed text waits for Validated.
				if (doFormatText)
					FormatText();
			}
		}

        /// <summary>
        /// The name of the element in the schema used to validate this control.
        /// </summary>
        public string ValidationElement
        {
            get
            {
                return validationElement;
            }
            set
            {
                validationElement = value;
            }
        }

        /// <summary>
        /// Initializes a an XPath string to use to retrieve the validation node from the schema.
        /// </summary>
        /// <exception cref="XmlException">Invalid xPath string</exception>    
        public string ValidationXPath
        {
            get
            {
                return validationXPath;
            }
            set
            {
                validationXPath = value;
            }
        }

        /// <summary>
        /// Sets the filename of the schema used to validate this control.
        /// </summary>
        /// <exception cref="XmlException">Invalid schema file.</exception>   
        public string ValidationSchema
        {
            get
            {
                return validationSchema;
            }
            set
            {
                validationSchema = value;
            }
        }

        public InitializationTypeEnum InitializationType
        {
            get
            {
                return initializationType;
            }
            set
            {
                initializationType = value;
            }
        }
        
		public enum InitializationTypeEnum
		{
			/// <summary>
			/// Keeps the last value displayed by the control.
			/// </summary>
			LastValue,

			/// <summary>
			/// Displays a fixed default value.
			/// </summary>
			Fixed,

			/// <summary>
			/// Displays the value as currently set on the hardware.
			/// </summary>
			FromHardware,
		}
        
        [Category("AcQuity Style")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get
            {
                return consoleFontStyle;
            }
            set
            {
                consoleFontStyle = value;
                // While initializing is set, the font is left for EndInit to apply.
                if (!initializing)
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
                // The background color is applied at once, even during designer initialization,
                // unlike the font.
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                offline = value;
                // Changing Offline only reapplies the style font; SetupFont does not read the
                // offline field.
                if (!initializing)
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

        /// <summary>
		/// Text formatted back to invariant culture (i.e. no commas)
		/// </summary>
        public string InvariantText
        {
            get
            {
                if (IsSimpleText)
                    return Text;
                else
                {
                    // With one decimal place and a culture that uses a decimal comma, the text
                    // "1,5" is returned as "1.5".
                    double d = GetValue();
                    if (offIsZero && d == 0)
                        return offText;
                    else
                    {
                        string s = string.Format("F{0}", decimalPlaces);
                        // use invariant culture to force no culture-specific separators
                        return d.ToString(s, System.Globalization.NumberFormatInfo.InvariantInfo);
                    }
                }
            }
            set
            {
                if (IsSimpleText)
                    Text = value;
                else
                {
                    double d = 0;
                    // The value is parsed with invariant culture and then assigned through Value,
                    // which shows it in the shared format; text that fails to parse becomes 0,
                    // shown as the off word when OffIsZero is set.
                    if (offIsZero && value.ToLower() == offText.ToLower())
                        d = 0;
                    else if (!double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out d))
                        d = 0;
                    float f = (float)d;
                    Value = f;
                }
            }
        }

        /// <summary>
        /// Gets or sets the tool tip to display when hovering the cursor over the control.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value;
            }
        }

		/// <summary>
		/// Whether to interpret minimum value as "off," and print zero as "off"
		/// </summary>
		public bool OffIsZero
		{
			get
			{
				return offIsZero;
			}
			set
			{
				offIsZero = value;
			}
		}


        /// <summary>
        /// The number of decimal places displayed.
        /// </summary>
        [Category("Behavior")]
        [Description("The number of decimal places displayed.")]
        [DefaultValue(1)]
		[RefreshProperties(RefreshProperties.All)]
        public int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
                // The text is reformatted as soon as the decimal count changes.
                FormatText();
            }
        }

        [Category("Behavior")]
        [Description("If IsSimpleText is true, then do not parse as numeric")]
        [DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
        public bool IsSimpleText
        {
            get
            {
                return simpleText;
            }
            set
            {
                simpleText = value;
            }
        }

        [Category("Behavior")]
        [Description("The minimum allowed value.")]
        [DefaultValue(float.MinValue)]
        public float Minimum
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
            }
        }

        [Category("Behavior")]
        [Description("The maximum allowed value.")]
		[DefaultValue(float.MaxValue)]
        public float Maximum
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
            }
        }

        /// <summary>
        /// The actual number in the control.  May double as the "Set Value".
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public float Value
        {
            get
            {
                // Simple text always reports 0.
                if (IsSimpleText)
                    return 0;
                else
                    return GetValue();
            }
            set
            {
                // Assigning a value clears any error first; in simple-text mode it empties the
                // box.
                errorProvider.SetError(this, "");
                if (IsSimpleText)
                    Text = "";
                else
                {
                    if (offIsZero && value == 0)
                        Text = offText;
                    else
                    {
                        string s = string.Format("F{0}", decimalPlaces);
                        Text = value.ToString(s, AcquityResources.NumericFormat);                                
                    }
                }
            }
        }

		public bool HasError
		{
			get
			{
				string s = errorProvider.GetError(this);
				// Any non-empty error message counts as an error.
				return (s.Length > 0);
			}
			set
			{
				// Setting true does nothing; only false changes state, by clearing the message.
				if (!value)
					errorProvider.SetError(this, "");					
			}
		}

		public bool IsBlank
		{
			get
			{
				return (Text.Length == 0);
			}
		}

		public void BeginInit()
		{
			// called from Initialize Component on designer loaded controls
			initializing = true;
			if (DesignMode)
				Utilities.DemandLoad();
        }

		public void EndInit()
		{
			// The font deferred during initialization is applied once here.
			initializing = false;
			SetupFont();
		}

		private void ConsoleTextBox_EnabledChanged(object sender, EventArgs e)
		{
            // Enabling or disabling replaces the style color set by SetupFont with a fixed color
            // until SetupFont runs again.
            if (this.Enabled)
            {
                this.ForeColor = System.Drawing.Color.Navy;
            }
            else
            {
                this.ForeColor = System.Drawing.Color.LightGray;
            }
			this.Invalidate();
        }                    

    }
}
