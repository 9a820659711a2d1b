/*
 * Gives a Windows Forms property grid a console look by taking its font, text color and background
 * from the shared ConsoleStyles tables, chosen through the ConsoleFontStyle and ConsoleBackStyle
 * enums. Between BeginInit and EndInit the font setters only store their value, and EndInit then
 * applies the font once. Designer-generated code can therefore set properties in any order. The
 * back style is applied at once in every case, while Offline, Exclusive and ToolTip are simply
 * stored.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Talrelor AcQuity Standard ConsolePropertyGrid Control.
    /// </summary>
    /// <remarks>
    /// 
    /// Summary:    Provides the functionality of a Windows Form PropertyGrid with additional settings.
    /// 
    /// </remarks>
    [ElveZa.TraceOnly()]
    public class ConsolePropertyGrid : PropertyGrid, IConsoleControl, ISupportInitialize
    {
        #region Properties

        /// <summary>
        /// True only between BeginInit and EndInit; while it is set, ConsoleFontStyle and Offline
        /// store their value without calling SetupFont.
        /// </summary>
        private bool initializing = false;
        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private string toolTipText = "";

        #endregion
    
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Construct base panel class and call init for visual properties.
        /// </summary>
        public ConsolePropertyGrid()
        {
            // A failure in InitializeComponent is written to the trace log and swallowed, so
            // construction still finishes even if components or toolTip were never assigned.
            try
            {
                InitializeComponent();   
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
                // The null check covers a constructor whose InitializeComponent failed. Disposing
                // the container also disposes the tool tip, which was created with the container
                // as its owner.
                if(components != null)
                    components.Dispose();

            }
            base.Dispose(disposing);

        }


        #region COMPONENT DESIGNER GENERATED CODE
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }

        private void SetupFont()
        {
            // The enum's integer value is the index into ConsoleStyles.Fonts, and the family, size
            // and style all come from that one entry. The size is always read as points, whatever
            // unit the form uses.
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
                // During initialization the value is only stored; EndInit applies it later.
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

        public bool Offline
        {
            set 
            {
                offline = value;
                // SetupFont reads only consoleFontStyle, so this re-applies the current style's
                // font and color; the offline flag itself plays no part in that lookup.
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
            // Applies the stored style once all properties are set. This also runs when
            // ConsoleFontStyle was never assigned, so the FontNotSet entry is the one used.
            SetupFont();
        }

        #endregion

        #endregion COMPONENT DESIGNER GENERATED CODE

    }
}
