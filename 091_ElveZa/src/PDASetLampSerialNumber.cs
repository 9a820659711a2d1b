/*
 * A modal dialog that asks for a lamp serial number and hands it back to the caller through
 * SerialNumberString. OK copies the text box into that field and closes with DialogResult.OK,
 * while Cancel closes with DialogResult.Cancel. Each edit turns OK on or off by whether the box
 * holds any text. On Activated the dialog saves the current help ID into filename and keyword,
 * then sets its own topic, and on Deactivate it gives that saved ID back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ElveZa
{
	/// <summary>
	/// Dialog for entering the serial number of a new lamp.
	/// </summary>
	[ComVisible(false)]
	public class PDASetLampSerialNumber : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only when OK is clicked, so after Cancel it keeps its prior value, which is null for
		/// a new dialog.
		/// </summary>
		public string	SerialNumberString;

		private ConsoleLabel consoleLabel10;
		private ConsoleButton cancelButton;
		private ConsoleButton okButton;
		private	IdentityInfo	identityInfo = Identity.Info();
		private ConsoleTextBox serialNumber;
		/// <summary>
		/// filename and keyword hold the help ID that was active before this dialog took over help,
		/// so Deactivate can restore it.
		/// </summary>
		private	string filename;
		private	string keyword;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PDASetLampSerialNumber()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ControlItem);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{

					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PDASetLampSerialNumber));
			this.cancelButton = new ConsoleButton();
			this.okButton = new ConsoleButton();
			this.consoleLabel10 = new ConsoleLabel();
			this.serialNumber = new ConsoleTextBox();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleObject;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
			this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
			this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
			this.cancelButton.ForeColor = System.Drawing.Color.Brown;
			this.cancelButton.HasError = false;
			this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
			this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
			this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
			this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
			this.cancelButton.ToolTip = "";
			this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
			this.cancelButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
			this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleObject;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
			this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
			this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
			this.okButton.ForeColor = System.Drawing.Color.Brown;
			this.okButton.HasError = false;
			this.okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
			this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
			this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
			this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
			this.okButton.ToolTip = "";
			this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
			this.okButton.Click += new System.EventHandler(this.button2_Click);
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.AccessibleDescription = resources.GetString("consoleLabel10.AccessibleDescription");
			this.consoleLabel10.AccessibleName = resources.GetString("consoleLabel10.AccessibleName");
			this.consoleLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel10.Anchor")));
			this.consoleLabel10.AutoSize = ((bool)(resources.GetObject("consoleLabel10.AutoSize")));
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlItem;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.SetDataText;
			this.consoleLabel10.DecimalPlaces = -1;
			this.consoleLabel10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel10.Dock")));
			this.consoleLabel10.Enabled = ((bool)(resources.GetObject("consoleLabel10.Enabled")));
			this.consoleLabel10.Exclusive = false;
			this.consoleLabel10.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel10.Font")));
			this.consoleLabel10.ForeColor = System.Drawing.Color.Sienna;
			this.consoleLabel10.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel10.Image")));
			this.consoleLabel10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.ImageAlign")));
			this.consoleLabel10.ImageIndex = ((int)(resources.GetObject("consoleLabel10.ImageIndex")));
			this.consoleLabel10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel10.ImeMode")));
			this.consoleLabel10.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel10.Location")));
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel10.RightToLeft")));
			this.consoleLabel10.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel10.Size")));
			this.consoleLabel10.TabIndex = ((int)(resources.GetObject("consoleLabel10.TabIndex")));
			this.consoleLabel10.Text = resources.GetString("consoleLabel10.Text");
			this.consoleLabel10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.TextAlign")));
			this.consoleLabel10.Visible = ((bool)(resources.GetObject("consoleLabel10.Visible")));
			this.consoleLabel10.WordWrap = false;
			// 
			// serialNumber
			// 
			this.serialNumber.AccessibleDescription = resources.GetString("serialNumber.AccessibleDescription");
			this.serialNumber.AccessibleName = resources.GetString("serialNumber.AccessibleName");
			this.serialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("serialNumber.Anchor")));
			this.serialNumber.AutoSize = ((bool)(resources.GetObject("serialNumber.AutoSize")));
			this.serialNumber.BackColor = System.Drawing.Color.White;
			this.serialNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serialNumber.BackgroundImage")));
			this.serialNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.serialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlItemHighlight;
			this.serialNumber.ConsoleFontStyle = ElveZa.FontStyleType.EditBoxText;
			this.serialNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("serialNumber.Dock")));
			this.serialNumber.Enabled = ((bool)(resources.GetObject("serialNumber.Enabled")));
			this.serialNumber.Exclusive = false;
			this.serialNumber.Font = ((System.Drawing.Font)(resources.GetObject("serialNumber.Font")));
			this.serialNumber.ForeColor = System.Drawing.Color.Green;
			this.serialNumber.HasError = false;
			this.serialNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("serialNumber.ImeMode")));
			this.serialNumber.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.InvariantText;
			this.serialNumber.InvariantText = "";
			this.serialNumber.IsSimpleText = true;
			this.serialNumber.Location = ((System.Drawing.Point)(resources.GetObject("serialNumber.Location")));
			this.serialNumber.MaxLength = ((int)(resources.GetObject("serialNumber.MaxLength")));
			this.serialNumber.Multiline = ((bool)(resources.GetObject("serialNumber.Multiline")));
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.OffIsZero = false;
			this.serialNumber.Offline = false;
			this.serialNumber.PasswordChar = ((char)(resources.GetObject("serialNumber.PasswordChar")));
			this.serialNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("serialNumber.RightToLeft")));
			this.serialNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("serialNumber.ScrollBars")));
			this.serialNumber.Size = ((System.Drawing.Size)(resources.GetObject("serialNumber.Size")));
			this.serialNumber.TabIndex = ((int)(resources.GetObject("serialNumber.TabIndex")));
			this.serialNumber.Text = resources.GetString("serialNumber.Text");
			this.serialNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("serialNumber.TextAlign")));
			this.serialNumber.ToolTip = "";
			this.serialNumber.ValidationElement = null;
			this.serialNumber.ValidationSchema = null;
			this.serialNumber.ValidationXPath = null;
			this.serialNumber.Value = 0F;
			this.serialNumber.Visible = ((bool)(resources.GetObject("serialNumber.Visible")));
			this.serialNumber.WordWrap = ((bool)(resources.GetObject("serialNumber.WordWrap")));
			this.serialNumber.TextChanged += new System.EventHandler(this.serialNumber_TextChanged);
			// 
			// PDASetLampSerialNumber
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.serialNumber);
			this.Controls.Add(this.consoleLabel10);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PDASetLampSerialNumber";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Activated += new System.EventHandler(this.PDASetLampSerialNumber_Activated);
			this.Deactivate += new System.EventHandler(this.BSMWetPrimeForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
        {
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// Stored before Close so the caller can read it once ShowDialog returns.
			SerialNumberString = serialNumber.Text;
			Close();
		}

		private void PDASetLampSerialNumber_Activated(object sender, System.EventArgs e)
		{
			serialNumber.Focus();

			// This must run before SetHelpID, or the ID saved for restoring would be this dialog's
			// own topic.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this.identityInfo, this, @"Changing_The_Lamp");
        }

		private void BSMWetPrimeForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
		}

		private void serialNumber_TextChanged(object sender, System.EventArgs e)
		{
			// enable the OK button if user has a non-empty string in the 
			// serial number textbox
			okButton.Enabled = (serialNumber.Text.Length > 0);		
		}
	}//End Class
}//End Namespace
