/*
 * A text box for numbers that checks entries against a range, shows them with a fixed number of
 * decimals and can show a word in place of zero. When the handle is created at run time,
 * Initialize can read the range and tooltip from an XSD schema file. OnValidating parses the text
 * and checks it against that range, clearing the box and setting an error message when it fails.
 * After each validation, FormatText rewrites the value with DecimalPlaces decimals. A doFormatText
 * flag stops the TextChanged handler from formatting again while FormatText is itself setting
 * Text. Value and InvariantText read and write the number in the local and invariant formats.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleTextBox.
	/// </summary>
	public class ConsoleTextBox : TextBox, IConsoleControl, ISupportInitialize
    {
        #region windows/DotNet

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Name of an element in the schema's main sequence; when it is set, Initialize uses it
        /// instead of validationXPath.
        /// </summary>
        string validationElement;
        string validationXPath;
        /// <summary>
        /// Schema file name; its first '-'-separated part, or the "Console-" marker, decides the
        /// folder Initialize loads it from.
        /// </summary>
        string validationSchema;
        public System.Windows.Forms.ErrorProvider errorProvider;
        XmlDocument doc;
        private System.Windows.Forms.ToolTip toolTip;

        public ConsoleTextBox()
		{
            try
            {
                // This call is required by the Windows.Forms Designer.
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
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // ConsoleTextBox
            // 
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
        #endregion

        #region Implementation
        /// <summary>
        /// Number of decimals used by the "F" format string, e.g. 2 gives "F2" and shows 3.14159 as
        /// "3.14".
        /// </summary>
        int decimalPlaces = 1;
        bool simpleText = false;
        /// <summary>
        /// The defaults are the widest float range, so until Initialize or Minimum and Maximum
        /// narrow them, every parsable number passes the range check.
        /// </summary>
        float minValue = float.MinValue;
        float maxValue = float.MaxValue;
        bool initializing = false;
        /// <summary>
        /// Cleared while FormatText assigns Text, so the TextChanged handler that assignment raises
        /// does not call FormatText again.
        /// </summary>
        bool doFormatText = true;
        public enum InitializationTypeEnum
        {
            LastValue,
            Fixed,
            FromHardware, STRING, Default, None, Text,
            Blank, Display, Double, EditValueFromDb, empty, Empty, EventBased, Float, FormNavy, FromConfig, Initialize,
            InitializeFromValue, InitializeOnActivate, InitializeOnEdit, IntegerOrFloat, Invariant, InvariantText,
            IsNull, Local, ManuallySet, Minimum, ModelValue, NONE, Normal, NormalBox, NotInitialized, NullString,
            Numeric, Off, Offline, OffValue, Parameter, RAMP, Sample, SimpleText, String, tag, UserModifiableValue,
            UseZeroIfNoValidNumber, Value,
        }
        InitializationTypeEnum initializationType = InitializationTypeEnum.LastValue;

        void SetupFont()
        {
            this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle);
            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }

        /// <summary>
        /// Initialize runs only at run time, not in the designer, so schema files are not loaded at
        /// design time.
        /// </summary>
        protected override
        void OnHandleCreated( System.EventArgs e)
        {
            if (!this.DesignMode)
                Initialize();
            base.OnHandleCreated(e);
        }

        protected override 
        void OnValidating(CancelEventArgs e){
            try
            {
                string error;
                // An empty field that already holds an error message skips all further checks and
                // keeps that message.
                if (Text.Length == 0)
                {
                    // Allow blank fields.  Don't do any more validation for blank fields.
                    // User needs to call SetError to keep blank fields from passing
                    error = errorProvider.GetError(this);
                    if (error != null && error.Length > 0)
                    {
                        base.OnValidating(e);
                        return;
                    }
                }

                // The off text is a valid entry for OffIsZero
                if (offIsZero && Text.ToUpper() == offText.ToUpper())
                {
                    e.Cancel = false;
                    errorProvider.SetError(this, "");
                    base.OnValidating(e);
                    return;
                }

                // Show tooltip
                toolTip.RemoveAll();
                toolTip.SetToolTip(this, toolTipText);

                double newValue = 0;
                // Simple text is never parsed, so any entry is accepted.
                if (IsSimpleText)
                    e.Cancel = false;
                else
                {
                    // Fails on non-numeric text, including an empty field, which then gets the
                    // range error message.
                    e.Cancel = !(double.TryParse(Text, NumberStyles.Float, AcquityResources.NumericFormat, out newValue));

                    if (!e.Cancel)
                    {
                        // Check min/max value
                        float value = (float) newValue;
                        // E.g. Minimum 0, Maximum 100 and an entry of 150 parse fine but fail
                        // here; with OffIsZero on, 0 passes even when it lies outside the range.
                        e.Cancel = ((value < minValue) || (value > maxValue));
                        if (e.Cancel && offIsZero && (value == 0)) // Allow zero for OffIsZero
                            e.Cancel = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the checks counts as invalid input.
                e.Cancel = true;
            }

            if (e.Cancel)
            {
                // An invalid entry is wiped, and the message shows the range with DecimalPlaces
                // decimals, e.g. "0.0" and "100.0" for one decimal.
                Text = "";
                string formatString = string.Format("F{0}", decimalPlaces);
                string errorString = string.Format(Resources.GetString("RangeError"),
                    minValue.ToString(formatString, AcquityResources.NumericFormat),
                    maxValue.ToString(formatString, AcquityResources.NumericFormat));

                errorProvider.SetError(this, errorString);
            }
            else
            {
                errorProvider.SetError(this, "");
            }

            // Allow blank fields.  User needs to call SetError to keep blank fields from passing
            string errorMessage = errorProvider.GetError(this);
            // Whenever a message is now set, the cancel is lifted, so focus can leave the field
            // and the error icon flags the problem instead.
            if (!String.IsNullOrEmpty(errorMessage))
                e.Cancel = false;		
            
            base.OnValidating(e);
        }

        /// <summary>
        /// Reads the range and, if no tooltip text is set, the tooltip from the schema, then
        /// applies the tooltip. Only the exception types caught below are logged. Any other type,
        /// such as a FormatException from Convert.ToSingle, leaves this method.
        /// </summary>
        public void Initialize()
        {
            try
            {
                if (validationSchema != null && validationSchema != String.Empty)
                {
                    doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    string filePath = validationSchema;
                    // check if it is Console file or Application file
                    if (validationSchema.IndexOf("Console-") != -1)
                    {
						// E.g. a folder of "D:\Data\HTML" becomes "D:\Data\" plus "Bin\" plus the
						// schema name. Only the first "HTML" is removed, and a folder without it
						// makes IndexOf return -1. Remove then throws ArgumentOutOfRangeException,
						// which is caught below.
						string folder = AcquitySettings.ReadHTMLDirectory();
                        int startOfHTML = folder.IndexOf("HTML");
                        string beforeHTML = folder.Remove(startOfHTML, 4);
                        filePath = beforeHTML + "Bin\\" + validationSchema;
                    }
                    else
                    {
						string folder = AcquitySettings.ReadHTMLDirectory();
                        // The part before the first '-' names the subfolder, e.g.
                        // "Pump-Limits.xsd" loads from folder\Pump\Pump-Limits.xsd; a few known
                        // prefixes are swapped for other folder names first.
                        string[] applicationFolder = validationSchema.Split('-');
                        if (applicationFolder[0] == "AcquityBSM") applicationFolder[0] = "ACQ-BSM";
                        else if (applicationFolder[0] == "nAcquityBSM") applicationFolder[0] = "ACQ-nBSM";
                        else if (applicationFolder[0] == "AcquitySM") applicationFolder[0] = "ACQ-SM";
                        else if (applicationFolder[0] == "nAcquitySM") applicationFolder[0] = "ACQ-nSM";
                        else if (applicationFolder[0] == "AcquityTUV") applicationFolder[0] = CompanyBrand.UV;
                        else if (applicationFolder[0] == "AcquityPSM") applicationFolder[0] = "ACQ-PSM";
						filePath = folder + "\\" + applicationFolder[0] + "\\" + validationSchema;
					}

					doc.Load(filePath);
					XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
					// Binds the "xsd" prefix used in the XPath queries below to the XML Schema
					// namespace.
					nsmgr.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");

					XmlNode myNode;
					if (validationElement != null)
						myNode = doc.SelectSingleNode("xsd:schema" +
							"/xsd:element" +
							"/xsd:complexType" +
							"/xsd:sequence" +
							"/xsd:element[@name='" + validationElement + "']", nsmgr);
					else
						myNode = doc.SelectSingleNode(validationXPath, nsmgr);

					//This will be the type name and the simpletype element names are the same as the complextype names
					if (toolTipText == "")
						toolTipText = myNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].Attributes["value"].Value;
					// The element's type attribute names a simpleType, whose restriction holds the
					// minInclusive and maxInclusive limits read next.
					string typeName = myNode.Attributes["type"].Value;

                    // Min value
					XmlNode xMin = doc.SelectSingleNode("xsd:schema" +
						"/xsd:simpleType[@name='" + typeName + "']" +
						"/xsd:restriction" +
						"/xsd:minInclusive", nsmgr);

					// Parsed with the invariant culture because schema values always use '.' as
					// the decimal point. A missing node throws NullReferenceException, and that
					// can happen after minValue has already changed.
					minValue = Convert.ToSingle(xMin.Attributes["value"].InnerText, NumberFormatInfo.InvariantInfo);

                    // Max value
					XmlNode xMax = doc.SelectSingleNode("xsd:schema" +
						"/xsd:simpleType[@name='" + typeName + "']" +
						"/xsd:restriction" +
						"/xsd:maxInclusive", nsmgr);

					maxValue = Convert.ToSingle(xMax.Attributes["value"].InnerText, NumberFormatInfo.InvariantInfo);
				}

                // Show tooltip
                toolTip.SetToolTip(this, toolTipText);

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
            catch (XmlException exc)
            {
                TraceLog.WriteException(exc, "Error in ConsoleTextBox.Initialize");
            }
            catch (XPathException exc)
            {
                TraceLog.WriteException(exc, "Error in ConsoleTextBox.Initialize");
            }
            catch (IOException exc)
            {
                TraceLog.WriteException(exc, "Error in ConsoleTextBox.Initialize");
            }
            catch (NullReferenceException exc)
            {
                TraceLog.WriteException(exc, "Error in ConsoleTextBox.Initialize");
            }
            catch (ArgumentOutOfRangeException exc)
            {
                TraceLog.WriteException(exc, "Error in ConsoleTextBox.Initialize");
            }
        }

        /// <summary>
        /// Re-registers the tooltip on each entry, so text set through the ToolTip property appears
        /// once the field gets focus.
        /// </summary>
        private void ConsoleTextBox_Enter(object sender, System.EventArgs e)
        {
            // Show tooltip
            toolTip.RemoveAll();
            toolTip.SetToolTip(this, toolTipText);
        }

        private void ConsoleTextBox_Validated(object sender, System.EventArgs e)
        {
            FormatText();
        }

        /// <summary>
        /// Off text reads as 0, and so does text that will not parse. With OffIsZero on, that 0 is
        /// then shown as the off word by FormatText.
        /// </summary>
        float GetValue()
        {
            double newValue = 0;
            if (offIsZero && 
                (Text.ToLower() == offText.ToLower()))
                newValue = 0; // Check for off text in case decimal places is not set correctly
            else if (!double.TryParse(Text,
                                      NumberStyles.Any,
                                      AcquityResources.NumericFormat,
                                      out newValue))
                newValue = 0; // Parse error

            return (float)newValue;
        }

        /// <summary>
        /// Sets the culture before reading the resource, so the word matches the current language;
        /// the instance offText field is read once, when the control is built.
        /// </summary>
        static public string OffText
        {
            get
            {
                AcquityResources.SetCulture();
                return Resources.GetString("ConsoleTextBox_Off");
            }
        }

        void FormatText()
        {
            // Blank and simple-text fields are left as typed.
            if (!IsBlank && !IsSimpleText)
            {
                doFormatText = false;
                float value = GetValue();

                if (offIsZero && value == 0)
                    Text = offText;
                else
                {
                    string formatString = string.Format("F{0}", decimalPlaces);
                    // Assigning Text raises TextChanged; doFormatText being false keeps that
                    // handler from reformatting.
                    Text = value.ToString(formatString, AcquityResources.numericFormat);
                }

                doFormatText = true;
            }
        }

        private void ConsoleTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Don't reformat while user is typing
            if (!ContainsFocus)
            {
                if(doFormatText)
                    FormatText();
            }
        }
        #endregion

        #region Control Properties
        public string ValidationElement
        {
            get { return validationElement; }
            set { validationElement = value; }
        }

        public string ValidationXPath
        {
            get { return validationXPath; }
            set { validationXPath = value; }
        }

        public string ValidationSchema
        {
            get { return validationSchema; }
            set { validationSchema = value; }
        }

        public InitializationTypeEnum InitializationType
        {
            get { return initializationType; }
            set { initializationType = value; }
        }

        FontStyleType consoleFontStyle = FontStyleType.FontNotSet;

        [Category("AcQuity Style")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                if(!initializing)
                   SetupFont();
            }
        }

        BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;

        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        bool offline = false;
		public bool Offline
		{
			get { return offline; }
            set
            {
                offline = value;
                if (!initializing)
                    SetupFont();
            }
		}

        bool exclusive = false;
        public bool Exclusive
        {
            get { return exclusive; }
            set
            {
                exclusive = value;
            }
        }

        /// <summary>
        /// Reads the value with the application's numeric format and writes it with the invariant
        /// format, e.g. for storage. OffIsZero zero comes back as the off word.
        /// </summary>
        public string InvariantText
        {
            get
            {
                if (IsSimpleText)
                    return Text;

                double value = GetValue();

                if (offIsZero && value == 0)
                    return offText;

                string formatString = string.Format("F{0}", decimalPlaces);
                return value.ToString(formatString, NumberFormatInfo.InvariantInfo);
            }
            set{
                if (IsSimpleText)
                    Text = value;
                else
                {
                    double newValue = 0;
                    if (offIsZero &&
                       (value.ToLower() == offText.ToLower()))
                        newValue = 0; // Set to 0 if the value is off
                    else if (!double.TryParse(value,
                                              NumberStyles.Any,
                                              NumberFormatInfo.InvariantInfo,
                                              out  newValue))
                        newValue = 0; // Not a valid number so set to 0

                    // Goes through Value, so the number is shown again in the application's format
                    // with DecimalPlaces decimals.
                    Value = (float)newValue;
                }
            }
        }

        string toolTipText = "";
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                // Only stores the text; it is registered with the tooltip on Enter, during
                // validation or in Initialize.
                toolTipText = value;
            }
        }

        bool offIsZero = false;
        public bool OffIsZero
        {
            get { return offIsZero; }
            set { offIsZero = value; }
        }

        /// <summary>
        /// Read once, when the control is constructed.
        /// </summary>
        string offText = Resources.GetString("ConsoleTextBox_Off");

        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("The number of decimal places displayed.")]
        [DefaultValue(1)]
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set 
            { 
                decimalPlaces = value;
                // Reformats at once, so the displayed text shows the new number of decimals.
                FormatText();
            }
        }

        [Description("If IsSimpleText is true, then do not parse as numeric")]
        [DefaultValue(false)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public bool IsSimpleText
        {
            get { return simpleText; }
            set { simpleText = value; }
        }

        [Description("The minimum allowed value.")]
        [Category("Behavior")]
        [DefaultValue(float.MinValue)]
        public float Minimum
        {
            get { return minValue; }
            set { minValue = value; }
        }

        [Description("The maximum allowed value.")]
        [Category("Behavior")]
        [DefaultValue(float.MaxValue)]
        public float Maximum
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        [Browsable(false)]
        public float Value
        {
            get
            {
                // Simple-text fields always report 0.
                if (IsSimpleText)
                    return 0;

                return GetValue();
            }
            set
            {
                // This handles case where an invalid entry is cleared with ESC key
                errorProvider.SetError(this, "");

                if (IsSimpleText)
                    Text = "";
                else
                {
                    // Check for off case
                    if (offIsZero && value == 0)
                        Text = offText;
                    else
                    {
                        // Set the value
                        string formatString = string.Format("F{0}", decimalPlaces);
                        Text = value.ToString(formatString, AcquityResources.NumericFormat);
                    }
                }
            }
        }
        #endregion

        #region Private and Protected
        public bool HasError
        {
            get
            {
                string error = errorProvider.GetError(this);
                // True when the provider holds any non-empty message for this control.
                return (error.Length > 0);
            }
            set
            {
                // Only false has an effect; errors are set through errorProvider itself.
                if (!value) // Clear error
                    errorProvider.SetError(this, "");
            }
        }
        public bool IsBlank
        {
            get { return (Text.Length == 0); }
        }
        #endregion

        #region ISupportInitialize Members

        public void BeginInit()
        {
            initializing = true;
            if (DesignMode) Utilities.DemandLoad();

        }

        /// <summary>
        /// Builds the font once from the style stored during initialization.
        /// </summary>
        public void EndInit()
        {
            initializing = false;
            SetupFont();
        }

        #endregion
        private void ConsoleTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // Replaces the style color from SetupFont with navy or light gray whenever Enabled
                // changes.
                this.ForeColor = Color.Navy;
            }
            else
            {
                this.ForeColor = Color.LightGray;
            }
            this.Invalidate();
        }
    }
}
