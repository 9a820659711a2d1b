namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Configuration;
    using ElveZa;
    using ElveZa.Remote;

    /// <summary>
    /// Implements the philosophical equivalent of a base ModalOKCancelForm
    /// without all the graphical elements of the the Modal form.  In other
    /// words, modal but with a tool window border and no control box,
    /// offering a list of choices to the user.
    /// </summary>
    public class ListParameterForm : Form
    {
        /// <summary>
        /// The form's top is placed this far below the mouse.
        /// </summary>
        private const int FormBorderSpace = 16;
        /// <summary>
        /// This is the minimum gap kept between the form and each edge of the working area.
        /// </summary>
        private const int ERROR_OFFSET = 10;

        /// <summary>
        /// This is read at field initialisation, before any constructor body runs.
        /// </summary>
        IRemote iRemote = Globals.s_IRemote;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private ConsoleLabel prompt;
        private ComboBox list;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.ComponentModel.IContainer components;
        private string filename;
        private ParameterToolbar toolBar1;
        private string keyword;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public ListParameterForm()
        {
            // This constructor skips Init, so there is no background change and no positioning
            // near the mouse. Exceptions are logged and swallowed, leaving a partly built form.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
			{
				TraceLog.WriteException(e);
			}

        }

        /// <summary>
        /// Default constructor requiring a filename and keyword so that we can subclass out the most common place where an invalid
        /// page entry is found
        /// </summary>
        /// <param name="filename">Filename to be set that represents the HTML help file</param>
        /// <param name="keyword">Keyword pointing to the HTML page topic</param>
        public ListParameterForm(string filename, string keyword)
        {
            try
            {
                InitializeComponent();
                // Init must follow InitializeComponent because it uses the Width and Height
                // applied from resources.
                Init();
                // If InitializeComponent or Init throws, filename and keyword stay null.
                this.filename = filename;
                this.keyword = keyword;
            }
            catch (Exception e)
			{
				TraceLog.WriteException(e);
			}

        }

        /// <summary>
        /// Constructor with instrument identity and help topic
        /// </summary>
        /// <param name="identInfo">instrument identity.</param>
        /// <param name="helpTopicIdentifier">the help topic id in the project file ex. Status_Details</param>
        public ListParameterForm(IdentityInfo identInfo, string helpTopicIdentifier)
        {
            try
            {
                InitializeComponent();
                Init();
                // Driver help is set only for a valid identity with a non-empty keyword for the
                // topic.
                if (identInfo != null && identInfo.IsValid)
                {
                    if (identInfo.HelpKeyword(helpTopicIdentifier).Length > 0)
                    {
                        F1HelpFilter.SetDriverHelp(identInfo, this, helpTopicIdentifier);
                    }
                }
            }
            catch (Exception e)
			{
				TraceLog.WriteException(e);
			}

        }



        //Ensures that the Form is completely visible to the user (does not go off-screen)
        private void Init()
        {
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.LightGray);

            //Move the point in which the Form is displayed to a point where the Form will be fully visible on the screen.
            //These calculations are done using the PrimaryScreen... so if there are multiple-monitors, the form may show up on
            //either the primary or secondary screen (depending where the user click the mouse)
            int xFormLocation = (Control.MousePosition.X - (this.Width / 2));       //Centers the form horizontally on the mouse-click
            // For example, a mouse at (500, 300) with a form 200 wide gives a location of (400,
            // 316) before clamping.
            int yFormLocation = (Control.MousePosition.Y + FormBorderSpace);        //Displays the form directly below the mouse-click

            // The clamping bounds come only from the primary screen's working area.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int minX = workingArea.Left + ERROR_OFFSET;             //10 pixels from left-side of screen
            int maxX = workingArea.Right - this.Width - ERROR_OFFSET;  //10 pixels from right-side of screen
            int minY = workingArea.Top + ERROR_OFFSET;             //10 pixels from top of screen
            int maxY = workingArea.Bottom - this.Height - ERROR_OFFSET;  //10 pixels from bottom of screen

            if (xFormLocation < minX)       xFormLocation = minX;       //If their is not enough room to the left, display form more to the right
            else if (xFormLocation > maxX)  xFormLocation = maxX;       //If tehir is not enough room to the right, display form more to the left

            if (yFormLocation < minY)       yFormLocation = minY;       //If their is not enough room above the mouse, display form more at the top
            else if (yFormLocation > maxY)  yFormLocation = maxY;       //If their is not enough room below, display form more at the bottom

            this.Location = new Point(xFormLocation, yFormLocation);
        }

        /// <summary>
        /// Disposes of the Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListParameterForm));
            this.errorProvider1 = new ErrorProvider(this.components);
            this.list = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.toolBar1 = new ElveZa.ParameterToolbar();
            this.prompt = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prompt)).BeginInit();
            this.SuspendLayout();
            //
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            //
            // list
            //
            this.list.BackColor = SystemColors.Window;
            this.list.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.list, "list");
            this.list.Name = "list";
            //
            // cancelButton
            //
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = Color.FromArgb(255, 255, 204);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.ForeColor = Color.FromArgb(255, 255, 204);
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // toolBar1
            //
            this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.toolBar1.BackColor = Color.FromArgb(213, 223, 238);
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.CausesValidation = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
            //
            // prompt
            //
            this.prompt.BackColor = Color.FromArgb(213, 223, 238);
            this.prompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightGray;
            this.prompt.ConsoleFontStyle = ElveZa.FontStyleType.LabelNumber;
            this.prompt.DecimalPlaces = -1;
            this.prompt.Exclusive = false;
            resources.ApplyResources(this.prompt, "prompt");
            this.prompt.ForeColor = Color.Navy;
            this.prompt.Name = "prompt";       // must be set in designer
            this.prompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DefaultActual;
            this.prompt.Offline = false;
            this.prompt.WordWrap = false;
            //
            // ListParameterForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(213, 223, 238);
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.list);       // must do this AFTER set dimensions and position of lbox
            this.Controls.Add(this.prompt);
            this.ForeColor = Color.FromArgb(213, 223, 238);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListParameterForm";
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.ListParameterForm_Deactivate);
            this.Activated += new System.EventHandler(this.ListParameterForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prompt)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // Responsible for validating the input (user hits Ok button)
        private void okButton_Click(object sender, System.EventArgs e)
        {
            bool bIsValid = true;
            if (bIsValid)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // Called when the user hit the Cancel Button (or something else clicking away from the Form)
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Gets and sets the prompt to the user.
        /// </summary>
        public string Prompt
        {
            get { return prompt.Text; }
            set { prompt.Text = value; }
        }

        /// <summary>
        /// Gets and sets the showing text.
        /// </summary>
        public string Setting
        {
            // A selection is required, because with none SelectedItem is null and ToString throws.
            get { return list.SelectedItem.ToString(); }
            set { list.SelectedItem = value; }
        }

        /// <summary>
        /// Adds a choice to the combo box
        /// </summary>
        /// <param name="choice"></param>
        public void AddChoice(string choice)
        {
            // Duplicates are accepted, and setting Setting to a duplicated string selects its
            // first occurrence.
            list.Items.Add(choice);
        }

        /// <summary>
        /// Click to the ParameterToolbar control.  Runs the local event handlers as well.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar1_Click(object sender, EventArgs e)
        {
            ParameterToolbar toolbar = sender as ParameterToolbar;
            if (toolbar != null)
            {
                // Tag must be a string or null, since any other type makes this cast throw.
                // Unknown strings fall through and do nothing.
                string senderTag = (string)toolbar.Tag;
                if (senderTag != null)
                {
                    switch (senderTag)
                    {
                        case "ok":
                            // Moving focus to OK first lets the control being left raise its
                            // validation events, as a real click would.
                            okButton.Focus();
                            okButton_Click(sender, null);
                            break;
                        case "cancel":
                            cancelButton_Click(sender, null);
                            break;
                        case "help":
                            F1HelpFilter.ShowContextHelp();
                            break;
                    }
                }
            }
        }

        //Method called when the ParameterForm gains focus
        private void ListParameterForm_Activated(object sender, System.EventArgs e)
        {
            // The fields are passed by ref, so this call may replace filename and keyword.
            // Deactivate hands the resulting values back.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
        }

        //Method called when the ParameterForm lose focus
        private void ListParameterForm_Deactivate(object sender, System.EventArgs e)
        {
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
    }
}
