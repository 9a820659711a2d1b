/*
 * A composite value box that stacks an editable ConsoleTextBox and a ConsoleLabel in the same area
 * and shows only one of them, as chosen by ReadOnly. Most properties pass straight through to the
 * text box. The label keeps showing the box's text through the TextChanged handler and the Text
 * and Value setters. Disabling the control or finishing ISupportInitialize switches it to
 * read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;

namespace MisaFen
{
    public partial class I145_ConsoleTextBox2 : UserControl, ISupportInitialize
    {
        public I145_ConsoleTextBox2()
        {
            InitializeComponent();
            // Puts the box above the label in z-order, but the designer leaves it hidden, so the
            // control starts out showing the label.
            textBox.BringToFront();
        }
         
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            label.Text = textBox.Text;
        }

		/// <summary>
		/// Read-only shows the label, hides and disables the box, and sets a light grey background
		/// with the box's font in regular style. Turning it off only brings the box forward and
		/// keeps those colours.
		/// </summary>
		public bool ReadOnly
		{
			get { return label.Visible; }
			set 
			{ 
				label.Visible = value;
				textBox.Visible = !value;
				textBox.Enabled = !value;

				if(value)
				{
					BackColor = Color.LightGray;
					label.BringToFront();
					label.Font = new Font(textBox.Font, FontStyle.Regular);
					label.ForeColor = Color.DarkSlateGray;
				}
				else
					textBox.BringToFront();
			}
		}


        public ConsoleTextBox TextBox
        {
            get { return textBox; }
        }

        public ConsoleLabel Label
        {
		    get {return label;}
        }

		public bool Offline
		{
			get { return textBox.Offline; }
			set { textBox.Offline = value; }
		}
	
		public bool Exclusive
        {
            get { return textBox.Exclusive; }
            set { textBox.Exclusive = value; }
        }

        public string Text
        {
            get { return textBox.Text; }
            set 
            {
                textBox.Text = value;
                // The label copies the box's text after assignment rather than the raw value, so
                // both show the same string.
                label.Text = textBox.Text;
            }
        }

        public string InvariantText
        {
            get { return textBox.InvariantText; }
            set { textBox.InvariantText = value; }
        }


        public string ToolTip
        {
            get { return textBox.ToolTip; }
            set { textBox.ToolTip = value; }
        }

        public bool OffIsZero
        {
            get { return textBox.OffIsZero; }
            set { textBox.OffIsZero = value; }
        }

        [Category("Behavior")]
        [Description("The number of decimal places displayed.")]
        [DefaultValue(1)]
		[RefreshProperties(RefreshProperties.All)]
        public int DecimalPlaces
        {
            get { return textBox.DecimalPlaces; }
            set 
			{ 
				textBox.DecimalPlaces = value;
				// Unlike the other pass-through properties, this one is also set on the label,
				// keeping both at the same count.
				label.DecimalPlaces = value;
			}
        }

		[Category("Behavior")]
		[Description("If IsSimpleText is true, then do not parse as numeric")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool IsSimpleText
		{
			get { return textBox.IsSimpleText; }
			set { textBox.IsSimpleText = value; }
		}

        [Category("Behavior")]
        [Description("The minimum allowed value.")]
        [DefaultValue(float.MinValue)]
        public float Minimum
        {
            get { return textBox.Minimum; }
            set { textBox.Minimum = value; }
        }

        [Category("Behavior")]
        [Description("The maximum allowed value.")]
        [DefaultValue(float.MaxValue)]
        public float Maximum
        {
            get { return textBox.Maximum; }
            set { textBox.Maximum = value; }
        }

        [Browsable(false)]
        public float Value
        {
            get { return textBox.Value; }
            set 
            { 
                textBox.Value = value;
                // The label is reread from the box so it shows the text the box produced for the
                // number.
                label.Text = textBox.Text;
            }
        }

        public bool HasError
        {
            get { return textBox.HasError; }
            set { textBox.HasError = value; }
        }

        public bool IsBlank
        {
            get { return textBox.IsBlank; }
        }

		private void ConsoleTextBox2_EnabledChanged(object sender, EventArgs e)
		{
			// Disabling switches to the label view, and enabling switches back to the editable
			// box.
			ReadOnly = !Enabled;
		}

		#region ISupportInitialize Members

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// After designer initialization the control is forced into read-only mode, so editing
			// needs ReadOnly set false afterwards.
			ReadOnly = true;
		}

		#endregion
	}		
}
