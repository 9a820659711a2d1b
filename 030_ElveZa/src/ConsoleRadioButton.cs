/*
 * Gives a Windows Forms radio button a console look by taking its font, text color and background
 * from the shared ConsoleStyles tables, chosen through two style enums. It adds an error provider
 * whose text drives HasError. The font setters defer to EndInit while BeginInit is in effect, so
 * designer code can set properties in any order. The back style is applied immediately, and
 * Offline, Exclusive and ToolTip are stored next to the styling.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ElveZa
{
    /// <summary>
    /// Talrelor AcQuity Standard ConsoleRadioButton Control.
    /// </summary>
    /// <remarks>
    /// 
    /// Summary:    Provides the functionality of a Windows Form RadioButton with additional settings.
    /// 
    /// </remarks>
    [ElveZa.TraceOnly()]
    public class ConsoleRadioButton : System.Windows.Forms.RadioButton, IConsoleControl, ISupportInitialize
    {
        #region Properties

        private bool initializing = false;
        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private string toolTipText = "";

        #endregion
    
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so code outside the control can call SetError on it; HasError reads back
        /// whatever text was set for this control.
        /// </summary>
        public System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Construct base panel class and call init for visual properties.
        /// </summary>
        public ConsoleRadioButton()
        {
            // Any exception from building the components is logged and swallowed. If it happens
            // before errorProvider is assigned, the field stays null.
            try
            {
                InitializeComponent();                
                // Places the error icon at the middle of the control's left edge, next to the
                // radio circle, instead of the provider's default position.
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the tool tip is registered with components; the error provider was created
                // without a container, so it is not disposed here.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region COMPONENT DESIGNER GENERATED CODE
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }

        /// <summary>
        /// The enum's integer value indexes ConsoleStyles.Fonts; font family, size in points, style
        /// and fore color all come from that single entry.
        /// </summary>
        private void SetupFont()
        {
            Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
                GraphicsUnit.Point);
            ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }

        #region Additional Properties

        [  
        Category("AcQuity Style")
        ,RefreshProperties(RefreshProperties.All)
        ,DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]	
        public FontStyleType ConsoleFontStyle
        {
            set 
            {
                consoleFontStyle = value;
                // Between BeginInit and EndInit the value is only stored.
                if (initializing == false)
                    SetupFont();
            }
            get {return consoleFontStyle;}
        }

        [  
        Category("AcQuity Style")
        ,RefreshProperties(RefreshProperties.All)
        ]	
        public BackgroundStyleType ConsoleBackStyle
        {
            set 
            {
                consoleBackStyle = value;
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
            get {return consoleBackStyle;}
        }


        public enum InitializationTypeEnum
        {
            LastValue,              // Use last value, or default (unchecked).
            Fixed,                  // Fixed initialization value determined by InitializedFixed.
            FromHardware            // Read from hardware.
        }

        public bool Offline
        {
            set 
            {
                offline = value;
                // Re-runs SetupFont from the current font style, because SetupFont does not read
                // offline.
                if (initializing == false)
                    SetupFont();
            }
            get {return offline;}
        }
        
        public bool Exclusive
        {
            set 
            {
                exclusive = value;
            }
            get {return exclusive;}
        }

        public string ToolTip
        {
            set 
            {
                toolTipText = value;
            }
            get {return toolTipText;}
        }

        /// <summary>
        /// Determine the error condition.
        /// </summary>
        public bool HasError
        {
            get
            {
                // GetError returns the text last set for this control, so an empty string means no
                // error. For example, after SetError(this, "Out of range") the length is 12 and
                // the result is true; after SetError(this, "") it is false.
                string error = errorProvider.GetError(this);
                return (error.Length > 0);
            }
            set
            {
                // Only false has an effect: it clears the error text. Setting true leaves any
                // current error as it is and does not create one.
                if (value == false)
                    errorProvider.SetError(this, "");
            }
        }

        #endregion

        #region Initialization for use in designer

        /// <summary>
        /// Initialize this control.
        /// </summary>
        public void BeginInit()
        {
            initializing = true;
            if (DesignMode)
                Utilities.DemandLoad();
        }

        /// <summary>
        /// Initialization complete.
        /// </summary>
        public void EndInit()
        {
            initializing = false;
            // Applies the stored font style once, even if ConsoleFontStyle was never assigned, in
            // which case the FontNotSet entry is looked up.
            SetupFont();
        }
        #endregion

        #endregion COMPONENT DESIGNER GENERATED CODE

    }
}
