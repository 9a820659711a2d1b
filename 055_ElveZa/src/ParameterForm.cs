//	===============
//	ParameterForm.cs
//	===============


using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	///	This class implements the a form to enter numeric data
	/// </summary>
	public class ParameterForm : System.Windows.Forms.Form
	{

		//
		//	Private Memory ===============================================================
		//
		private ElveZa.Remote.IRemote iRemote = Globals.Remote;
		private string instrument = "";
		/// <summary>
		/// filename and keyword hold this form's own help topic for F1HelpFilter, while the pre
		/// fields hold the help ID that was active before the form; the constructors fill them and
		/// ParameterForm_Deactivate restores them.
		/// </summary>
		private string  filename = "", prefilename="";
		private string  prechmfilename="";
		/// <summary>
		/// Only the IdentityInfo constructor sets this, so with the filename/keyword constructor it
		/// stays empty, yet ParameterForm_Activated still passes it to SetHelpID.
		/// </summary>
		private string tocchmfilename = string.Empty;
		private string  keyword = "", prekeyword="";
		private ConsoleLabel prompt;
		private ConsoleLabel units;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private ConsoleTextBox setting;
		private ParameterToolbar toolBar1;

		//
		//	Constructor
		//
		public ParameterForm()
		{
			// The parameterless constructor neither positions the form nor saves or sets any help
			// ID; a failure is logged and not rethrown, so the caller still gets a form.
			try
			{
				//
				//	Initialize Windows Forms Designer generated code
				//
				InitializeComponent();
			}
			catch(System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// The help topic is registered only when keyword is non-empty; filename is not checked. A
		/// null keyword throws on Length, and the catch logs it.
		/// </summary>
		public ParameterForm(string filename, string keyword)
		{
			try
			{
				// Initialize Windows Forms Designer generated code
				//
				InitializeComponent();

				SetFormBackgroundAndLocation();

				// Saves the help ID that is current before this form registers its own. It must
				// run before SetHelpID, or the saved values would be this form's topic.
				F1HelpFilter.GetHelpID(ref prefilename, ref prekeyword, ref prechmfilename);

				if (keyword.Length > 0)
				{
					this.filename = filename;
					this.keyword = keyword;
					F1HelpFilter.SetHelpID(this,filename,keyword);
				}
			}
			catch(System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Follows the same flow as the other constructor, but the help file and keyword come from
		/// identInfo for the given topic. A null or invalid identInfo, or an empty keyword, leaves
		/// the form with no help topic of its own.
		/// </summary>
		public ParameterForm(IdentityInfo identInfo, string helpTopicIdentifier)
		{
			try
			{
				// Initialize Windows Forms Designer generated code
				//
				InitializeComponent();

				SetFormBackgroundAndLocation();

				F1HelpFilter.GetHelpID(ref prefilename, ref prekeyword, ref prechmfilename);

				if (identInfo != null && identInfo.IsValid)
				{
					if (identInfo.HelpKeyword(helpTopicIdentifier).Length > 0)
					{
						filename = identInfo.HelpFileFullName(helpTopicIdentifier);
						keyword = identInfo.HelpKeyword(helpTopicIdentifier);
						// The contents file name is the identity's HelpFile with ".chm" appended,
						// so a HelpFile of "Setup" gives "Setup.chm".
						tocchmfilename = identInfo.HelpFile + ".chm";
						
						F1HelpFilter.SetHelpID(this,filename,keyword, tocchmfilename);
					}
				}
			}
			catch(System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// This class keeps no components container, so nothing beyond the base disposal is
		/// released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//
			//	Call base class
			//
			base.Dispose(disposing);
		}

		//
		//	Internal Methods for this class ==============================================
		//
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.toolBar1 = new ElveZa.ParameterToolbar();
			this.prompt = new ConsoleLabel();
			this.setting = new ConsoleTextBox();
			this.units = new ConsoleLabel();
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
			this.prompt.ConsoleBackStyle = BackgroundStyleType.BackgroundUI;
			this.prompt.ConsoleFontStyle = FontStyleType.FontSentence12;
			this.prompt.DecimalPlaces = -1;
			this.prompt.Exclusive = false;
			resources.ApplyResources(this.prompt, "prompt");
			this.prompt.ForeColor = System.Drawing.Color.Navy;
			this.prompt.Name = "prompt";
			this.prompt.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(ElveZa.ConsoleLabel.NumericFormatEnum.OptimalFormat));
			this.prompt.Offline = false;
			this.prompt.WordWrap = false;
			// 
			// setting
			// 
			this.setting.BackColor = System.Drawing.Color.White;
			this.setting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.setting.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackgroundUIChild 
				| ElveZa.BackgroundStyleType.BackgroundQualitative;
			this.setting.ConsoleFontStyle = FontStyleType.FontCaptionBold8;
			this.setting.Exclusive = false;
			resources.ApplyResources(this.setting, "setting");
			this.setting.ForeColor = System.Drawing.Color.Navy;
			this.setting.HasError = false;
			this.setting.InitializationType = ((ElveZa.ConsoleTextBox.InitializationTypeEnum)(ElveZa.ConsoleTextBox.InitializationTypeEnum.UseZeroIfNoValidNumber));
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
			this.units.ConsoleBackStyle = BackgroundStyleType.BackgroundUI;
			this.units.ConsoleFontStyle = FontStyleType.FontCaptionBold8;
			this.units.DecimalPlaces = -1;
			this.units.Exclusive = false;
			resources.ApplyResources(this.units, "units");
			this.units.ForeColor = System.Drawing.Color.Navy;
			this.units.Name = "units";
			this.units.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(ElveZa.ConsoleLabel.NumericFormatEnum.OptimalFormat));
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

		//
		//	Event handler for OK button clicks.
		//
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The OK button's DialogResult of OK is already applied when this handler runs.
			// Resetting it to None keeps the form open while the text box reports an error.
			this.DialogResult = DialogResult.None;
			if (!setting.HasError)
			{
				// A blank entry closes with Cancel, so the caller treats an empty field the same
				// as a dismissed dialog.
				this.DialogResult = setting.IsBlank ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		//
		//	Event handler for Cancel button clicks.
		//
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// This handler is also reached from the toolbar's "cancel" command, where no button
			// DialogResult applies, so it sets Cancel itself.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		//
		//	Event handler for Form activate
		//
		private void ParameterForm_Activated(object sender, System.EventArgs e)
		{
			// This runs on every activation, not only the first. Focus, selection and this form's
			// help topic are applied again each time, and Deactivate removes the help topic.
			setting.Focus();
			setting.SelectAll();
			F1HelpFilter.SetHelpID(this,filename,keyword, tocchmfilename);
		}

		//
		//	Event handler for toolbar clicks
		//
		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar tb;
			if ((tb=sender as ParameterToolbar) != null)
			{
				// ParameterToolbar sets Tag only while its OnClick runs, so it names the picture
				// that was clicked. A click on the toolbar background leaves Tag null, which
				// matches no case.
				switch ((string)tb.Tag)
				{
					case "ok":
						okButton.Focus();
						// Runs the OK button's handler with the toolbar as sender and null args;
						// that handler reads neither.
						okButton_Click(sender, null);
						break;
					case "cancel":
						cancelButton_Click(sender, null);
						break;
					case "help":
						// Shows whatever topic F1HelpFilter currently holds, which
						// ParameterForm_Activated set to this form's topic.
						F1HelpFilter.ShowContextHelp();
						break;
				}
			}
		}

		//\----------------------------------------------------------------------------
		//	\b Description:
		//		Change the range for the setting parameter
		/// <summary>
		///		Change the range to be used for validating the setting value.
		/// </summary>
		/// <param name="minval">The new minimum value for the setting value.</param>
		/// <param name="maxval">The new maximum value for the setting value.</param>
		//		
		//\----------------------------------------------------------------------------
		//
		public void SetRange(float minval, float maxval)
		{
			// Both bounds are stored only in the setting text box through the properties below;
			// the form keeps no copy of them.
			this.Minimum = minval;
			this.Maximum = maxval;
		}

		//
		//	Event handler for Form deactivate
		//
		private void ParameterForm_Deactivate(object sender, System.EventArgs e)
		{
			// Puts back the help ID saved in the constructor, so F1 in the window that becomes
			// active no longer opens this form's topic.
			F1HelpFilter.SetPreviousHelpID(prefilename, prekeyword, prechmfilename);
		}


// ============================================================
//				Public properties
// ============================================================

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
		/// Gets and sets the Setting textbox text.
		/// </summary>
		public string Setting
		{
			// Returns the raw displayed text; SettingInvariant and SettingValue are other views of
			// the same text box.
			get { return setting.Text; }
			set { setting.Text = value; }
		}

		/// <summary>
		/// Gets and sets the Setting textbox Invariatn Text text.
		/// </summary>
		public string SettingInvariant
		{
			get { return setting.InvariantText; }
			set { setting.InvariantText = value; }
		}

		/// <summary>
		/// Gets and sets the Setting textbox Value.
		/// </summary>
		public float SettingValue
		{
			get { return setting.Value; }
			set { setting.Value = value; }
		}


		/// <summary>
		///	Gets and sets the prompt label's text.
		/// </summary>
		public string Prompt
		{
			get { return prompt.Text; }
			set { prompt.Text = value; }
		}

		/// <summary>
		///	Gets and sets the units label's text.
		/// </summary>
		public string Units
		{
			get { return units.Text; }
			set { units.Text = value; }
		}


		/// <summary>
		///	Gets and sets the OffIsZero property.
		/// </summary>
		public bool OffIsZero
		{
			get { return this.setting.OffIsZero; }
			set { this.setting.OffIsZero = value; }
		}


		/// <summary>
		///	Gets and sets DecimalPlaces.
		/// </summary>
		public int DecimalPlaces
		{
			// This sets the precision of the input box only; the prompt and units labels keep a
			// DecimalPlaces of -1.
			get { return this.setting.DecimalPlaces; }
			set { this.setting.DecimalPlaces = value; }
		}

		/// <summary>
		///	Gets and sets the instrument to be affected by this form.
		/// </summary>
		public string Instrument
		{
			// The value is only stored and returned; nothing in this form reads it.
			get { return instrument; }
			set { instrument = value; }
		}



		/// <summary>
		/// Called when the form is shown.
		/// </summary>
		private void ParameterForm_Shown(object sender, System.EventArgs e)
		{
			//
			//	Set initial focus on control
			//
			setting.Focus();
			// Shown fires once, when the form first appears. Later activations repeat this focus
			// and selection through ParameterForm_Activated.
			setting.SelectAll();
		}

		/// <summary>
		/// The constructors call this after InitializeComponent, so Width and Height already hold
		/// the sizes used in the clamping below.
		/// </summary>
		private void SetFormBackgroundAndLocation()
		{
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundUI);

			// Centres the form horizontally on the mouse pointer and places its top 16 pixels
			// below the pointer.
			int xLocation = System.Windows.Forms.Control.MousePosition.X - (this.Width / 2);
			int yLocation = System.Windows.Forms.Control.MousePosition.Y + 16;

			//Make sure we do not go off screen
			Rectangle primaryWorkingArea = Screen.PrimaryScreen.WorkingArea;
			// Only the primary screen's working area is used, with a 10-pixel inset. For a working
			// area of 0 to 1920 and a form 300 wide, x may range from 10 to 1610, so a pointer at
			// x=50 gives -100, which is clamped to 10.
			int leftMargin = primaryWorkingArea.Left + 10;
			int rightMargin = primaryWorkingArea.Right - this.Width - 10;
			int topMargin = primaryWorkingArea.Top + 10;
			// For a working-area Bottom of 1040 and a form 120 high, y is capped at 910, so a
			// pointer at y=1000 gives 1016, which is pulled up to 910.
			int bottomMargin = primaryWorkingArea.Bottom - this.Height - 10;

			// Check x location
			if (xLocation < leftMargin)
				xLocation = leftMargin;
			else if (xLocation > rightMargin)
				xLocation = rightMargin;

			// Check y location
			if (yLocation < topMargin)
				yLocation = topMargin;
			else if (yLocation > bottomMargin)
				yLocation = bottomMargin;

			this.Location = new Point(xLocation, yLocation);
		}
	}

	/// <summary>
	///	This class implements the a set of commands for the parameter form.
	/// </summary>
	public class ParameterToolbar : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
	{

		//
		//  Private Memory
		//
		private System.Windows.Forms.PictureBox ok;
		private System.Windows.Forms.PictureBox cancel;
		private System.Windows.Forms.PictureBox help;

		//
		//	Required designer variable.
		//
		private System.ComponentModel.IContainer components = null;

		//
		//	Constructor
		//
		public ParameterToolbar() 
		:
		base()
		{
			//
			//	Windows Forms Designer generated code.
			//
			InitializeComponent();

			// Pixel (1,1) of the ok image is taken as the background colour and made transparent
			// in all three images, so the three images must share that colour.
			Bitmap bmp = (Bitmap)ok.Image;
			Color c = bmp.GetPixel(1,1);
			bmp.MakeTransparent(c);
			ok.Image = bmp;

			bmp = (Bitmap)cancel.Image;
			bmp.MakeTransparent(c);
			cancel.Image = bmp;

			bmp = (Bitmap)help.Image;
			bmp.MakeTransparent(c);
			help.Image = bmp;

		}

		//--------------------------------------
		// Event handlers
		//--------------------------------------
		private void ok_Click(object sender, System.EventArgs e)
		{
			// Tag carries the command name into the toolbar's own Click event, which
			// ParameterForm.toolBar1_Click reads. Clearing it afterwards means a later plain click
			// carries no command.
			Tag = "ok";
			OnClick(e);
			Tag = null;
		}
		private void cancel_Click(object sender, System.EventArgs e)
		{
			Tag = "cancel";
			OnClick(e);
			Tag = null;
		}
		private void help_Click(object sender, System.EventArgs e)
		{
			Tag = "help";
			OnClick(e);
			Tag = null;
		}
  
 		//
		//	Designer Support methods
		//
		public void BeginInit()
		{}

		//
		//	Designer Support methods
		//
		public void EndInit()
		{
			// ParameterForm calls this after setting the toolbar's designer properties, so this
			// background style is applied last.
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundUI);
		}

		//
		//	Clean up any remaining resources
		//
		protected override void Dispose(bool disposing)
		{
			// components is never assigned here, so in practice only the base disposal runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//
		//  This code was generated by the StudioSharp designer.
		//  Do not place code inside rem'ed areas - it may be lost with subsequent edits.
		//
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterToolbar));
			this.ok = new System.Windows.Forms.PictureBox();
			this.cancel = new System.Windows.Forms.PictureBox();
			this.help = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.ok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.help)).BeginInit();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.ok, "ok");
			this.ok.Name = "ok";
			this.ok.TabStop = false;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.cancel, "cancel");
			this.cancel.Name = "cancel";
			this.cancel.TabStop = false;
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// help
			// 
			this.help.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.help, "help");
			this.help.Name = "help";
			this.help.TabStop = false;
			this.help.Click += new System.EventHandler(this.help_Click);
			// 
			// ParameterToolbar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this, "$this");
			this.CausesValidation = false;
			this.Controls.Add(this.help);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Name = "ParameterToolbar";
			((System.ComponentModel.ISupportInitialize)(this.ok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.help)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
