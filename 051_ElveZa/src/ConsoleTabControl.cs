/*
 * A tab control that takes its font, text color and background from shared console style tables
 * and shows an always-on tooltip. The constructor builds the tooltip inside a component container;
 * if that throws, the exception is logged and the control is still created. Between BeginInit and
 * EndInit, font style and offline changes are only stored, and EndInit then builds the font once
 * from the stored style. The background style is applied as soon as it is set. The ToolTip
 * property registers its text with the tooltip at once.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleTabControl.
	/// </summary>
	public class ConsoleTabControl : Crownwood.DotNetMagic.Controls.TabControl, IConsoleControl, ISupportInitialize
	{
		#region windows/DotNet

        /// <summary>
        /// Holds the tooltip, so Dispose frees both through this one container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

        public ConsoleTabControl()
		{
            // Errors in building child components are logged instead of rethrown, so a failure
            // here does not stop the control from being created.
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
        }
        #endregion
        #endregion

        #region Implementation
        /// <summary>
        /// Set by BeginInit and cleared by EndInit; the setters check it to avoid building the font
        /// several times during designer initialization.
        /// </summary>
        private bool initializing = false;

        void SetupFont()
        {
            // The integer value of consoleFontStyle indexes the style table, so the style must map
            // to an existing entry before this runs.
            this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle);
            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }
        #endregion

        #region Control Properties
        FontStyleType consoleFontStyle = FontStyleType.FontNotSet;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // Deferred during initialization; EndInit applies the final value.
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
                // Applied at once, even during initialization.
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        bool offline = false;
		public bool Offline
		{
			get { return offline; }
            set {
                offline = value;
                // Rebuilds the font from the current style when changed outside initialization.
                if (!initializing)
                    SetupFont();
            }
		}

        bool exclusive = false;
        public bool Exclusive
        {
            get { return exclusive; }
            set { 
                exclusive = value; 
            }
        }

        string toolTipText = "";
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                // Registers the new text at once, so the tooltip shows it on the next hover.
                toolTip.SetToolTip(this, toolTipText);
            }
        }
        #endregion

        #region ISupportInitialize Members

        public void BeginInit()
        {
            initializing = true;
            // Only runs in the designer.
            if (DesignMode) Utilities.DemandLoad();

        }

        public void EndInit()
        {
            initializing = false;
            // Always rebuilds the font here, even when no setter ran during initialization.
            SetupFont();
        }

        #endregion
    }
}
