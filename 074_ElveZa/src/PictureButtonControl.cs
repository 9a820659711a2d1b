/*
 * A WinForms user control that acts as an image button: a docked PictureBox shows one of three
 * images chosen by a three-valued state. Mouse events on the picture box move the state between
 * Idle and Hot, and they have no effect once the state is Disabled. Each real state change and
 * each image assignment calls SetupState, which copies the current state's image into the picture
 * box. A click on the picture box is raised again as the control's own Click, but only when the
 * button is not disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// PictureButton user control
    /// </summary>
    public partial class PictureButtonControl : UserControl
    {
        #region "Public Enums"

        /// <summary>
        /// Idle is 0, so the buttonState field starts as Idle without being set, and a new button
        /// is enabled.
        /// </summary>
        public enum ButtonState
        {
            Idle = 0,
            Hot = 1,
            Disabled = 2
        }

        #endregion


        #region "Private Declarations"

        /// <summary>
        /// Internal variable for current button state
        /// </summary>
        private ButtonState buttonState;

        /// <summary>
        /// Internal tooltip text value
        /// </summary>
        private string toolTipText = "";

        /// <summary>
        /// Kept only as the value behind the SizeMode property, which also pushes it to
        /// displayPicture.
        /// </summary>
        private System.Windows.Forms.PictureBoxSizeMode sizeMode;
        /// <summary>
        /// Any of the three images may be null; SetupState then puts null into the picture box, so
        /// that state shows nothing.
        /// </summary>
        private Image idlePicture;
        private Image hotPicture;
        private Image disabledPicture;

        #endregion



        /// <summary>
        /// Creates a PictureButton User Control without images
        /// </summary>
        public PictureButtonControl()
        {
            // Leaves all three images null and the state Idle until images are set through the
            // properties.
            InitialiseControl();
        }

        /// <summary>
        /// Creates a PictureButton User Control with the given images
        /// </summary>
        /// <param name="idleImage">The standard idle image</param>
        /// <param name="hotImage">The hot mouse-over image</param>
        /// <param name="disabledImage">The disabled button image</param>
        public PictureButtonControl(Image idleImage, Image hotImage, Image disabledImage)
        {
            // The fields are written directly because displayPicture does not exist until
            // InitializeComponent runs. The property setters call SetupState, which would then
            // throw a NullReferenceException. The images first appear when the Load handler calls
            // SetupState.
            this.idlePicture = idleImage;
            this.hotPicture = hotImage;
            this.disabledPicture = disabledImage;

            // Initialise the control
            InitialiseControl();
        }

        /// <summary>
        /// Initialises the control
        /// </summary>
        private void InitialiseControl()
        {
            // Init Tooltip text
            this.ButtonToolTip = string.Empty;

            // Initialise components
            this.InitializeComponent();

            // Set control double buffering style
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Together with DoubleBuffer and UserPaint, this makes all painting go through
            // WM_PAINT into an off-screen buffer, which reduces flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Makes the control repaint whenever it is resized.
            this.ResizeRedraw = true;

            // Set the default image scaling mode
            this.SizeMode = PictureBoxSizeMode.Normal;

        }

        #region "Control Properties"

        /// <summary>
        /// Sets or gets the State of the button
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ButtonState State
        {
            get { return this.buttonState; }
            set
            {
                // Setting the current state again skips SetupState. To show a changed image for
                // the current state, use the image setters, which always call SetupState.
                if (this.buttonState != value)
                {
                    this.buttonState = value;
                    this.SetupState();
                }
            }
        }

        /// <summary>
        /// Sets or gets the standard button picture
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Sets standard Idle Image for button")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image IdleImage
        {
            get { return this.idlePicture; }
            set
            {
                // SetupState reads the current state, so this shows the new image only if the
                // state is Idle. For example, while Hot, setting IdleImage leaves the hot image on
                // screen until the pointer leaves.
                this.idlePicture = value;
                this.SetupState();
            }
        }

        /// <summary>
        /// Sets or gets the Hot buttons (Mouse Rollover) picture 
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Sets the hot mouse-over Image for button")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image HotImage
        {
            get { return this.hotPicture; }
            set
            {
                this.hotPicture = value;
                this.SetupState();
            }
        }

        /// <summary>
        /// Sets or gets the Disabled buttons picture 
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Sets the disabled Image for button")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image DisabledImage
        {
            get { return this.disabledPicture; }
            set
            {
                this.disabledPicture = value;
                this.SetupState();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Controls how the button handles image placement and sizing.")]
        [System.ComponentModel.Category("Appearance")]
        public System.Windows.Forms.PictureBoxSizeMode SizeMode
        {
            get { return this.sizeMode; }
            set
            {
                this.sizeMode = value;
                // This needs displayPicture to exist, which is why InitialiseControl sets SizeMode
                // after InitializeComponent.
                this.displayPicture.SizeMode = this.sizeMode;
                this.Refresh();
            }
        }


        /// <summary>
        /// Property for enabling or disabling PictureButton
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Enables or disables the button")]
        [System.ComponentModel.Category("Appearance")]
        public bool EnableButton
        {
            get
            {
                // The button counts as enabled in both Idle and Hot.
                return (State != ButtonState.Disabled);
            }
            set
            {
                // Enabling changes only a Disabled state, moving it to Idle, so a Hot button stays
                // Hot. Disabling works from any state.
                if (value == true)
                {
                    if (State == ButtonState.Disabled) State = ButtonState.Idle;
                }
                else
                {
                    State = ButtonState.Disabled;
                }

            }
        }

        /// <summary>
        /// Property for Button Tooltip
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Sets the button Tooltip")]
        [System.ComponentModel.Category("Appearance")]
        public string ButtonToolTip
        {
            get { return this.toolTipText; }
            set { this.toolTipText = value; }
        }

        #endregion

        #region "Private Control Event Handlers"

        /// <summary>
        /// Process the button click event
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // Raising OnClick lets code that subscribed to this control's Click react to clicks on
            // the inner picture box. While Disabled, the click is dropped.
            if (this.State != ButtonState.Disabled)
            {
                this.OnClick(e);
            }
        }

        /// <summary>
        /// Process the loading of the control and show the current state image
        /// </summary>
        private void PictureButtonControl_Load(object sender, EventArgs e)
        {
            // Calling SetupState on load shows the image for the current state. This includes
            // images passed to the constructor, which are not displayed before this point.
            this.displayPicture.Dock = DockStyle.Fill;
            this.SetupState();
        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // A press shows the idle image as pressed feedback, and the release in button_Up
            // brings back the hot image. A full click runs Enter→Hot, Down→Idle, Up→Hot, and
            // Leave→Idle.
            if (this.State != ButtonState.Disabled) this.State = ButtonState.Idle;
        }

        private void button_Hover(object sender, EventArgs e)
        {
            // Hover usually follows Enter, which has already set Hot, so the equality check in
            // State makes this a no-op in that case.
            if (this.State != ButtonState.Disabled) this.State = ButtonState.Hot;
        }

        private void button_Leave(object sender, EventArgs e)
        {
            if (this.State != ButtonState.Disabled) this.State = ButtonState.Idle;
        }

        private void button_Up(object sender, MouseEventArgs e)
        {
            if (this.State != ButtonState.Disabled) this.State = ButtonState.Hot;
        }

        private void button_Enter(object sender, EventArgs e)
        {
            if (this.State != ButtonState.Disabled) this.State = ButtonState.Hot;
        }

        #endregion

        #region "Private Method - Setup State"

        private void SetupState()
        {
            // The default branch is reached only if an undefined value is cast to ButtonState. The
            // previous image then stays on screen.
            switch (this.State)
            {
                case ButtonState.Idle:
                    this.displayPicture.Image = this.idlePicture;
                    break;
                case ButtonState.Hot:
                    this.displayPicture.Image = this.hotPicture;
                    break;
                case ButtonState.Disabled:
                    this.displayPicture.Image = this.disabledPicture;
                    break;
                default:
                    break;
            }
        }

        #endregion

    }
}
