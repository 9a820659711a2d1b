/*
 * A button whose font, text colour and background are taken from shared style tables, chosen
 * through enum properties, and which also carries an error marker and a tooltip through helper
 * components. It supports designer batch initialization. Between BeginInit and EndInit, the
 * font-affecting setters only store their values, and EndInit then applies the font once. The
 * background colour is applied at once, even during initialization.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleButton.
	/// </summary>
	public class ConsoleButton : System.Windows.Forms.Button, IConsoleControl, System.ComponentModel.ISupportInitialize
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ErrorProvider errorProvider;
        private ToolTip toolTip;
		private bool initializing=false;
		private FontStyleType consoleFontStyle=FontStyleType.FontNotSet;
		private BackgroundStyleType consoleBackStyle=BackgroundStyleType.ColorNotSet;
		private bool offline=false;
		private bool exclusive=false;
        private string toolTipText = "";

        public ConsoleButton()
		{
			try
			{
				// Any exception from building the components or aligning the error icon is logged
				// instead of thrown, so the button is still created.
				InitializeComponent();
				// At this point, you need to hear about ALL errors. Put all exception handling here.

				// set other stuff
				errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
			}
			catch(System.Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
            toolTip = new ToolTip(components);
            toolTip.ShowAlways = true;
		}

		///<summary>
		///Set the control's properties from our enumerated values
		///</summary>
		private void SetupFont()
		{
            // The enum value is used as an index into ConsoleStyles.Fonts, so every FontStyleType
            // value, FontNotSet included, needs a matching entry there.
            this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize, 
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,System.Drawing.GraphicsUnit.Point);
			this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		[Category("AcQuity Style")]
		public FontStyleType ConsoleFontStyle
		{
			get
			{	return consoleFontStyle; 	}
			set
			{
				consoleFontStyle=value;
				// Skipped between BeginInit and EndInit, so the font is built once, in EndInit,
				// after all properties are set.
				if(initializing == false)
					SetupFont();
			}
		}

		[Category("AcQuity Style")]
		[RefreshProperties(RefreshProperties.All)]
		public BackgroundStyleType ConsoleBackStyle
		{
			get	{	return consoleBackStyle; 	}
			set
			{
				consoleBackStyle=value;
				this.BackColor=ConsoleStyles.GetColor(consoleBackStyle);
			}
		}

		public bool Offline
		{
			get
			{	return offline; 	}
			set
			{
				offline=value;
				if(initializing == false)
					SetupFont();

			}
		}

		public bool Exclusive
		{
			get
			{	return exclusive; 	}
			set
			{
				exclusive=value;
			}
		}

        public string ToolTip
        {
            get
            {   return toolTipText;    }
            set
            {
                toolTipText = value;
                // The ToolTip component was created with the components container, so Dispose
                // releases it along with the container.
                toolTip.SetToolTip(this, toolTipText);
            }
        }


        public enum InitializationTypeEnum
		{
			LastValue,
			Fixed,
			FromHardware
		}

		public bool HasError
		{
			get
			{	string sError=errorProvider.GetError(this);
				// True whenever the error provider holds non-empty text for this button. Setting
				// true has no effect; only false clears the text.
				return (sError.Length > 0);}
			set
			{ 	if(value == false)
				errorProvider.SetError(this,""); 
			}
		}

		public void BeginInit()
		{	
			initializing=true;
			if(this.DesignMode)
				Utilities.DemandLoad();
		}
		public void EndInit() 
		{	initializing=false;
			SetupFont();
		}

	}
}
