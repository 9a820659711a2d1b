/*
 * A checked list box that takes its font, text color and background from the shared ConsoleStyles
 * tables, chosen through enum properties. Between BeginInit and EndInit, changes to the font style
 * or Offline are only stored. EndInit then applies the font once. A tooltip owned by the
 * components container shows the ToolTip text, and Exclusive is only stored.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace ElveZa
{
	public class ConsoleCheckedListBox : CheckedListBox, IConsoleControl, ISupportInitialize
	{
			private System.ComponentModel.IContainer components;
			private ToolTip toolTip;

			/// <summary>
			/// True from BeginInit until EndInit; while set, the ConsoleFontStyle and Offline
			/// setters skip SetupFont so the font is built once at the end.
			/// </summary>
			bool initializing=false;
            /// <summary>
            /// SetupFont indexes ConsoleStyles.Fonts by this enum's integer value, so every value
            /// used here needs a matching entry in that table.
            /// </summary>
            private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
			private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
			private bool offline=false;
			private bool exclusive=false;
		    private string toolTipText="";




		public ConsoleCheckedListBox()
		{
			try
			{
				// If this throws, the exception is logged and the control is still created with
				// toolTip left null, which the ToolTip setter checks for.
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);	
			}
		}


		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
		}
		#endregion

        #region IConsoleControl Implementation

        private void SetupFont()
        {
            // The same table entry supplies family, size in points, style and, below, the text
            // color.
            this.Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
                GraphicsUnit.Point);
            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }

        [Category("AcQuity Style"),
            RefreshProperties(RefreshProperties.All),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                if (!initializing)
                    SetupFont();
            }
        }

        [RefreshProperties(RefreshProperties.All), Category("AcQuity Style")]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                // Unlike the font, the background is applied at once, even during initialization.
                this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                // Setting Offline re-applies the current font style; SetupFont itself does not
                // read the offline flag.
                if (!initializing)
                    SetupFont();
            }
        }

        public bool Exclusive
        {
            get { return exclusive; }
            set { exclusive = value; }
        }

        #endregion

#region ToolTip Support
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                // Without a tooltip component the text is kept but not shown.
                if (toolTip != null)
                    toolTip.SetToolTip(this, toolTipText);
            }
        }
#endregion ToolTip Support

#region ISupportInitialize Implementation

        public void BeginInit()
        {
            initializing = true;

            // DemandLoad runs only when the control is hosted in a designer.
            if (DesignMode)
                Utilities.DemandLoad();

        }
        public void EndInit()
        {
            initializing = false;
            SetupFont();
        }
#endregion ISupportInitialize Implementation
    }
}
