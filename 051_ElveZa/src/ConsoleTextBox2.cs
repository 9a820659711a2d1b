/*
 * Wraps a ConsoleTextBox and a ConsoleLabel of the same size so that one field can switch between
 * an editable box and a read-only display. ReadOnly swaps which child is visible and on top. The
 * TextChanged handler keeps the label's text in step with the box. Most properties pass straight
 * through to the text box, while DecimalPlaces, IsSimpleText, Text and Value also update the label
 * so both show the same formatting. Changes to Enabled drive ReadOnly, EndInit puts the control
 * into read-only mode, and validation copies the inner box's error onto this control's own error
 * icon.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for ConsoleTextBox2.
    /// </summary>
    public class ConsoleTextBox2 : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
    {
        #region Private Fields

        /// <summary>
        /// Editable child. The designer starts it hidden, and every property below except ReadOnly
        /// reads from or writes to it.
        /// </summary>
        private ConsoleTextBox textBox;
        /// <summary>
        /// Read-only display child. It is placed one pixel inside the control so the black control
        /// background shows as a thin frame around it.
        /// </summary>
        private ConsoleLabel label;
        /// <summary>
        /// Error icon for the whole control, aligned to its left. It is filled from the inner text
        /// box's error when the control is validated.
        /// </summary>
        private ErrorProvider errorProvider;
        /// <summary>
        /// Container that owns the error provider created in InitializeComponent, so disposing it
        /// releases that provider.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Private Fields

        #region ctor & dtor

        /// <summary>
        /// Builds the children, then raises the text box above the label so it is on top whenever
        /// it is made visible.
        /// </summary>
        public ConsoleTextBox2()
        {
            InitializeComponent();
            textBox.BringToFront();
            // Places the error icon to the left of the control, in the same position
            // ConsoleNumericUpDown uses for its own icon.
            errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a managed dispose releases the designer components. During finalization nothing
            // beyond the base class is touched.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Declare event handlers

        /// <summary>
        /// Mirrors every change to the text box's text onto the label, so switching to read-only
        /// never shows stale text.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            label.Text = textBox.Text;
        }

        #endregion Declare event handlers

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label = new ConsoleLabel();
            this.textBox = new ConsoleTextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CustomColor;
            this.label.ConsoleFontStyle = ElveZa.FontStyleType.CustomFont;
            this.label.DecimalPlaces = 1;
            this.label.Exclusive = false;
            this.label.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label.ForeColor = System.Drawing.Color.Gray;
            this.label.Location = new System.Drawing.Point(1, 1);
            this.label.Name = "label";
            this.label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.label.Offline = false;
            this.label.Size = new System.Drawing.Size(73, 18);
            this.label.TabIndex = 1;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.WordWrap = false;
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlColor;
            this.textBox.ConsoleFontStyle = ElveZa.FontStyleType.System;
            this.textBox.Exclusive = false;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBox.ForeColor = System.Drawing.Color.Black;
            this.textBox.HasError = false;
            this.textBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.LastValue;
            this.textBox.InvariantText = "0.0";
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Margin = new System.Windows.Forms.Padding(5);
            this.textBox.Name = "textBox";
            this.textBox.OffIsZero = false;
            this.textBox.Offline = false;
            this.textBox.Size = new System.Drawing.Size(75, 20);
            this.textBox.TabIndex = 0;
            this.textBox.Text = "0.0";
            this.textBox.ToolTip = "";
            this.textBox.ValidationElement = null;
            this.textBox.ValidationSchema = null;
            this.textBox.ValidationXPath = null;
            this.textBox.Value = ((float)(0));
            this.textBox.Visible = false;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ConsoleTextBox2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.label);
            this.Controls.Add(this.textBox);
            this.Name = "ConsoleTextBox2";
            this.Size = new System.Drawing.Size(75, 20);
            this.Validated += new System.EventHandler(this.ConsoleTextBox2_Validated);
            this.EnabledChanged += new System.EventHandler(this.ConsoleTextBox2_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region IConsoleControl members

        /// <summary>
        /// Set or get whether the text box displays data as a ReadOnly label or a editable text box
        /// </summary>
        public bool ReadOnly
        {
            // The label's visibility is the stored state, so there is no separate field that could
            // drift out of sync with what is shown.
            get { return label.Visible; }
            set
            {
                // Refuses to become read-only while the editable box is active and shows an input
                // error, so the user stays in edit mode with the bad value visible and can correct
                // it.
                if (value && (textBox.Enabled && textBox.HasError))
                    return;

                // Exactly one child is visible at a time. The text box is also disabled in
                // read-only mode so it cannot take focus or input while hidden.
                label.Visible   = value;
                textBox.Visible = !value;
                textBox.Enabled = !value;

                // Read-only look: light grey frame, the label on top, and the label's font derived
                // from the text box's font in regular style with dark slate grey text.
                if (value)
                {
                    //-- acquired for data
                    this.BackColor = Color.LightGray;
                    label.BringToFront();
                    label.Font = new Font(textBox.Font, FontStyle.Regular);
                    label.ForeColor = System.Drawing.Color.DarkSlateGray;
                }
                else
                {
                    // Back to edit mode: the text box is raised above the label so it receives
                    // clicks and keyboard input.
                    textBox.BringToFront();
                }
            }
        }

        #endregion IConsoleControl members

        #region IConsoleTextBox members

        /// <summary>
        /// Get the ConsoleTextBox object this control encapsulates
        /// </summary>
        public ConsoleTextBox TextBox { get { return textBox; } }

        /// <summary>
        /// Get the ConsoleLabel object this control encapsulates
        /// </summary>
        public ConsoleLabel Label { get { return label; } }

        // TextBox
        /// <summary>
        /// Set or get when acquiring data has stopped
        /// </summary>
        public bool Offline { get { return textBox.Offline; } set { textBox.Offline = value; } }

        /// <summary>
        /// Set or get whether this text box allows other hardware to control its value - reset @ end of run
        /// </summary>
        public bool Exclusive { get { return textBox.Exclusive; } set { textBox.Exclusive = value; } }

        /// <summary>
        /// Set or get the text to display.
        /// </summary>
        public string Text { get { return textBox.Text; } set { textBox.Text = value;  label.Text = textBox.Text; } }

        /// <summary>
        /// Get or set the identical text non-localized string
        /// </summary>
        public string InvariantText { get { return textBox.InvariantText; } set { textBox.InvariantText = value; } }

        /// <summary>
        /// Set or get the tooltip for the control
        /// </summary>
        public string ToolTip { get { return textBox.ToolTip; } set { textBox.ToolTip = value; } }

        /// <summary>
        /// Set or get whether 0 is valid value for turning hardware, module, function off
        /// </summary>
        public bool OffIsZero { get { return textBox.OffIsZero; } set { textBox.OffIsZero = value; } }

        /// <summary>
        /// Defines the number of decimal places.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
        [System.ComponentModel.Description("The number of decimal places displayed.")]
        [System.ComponentModel.DefaultValue(1)]
        public int DecimalPlaces 
        { 
            // The text box is the source of truth for the getter. The setter writes to both
            // children so the displayed rounding matches the edited value, for example 1 gives
            // 0.0.
            get { return textBox.DecimalPlaces; } 
            set
            {
                textBox.DecimalPlaces = value;
                label.DecimalPlaces = value;
            }
        }

        [Description("If IsSimpleText is true, then do not parse as numeric")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool IsSimpleText
        {
            // Simple text switches the label from fixed-point formatting to showing the text
            // unparsed, matching the text box's non-numeric mode.
            get { return textBox.IsSimpleText; }
            set
            {
                textBox.IsSimpleText = value;
                label.NumericFormat = value ? ConsoleLabel.NumericFormatEnum.SimpleText : ConsoleLabel.NumericFormatEnum.FixedPoint;
            }
        }

        /// <summary>
        /// Defines the minimum allowed value.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [Description("The minimum allowed value.")]
        [DefaultValue(float.MinValue)]
        public float Minimum 
        { 
            // The bounds are applied to the text box only. The label just displays whatever text
            // the box holds.
            get { return textBox.Minimum; } 
            set { textBox.Minimum = value; }
        }

        /// <summary>
        /// Defines the maximum allowed value.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [Description("The maximum allowed value.")]
        [DefaultValue(float.MaxValue)]
        public float Maximum 
        { 
            get { return textBox.Maximum; } 
            set { textBox.Maximum = value; }
        }

        /// <summary>
        /// The float representation of the Text property
        /// </summary>
        [Browsable(false)]
        public float Value 
        { 
            // Sets the number through the text box, then copies the box's resulting text so the
            // label shows the same formatted string.
            get { return textBox.Value; } 
            set 
            {
                textBox.Value = value; 
                label.Text = textBox.Text; 
            }
        }

        /// <summary>
        /// Sets or gets whether the text box has an input error
        /// </summary>
        public bool HasError
        {
            // Reads and writes the text box's error state. This control's own icon changes only in
            // the Validated handler.
            get { return textBox.HasError; }
            set { textBox.HasError = value; }
        }

        /// <summary>
        /// Passed through unchanged from the text box.
        /// </summary>
        public bool IsBlank { get { return textBox.IsBlank; } }

        #endregion IConsoleTextBox

        /// <summary>
        /// A disabled control is shown as a read-only label and an enabled one as an edit box.
        /// Enabling it can still leave it read-only if the box has an error, because the ReadOnly
        /// setter bails out in that case.
        /// </summary>
        private void ConsoleTextBox2_EnabledChanged(object sender, System.EventArgs e)
        {
            ReadOnly = !this.Enabled;
        }

        /// <summary>
        /// While editable, the inner box's error message is shown on this control's icon. When the
        /// box is disabled the icon is cleared, so a read-only field never shows an error.
        /// </summary>
        private void ConsoleTextBox2_Validated(object sender, System.EventArgs e)
        {
            if (textBox.Enabled)
                errorProvider.SetError(this, textBox.errorProvider.GetError(textBox));
            else
                errorProvider.SetError(this, "");
        }


        #region ISupportInitialize Members

        /// <summary>
        /// Nothing needs to be deferred while the designer sets properties.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Every instance finishes initialization in read-only mode. The caller must set Enabled or
        /// ReadOnly afterwards to allow editing.
        /// </summary>
        public void EndInit()
        {
            ReadOnly = true;
        }

        #endregion
    }
}
