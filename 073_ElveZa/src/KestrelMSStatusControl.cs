/*
 * Shows a status banner of three text rows and an LED, filled from updates that arrive through
 * StatusUpdate once a StatusObserver has been assigned. The LED mode can also be mirrored to a
 * second LED supplied through OperateLED. A right mouse-up on the top row opens the assigned popup
 * menu at the pointer.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

using ElveZa;


namespace ElveZa
{
    public class KestrelMSStatusControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private ConsoleLabel systemText;
        private ConsoleLabel stateText;
        internal ConsoleStatusLED kestrelStatusLed;
        private ConsoleLabel statusPanelAlarmText;
        private Crownwood.DotNetMagic.Menus.PopupMenu menu;

        /// <summary>
        /// Optional second LED given through OperateLED; while it is null, updates drive only the
        /// local LED.
        /// </summary>
        private ConsoleStatusLED msControlPanelLED = null;
        /// <summary>
        /// Copied from each update's IsHealthResolverActionInProgress; stays false until the first
        /// update arrives.
        /// </summary>
        private bool healthChecksInProgress = false;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KestrelMSStatusControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.systemText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.kestrelStatusLed = new ElveZa.ConsoleStatusLED();
            this.statusPanelAlarmText = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.systemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kestrelStatusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelAlarmText)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Grey");
            this.imageList1.Images.SetKeyName(1, "Red");
            this.imageList1.Images.SetKeyName(2, "Green");
            // 
            // systemText
            // 
            this.systemText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.systemText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Banner;
            this.systemText.ConsoleFontStyle = ElveZa.FontStyleType.Banner;
            this.systemText.Cursor = System.Windows.Forms.Cursors.Default;
            this.systemText.DecimalPlaces = -1;
            this.systemText.Exclusive = false;
            this.systemText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.systemText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.systemText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.systemText.Location = new System.Drawing.Point(0, 0);
            this.systemText.Name = "systemText";
            this.systemText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.systemText.Offline = false;
            this.systemText.Size = new System.Drawing.Size(277, 30);
            this.systemText.TabIndex = 2;
            this.systemText.WordWrap = true;
            this.systemText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpHandler);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Banner;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Banner;
            this.stateText.Cursor = System.Windows.Forms.Cursors.Default;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            this.stateText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.stateText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.stateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.stateText.Location = new System.Drawing.Point(0, 30);
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.stateText.Offline = false;
            this.stateText.Size = new System.Drawing.Size(277, 30);
            this.stateText.TabIndex = 3;
            this.stateText.WordWrap = true;
            // 
            // kestrelStatusLed
            // 
            this.kestrelStatusLed.Location = new System.Drawing.Point(288, 5);
            this.kestrelStatusLed.Mode = ElveZa.LED.Mode.Inactive;
            this.kestrelStatusLed.Name = "kestrelStatusLed";
            this.kestrelStatusLed.Size = new System.Drawing.Size(12, 13);
            this.kestrelStatusLed.TabIndex = 239;
            // 
            // statusPanelAlarmText
            // 
            this.statusPanelAlarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusPanelAlarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Banner;
            this.statusPanelAlarmText.ConsoleFontStyle = ElveZa.FontStyleType.Banner;
            this.statusPanelAlarmText.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPanelAlarmText.DecimalPlaces = -1;
            this.statusPanelAlarmText.Exclusive = false;
            this.statusPanelAlarmText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.statusPanelAlarmText.ForeColor = System.Drawing.Color.Red;
            this.statusPanelAlarmText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusPanelAlarmText.Location = new System.Drawing.Point(0, 60);
            this.statusPanelAlarmText.Name = "statusPanelAlarmText";
            this.statusPanelAlarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.statusPanelAlarmText.Offline = false;
            this.statusPanelAlarmText.Size = new System.Drawing.Size(277, 30);
            this.statusPanelAlarmText.TabIndex = 240;
            this.statusPanelAlarmText.WordWrap = true;
            // 
            // KestrelMSStatusControl
            // 
            this.Controls.Add(this.statusPanelAlarmText);
            this.Controls.Add(this.systemText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.kestrelStatusLed);
            this.Name = "KestrelMSStatusControl";
            this.Size = new System.Drawing.Size(306, 90);
            ((System.ComponentModel.ISupportInitialize)(this.systemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kestrelStatusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelAlarmText)).EndInit();
            this.ResumeLayout(false);

        }

        public ConsoleStatusLED OperateLED
        {
            set
            {
                msControlPanelLED = value;
            }
        }

        public bool HealthChecksInProgress
        {
            get 
            {
                return healthChecksInProgress;
            }
        }
        
        /// <summary>
        /// Write-only: assigning an observer passes this control and its StatusUpdate method to
        /// Register, so set it before expecting the banner to change.
        /// </summary>
        public StatusObserver StatusObserver
        {
            set
            {
                value.Register(this, new StatusObserver.StatusUpdateHandler(StatusUpdate));
            }
        }
       
        public Crownwood.DotNetMagic.Menus.PopupMenu Menu
        {
            get { return menu; }
            set { menu = value; }
        }
        
        public KestrelMSStatusControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            healthChecksInProgress = false;
        }

        public void HideLED()
        {
            kestrelStatusLed.Visible = false;
        }

        /// <summary>
        /// Fills the three rows top to bottom with the translated texts and gives both LEDs the
        /// same mode. It then records the health-check flag and invalidates the parent with its
        /// children, so the new state is repainted at once.
        /// </summary>
        private void StatusUpdate(StatusUpdate status)
        {
            systemText.Text = status.StatusTextTranslated;
            stateText.Text = status.HealthMessageTextTranslated;
            statusPanelAlarmText.Text = status.AlarmTextTranslated;

            kestrelStatusLed.Mode = status.StatusLED;
            if(null != msControlPanelLED)
            {
                msControlPanelLED.Mode = status.StatusLED;
            }

            this.healthChecksInProgress = status.IsHealthResolverActionInProgress;

            // invalidate the parent containing this control
            Parent.Invalidate(true);
        }

        /// <summary>
        /// Wired only to the top row, systemText. Other buttons and a null Menu are ignored. The
        /// click point is converted with this control's PointToScreen, which matches because
        /// systemText sits at (0,0). Exceptions from showing the menu are logged, not rethrown.
        /// </summary>
        private void MouseUpHandler(object sender, MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Right )
            {
                if (Menu != null)
                {
                    try
                    {
                        Menu.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
                    }
                    catch (Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, string.Format("Exception: '{0}'", ex.Message), "MSControlPanel.Label_MouseUp");
                    }
                }
            }
        }
    }
}
