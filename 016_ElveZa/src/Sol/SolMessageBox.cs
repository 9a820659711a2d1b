/*
 * Shows one message dialog at a time, with up to three buttons whose captions and results come
 * from a MessageBoxButtons value, and also shows a non-modal wait box. Every static entry point
 * shares one static instance field, and any call made while that field is set returns Cancel, or
 * does nothing for ShowWait. The Show overloads build the form, optionally scale it or set help
 * IDs and colors, then hand off to ShowDialog, which sets text and icon, positions the box,
 * blocks, and clears the field. ShowWait must be paired with HideWait, since only HideWait clears
 * the field after a wait box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Microsoft.Samples;

namespace ElveZa.Sol
{
	public class SolMessageBox : ConsoleForm
	{
		public enum MessageType
		{
			Inform = 0, 
			Warn, 
			Error, 
			Ask, 
			Wait
		};

		/// <summary>
		/// Buttons are filled from button3 leftward, so the last choice (OK, Cancel or No) always
		/// lands on button3. Any other MessageBoxButtons value keeps the InitializeComponent
		/// layout, with result2 and result3 left at DialogResult.None.
		/// </summary>
		protected SolMessageBox(MessageBoxButtons b)
		{
			try {
				InitializeComponent();
		    
				switch ( b ) {
					case MessageBoxButtons.OK :
						button3.Text = Resources.GetString("DallenorMessageBox_OK");
						result3 = DialogResult.OK;
						button3.Show();
						button2.Hide();
						button1.Hide();
						break;
					case MessageBoxButtons.OKCancel :
						button3.Text = Resources.GetString("DallenorMessageBox_Cancel");
						result3 = DialogResult.Cancel;
						button3.Show();
						button2.Text = Resources.GetString("DallenorMessageBox_OK");
						result2 = DialogResult.OK;
						button2.Show();
						button1.Hide();
						break;
					case MessageBoxButtons.YesNo :
						button3.Text = Resources.GetString("DallenorMessageBox_No");
						result3 = DialogResult.No;
						button3.Show();
						button2.Text = Resources.GetString("DallenorMessageBox_Yes");
						result2 = DialogResult.Yes;
						button2.Show();
						button1.Hide();
						break;
					case MessageBoxButtons.YesNoCancel :
						button3.Text = Resources.GetString("DallenorMessageBox_Cancel");
						result3 = DialogResult.Cancel;
						button3.Show();
						button2.Text = Resources.GetString("DallenorMessageBox_No");
						result2 = DialogResult.No;
						button2.Show();
						button1.Text = Resources.GetString("DallenorMessageBox_Yes");
						result1 = DialogResult.Yes;
						button1.Show();
						break;
				} 
			} catch( Exception e ) {
				// The exception is only logged, so the caller still gets a form that may be partly
				// set up.
				TraceLog.WriteException( e );
			}
		}
        
		/// <summary>
		/// A non-null value means a dialog or wait box is open; it is the only guard against a
		/// second box.
		/// </summary>
		private static SolMessageBox theMessageBox = null;

		private MessageType type = MessageType.Error;
		/// <summary>
		/// This default icon is drawn until the Type setter replaces it.
		/// </summary>
		private System.Drawing.Icon icon = SystemIcons.Hand;

		/// <summary>
		/// result1 defaults to OK, but button1 is shown only in the YesNoCancel case, where it is
		/// set to Yes.
		/// </summary>
		private DialogResult result1 = DialogResult.OK;
		private DialogResult result2;
		private DialogResult result3;
 
		private System.ComponentModel.Container components = null;

		private ConsoleLabel message;
		private ConsoleButton button2;
		private ConsoleButton button3;
		private ConsoleButton button1;

		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		public static DialogResult Show(float scaleSize, string msg,string caption,
			MessageBoxButtons b, MessageType t)
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;  
			theMessageBox = new SolMessageBox(b);
			// A scale below 1 is raised to 1 so the box never shrinks. With scale 1.5, a 300x120
			// form and a 200x40 label, the form grows by 100x20 to 400x140, then the label becomes
			// 300x60. The form must be resized first, while the label still has its unscaled size.
			if( scaleSize < 1.0f )
				scaleSize = 1.0f;
			theMessageBox.Size = new Size( 
				theMessageBox.Width + (int)(theMessageBox.message.Width * (scaleSize - 1)),
				theMessageBox.Height + (int)(theMessageBox.message.Height * (scaleSize - 1))
			);
			theMessageBox.message.Size = new Size( 
				(int)(theMessageBox.message.Width * scaleSize),
				(int)(theMessageBox.message.Height * scaleSize)
			);
			return ShowDialog(msg, caption, b, t);
		}

		public static DialogResult Show(float scaleSize, string msg, string caption,
			MessageBoxButtons b, MessageType t, string filename, string keyword)
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;
			theMessageBox = new SolMessageBox(b);
			if( scaleSize < 1.0f )
				scaleSize = 1.0f;
			theMessageBox.Size = new Size( 
				theMessageBox.Width + (int)(theMessageBox.message.Width * (scaleSize - 1)),
				theMessageBox.Height + (int)(theMessageBox.message.Height * (scaleSize - 1))
				);
			theMessageBox.message.Size = new Size( 
				(int)(theMessageBox.message.Width * scaleSize),
				(int)(theMessageBox.message.Height * scaleSize)
			);
			// Attaches an F1 help topic to this instance before it is shown.
			F1HelpFilter.SetHelpID(theMessageBox, filename, keyword);
			return ShowDialog(msg, caption, b, t);
		}

		public static DialogResult Show(string msg, string caption,
			MessageBoxButtons b, MessageType t, string filename, string keyword)
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;  
			theMessageBox = new SolMessageBox(b);
			F1HelpFilter.SetHelpID(theMessageBox, filename, keyword);
			return ShowDialog(msg, caption, b, t);
		}

		public static DialogResult Show(string msg,
			string caption, MessageBoxButtons b, MessageType t)
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;  
			theMessageBox = new SolMessageBox(b);
			return ShowDialog(msg, caption, b, t);
		}

		public static DialogResult Show(float scaleSize, string msg, string caption,
			MessageBoxButtons b, MessageType t, Color backgroundColor)
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;
			theMessageBox = new SolMessageBox(b);
			if( scaleSize < 1.0f )
				scaleSize = 1.0f;
			theMessageBox.Size = new Size( 
				theMessageBox.Width + (int)(theMessageBox.message.Width * (scaleSize - 1)),
				theMessageBox.Height + (int)(theMessageBox.message.Height * (scaleSize - 1))
				);
			theMessageBox.message.Size = new Size( 
				(int)(theMessageBox.message.Width * scaleSize),
				(int)(theMessageBox.message.Height * scaleSize)
			);
			// The label has its own designer back color, so it must be recolored too or it would
			// show as a patch.
			theMessageBox.BackColor = backgroundColor;
			theMessageBox.message.BackColor = backgroundColor;
			return ShowDialog(msg, caption, b, t);
		}

		public static DialogResult Show( string msg,
			string caption, MessageBoxButtons b, MessageType t, IdentityInfo identityInfo, string helpTopicIdentifier )
		{
			if( theMessageBox != null )
				return DialogResult.Cancel;
			theMessageBox = new SolMessageBox(b);
			F1HelpFilter.SetHelpID( identityInfo, theMessageBox, helpTopicIdentifier );
			return ShowDialog( msg, caption, b, t );
		}
      
		/// <summary>
		/// Centres the box on the mouse pointer, then clamps it inside the primary screen's working
		/// area with a 10-pixel margin. With a working area 1920 wide, a box 400 wide and the mouse
		/// at x 1900, x starts at 1700 and is clamped to right = 1510.
		/// </summary>
		private static void SetLocation()
		{
			int x = Control.MousePosition.X - theMessageBox.Width / 2;
			int y = Control.MousePosition.Y - theMessageBox.Height / 2;
        
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			int left = workingArea.Left + 10;
			int right = workingArea.Right - theMessageBox.Width - 10;
			int top = workingArea.Top + 10;
			int bottom = workingArea.Bottom - theMessageBox.Height - 10;
			if( x < left )
				x = left;
			else if( x > right )
				x = right;
			if( y < top )
				y = top;
			else if( y > bottom )
				y = bottom;
			theMessageBox.Location = new Point(x, y);
		}
    
		private static DialogResult ShowDialog(string msg,
			string caption, MessageBoxButtons b, MessageType t)
		{
			theMessageBox.Text = caption;
			theMessageBox.Message = msg;
			// Type is set before the form is shown so the first Paint draws the matching icon.
			theMessageBox.Type = t;
			SetLocation();
			DialogResult dr = theMessageBox.ShowDialog();
			// The field is cleared only after the modal call returns, which lets later Show calls
			// run.
			theMessageBox = null;
			return dr;
		}

		/// <summary>
		/// Returns right away without blocking. The field stays set until HideWait, so every Show
		/// call returns Cancel in the meantime.
		/// </summary>
		public static void ShowWait(string msg, string caption)
		{
			if( theMessageBox != null )
				return;
			theMessageBox = new SolMessageBox();
			SetLocation();
			theMessageBox.Text = caption;
			theMessageBox.Message = msg;
			theMessageBox.Type = MessageType.Wait;
			theMessageBox.Show();
		}

		public static void HideWait()
		{
			if( theMessageBox == null )
				return;
			theMessageBox.Close();
			theMessageBox = null;
		}
    
		/// <summary>
		/// Builds the wait box with no buttons and a fixed 276x96 size.
		/// </summary>
		private SolMessageBox()
		{
			try {
				InitializeComponent();

				button1.Hide();
				button2.Hide();
				button3.Hide();
				this.Size = new Size(276, 96);
			} catch( Exception e ) {
				TraceLog.WriteException( e );
			}
		}
    
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
    
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolMessageBox));
			this.message = new ConsoleLabel();
			this.button2 = new ConsoleButton();
			this.button3 = new ConsoleButton();
			this.button1 = new ConsoleButton();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.message)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.message.ConsoleFontStyle = ( ElveZa.FontStyleType.MagicBold | ElveZa.FontStyleType.RifleDisabledUserSelectable | ElveZa.FontStyleType.MechanicalDisabled | ElveZa.FontStyleType.ClampInstallationException );
			this.message.DecimalPlaces = -1;
			this.message.Exclusive = false;
			this.message.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.message.ForeColor = System.Drawing.Color.Navy;
			this.message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.message, "message");
			this.message.Name = "message";
			this.message.NumericFormat = ( ( ElveZa.ConsoleLabel.NumericFormatEnum ) ( ElveZa.ConsoleLabel.NumericFormatEnum.default_value | ( ( ElveZa.ConsoleLabel.NumericFormatEnum ) ( ElveZa.ConsoleLabel.NumericFormatEnum.f_format | ElveZa.ConsoleLabel.NumericFormatEnum.integer_format ) ) ) );
			this.message.Offline = false;
			this.message.TabIndex = 1;
			this.message.WordWrap = false;
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackColor = System.Drawing.Color.GreenYellow;
			this.button2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
			this.button2.ConsoleFontStyle = ( ElveZa.FontStyleType.MagicBold | ElveZa.FontStyleType.RifleDisabledUserSelectable | ElveZa.FontStyleType.RifleDisabled );
			this.button2.Exclusive = false;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button2.ForeColor = System.Drawing.Color.Black;
			this.button2.HasError = false;
			this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.Offline = false;
			this.button2.TabIndex = 2;
			this.button2.ToolTip = "";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button3.BackColor = System.Drawing.Color.GreenYellow;
			this.button3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
			this.button3.ConsoleFontStyle = ( ElveZa.FontStyleType.MagicBold | ElveZa.FontStyleType.RifleDisabledUserSelectable | ElveZa.FontStyleType.RifleDisabled );
			this.button3.Exclusive = false;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button3.ForeColor = System.Drawing.Color.Black;
			this.button3.HasError = false;
			this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.Offline = false;
			this.button3.TabIndex = 3;
			this.button3.ToolTip = "";
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Visible = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackColor = System.Drawing.Color.GreenYellow;
			this.button1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
			this.button1.ConsoleFontStyle = ( ElveZa.FontStyleType.MagicBold | ElveZa.FontStyleType.RifleDisabledUserSelectable | ElveZa.FontStyleType.RifleDisabled );
			this.button1.Exclusive = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.HasError = false;
			this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Offline = false;
			this.button1.TabIndex = 4;
			this.button1.ToolTip = "";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// SolMessageBox
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.message);
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DallenorMessageBox";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DallenorMessageBox_Paint);
			((System.ComponentModel.ISupportInitialize)(this.message)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#region Events

		private void DallenorMessageBox_Paint(object sender, PaintEventArgs e)
		{
			// The icon is redrawn on every paint at a fixed offset. The Type setter does not
			// invalidate the form, so a change made after showing appears only on the next
			// repaint.
			e.Graphics.DrawIcon(icon, 10, 10);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close is what makes the blocking ShowDialog return this
			// button's mapped result.
			DialogResult = result1;
			Close();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			DialogResult = result2;
			Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			DialogResult = result3;
			Close();
		}
		#endregion Events

		#region properties

		public string Message
		{
			// Write-only property. The label has WordWrap off, so long text needs a larger
			// scaleSize to fit.
			set { message.Text = value; }
		}

		public MessageType Type
		{
			set
			{
				// The stored type is used only to choose the icon; values outside the enum leave
				// the previous icon in place.
				type = value;
				switch ( type ) {
					case MessageType.Error :
						icon = SystemIcons.Exclamation;
						break;
					case MessageType.Warn :
						icon = SystemIcons.Hand;
						break;
					case MessageType.Inform :
						icon = SystemIcons.Information;
						break;
					case MessageType.Ask :
						icon = SystemIcons.Question;
						break;
					case MessageType.Wait :
						icon = SystemIcons.Asterisk;
						break;
				}
			}
		}
		#endregion properties
	}
}
