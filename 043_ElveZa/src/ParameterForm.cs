/*
 * Shows a small always-on-top dialog that asks for one numeric setting, with a prompt and units,
 * and places itself just below the mouse pointer. The public properties pass straight through to
 * the `setting` text box, `prompt` and `units` controls, so callers set them before showing the
 * form and read them back afterwards. OK closes the form only when the text box reports no error,
 * and a blank entry comes back as Cancel. Toolbar clicks are routed by tag to the same OK, Cancel
 * and help actions. Activation and deactivation swap the F1 help ID held in `filename` and
 * `keyword` with `F1HelpFilter`.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa
{
    public class ParameterForm : System.Windows.Forms.Form
    {
        private ConsoleLabel prompt;
        private ConsoleLabel units;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private ConsoleTextBox setting;
        private ParameterToolbar toolBar1;

        private ElveZa.Remote.IRemote iRemote = Globals.s_IRemote;
        private string instrument = "";

        // F1 help related variables
        private string filename = "";
        /// <summary>
        /// These hold the help ID. The keyword constructor fills them. `Activated` passes them by
        /// ref to `F1HelpFilter.GetHelpID`, which may replace them. `Deactivate` passes the current
        /// values to `SetPreviousHelpID`.
        /// </summary>
        private string keyword = "";

        /// <summary>
        /// Only builds the controls. Background, placement and help ID are left unset, and an
        /// exception is logged rather than thrown, so the caller still gets a form.
        /// </summary>
        public ParameterForm()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException( ex );
            }
        }

        public ParameterForm( string filename, string keyword )
        {
            try
            {
                InitializeComponent();

                // Must follow `InitializeComponent`, because the placement reads the `Width` and
                // `Height` that the resources applied.
                SetFormBackgroundAndLocation();

                // An empty keyword leaves the help ID unset and `filename` and `keyword` empty.
                if( keyword.Length > 0 )
                {
                    this.filename = filename;
                    this.keyword = keyword;

                    F1HelpFilter.SetHelpID( this, filename, keyword );
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException( ex );
            }
        }

        public ParameterForm( IdentityInfo identInfo, string helpTopicIdentifier )
        {
            try
            {
                InitializeComponent();

                SetFormBackgroundAndLocation();

                // Help is set only for a non-null, valid identity whose keyword for this topic is
                // non-empty. The `filename` and `keyword` fields stay empty on this path.
                if( !ReferenceEquals( identInfo, null ) && identInfo.IsValid )
                {
                    if( identInfo.HelpKeyword( helpTopicIdentifier ).Length > 0 )
                    {
                        F1HelpFilter.SetDriverHelp( identInfo, this, helpTopicIdentifier );
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException( ex );
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
                base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.toolBar1 = new ElveZa.ParameterToolbar();
			this.prompt = new ElveZa.ConsoleLabel();
			this.setting = new ElveZa.ConsoleTextBox();
			this.units = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.units)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// prompt
			// 
			this.prompt.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.prompt.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(BackgroundStyleType.HeaderBackground));
			this.prompt.ConsoleFontStyle = ((ElveZa.FontStyleType)(FontStyleType.EntryPrompt));
			this.prompt.DecimalPlaces = -1;
			this.prompt.Exclusive = false;
			resources.ApplyResources(this.prompt, "prompt");
			this.prompt.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.prompt.Name = "prompt";
			this.prompt.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(ElveZa.ConsoleLabel.NumericFormatEnum.Plain));
			this.prompt.Offline = false;
			this.prompt.WordWrap = false;
			// 
			// setting
			// 
			this.setting.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.setting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.setting.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(BackgroundStyleType.InputBackground));
			this.setting.ConsoleFontStyle = ((ElveZa.FontStyleType)(FontStyleType.InputFont));
			this.setting.Exclusive = false;
			resources.ApplyResources(this.setting, "setting");
			this.setting.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.setting.HasError = false;
			this.setting.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.InitializeOnActivate;
			this.setting.InvariantText = "0.0";
			this.setting.Name = "setting";
			this.setting.OffIsZero = false;
			this.setting.Offline = false;
			this.setting.ToolTip = "";
			this.setting.ValidationElement = null;
			this.setting.ValidationSchema = null;
			this.setting.ValidationXPath = null;
			this.setting.Value = 0F;
			// 
			// units
			// 
			this.units.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.units.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(BackgroundStyleType.HeaderBackground));
			this.units.ConsoleFontStyle = ((ElveZa.FontStyleType)(FontStyleType.InputFont));
			this.units.DecimalPlaces = -1;
			this.units.Exclusive = false;
			resources.ApplyResources(this.units, "units");
			this.units.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.units.Name = "units";
			this.units.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(ElveZa.ConsoleLabel.NumericFormatEnum.Plain));
			this.units.Offline = false;
			this.units.WordWrap = false;
			// 
			// ParameterForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.prompt);
			this.Controls.Add(this.setting);
			this.Controls.Add(this.units);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParameterForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.ParameterForm_Deactivate);
			this.Shown += new System.EventHandler(this.ParameterForm_Shown);
			this.Activated += new System.EventHandler(this.ParameterForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.units)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // `okButton` has `DialogResult.OK`, so clicking it would otherwise close the form with
            // OK. Resetting the result to None keeps the form open while `setting.HasError` is
            // true.
            this.DialogResult = DialogResult.None;
            if( !setting.HasError )
            {
            	// An empty entry counts as a cancel even though OK was pressed. For example, blank
            	// text returns `DialogResult.Cancel` to the caller.
            	this.DialogResult = ( setting.IsBlank ? DialogResult.Cancel : DialogResult.OK );
            	Close();
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ParameterForm_Activated(object sender, System.EventArgs e)
        {
            setting.Focus(); // to get focus - focus doesn't work when form inits
            // With all the text selected, the first keystroke replaces the old value.
            setting.SelectAll();

            F1HelpFilter.GetHelpID( ref filename, ref keyword );
        }

        private void toolBar1_Click(object sender, System.EventArgs e)
        {
            ParameterToolbar tb = sender as ParameterToolbar;
            if(tb != null)
            {
                // The string in the toolbar's `Tag` chooses the action. A null tag or any tag
                // other than the three below does nothing.
                string tag = (string)tb.Tag;
                if(tag != null)
                {
                    switch(tag)
                    {
                        case "ok":
                            // Focus moves to OK first, as it would on a real click, so the text
                            // box's leave-focus validation can update `HasError` before it is
                            // read.
                            this.okButton.Focus();
                            this.okButton_Click(sender, null);
                            break;

                        case "cancel":
                            this.cancelButton_Click(sender, null);
                            break;

                        case "help":
                            F1HelpFilter.ShowContextHelp();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards both limits to the text box, minimum first.
        /// </summary>
        public void SetRange( float minval, float maxval )
        {
            Minimum = minval;
            Maximum = maxval;
        }

        private void ParameterForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID( filename, keyword );
        }

        public float Maximum
        {
            get { return setting.Maximum; }
            set { setting.Maximum = value; }
        }
    
        public float Minimum
        {
            get { return setting.Minimum; }
            set { setting.Minimum = value; }
        }

        /// <summary>
        /// `Setting`, `SettingInvariant` and `SettingValue` are three views of the same text box:
        /// its `Text`, its `InvariantText`, and its float `Value`. The designer starts them at
        /// "0.0" and 0.
        /// </summary>
        public string Setting
        {
            get { return setting.Text; }
            set { setting.Text = value; }
        }

        public string SettingInvariant
        {
            get { return setting.InvariantText; }
            set { setting.InvariantText = value; }
        }

        public float SettingValue
        {
            get { return setting.Value; }
            set { setting.Value = value; }
        }

        public string Prompt
        {
            get { return prompt.Text; }
            set { prompt.Text = value; }
        }

        public string Units
        {
            get { return units.Text; }
            set { units.Text = value; }
        }

        public bool OffIsZero
        {
            get { return setting.OffIsZero; }
            set { setting.OffIsZero = value; }
        }
    
        public int DecimalPlaces
        {
            get { return setting.DecimalPlaces; }
            set { setting.DecimalPlaces = value; }
        }

        /// <summary>
        /// Only stored and returned here; nothing in this form reads it.
        /// </summary>
        public string Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }

        private void ParameterForm_Shown(object sender, System.EventArgs e)
        {
            // `Shown` repeats the focus and select-all from `Activated`, so the box is ready when
            // the form first appears.
            setting.Focus();
            setting.SelectAll();
        }

        private void SetFormBackgroundAndLocation()
        {
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.HeaderBackground);

            // The form is centred horizontally on the pointer and placed 16 pixels below it. For
            // example, with the pointer at (500, 300) and a form 200 wide, the form goes to (400,
            // 316) before clamping.
            int x = Control.MousePosition.X - this.Width/2;
            int y = Control.MousePosition.Y + 16;

            Rectangle sa = Screen.PrimaryScreen.WorkingArea; // screen available area
            // Keeps a 10-pixel margin inside the primary screen's working area. For example, with
            // a working area 1024 wide and a form 200 wide, `right` is 814, so a pointer at x=1000
            // gives x=900, which is clamped to 814.
            int left = sa.Left + 10; int right = sa.Right - this.Width - 10;
            int top = sa.Top + 10; int bottom = sa.Bottom - this.Height - 10;

            if( x < left )
                x = left;
            else if( x > right )
                x = right;

            if( y < top )
                y = top;
            else if( y > bottom )
                y = bottom;

            this.Location = new Point( x, y );
        }
    }
}
